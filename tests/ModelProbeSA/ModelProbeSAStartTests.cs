/*
 * Drives the stand-alone start end to end: each test calls Program.Main with a fresh temporary
 * project database, optionally with the sample IFC. Main blocks in the model window's message
 * loop, so run first arms a WinForms timer. The timer's single tick performs the test's action
 * inside that loop and then closes the model, letting Main return. The tests then read what the
 * start stored, either through a separate SQLite connection or through Program's statics, and a
 * later Main on the same database shows what was kept between starts.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ModelProbeSA;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stand-alone start as the README runs it: Main on a project database (and the sample IFC),
    /// with a timer that acts in the model window's message loop and then closes the window (code
    /// number 1, unsaved changes dropped), which ends Main.
    /// </summary>
    public class ModelProbeSAStartTests : IDisposable
    {
        // The start sets ModelProbe's statics for good; the other parts' tests run without them.
        public void Dispose()
        {
            MProbe.ModelProbe.isStandAlone = false;
            MProbe.ModelProbe.getSectionsCallback = null;
            MProbe.ModelProbe.suggestSectionsCallback = null;
            MProbe.ModelProbe.insertOrReplaceDelegate = null;
            MProbe.ModelProbe.callbackSaveFile = null;
            MProbe.ModelProbe.callbackCommitFile = null;
            MProbe.ModelProbe.OnFormCloseCallback = null;
        }

        /// <summary>
        /// Climbs three directories from the test output folder to reach the sample IFC in the
        /// 004_MProbe project.
        /// </summary>
        static readonly string ifc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "004_MProbe", "samples", "Sample.ifc");

        static string newDatabase()
        {
            // A random temp name gives every test a database file that does not exist yet, so each
            // start creates its project from scratch.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
        }

        static void run(Action whileOpen, params string[] args)
        {
            // The action runs inside a Tick handler within Main's message loop, so its exception
            // is captured here and asserted only after Main has returned.
            Exception failure = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Stopping first makes the action run exactly once, even if it takes longer than
                // the 100 ms interval.
                timer.Stop();
                try { whileOpen(); }
                catch (Exception e) { failure = e; }
                // Runs whether or not the action threw; without it the window stays open and Main
                // never returns.
                Program.probe.closeModel(1, 0);
            };
            // Started before Main because Main does not return until the window closes.
            timer.Start();
            Program.Main(args);
            timer.Dispose();
            // Releases the database file so the test's own connection or the next run can open it.
            Program.db.Close();
            Assert.Null(failure);
        }

        [Fact]
        public void NewDatabaseAndIfcShowTheModelAndKeepIt()
        {
            string db = newDatabase();
            bool shown = false;
            run(() => shown = Program.probe.getModelProperties(1) != "" && Application.OpenForms.Cast<Form>().Any(f => f.Visible), db, ifc);

            Assert.True(shown);
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + db))
            {
                c.Open();
                // The project row takes its name from the database file name without the
                // extension.
                Assert.Equal(Path.GetFileNameWithoutExtension(db), new SQLiteCommand("select name from Projects where id = 1", c).ExecuteScalar());
                // A fresh Project read through the test's own connection proves the single model
                // row was written to the database, not only kept in memory.
                Model model = (Model)Assert.Single(new Project("", 1, 0, c, false).models);
                Assert.Equal("Sample", model.name);
                Assert.True(File.Exists(model.fileName));
            }
        }

        [Fact]
        public void WithoutArgumentsOrWithAnEmptyProjectTheStartPrintsUsageAndEnds()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(new string[0]);
                Program.Main(new[] { newDatabase() });
            }
            finally
            {
                Console.SetOut(console);
            }
            Program.db.Close();

            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.Equal("Usage: ModelProbeSA projectdatabase [modelfile]", lines[0]);
            Assert.Contains("has no model yet", lines[1]);
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void SecondStartReopensTheModel()
        {
            string db = newDatabase();
            run(() => { }, db, ifc);
            string file = ((Model)Program.project.models[0]).fileName;
            bool shown = false;

            // No model file is passed this time, so the model that opens must come from the
            // project stored by the first run.
            run(() => shown = Program.probe.getModelProperties(1) != "", db);

            Assert.True(shown);
            Assert.Equal(file, ((Model)Assert.Single(Program.project.models)).fileName);
        }

        [Fact]
        public void AssignedSectionsAreStoredUnderTheirBestMatchAndComeBack()
        {
            string db = newDatabase();
            // The first start assigns sections and saves them, and the second start reads them
            // back through a new SectionList.
            run(() => Program.probe.autoAssignSections(1, 0, 1), db, ifc);
            MProbe.SectionList sections = null;

            run(() => sections = new MProbe.SectionList(1), db);

            // The assigned section records the number of the section it matched, in its unspaced
            // form.
            Assert.Equal("092116", Program.project.findSection("09 21 16.A1").belongsTo);
            Assert.Contains(sections.items, s => s.number == "09 21 16.A1");
        }
    }
}
