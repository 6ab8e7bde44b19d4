using System;
using System.IO;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using MProbe;

[assembly: InternalsVisibleTo("Tests")]

namespace ModelProbeSA
{
    /// <summary>
    /// The stand-alone start: ModelProbeSA projectdatabase [modelfile]. The schema file and the
    /// NMS contents (NMSProbe.MDB) are read beside the program.
    /// </summary>
    static class Program
    {
        internal static SQLiteConnection db;
        internal static Project project;
        internal static NMS nms;
        internal static ModelProbe probe;

        const string usage = "ModelProbeSA projectdatabase [modelfile]";

        [STAThread]
        internal static void Main(string[] args)
        {
            // without visual styles a ListView shows no groups (the matrix properties' categories)
            Application.EnableVisualStyles();
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: " + usage);
                return;
            }
            if (start(args[0], args.Length > 1 ? args[1] : null) == null)
                return;

            // Ends when the model window closes (OnFormCloseCallback).
            Application.Run();
        }

        /// <summary>
        /// Opens the project database, creating its tables, and shows a model: the given one, which is
        /// added to the project, or else the project's first. Null, with a usage line, when there is none.
        /// </summary>
        internal static Model start(string dbFile, string modelFile)
        {
            string dir = Path.GetDirectoryName(Application.ExecutablePath);

            db = new SQLiteConnection("Data Source=" + dbFile);
            db.Open();
            new SQLiteCommand(File.ReadAllText(Path.Combine(dir, "ModelProbeSA.sql")), db).ExecuteNonQuery();

            // A project database holds one project, with id 1.
            SQLiteCommand command = new SQLiteCommand("select name, nmsver from Projects where id = @id", db);
            command.Parameters.AddWithValue("@id", 1);
            using (SQLiteDataReader reader = command.ExecuteReader())
                project = reader.Read() ? new Project(reader["name"] as string, 1, Convert.ToInt32(reader["nmsver"]), db, false) : null;
            if (project == null)
            {
                project = new Project(Path.GetFileNameWithoutExtension(dbFile), 1);
                project.saveProject(db);
            }
            if (modelFile == null && project.models.Count == 0)
            {
                Console.WriteLine("Project " + project.name + " has no model yet; usage: " + usage);
                return null;
            }

            SQLiteConnection nmsDB = new SQLiteConnection("Data Source=" + Path.Combine(dir, "NMSProbe.MDB"));
            nmsDB.Open();
            nms = new NMS(project.nmsVer, nmsDB);

            probe = new ModelProbe();
            Model model;
            if (modelFile == null)
                model = (Model)project.models[0];
            else
            {
                int id = project.models.Count == 0 ? 1 : ((Model)project.models[project.models.Count - 1]).modelID + 1;
                string file = Path.GetFullPath(modelFile);

                // createFromIfc packs the IFC in a temporary folder; the package is kept beside the database.
                if (Path.GetExtension(modelFile).ToLower() == ".ifc")
                {
                    file = Path.ChangeExtension(Path.GetFullPath(dbFile), id + ".BldgProbe");
                    File.Copy(probe.createFromIfc(modelFile), file, true);
                }
                model = new Model(Path.GetFileNameWithoutExtension(modelFile), project.id, id, file, db, true);
                project.models.Add(model);
            }
            model.codenum = model.modelID;

            ModelProbe.isStandAlone = true;
            ModelProbe.getSectionsCallback = getSections;
            ModelProbe.suggestSectionsCallback = suggestSections;
            ModelProbe.insertOrReplaceDelegate = (c, number, tableOrPara, id, text, name) => suggestSections(c, number);
            ModelProbe.callbackSaveFile = c => model.saveModel(db);
            ModelProbe.callbackCommitFile = c => model.saveModel(db);
            ModelProbe.OnFormCloseCallback = c => Application.ExitThread();

            probe.openModel(model.name, project.name, model.fileName, "EN", true, model.codenum);
            return model;
        }

        /// <summary>
        /// The project's sections, one a line: formatted number, TAB, title.
        /// </summary>
        static void getSections(int codenum, out string sections)
        {
            sections = string.Join("\n", project.sections.Values.Select(s => s.formattedNumber + "\t" + s.title));
        }

        /// <summary>
        /// Adds each section (one a line: number, then TAB and title if any) that the project lacks,
        /// included in its best NMS match unless it is that match.
        /// </summary>
        static void suggestSections(int codenum, string sections)
        {
            foreach (string line in sections.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = line.Split('\t');
                string number = Section.compressNumber(part[0]);
                string best = nms.findBestSection(number);
                project.addSection(number, part.Length > 1 ? part[1] : "", best == number ? "" : best, "", 0, db);
            }
        }
    }
}
