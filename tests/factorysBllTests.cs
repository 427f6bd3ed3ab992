/*
 * Exercises the factory business layer against a real SQLite database through xUnit facts. The
 * constructor runs the schema script and empties the table before each fact, so every fact starts
 * from zero rows. Helpers build fully filled rows, compare every text field and list all rows. The
 * facts cover insert, listing, counting, fetch, update and delete by id, substring filters joined
 * with AND, blocks of 25 rows, unknown ids and unset text fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using factory.BLL;
using factory.DAL;
using factory.Model;
using Xunit;

namespace factory.Tests
{
    /// <summary>
    /// Every test shares the database file named by conStr in App.config, so they all live in this
    /// one class and run one at a time, each from an empty factory table.
    /// </summary>
    public class factorysBllTests
    {
        /// <summary>
        /// xUnit builds a new class instance per fact, so each fact gets its own instance and its
        /// own constructor run.
        /// </summary>
        factorysBll bll = new factorysBll();

        public factorysBllTests()
        {
            // The schema runs first so the delete below has a table to act on, even against a
            // fresh database file.
            SqlliteHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "factory.sql")));
            // Emptying the table makes counts and sorted positions predictable; ids still differ
            // between runs, so facts read them back from listings instead of assuming values.
            SqlliteHelper.ExecuteNonQuery("delete from factory");
        }

        /// <summary>
        /// Derives every text field from the correspondent, so a correspondent X gets address "X
        /// address", officer "X officer" and so on, which makes each field distinct and a swapped
        /// column visible.
        /// </summary>
        static factorys Full(string correspondent, string contacts, string department)
        {
            return new factorys
            {
                Correspondent = correspondent,
                Contactaddress = correspondent + " address",
                Contacts = contacts,
                Contactway = correspondent + " phone",
                Contactposition = correspondent + " position",
                Dutydepartment = department,
                Dutyofficer = correspondent + " officer",
                Note = correspondent + " note"
            };
        }

        /// <summary>
        /// ID is left out, so a freshly built object whose ID was never set can be compared with
        /// one read back.
        /// </summary>
        static void AssertFields(factorys expected, factorys actual)
        {
            Assert.Equal(expected.Correspondent, actual.Correspondent);
            Assert.Equal(expected.Contactaddress, actual.Contactaddress);
            Assert.Equal(expected.Contacts, actual.Contacts);
            Assert.Equal(expected.Contactway, actual.Contactway);
            Assert.Equal(expected.Contactposition, actual.Contactposition);
            Assert.Equal(expected.Dutydepartment, actual.Dutydepartment);
            Assert.Equal(expected.Dutyofficer, actual.Dutyofficer);
            Assert.Equal(expected.Note, actual.Note);
        }

        /// <summary>
        /// Id 0, empty filters, page 1 and offset 0 cover every row only while there are at most
        /// 25; each fact that calls this stays under that.
        /// </summary>
        List<factorys> All()
        {
            return bll.GetAllFactorys(0, "", "", "", 1, 0);
        }

        [Fact]
        public void SS_AddsTheFactory()
        {
            factorys f = Full("Acme", "Li Wei", "Sales");

            Assert.Equal(1, factorysBll.SS(f));

            // Reads the table directly, so the insert check does not depend on the listing code
            // being tested.
            DataTable dt = SqlliteHelper.ExecuteTable("select * from factory");
            Assert.Single(dt.Rows);
            DataRow dr = dt.Rows[0];
            Assert.Equal(f.Correspondent, dr["correspondent"]);
            Assert.Equal(f.Contactaddress, dr["contactaddress"]);
            Assert.Equal(f.Contacts, dr["contacts"]);
            Assert.Equal(f.Contactway, dr["contactway"]);
            Assert.Equal(f.Contactposition, dr["contactposition"]);
            Assert.Equal(f.Dutydepartment, dr["dutydepartment"]);
            Assert.Equal(f.Dutyofficer, dr["dutyofficer"]);
            Assert.Equal(f.Note, dr["note"]);
        }

        [Fact]
        public void GetAllFactorys_ListsTheFactories()
        {
            // The rows are inserted out of alphabetical order, so only sorting by correspondent
            // can put a first in the list.
            factorys b = Full("Beta", "Wang", "Sales");
            factorys a = Full("Acme", "Li", "Purchasing");
            factorysBll.SS(b);
            factorysBll.SS(a);

            List<factorys> list = All();

            Assert.Equal(2, list.Count);
            AssertFields(a, list[0]);
            AssertFields(b, list[1]);
        }

        [Fact]
        public void pageIndex_CountsTheFactories()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            factorysBll.SS(Full("Beta", "Wang", "Sales"));

            Assert.Equal(2, Convert.ToInt32(bll.pageIndex("", "", "")));
        }

        [Fact]
        public void GetIdFactorys_FetchesThatFactory()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            factorys b = Full("Beta", "Wang", "Purchasing");
            factorysBll.SS(b);
            // The listing is sorted by correspondent, so index 1 is the row built as b.
            int id = All()[1].ID;

            factorys f = bll.GetIdFactorys(id);

            Assert.Equal(id, f.ID);
            AssertFields(b, f);
        }

        [Fact]
        public void UpdateFactorys_ChangesOnlyThatFactory()
        {
            factorys a = Full("Acme", "Li", "Sales");
            factorysBll.SS(a);
            factorysBll.SS(Full("Beta", "Wang", "Purchasing"));
            int id = All()[1].ID;
            // Every field changes, and the new correspondent still sorts after the untouched row,
            // which is why All()[0] below checks the other row.
            factorys changed = Full("Gamma", "Zhao", "Quality");
            changed.ID = id;

            Assert.Equal(1, factorysBll.UpdateFactorys(changed));

            AssertFields(changed, bll.GetIdFactorys(id));
            AssertFields(a, All()[0]);
        }

        [Fact]
        public void DeleteFactorys_RemovesOnlyThatFactory()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            factorysBll.SS(Full("Beta", "Wang", "Purchasing"));
            List<factorys> before = All();

            // Deletes the first row in sorted order; the check below matches the survivor by ID
            // rather than by text.
            Assert.Equal(1, bll.DeleteFactorys(before[0].ID));

            List<factorys> after = All();
            Assert.Single(after);
            Assert.Equal(before[1].ID, after[0].ID);
        }

        [Fact]
        public void ExecuteReader_ReadsTheRows()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            factorysBll.SS(Full("Beta", "Wang", "Purchasing"));

            List<string> read = new List<string>();
            // The helper takes the parameter directly, and the using block disposes the reader
            // before the assertion.
            using (SQLiteDataReader reader = SqlliteHelper.ExecuteReader("select correspondent from factory where dutydepartment=@d order by correspondent", new SQLiteParameter("@d", "Purchasing")))
            {
                while (reader.Read())
                {
                    read.Add(reader.GetString(0));
                }
            }

            Assert.Equal(new[] { "Beta" }, read);
        }

        [Fact]
        public void Filters_MatchByContainsAndCombineWithAnd_AndpageIndexCountsTheSame()
        {
            factorysBll.SS(Full("Eastern Steel", "Li Wei", "Purchasing"));
            factorysBll.SS(Full("Northern Plastics", "Wang Fang", "Sales"));
            factorysBll.SS(Full("Western Steel", "Li Na", "Sales"));

            // Each case gives contacts, department and correspondent filters in the order both
            // methods take them. "ale" matches inside "Sales", so matching is by substring and not
            // by prefix. In the last case all three filters are set and only one row meets them
            // all, so the filters are joined with AND.
            var cases = new (string name, string BM, string KF, string[] expected)[]
            {
                ("Li", "", "", new[] { "Eastern Steel", "Western Steel" }),
                ("", "ale", "", new[] { "Northern Plastics", "Western Steel" }),
                ("", "", "Steel", new[] { "Eastern Steel", "Western Steel" }),
                ("Li", "Sales", "Steel", new[] { "Western Steel" }),
            };
            foreach (var c in cases)
            {
                List<factorys> list = bll.GetAllFactorys(0, c.name, c.BM, c.KF, 1, 0);
                Assert.Equal(c.expected, list.ConvertAll(f => f.Correspondent));
                // pageIndex must count exactly the rows the listing returns, for every filter
                // combination.
                Assert.Equal(c.expected.Length, Convert.ToInt32(bll.pageIndex(c.name, c.BM, c.KF)));
            }
        }

        [Fact]
        public void GetAllFactorys_IdAboveZeroNarrowsToThatRow()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            factorysBll.SS(Full("Beta", "Wang", "Sales"));
            int id = All()[1].ID;

            List<factorys> list = bll.GetAllFactorys(id, "", "", "", 1, 0);

            Assert.Single(list);
            Assert.Equal("Beta", list[0].Correspondent);
        }

        [Fact]
        public void GetAllFactorys_Returns25RowsOrderedByCorrespondentFromTheRowOffset()
        {
            // Descending inserts mean the ascending result comes from sorting. The two-digit
            // format keeps text order equal to numeric order, so F09 sorts before F10.
            for (int i = 29; i >= 0; i--)
            {
                factorysBll.SS(Full("F" + i.ToString("00"), "Li", "Sales"));
            }

            List<factorys> first = bll.GetAllFactorys(0, "", "", "", 1, 0);
            // The sixth argument is a row offset: 25 skips the first block and leaves the last 5
            // of the 30 rows, with page 2 passed alongside.
            List<factorys> rest = bll.GetAllFactorys(0, "", "", "", 2, 25);

            Assert.Equal(25, first.Count);
            for (int i = 0; i < 25; i++)
            {
                Assert.Equal("F" + i.ToString("00"), first[i].Correspondent);
            }
            Assert.Equal(new[] { "F25", "F26", "F27", "F28", "F29" }, rest.ConvertAll(f => f.Correspondent));
            // pageIndex gives the 30 matching rows, not a page count, even though each listing
            // stops at 25.
            Assert.Equal(30, Convert.ToInt32(bll.pageIndex("", "", "")));
        }

        [Fact]
        public void UnknownId_GivesNullAndZero()
        {
            factorysBll.SS(Full("Acme", "Li", "Sales"));
            // The table holds a single row, so one above its ID names no row.
            int unknown = All()[0].ID + 1;
            factorys f = Full("Beta", "Wang", "Sales");
            f.ID = unknown;

            Assert.Null(bll.GetIdFactorys(unknown));
            Assert.Equal(0, factorysBll.UpdateFactorys(f));
            Assert.Equal(0, bll.DeleteFactorys(unknown));
            // The failed update and delete must leave the existing row untouched.
            Assert.Single(All());
        }

        [Fact]
        public void NullTextFields_ReadBackAsEmpty_AndEmptyFiltersStillFindTheRow()
        {
            // Only Note is set, and the other text fields are left unset on the object.
            factorysBll.SS(new factorys { Note = "only a note" });

            Assert.Equal(1, Convert.ToInt32(bll.pageIndex("", "", "")));
            factorys f = bll.GetIdFactorys(All()[0].ID);

            Assert.Equal("only a note", f.Note);
            // Unset fields read back as empty strings, and the empty filters above still counted
            // this row.
            Assert.Equal("", f.Correspondent);
            Assert.Equal("", f.Contacts);
            Assert.Equal("", f.Dutydepartment);
        }
    }
}
