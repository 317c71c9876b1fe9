/*
 * Keeps one static OleDb connection to a database file the user picks, with getDataSource building
 * it before Connect, GetTableList and GetTable use it and Close ends it. Database errors go to a
 * message box and come back as false or null.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Data_Manager
{
    static class Database
    {
        static string connectionString = null;
        static OleDbConnection connection = null;
        public static bool Connect()
        {
            try
            {
                // getDataSource must have returned true first, since connection stays null until
                // then.
                connection.Open();
                return true;
            }
            catch (OleDbException e) { MessageBox.Show("Database Error: " + e.Message); return false; }
        }
        public static bool getDataSource()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Select Database to Import From";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog leaves any earlier connection in place.
                connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + ofd.FileName;
                connection = new OleDbConnection(connectionString);
                return true;
            }
            return false;
        }
        public static void Close()
        {
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }
        public static List<string> GetTableList()
        {
            // The four restrictions are catalog, schema, table name and table type, so "Table"
            // keeps only user tables.
            DataTable dt = connection.GetSchema("Tables", new string[] { null, null, null, "Table" });
            List<string> tables = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
                tables.Add(dt.Rows[i][2].ToString());
            return tables;

        }
        public static DataTable GetTable(string tableName)
        {
            try
            {
                DataTable tableData = new DataTable();
                // Doubling "]" keeps a name such as a]b a single bracketed identifier, [a]]b], and
                // a null name becomes empty.
                OleDbCommand cmd = new OleDbCommand(string.Format("select * from [{0}]", (tableName ?? "").Replace("]", "]]")), connection);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                // Fill opens a closed connection itself and closes it again afterwards.
                da.Fill(tableData);
                return tableData;

            }
            catch (Exception e) { MessageBox.Show("Database Error: " + e.Message); return null; }
        }
    }
}
