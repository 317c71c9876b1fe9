/*
 * Drives Database's static calls against a throwaway SQLite file and answers the dialogs those
 * calls open with a timer that clicks a named button on the topmost visible form. One test imports
 * a good database. The other checks that a file which is not a database, a table that does not
 * exist and a cancelled choice each end in a dialog and a failing result.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Data_Manager
{
    public class DatabaseTests
    {
        // Runs call while a timer answers the dialog that it opens (under Mono a Form of its own):
        // it puts fileName in the file name box, if one is given, and presses the button named.
        static void Answered(Action call, string button, string fileName = null)
        {
            // Set only once a dialog was found, so the assertion after call fails the test when
            // call never opened one.
            bool shown = false;
            // This is a Windows Forms timer, so its ticks run on this thread whenever a message
            // loop pumps, as a modal dialog's loop does while call waits in it.
            Timer timer = new Timer();
            timer.Tick += (sender, e) =>
            {
                // Ticks before the dialog appears find nothing and simply wait for the next tick.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
                if (dialog == null)
                    return;
                // Stopping before clicking keeps a later tick from pressing a button on whatever
                // form is showing next.
                timer.Stop();
                shown = true;
                if (fileName != null)
                {
                    Label label = dialog.Controls.OfType<Label>().Single(l => l.Text == "File name:");
                    // The file name box is the ComboBox level with the "File name:" label; Single
                    // throws if no box or more than one matches.
                    dialog.Controls.OfType<ComboBox>().Single(box => box.Top == label.Top).Text = fileName;
                }
                dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            timer.Start();
            call();
            timer.Stop();
            Assert.True(shown);
        }

        static string MakeDatabase()
        {
            // GetTempFileName creates an empty file, which SQLite then fills as a new database.
            string file = Path.GetTempFileName();
            using (SqliteConnection db = new SqliteConnection("Data Source=" + file))
            {
                db.Open();
                // Row 2 has a null name to check DBNull handling, and the view named lets the test
                // check that views are left out of the table list.
                new SqliteCommand("create table people (id integer, name text); insert into people values (1, 'Ann'), (2, null);"
                    + " create table cities (city text); insert into cities values ('Oslo'); create view named as select name from people", db).ExecuteNonQuery();
            }
            return file;
        }

        [Fact]
        public void ImportsTheChosenDatabase()
        {
            Answered(() => Assert.True(Database.getDataSource()), "Open", MakeDatabase());
            Assert.True(Database.Connect());
            // Expects the tables in creation order and the view missing.
            Assert.Equal(new[] { "people", "cities" }, Database.GetTableList());
            DataTable people = Database.GetTable("people");
            Assert.Equal(2, people.Rows.Count);
            Assert.Equal("Ann", people.Rows[0]["name"]);
            Assert.Equal(DBNull.Value, people.Rows[1]["name"]);
            Database.Close();
        }

        [Fact]
        public void ReportsWhatCannotBeImported()
        {
            string notDatabase = Path.GetTempFileName();
            // Plain text that SQLite cannot open as a database, so Connect must show a message and
            // return false.
            File.WriteAllText(notDatabase, "not a database");
            Answered(() => Database.getDataSource(), "Open", notDatabase);
            Answered(() => Assert.False(Database.Connect()), "OK");

            Answered(() => Database.getDataSource(), "Open", MakeDatabase());
            Answered(() => Assert.Null(Database.GetTable("missing")), "OK");

            // Pressing Cancel in the file dialog makes getDataSource return false.
            Answered(() => Assert.False(Database.getDataSource()), "Cancel");
        }
    }
}
