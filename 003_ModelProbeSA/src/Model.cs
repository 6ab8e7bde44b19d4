/*
 * Keeps one model's name, project ID, model ID and file name, plus a code number, and writes the
 * first four as a row of the Models table. The constructor that takes a connection sets the same
 * fields, then calls saveModel only when its save flag is true.
 */
using MProbe;

using System.Data.SQLite;

namespace ModelProbeSA
{
    class Model
    {
        private string m_name;
        private int m_projid;
        private int m_modelid;
        private string m_filename;

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public int projID
        {
            get { return m_projid; }
            set { m_projid = value; }
        }

        public int modelID
        {
            get { return m_modelid; }
            set { m_modelid = value; }
        }

        public string fileName
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// <summary>
        /// Starts at -1 and changes only through the property; saveModel does not write it.
        /// </summary>
        private int m_codenum = -1;
        public int codenum
        {
            get { return m_codenum; }
            set { m_codenum = value; }
        }

        public Model(string name, int projid, int myid, string filename)
        {
            m_name = name;
            m_projid = projid;
            m_modelid = myid;
            m_filename = filename;
        }

        public Model(string name, int projid, int myid, string filename, SQLiteConnection theDB, bool save)
        {
            m_name = name;
            m_projid = projid;
            m_modelid = myid;
            m_filename = filename;

            if (save)
                this.saveModel(theDB);
        }

        public void saveModel(SQLiteConnection theDB)
        {
            // If the table's key matches an existing row, insert or replace overwrites that row,
            // so saving the same model twice does not fail.
            SQLiteCommand command = new SQLiteCommand("insert or replace into Models (name, projid, modelid, filename) values (@name, @projid, @modelid, @filename)", theDB);
            // A null name or file name is stored as an empty string, not NULL.
            command.Parameters.AddWithValue("@name", m_name ?? "");
            command.Parameters.AddWithValue("@projid", m_projid);
            command.Parameters.AddWithValue("@modelid", m_modelid);
            command.Parameters.AddWithValue("@filename", m_filename ?? "");
            command.ExecuteNonQuery();
        }
    }
}
