/*
 * Holds one record of contact and responsibility details as a mutable object whose nine properties
 * each read and write one private field, with no checks or side effects.
 */
namespace factory.Model 
{
    /// <summary>
    /// factorys:实体类
    /// </summary>
    public class factorys
    {
        /// <summary>
        /// The empty constructor leaves ID at 0 and every string field null until a caller sets
        /// them.
        /// </summary>
        public factorys()
        { }
        #region Model
        /// <summary>
        /// ID has no range check, so 0 is both the default and a value a caller may set.
        /// </summary>
        private int _ID;
        private string _correspondent;
        private string _contactaddress;
        private string _contacts;
        private string _contactway;
        private string _contactposition;
        private string _dutydepartment;
        private string _dutyofficer;
        private string _note;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        /// <summary>
        /// Setters store values exactly as given, so null, empty or whitespace text passes through
        /// unchanged.
        /// </summary>
        public string Correspondent
        {
            set { _correspondent = value; }
            get { return _correspondent; }
        }
        public string Contactaddress
        {
            set { _contactaddress = value; }
            get { return _contactaddress; }
        }
        public string Contacts
        {
            set { _contacts = value; }
            get { return _contacts; }
        }
        public string Contactway
        {
            set { _contactway = value; }
            get { return _contactway; }
        }
        public string Contactposition
        {
            set { _contactposition = value; }
            get { return _contactposition; }
        }
        public string Dutydepartment
        {
            set { _dutydepartment = value; }
            get { return _dutydepartment; }
        }
        public string Dutyofficer
        {
            set { _dutyofficer = value; }
            get { return _dutyofficer; }
        }
        /// <summary>
        /// Note has no length limit, like the other string properties.
        /// </summary>
        public string Note
        {
            set { _note = value; }
            get { return _note; }
        }
        #endregion Model

    }
}
