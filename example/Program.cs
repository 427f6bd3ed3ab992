/*
 * Runs the factory business layer end to end against the SQLite database and prints each result.
 * It creates the table from the shipped script, inserts three rows, and lists them with and
 * without filters. It then counts the filtered rows, and fetches, updates and deletes one row by
 * id. The id comes from a filtered listing, so the inserts must run first.
 */
using System;
using System.IO;
using factory.BLL;
using factory.DAL;
using factory.Model;

// Creates the factory table from the schema shipped with the data layer.
SqlliteHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "factory.sql")));

// The instance serves listing, counting, fetching and deleting, while SS and UpdateFactorys are
// called on the type itself.
factorysBll bll = new factorysBll();

Console.WriteLine("SS: " + factorysBll.SS(new factorys { Correspondent = "Eastern Steel", Contactaddress = "12 Harbour Road", Contacts = "Li Wei", Contactway = "555-0101", Contactposition = "Buyer", Dutydepartment = "Purchasing", Dutyofficer = "Zhang", Note = "steel plate" }));
Console.WriteLine("SS: " + factorysBll.SS(new factorys { Correspondent = "Northern Plastics", Contactaddress = "3 Mill Lane", Contacts = "Wang Fang", Contactway = "555-0102", Contactposition = "Manager", Dutydepartment = "Sales", Dutyofficer = "Chen", Note = "moulds" }));
Console.WriteLine("SS: " + factorysBll.SS(new factorys { Correspondent = "Western Glass", Contactaddress = "8 River Street", Contacts = "Li Na", Contactway = "555-0103", Contactposition = "Clerk", Dutydepartment = "Purchasing", Dutyofficer = "Zhao", Note = "" }));

Console.WriteLine("GetAllFactorys, no filter:");
// After the id come the contacts, department and correspondent filters, then page number and row
// offset; id 0 with empty filters narrows nothing.
foreach (factorys f in bll.GetAllFactorys(0, "", "", "", 1, 0))
{
    Print(f);
}
Console.WriteLine("GetAllFactorys, contacts like \"Li\" and department like \"Purchasing\":");
foreach (factorys f in bll.GetAllFactorys(0, "Li", "Purchasing", "", 1, 0))
{
    Print(f);
}
Console.WriteLine("pageIndex, same filters: " + bll.pageIndex("Li", "Purchasing", ""));

// The keyword filter matches only the second inserted row; indexing [0] throws if nothing matches.
int id = bll.GetAllFactorys(0, "", "", "Northern", 1, 0)[0].ID;
factorys one = bll.GetIdFactorys(id);
Console.Write("GetIdFactorys(" + id + "): ");
Print(one);

// UpdateFactorys writes the whole object back by its ID, so the re-fetch below shows the new
// contact way.
one.Contactway = "555-0199";
Console.WriteLine("UpdateFactorys: " + factorysBll.UpdateFactorys(one));
Console.Write("GetIdFactorys(" + id + "): ");
Print(bll.GetIdFactorys(id));

Console.WriteLine("DeleteFactorys(" + id + "): " + bll.DeleteFactorys(id));
Console.WriteLine("GetIdFactorys(" + id + "): " + (bll.GetIdFactorys(id) == null ? "null" : "still there"));

static void Print(factorys f)
{
    Console.WriteLine("  " + f.ID + " | " + f.Correspondent + " | " + f.Contactaddress + " | " + f.Contacts + " | " + f.Contactway + " | " + f.Contactposition + " | " + f.Dutydepartment + " | " + f.Dutyofficer + " | " + f.Note);
}
