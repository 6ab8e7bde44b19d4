// Stand-in for System.Data.OleDb with the Microsoft Jet OLE DB provider: neither works under Mono
// (its OleDbConnection throws NotImplementedException), and no Jet exists on Linux. Compiled into
// the NMSContents assembly, these types win over Mono's (warning CS0436) and hand the work on to
// System.Data.SQLite, on the SQLite file that the connection string's Data Source names.
// Only the members NMSContents calls are here. Several readers may stay open on one connection.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SQLiteConnection connection;
        string dataSource;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            // "Provider=...;Data Source='path'": only the Data Source is used.
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            dataSource = b["Data Source"] as string;
        }

        public void Open()
        {
            SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder();
            b.DataSource = dataSource;
            b.FailIfMissing = true;
            connection = new SQLiteConnection(b.ConnectionString);
            connection.Open();
        }
    }

    public class OleDbCommand
    {
        SQLiteCommand command;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            command = new SQLiteCommand(cmdText, connection.connection);
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(command.ExecuteReader());
        }
    }

    public class OleDbDataReader
    {
        SQLiteDataReader reader;

        internal OleDbDataReader(SQLiteDataReader r)
        {
            reader = r;
        }

        public bool Read()
        {
            return reader.Read();
        }

        // SQL NULL comes back as DBNull.Value; an unknown column throws IndexOutOfRangeException.
        public object this[string name]
        {
            get { return reader.GetValue(GetOrdinal(name)); }
        }

        public int GetOrdinal(string name)
        {
            int i = reader.GetOrdinal(name);
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(reader.GetValue(i));
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
