/*
 * Stores one section of a project, keyed by a section number that is kept compressed, with spaces
 * and dots removed. formatNumber turns the number back into grouped pairs for display. saveSection
 * inserts or replaces the row. updateSection rewrites the row that has the same project ID and
 * compressed number.
 */
using System;
using System.Data.SQLite;
using MProbe;

namespace ModelProbeSA
{
    class Section
    {
// a section has
//   a number (compressed)
//   a title
//   a belongs to (a compressed section number, or nothing)
//   a section type
//   a filename
//   a project ID

        private string m_number = "";
        private string m_title = "";
        private string m_belongsTo = "";
        private string m_fileName = "";
        private int m_projID = 0;
        private int m_stype = 0;

        public int projID
        {
            get { return m_projID; }
            set { m_projID = value; }
        }

        /// <summary>
        /// Every setter and the constructor pass the number through compressNumber, so m_number and
        /// m_belongsTo never hold spaces or dots.
        /// </summary>
        public string number
        {
            get { return m_number; } 
            set { m_number = compressNumber(value); }
        }

        /// <summary>
        /// Reads in display form but stores in compressed form. Setting "01 02 03" leaves number as
        /// "010203", and reading it back gives "01 02 03".
        /// </summary>
        public string formattedNumber
        {
            get { return formatNumber(m_number); }
            set { m_number = compressNumber(value); }
        }

        public string title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string belongsTo
        {
            get { return m_belongsTo; }
            set { m_belongsTo = compressNumber(value); }
        }

        public string fileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public int sectionType
        {
            get { return m_stype; }
            set { m_stype = value; }
        }

        public Section(int projID, string number, string title, string belongsTo, string fileName, int stype, SQLiteConnection theDB, bool Save)
        {
            m_projID = projID;

            // A null number or belongsTo throws here, because compressNumber calls IndexOf on its
            // input.
            m_number = compressNumber (number);

            m_title = title;

            m_belongsTo = compressNumber (belongsTo);
            m_fileName = fileName;
            m_stype = stype;

            if (Save)
                this.saveSection(theDB);
        }

        public void saveSection(SQLiteConnection theDB)
        {
            // The model ID is always written as 0 for sections. The number comes from the
            // property, so it is already compressed.
            SQLiteCommand command = new SQLiteCommand("insert or replace into sections (number, projid, modelid, filename, title, includedin, stype) values (@number, @projid, 0, @filename, @title, @includedin, @stype)", theDB);
            command.Parameters.AddWithValue("@number", number);
            command.Parameters.AddWithValue("@projid", m_projID);
            command.Parameters.AddWithValue("@filename", m_fileName ?? "");
            command.Parameters.AddWithValue("@title", m_title ?? "");
            command.Parameters.AddWithValue("@includedin", m_belongsTo);
            command.Parameters.AddWithValue("@stype", m_stype);
            command.ExecuteNonQuery();
        }

        public void updateSection(SQLiteConnection theDB)
        {
            // Matches by project ID and compressed number, so it finds the row that saveSection
            // wrote, and the number it sets does not change. If no row matches, nothing is
            // written.
            SQLiteCommand command = new SQLiteCommand("update sections " +
                " set number = @number, projid = @projid, modelid = 0, filename = @filename, title = @title, includedin = @includedin, stype = @stype" +
                " where projid is @projid and number is @number", theDB);
            command.Parameters.AddWithValue("@number", number);
            command.Parameters.AddWithValue("@projid", m_projID);
            command.Parameters.AddWithValue("@filename", m_fileName ?? "");
            command.Parameters.AddWithValue("@title", m_title ?? "");
            command.Parameters.AddWithValue("@includedin", m_belongsTo);
            command.Parameters.AddWithValue("@stype", m_stype);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes each space, then each dot. For example, "01 02 03.04" becomes "01020304".
        /// </summary>
        public static string compressNumber(string raw)
        {
            string compressed = raw;

            int ndx = compressed.IndexOf(' ');
            while (ndx >= 0)
            {
                compressed = compressed.Remove(ndx, 1);
                ndx = compressed.IndexOf(' ');
            }

            ndx = compressed.IndexOf('.');
            while (ndx >= 0)
            {
                compressed = compressed.Remove(ndx, 1);
                ndx = compressed.IndexOf('.');
            }

            return compressed;
        }

        public static string formatNumber(string raw)
        {
            string formatted = raw;

            // Text that already has a space is taken as formatted and returned unchanged.
            if (raw.IndexOf(' ') >= 0)
                return (formatted);

            if (raw.Length == 0)
                return raw;

            // A number that starts with a letter is shown exactly as stored.
            if (Char.IsLetter(raw[0]))
                return raw;

            // Splits the number into pairs: spaces between the first three, dots after that.
            // "0102030405" becomes "01 02 03.04.05", which is the inverse of compressNumber.
            switch (raw.Length)
            {
                case 4:
                    formatted = raw.Substring(0, 2) + " " + raw.Substring(2, 2);
                    break;

                case 6:
                    formatted = raw.Substring(0, 2) + " " + raw.Substring(2, 2) + " " + raw.Substring(4, 2);
                    break;

                case 8:
                    formatted = raw.Substring(0, 2) + " " + raw.Substring(2, 2) + " " + raw.Substring(4, 2) + "." + raw.Substring(6, 2);
                    break;

                case 10:
                    formatted = raw.Substring(0, 2) + " " + raw.Substring(2, 2) + " " + raw.Substring(4, 2) + "." + raw.Substring(6, 2) + "." + raw.Substring(8, 2);
                    break;

                // Lengths other than 4, 6, 8 and 10, such as "123", are returned as they are.
                default:
                    break;
            }

            return formatted;
        }
    }
}
