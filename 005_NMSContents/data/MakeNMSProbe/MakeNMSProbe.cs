// Build-time tool: runs the SQL script (schema and sample rows) into a new SQLite file.
// Usage: MakeNMSProbe <script.sql> <database file>
using System;
using System.Data.SQLite;
using System.IO;

namespace MakeNMSProbe
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: MakeNMSProbe <script.sql> <database file>");
                return 1;
            }
            if (File.Exists(args[1]))
                File.Delete(args[1]);
            SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder();
            b.DataSource = args[1];
            using (SQLiteConnection c = new SQLiteConnection(b.ConnectionString))
            {
                c.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(args[0]), c))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return 0;
        }
    }
}
