create table if not exists factory (
    ID integer primary key autoincrement,
    correspondent text,
    contactaddress text,
    contacts text,
    contactway text,
    contactposition text,
    dutydepartment text,
    dutyofficer text,
    note text
);
