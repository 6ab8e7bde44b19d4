using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MProbe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The model probe's jobs that go through its dialogs, run from the main window on the sample
    /// model (004_MProbe/samples) under Xvfb. The test plays the host: it answers the section
    /// list and records what is sent to the document. Needs MONO_IOMAP=all.
    /// </summary>
    [Collection("MProbe window")]
    public class MProbeDialogTests : IDisposable
    {
        const string hostSections = "04 21 13\tBrick Masonry\n08 44 13\tGlazed Curtain Walls\n09 21 16\tGypsum Board Assemblies\n";
        MProbeMainWindow w;
        List<string> sent = new List<string>();
        List<string> suggested = new List<string>();

        public MProbeDialogTests()
        {
            ModelProbe.isStandAlone = true;
            ModelProbe.getSectionsCallback = (int code, out string s) => s = hostSections;
            ModelProbe.suggestSectionsCallback = (code, s) => suggested.Add(s);
            ModelProbe.insertOrReplaceDelegate = (code, section, kind, id, text, name) => sent.Add(kind + "|" + section + "|" + name + "|" + text);
            string pkg = new ModelProbe().createFromIfc(samplePath());
            w = new MProbeMainWindow("Model", "Sample", pkg, 7);
            w.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            w.theBuilding.setDirty(false);
            w.Dispose();
            ModelProbe.getSectionsCallback = null;
            ModelProbe.suggestSectionsCallback = null;
            ModelProbe.insertOrReplaceDelegate = null;
            ModelProbe.isStandAlone = false;
        }

        static string samplePath()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "004_MProbe", "samples", "Sample.ifc")))
                d = Path.GetDirectoryName(d.TrimEnd('/', '\\'));
            return Path.Combine(d, "004_MProbe", "samples", "Sample.ifc");
        }

        #region driving the window and its modal dialogs

        static T get<T>(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(o);
        }

        static object call(object o, string method, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException x)
            {
                throw x.InnerException;
            }
        }

        static T ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        static void click(Form f, string button)
        {
            ctl<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Answers the modal forms opened while the action runs, in order: each step gets the next
        /// form shown and must close it. A form with no step left is cancelled and counts as an
        /// error, as does a step that throws.
        /// </summary>
        static List<string> answer(Action action, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            HashSet<Form> seen = new HashSet<Form>();
            List<string> shown = new List<string>();
            Exception error = null;
            Timer t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    shown.Add(f.GetType().Name);
                    try
                    {
                        if (queue.Count == 0) throw new Exception("unexpected " + f.GetType().Name + ": " + f.Text);
                        queue.Dequeue()(f);
                    }
                    catch (Exception x)
                    {
                        if (error == null) error = x;
                        if (!f.IsDisposed && f.Visible) f.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
            if (error != null) throw new Exception("while answering " + string.Join(", ", shown), error);
            Assert.Empty(queue);
            return shown;
        }

        // a message box's button by its text
        static Action<Form> press(string text)
        {
            return f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        DataGridView selectionGrid()
        {
            return get<DataGridView>(w, "SelectionDataGrid");
        }

        // checks the category in the Groups tab, so its types fill the grid
        void checkCategory(string name)
        {
            ListView cats = get<ListView>(w, "ElementsListBox");
            cats.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(name)).Checked = true;
            Application.DoEvents();
        }

        int row(string typeName)
        {
            return selectionGrid().Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == typeName).Index;
        }

        int column(string header)
        {
            return selectionGrid().Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == header).Index;
        }

        string cell(string typeName, string header)
        {
            return (string)selectionGrid().Rows[row(typeName)].Cells[column(header)].Value;
        }

        void doubleClick(string typeName, string header)
        {
            call(w, "SelectionDataGrid_CellDoubleClick", null, new DataGridViewCellEventArgs(column(header), row(typeName)));
        }

        static TreeView tree(Form f)
        {
            return ctl<TreeView>(f, "valueTreeView");
        }

        #endregion

        [Fact]
        public void AboutShowsTheVersion()
        {
            string version = null;
            answer(() => call(w, "aboutModelProbeToolStripMenuItem_Click", null, EventArgs.Empty),
                f => { version = ctl<Label>(f, "versionLabel").Text; click(f, "OKButton"); });
            Assert.StartsWith("Version ", version);
        }

        [Fact]
        public void EditingFromTheKeynoteTitleColumnSetsKeynoteAndTitle()
        {
            checkCategory("Walls");
            answer(() => doubleClick("Basic Wall:Exterior - Brick on CMU", "Keynote Title"), f =>
            {
                Assert.Equal("04 21 13.A1", tree(f).SelectedNode.Name);
                tree(f).SelectedNode = tree(f).Nodes.Find("04 43 00.A1", true)[0];
                ctl<CheckBox>(f, "sectionCheckBox").Checked = true;
                click(f, "OKButton");
            });
            Assert.Equal("04 43 00.A1", cell("Basic Wall:Exterior - Brick on CMU", "Keynote"));
            Assert.Equal("Stone Veneer", cell("Basic Wall:Exterior - Brick on CMU", "Keynote Title"));
            Assert.Equal(new[] { "04 43 00.A1\tStone Veneer\n" }, suggested);
        }
    }
}
