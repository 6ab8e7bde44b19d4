/*
 * Loads the section codes and titles listed for one revision into a sorted dictionary.
 * findBestSection then shortens a code step by step until it finds a code that is in that
 * dictionary.
 */
using System;
using System.Collections.Generic;

using System.Data.SQLite;

namespace ModelProbeSA
{
    class NMS
    {
        private SQLiteConnection nmsConnection;

        public SortedDictionary<string, string> nms = new SortedDictionary<string, string>();

        private int rev;

        public NMS(int revision, SQLiteConnection theDB)
        {
            nmsConnection = theDB;
            rev = revision;

            // The revision number becomes the LIKE pattern. Digits hold no wildcards, so only rows
            // whose Update text equals that number are read.
            SQLiteCommand command = new SQLiteCommand ("select * from Contents where \"Update\" like '" + rev + "'", nmsConnection);
            SQLiteDataReader reader = command.ExecuteReader();

            nms.Clear ();
            while (reader.Read ())
            {
                string sID = reader["Section"] as string;
                string title = reader["ETitle"] as string;
                int entryRev = Convert.ToInt32(reader["Revision"]);

                // Rows whose Revision is 0 are skipped. Add throws if a Section value shows up
                // twice.
                if (entryRev != 0)
                    nms.Add(sID, title);
            }
            reader.Close();
            command.Dispose();
        }

        /// <summary>
        /// Zeroes the last digit, then the last pair, then drops the pair. For "1234", it tries
        /// 1234, 1230, 1200, then stops at "12" and returns "". A code of two characters or fewer
        /// is never looked up.
        /// </summary>
        public string findBestSection(string s)
        {
            while (s.Length > 2)
            {
                if (nms.ContainsKey(s))
                    return s;

                if (s.Substring(s.Length - 1, 1) != "0")
                    s = s.Substring(0, s.Length - 1) + "0";
                else if (s.Substring(s.Length-2, 2) != "00")
                    s = s.Substring(0, s.Length - 2) + "00";
                else
                    s = s.Substring(0, s.Length - 2);
            }

            return "";
        }
    }
}
