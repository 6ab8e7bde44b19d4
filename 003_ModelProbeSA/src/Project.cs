/*
 * Holds a project's models and sections in memory and keeps them in step with a SQLite database.
 * The database constructor either writes the project row and stops, or loads the project's models
 * ordered by model id and its sections ordered by number. Sections are keyed by their number
 * string. The add and remove methods change both the table and the in-memory collection, and
 * updateNMSVer changes both the field and the stored row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.SQLite;
using System.Windows.Forms;

using MProbe;
namespace ModelProbeSA
{
    class Project
    {
        public ArrayList models;
        private string m_name;
        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        private int m_id;
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private int m_nmsVer = 1401; //default to version 14.1
        public int nmsVer { get { return m_nmsVer; } }

        /// <summary>
        /// The default string comparer orders the keys, so iteration is textual: "10" comes before
        /// "2".
        /// </summary>
        public SortedDictionary<string, Section> sections = new SortedDictionary<string, Section>();

        public Project()
        {
            m_name = "new Project";
            m_id = 0; //should not be the case
            models = new ArrayList();
        }

        public Project(string name, int id)
        {
            m_name=name;
            m_id=id;
            models = new ArrayList();
        }

        //getting info from the database
        public Project(string name, int id, int nmsVer, SQLiteConnection theDB, bool save)
        {
            m_name=name;
            m_id=id;
            m_nmsVer = nmsVer;
            models = new ArrayList();

            // Saving returns at once, so a newly saved project starts with empty models and
            // sections even if rows for this id already exist.
            if (save)
            {
                saveProject(theDB);
                return;
            }

            SQLiteCommand command = new SQLiteCommand("select * from Models where projid is " +
                    id.ToString() + " order by modelid", theDB);
            SQLiteDataReader dataReader = command.ExecuteReader();

            while (dataReader.Read())
            {
                // Each row becomes a Model built from name, project id, model id and file name;
                // rows keep the model id order from the query.
                models.Add(new Model(dataReader["name"] as string,
                Convert.ToInt32(dataReader["projid"]),
                Convert.ToInt32(dataReader["modelid"]),
                dataReader["filename"] as string));
            }
            dataReader.Close();

            command = new SQLiteCommand("select * from sections where projid is " + id.ToString() + " order by number", theDB);
            dataReader = command.ExecuteReader();

            while (dataReader.Read())
            {
                Section s;

                // Loaded sections get no connection and false, unlike addSection, which passes the
                // connection and true.
                s = new Section(Convert.ToInt32(dataReader["projid"]),
                dataReader["number"] as string,
                dataReader["title"] as string,
                dataReader["includedin"] as string,
                dataReader["filename"] as string,
                Convert.ToInt32(dataReader["stype"]),
                null, false);

                // If two rows share a number, the first one read is kept and later ones are
                // dropped.
                if (!sections.ContainsKey(s.number))
                    sections.Add(s.number, s);
            }
            dataReader.Close();
        }

        public void saveProject(SQLiteConnection theDB)
        {
            // Insert or replace overwrites a row that clashes on a unique key, so saving an
            // existing id again updates its name and version.
            SQLiteCommand command = new SQLiteCommand("insert or replace into Projects (name, id, nmsver) values (@name, @id, @nmsver)", theDB);
            command.Parameters.AddWithValue("@name", name ?? string.Empty);
            command.Parameters.AddWithValue("@id", id);
            command.Parameters.AddWithValue("@nmsver", nmsVer);

            command.ExecuteNonQuery();
            
         }

        public void updateNMSVer(int nmsVer, SQLiteConnection theDB)
        {
            // The field changes before the write, so if the command throws, the object and the
            // database disagree.
            m_nmsVer = nmsVer;

            SQLiteCommand command = new SQLiteCommand("update Projects set nmsver = " + nmsVer + " where id = " + id, theDB);
            command.ExecuteNonQuery();
        }

        public Section findSection(string number)
        {
            // Both the key check and the lookup use the compressed number, so either form finds it.
            if (sections.ContainsKey(Section.compressNumber(number)))
                return sections[Section.compressNumber(number)];
            return null;
        }

        public void addSection(string number, string title, string belongsTo, string fileName, int stype, SQLiteConnection theDB)
        {
            // A section that is already present is ignored and nothing is written to the database.
            if (sections.ContainsKey(Section.compressNumber(number)))
                return;

            Section s = new Section(this.m_id, number, title, belongsTo, fileName, stype, theDB, true);
            sections.Add(s.number, s);

        }

        public void removeSection(string number, SQLiteConnection theDB)
        {
            SQLiteCommand command = new SQLiteCommand("delete from sections where projid is " + this.m_id + " and number is @number", theDB);
            command.Parameters.AddWithValue("@number", number ?? string.Empty);
            command.ExecuteNonQuery();

            // Removing a number that is not in the dictionary returns false without throwing.
            sections.Remove(number);
        }

        public void removeModel(int id, SQLiteConnection theDB)
        {
            SQLiteCommand command = new SQLiteCommand("delete from models where projid is " + this.m_id + " and modelid is " + id, theDB);
            command.ExecuteNonQuery();

            // If no model has this id, getModel returns null and Remove leaves the list unchanged.
            models.Remove(getModel(id));
        }

        /// <summary>
        /// This is a linear scan that returns the first model whose modelID matches.
        /// </summary>
        private Model getModel(int id)
        {
            foreach (Model m in models)
                if (m.modelID == id)
                    return m;

            return null;
        }
    }
}
