// Stands in for System.Data.OleDb and the Microsoft Jet provider, which run on Windows only.
// It holds only the members that TWords calls and hands them on to SQLite: the Data Source of
// the connection string names a SQLite database file.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;

            // ReadWrite opens the file but never creates it, so a missing file fails on Open, as with Jet.
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = (string)jet["Data Source"];
            builder.Mode = SqliteOpenMode.ReadWrite;
            sqlite = new SqliteConnection(builder.ToString());
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> values = new List<object>();

        // OLE DB binds by position, so the name is not used.
        public void AddWithValue(string name, object value)
        {
            values.Add(value);
        }
    }

    public class OleDbCommand
    {
        private string commandText;

        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string commandText)
        {
            this.commandText = commandText;
        }

        public int ExecuteNonQuery()
        {
            return toSqlite().ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(toSqlite().ExecuteReader());
        }

        private SqliteCommand toSqlite()
        {
            // SQLite binds a bare "?" by position but Microsoft.Data.Sqlite cannot name it, so each
            // mark is numbered ?1, ?2... in the order the parameters were added.
            int mark = 0;
            SqliteCommand cmd = Connection.sqlite.CreateCommand();
            cmd.CommandText = Regex.Replace(commandText, @"\?", m => "?" + ++mark);

            for (int i = 0; i < Parameters.values.Count; i++)
            {
                cmd.Parameters.AddWithValue("?" + (i + 1), Parameters.values[i]);
            }
            return cmd;
        }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetString(int ordinal)
        {
            return reader.GetString(ordinal);
        }
    }
}
