// Stand-in for the OLE DB provider, which Windows alone has: only the members that Database.cs
// calls, opening the chosen file as an SQLite database through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(string message) : base(message) { }
    }

    public class OleDbConnection
    {
        internal SqliteConnection sqlite;
        public OleDbConnection(string connectionString)
        {
            // Everything after "Data Source=" becomes the file path, so Provider and any later
            // keyword are ignored, unlike the real OleDbConnection, which parses every keyword of
            // the string.
            string file = connectionString.Substring(connectionString.IndexOf("Data Source=") + "Data Source=".Length);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            builder.FailIfMissing = true;
            sqlite = new SqliteConnection(builder.ConnectionString);
        }
        public ConnectionState State { get { return sqlite.State; } }
        public void Open()
        {
            try { sqlite.Open(); }
            catch (SqliteException e) { throw new OleDbException(e.Message); }
        }
        public void Close() { sqlite.Close(); }
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return sqlite.GetSchema(collectionName, restrictionValues);
        }
    }

    public class OleDbCommand
    {
        internal SqliteCommand sqlite;
        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            sqlite = new SqliteCommand(commandText, connection.sqlite);
        }
    }

    public class OleDbDataAdapter
    {
        SqliteDataAdapter sqlite;
        public OleDbDataAdapter(OleDbCommand command) { sqlite = new SqliteDataAdapter(command.sqlite); }
        public int Fill(DataTable dataTable) { return sqlite.Fill(dataTable); }
    }
}
