/*
 * Opens the probe's main window on the sample model for every test and drives it by calling its
 * private handlers through reflection. Meanwhile a 30 ms timer answers each modal dialog with the
 * next queued step. The constructor replaces the host callbacks with lambdas: one serves a fixed
 * list of sections, and the others record what is suggested or sent. Dispose undoes them and
 * rethrows the first error the timer caught. answer queues the steps, runs the action and checks
 * that every step was used. get, call and ctl reach private fields, methods and nested controls by
 * name. The later tests build the viewer and the editors directly.
 */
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
    /// What the model probe does through its dialogs, run from the main window on the sample
    /// model (004_MProbe/samples) under Xvfb. The test plays the host: it answers the section
    /// list and records what is sent to the document. Needs MONO_IOMAP=all.
    /// </summary>
    public class MProbeDialogTests : IDisposable
    {
        /// <summary>
        /// One "number&lt;TAB&gt;title" line per section. A test that picks index 0 of a section
        /// list gets "04 21 13".
        /// </summary>
        const string hostSections = "04 21 13\tBrick Masonry\n08 44 13\tGlazed Curtain Walls\n09 21 16\tGypsum Board Assemblies\n";
        MProbeMainWindow w;
        /// <summary>
        /// sent collects "kind|section|name|text" strings from insertOrReplaceDelegate; suggested
        /// collects each text passed to suggestSectionsCallback.
        /// </summary>
        List<string> sent = new List<string>();
        List<string> suggested = new List<string>();

        public MProbeDialogTests()
        {
            // the log goes to %APPDATA%\Northwind Instruments, which Linux does not have
            string appData = Path.Combine(Path.GetTempPath(), "mprobe-appdata");
            Directory.CreateDirectory(Path.Combine(appData, "Northwind Instruments"));
            Environment.SetEnvironmentVariable("APPDATA", appData);
            BRIVIRENLogger.logFileName = "";
            // Tests that expect items sent to the document set this back to false; Dispose resets
            // it either way.
            ModelProbe.isStandAlone = true;
            ModelProbe.getSectionsCallback = (int code, out string s) => s = hostSections;
            ModelProbe.suggestSectionsCallback = (code, s) => suggested.Add(s);
            ModelProbe.insertOrReplaceDelegate = (code, section, kind, id, text, name) => sent.Add(kind + "|" + section + "|" + name + "|" + text);
            string pkg = new ModelProbe().createFromIfc(samplePath());
            // The timer starts before any dialog can open; ShowDialog runs its own message loop,
            // in which Tick keeps firing.
            watch = new Timer { Interval = 30 };
            watch.Tick += watchForms;
            watch.Start();
            w = new MProbeMainWindow("Model", "Sample", pkg, 7);
            w.Show();
            // Processes pending messages so that the window has finished loading before the test
            // touches it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Stopped first, so no dialog is answered while the window is being disposed.
            watch.Stop();
            watch.Dispose();
            w.theBuilding.setDirty(false);
            w.Dispose();
            ModelProbe.getSectionsCallback = null;
            ModelProbe.suggestSectionsCallback = null;
            ModelProbe.insertOrReplaceDelegate = null;
            ModelProbe.isStandAlone = false;
            // Thrown last, after the cleanup, so that a timer error that no answer call collected
            // still fails the test.
            if (error != null) throw error;
        }

        static string samplePath()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the base directory to the folder that holds the sample. TrimEnd makes
            // GetDirectoryName step up a level rather than only drop a trailing separator. At the
            // root d becomes null, and Path.Combine then throws.
            while (!File.Exists(Path.Combine(d, "004_MProbe", "samples", "Sample.ifc")))
                d = Path.GetDirectoryName(d.TrimEnd('/', '\\'));
            return Path.Combine(d, "004_MProbe", "samples", "Sample.ifc");
        }

        #region driving the window and its modal dialogs

        static T get<T>(object o, string name)
        {
            // Designer controls are private fields, hence the NonPublic flag; an unknown name
            // makes f null and GetValue throw.
            FieldInfo f = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(o);
        }

        static object call(object o, string method, params object[] args)
        {
            // Picks the first method with that name and number of parameters; handlers are called
            // with a null sender.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException x)
            {
                // Unwraps the reflection wrapper so the caller and the test report see the
                // handler's own exception.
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
        /// steps is filled by answer and drained by watchForms. seen holds the time each modal form
        /// was first met, so each form gets exactly one step and a timeout.
        /// </summary>
        Queue<Action<Form>> steps = new Queue<Action<Form>>();
        Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        Exception error;
        Timer watch;

        /// <summary>
        /// Answers each modal form as it is shown with the next step, which must close it. A form
        /// with no step left, a step that throws and a form still open 20 s later are errors; the
        /// form is then cancelled.
        /// </summary>
        void watchForms(object sender, EventArgs e)
        {
            // A copy, because a step or fail can close forms while the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // The main window and forms opened with Show are not modal and are skipped.
                if (!f.Modal || !f.Visible) continue;
                if (seen.ContainsKey(f))
                {
                    // A form already answered gets no second step; after 20 s it is failed and
                    // cancelled.
                    if ((DateTime.Now - seen[f]).TotalSeconds > 20)
                        fail(f, new Exception("still open: " + f.GetType().Name + ": " + f.Text));
                    continue;
                }
                seen.Add(f, DateTime.Now);
                if (steps.Count == 0)
                {
                    // The message box's private text field, when present, is added to the error so
                    // the message box can be identified.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    fail(f, new Exception("unexpected " + f.GetType().Name + ": " + f.Text + (text == null ? "" : " " + text.GetValue(f))));
                    continue;
                }
                // posted, so that the timer is free to answer a form the step opens
                Action<Form> step = steps.Dequeue();
                // Posted instead of run inline: a step that opens another dialog blocks in
                // ShowDialog, and Tick must return so that it can answer that dialog.
                f.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        step(f);
                    }
                    catch (Exception x)
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        fail(f, new Exception(f.GetType().Name + (text == null ? "" : " " + text.GetValue(f)) + ": " + x.Message, x));
                    }
                });
            }
        }

        void fail(Form f, Exception x)
        {
            // Only the first error is kept; setting DialogResult closes the form, so the blocked
            // ShowDialog returns and the test goes on.
            if (error == null) error = x;
            if (!f.IsDisposed && f.Visible) f.DialogResult = DialogResult.Cancel;
        }

        // runs the action, answering the forms it opens with the steps in order
        void answer(Action action, params Action<Form>[] answers)
        {
            // Queued before the action runs, because the action blocks in ShowDialog until the
            // timer hands out a step.
            foreach (Action<Form> a in answers) steps.Enqueue(a);
            action();
            Exception x = error;
            // Cleared so that a later answer call in the same test starts clean.
            error = null;
            if (x != null) throw new Exception("while answering", x);
            // A step left over means a dialog that was expected never opened.
            Assert.Empty(steps);
        }

        // a message box's button by its text
        static Action<Form> press(string text)
        {
            // Looks only at the form's direct children, where the message box's buttons are.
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
            // Items read "Name (count)". Matching name + " (" keeps "Wall" from matching a longer
            // category name that starts with it.
            cats.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(name + " (")).Checked = true;
            // Lets the check handler fill the grid with the category's types before any cell is
            // read.
            Application.DoEvents();
        }

        int row(string typeName)
        {
            // Column 0 holds the type name; First throws when the type is not in the grid.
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
            // DataGridViewCellEventArgs takes the column first, then the row.
            call(w, "SelectionDataGrid_CellDoubleClick", null, new DataGridViewCellEventArgs(column(header), row(typeName)));
        }

        static TreeView tree(Form f)
        {
            return ctl<TreeView>(f, "valueTreeView");
        }

        #endregion

        TreeView groupTree()
        {
            return get<TreeView>(w, "GroupTreeView");
        }

        // a group of the named types, as the Groups tab makes it
        Group makeGroup(string name, params string[] types)
        {
            // Adds each named type that appears in any category and marks it with the group's
            // name. With no names given, the group is empty.
            Group g = new Group(w.theBuilding, name);
            foreach (Category c in w.theBuilding.categoryList)
                foreach (TypeElement t in c.typesList)
                    if (types.Contains(t.name))
                    {
                        g.addTypeElement(t);
                        t.belongsToGroup = name;
                    }
            w.theBuilding.groupList.Add(name, g);
            return g;
        }

        // the Properties tab on a node given by its path, with the named property columns shown
        void selectNode(string path, params string[] columns)
        {
            get<TabControl>(w, "tabControl1").SelectedTab = get<TabPage>(w, "tabProperties");
            // The Enter handler builds the group tree, so it is invoked directly.
            call(w, "tabProperties_Enter", null, EventArgs.Empty);
            TreeNodeCollection nodes = groupTree().Nodes;
            TreeNode n = null;
            // Each backslash-separated part is a node key searched among the current level's
            // children only; a missing part throws.
            foreach (string part in path.Split('\\'))
            {
                n = nodes.Find(part, false)[0];
                nodes = n.Nodes;
            }
            groupTree().SelectedNode = n;
            // Ticks the property columns whose text is listed, which become the columns of a
            // matrix made next.
            foreach (ListViewItem item in get<ListView>(w, "MatrixPropertiesCheckedListBox").Items)
                if (columns.Contains(item.Text)) item.Checked = true;
        }

        const string brick = "Basic Wall:Exterior - Brick on CMU", partition = "Basic Wall:Interior - 138mm Partition";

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
            checkCategory("Wall");
            // The tree opens on the brick's current keynote. Choosing 04 43 00.A1 with
            // sectionCheckBox ticked sets both the keynote and its title, and suggests that one
            // section.
            answer(() => doubleClick(brick, "Keynote Title"), f =>
            {
                Assert.Equal("04 21 13.A1", tree(f).SelectedNode.Name);
                tree(f).SelectedNode = tree(f).Nodes.Find("04 43 00.A1", true)[0];
                ctl<CheckBox>(f, "sectionCheckBox").Checked = true;
                click(f, "OKButton");
            });
            Assert.Equal("04 43 00.A1", cell(brick, "Keynote"));
            Assert.Equal("Stone Veneer", cell(brick, "Keynote Title"));
            Assert.Equal(new[] { "04 43 00.A1\tStone Veneer\n" }, suggested);
        }

        [Fact]
        public void EditingSeveralRowsGivesEachTheAssemblyCodeChosenInTheTree()
        {
            checkCategory("Wall");
            DataGridView grid = selectionGrid();
            grid.ClearSelection();
            grid.Rows[row(brick)].Cells[column("Assembly Code")].Selected = true;
            grid.Rows[row(partition)].Cells[column("Assembly Code")].Selected = true;
            // Two cells in the Assembly Code column are selected, so one dialog answer sets both
            // rows.
            answer(() => call(w, "toolStripEditButton_Click", null, EventArgs.Empty), f =>
            {
                // the Uniformat map's level column nests B2020 under B20 under B
                TreeNode n = tree(f).Nodes.Find("B2020", true)[0];
                Assert.Equal("B", n.Parent.Parent.Name);
                tree(f).SelectedNode = n;
                click(f, "OKButton");
            });
            foreach (string t in new[] { brick, partition })
            {
                Assert.Equal("B2020", cell(t, "Assembly Code"));
                Assert.Equal("Exterior Windows", cell(t, "Assembly Description"));
            }
        }

        [Fact]
        public void GroupColumnMovesTheTypeToTheGroupChosen()
        {
            makeGroup("Masonry");
            checkCategory("Wall");
            // The Group column opens a list of the existing groups.
            answer(() => doubleClick(brick, "Group"), f =>
            {
                ComboBox list = ctl<ComboBox>(f, "listComboBox");
                // OK waits for a choice
                Assert.False(ctl<Button>(f, "OKButton").Enabled);
                list.SelectedItem = "Masonry";
                click(f, "OKButton");
            });
            Assert.Equal("Masonry", cell(brick, "Group"));
            // Single checks that Masonry holds exactly one type, the brick.
            Assert.Equal("Masonry", w.theBuilding.groupList["Masonry"].getTypeElementList().Single().belongsToGroup);
        }

        [Fact]
        public void CellDetailsShowTheValuesBehindTheCell()
        {
            checkCategory("Wall");
            DataGridView grid = selectionGrid();
            grid.ClearSelection();
            grid.Rows[row(brick)].Cells[column("Keynote")].Selected = true;
            string text = null, title = null;
            // Details of the selected Keynote cell: the dialog's title names the column, and each
            // value is listed as plain text after "  - ".
            answer(() => call(w, "detailsToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                title = f.Text;
                text = ctl<TextBox>(f, "propertiesTextBox").Text;
                click(f, "OKButton");
            });
            Assert.Contains("Keynote", title);
            Assert.Contains("  - 04 21 13.A1", text);
            Assert.DoesNotContain("<", text);
        }

        [Fact]
        public void AssignSectionsGroupsTheTypesByKeynoteAndSuggestsTheSections()
        {
            // Assigns keynote sections to the unassigned types, groups the types by keynote and
            // suggests the sections.
            answer(() => call(w, "toolStripKeyCodeButton_Click", null, EventArgs.Empty), f =>
            {
                ctl<RadioButton>(f, "radioButtonUnassigned").Checked = true;
                ctl<CheckBox>(f, "checkBoxAssignGroups").Checked = true;
                ctl<CheckBox>(f, "checkBoxSuggest").Checked = true;
                click(f, "OKButton");
            });
            // Choosing the Unassigned radio button is stored as scope 1.
            Assert.Equal(1, w.theBuilding.optionMappingScope);
            Group g = w.theBuilding.groupList.Values.First(x => x.getTypeElementList().Any(t => t.name == brick));
            Assert.Contains("04 21 13.A1", g.findAllSections());
            Assert.Contains("04 21 13.A1", string.Join("", suggested));
        }

        [Fact]
        public void NotesSavedFromThePropertiesTabAreFiledUnderTheirSection()
        {
            makeGroup("Masonry", brick);
            selectNode("Wall\\Masonry", "Keynote");
            // the Action menu's item shares the toolbar button's handler
            answer(() => get<ToolStripMenuItem>(w, "editMatrixSectionNotesToolStripMenuItem").PerformClick(), f =>
            {
                ctl<TextBox>(f, "nameTextBox").Text = "Masonry notes";
                // Index 0 is the first host section, 04 21 13.
                ctl<ComboBox>(f, "sectionListcomboBox").SelectedIndex = 0;
                ctl<RichTextBox>(f, "notesBox").Text = "Check the ties.";
                click(f, "OKButton");
            });
            Matrix m = w.theBuilding.groupList["Masonry"].findMatrix("Masonry notes");
            Assert.True(m.isNotes);
            Assert.Equal("04 21 13", m.section);
            // ~Type comes first, then the Keynote column ticked in selectNode.
            Assert.Equal(new List<string> { "~Type", "Keynote" }, m.columns);
            Assert.Contains("Check the ties.", m.RTFNotes);
            // The new notes become the selected node in the group tree.
            Assert.Equal("Masonry notes", groupTree().SelectedNode.Text);
            // Switches the tree to section, then group, then matrix.
            get<RadioButton>(w, "sectionRadioButton").Checked = true;
            Assert.NotEmpty(groupTree().Nodes.Find("04 21 13", false)[0].Nodes.Find("Masonry", false)[0].Nodes.Find("Masonry notes", false));
        }

        [Fact]
        public void ParagraphWithAFieldAndAFormulaGoesToTheClipboard()
        {
            makeGroup("Walls", brick, partition);
            selectNode("Wall\\Walls", "Keynote");
            // Two dialogs: the paragraph editor, then the formula editor opened from inside the
            // first step by newFormulaProperty. The paragraph inserts ~Type followed directly by
            // the formula field, so each wall's line carries its name and then "3".
            answer(() => call(w, "exportTableToParagraphsToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                ListBox fields = ctl<ListBox>(f, "fieldsListBox");
                fields.SelectedItem = "~Type";
                get<ToolStripButton>(f, "toolStripInsertFieldButton").PerformClick();
                click(f, "newFormulaProperty");
                // Formula fields start with "="; there is exactly one.
                fields.SelectedItem = fields.Items.Cast<string>().Single(x => x.StartsWith("="));
                get<ToolStripButton>(f, "toolStripInsertFieldButton").PerformClick();
                ctl<ComboBox>(f, "sectionListcomboBox").SelectedIndex = 0;
                click(f, "OKButton");
            }, f =>
            {
                ctl<TextBox>(f, "formulaTextBox").Text = "1+2";
                // 1+2 evaluates to 3 in the first result row.
                Assert.Equal("3", ctl<ListView>(f, "resultsListView").Items[0].SubItems[1].Text);
                click(f, "OKButton");
            });
            Matrix m = w.theBuilding.groupList["Walls"].matrixList.Single();
            Assert.True(m.saved);
            Assert.Equal("04 21 13", m.section);
            string clip = Clipboard.GetText();
            Assert.Contains(brick + "3", clip);
            Assert.Contains(partition + "3", clip);
        }

        [Fact]
        public void TextFromAFileBecomesTheParagraphTemplate()
        {
            makeGroup("Walls", brick);
            selectNode("Wall\\Walls", "Keynote");
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "x", "\u0001PART 2 - PRODUCTS", "\u00012.1      MATERIALS", "\u0002.1   Brick: modular size.", "\u0003     Colour to match sample." });
            string template = null;
            // Three nested dialogs: the editor, the file dialog opened by Get Text, and then the
            // viewer of the file's lines. The template is read only after PerformClick returns,
            // that is, once both inner dialogs have closed.
            answer(() => call(w, "exportTableToParagraphsToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                // Mono's file dialog would otherwise start in a Desktop folder this machine lacks
                get<OpenFileDialog>(f, "openFileDialog1").InitialDirectory = Path.GetDirectoryName(file);
                get<ToolStripButton>(f, "toolStripGetTextButton").PerformClick();
                template = ctl<RichTextBox>(f, "richTextEditBox").Text;
                click(f, "cancelButton");
            }, f =>
            {
                // the file dialog of Mono: the upper plain combo box is the file name
                f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
                f.Controls.OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
            }, f =>
            {
                ListBox lines = ctl<ListBox>(f, "sectionText");
                lines.SelectedIndices.Add(2);
                lines.SelectedIndices.Add(3);
                click(f, "OKbutton");
            });
            // Carriage returns are removed, so the comparison does not depend on the line endings
            // the box uses.
            Assert.Equal(".1\t«~Type»\n\t\t.1\tBrick: modular size. Colour to match sample.\n", template.Replace("\r", ""));
            File.Delete(file);
        }

        [Fact]
        public void TableWithAFormulaInsteadOfAColumnGoesToTheClipboard()
        {
            makeGroup("Walls", brick, partition);
            selectNode("Wall\\Walls", "Keynote");
            answer(() => call(w, "exportTableToTableToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                CheckedListBox columns = ctl<CheckedListBox>(f, "columnsCheckedListBox");
                // Unticking Keynote records it as omitted, and the table preview loses its values.
                columns.SetItemChecked(columns.Items.IndexOf("Keynote"), false);
                click(f, "newFormulaProperty");
                // Checked once the formula dialog has closed, while the table dialog is still
                // open.
                Assert.DoesNotContain("04 21 13.A1", ctl<TextBox>(f, "tableTextBox").Text);
                ctl<ComboBox>(f, "sectionListcomboBox").SelectedIndex = 0;
                click(f, "OKButton");
            }, f =>
            {
                ctl<TextBox>(f, "formulaTextBox").Text = "1+2";
                click(f, "OKButton");
            });
            Matrix m = w.theBuilding.groupList["Walls"].matrixList.Single();
            Assert.True(m.isTable);
            Assert.True(m.Omitted["Keynote"]);
            // A formula column is keyed "=" plus the formula's name; this one is shown.
            Assert.False(m.Omitted["=" + w.theBuilding.groupList["Walls"].Formulas.Keys.Single()]);
            string clip = Clipboard.GetText().Replace("\r", "");
            // Type name, a tab, then the formula's value 3, one row per line.
            Assert.Contains(brick + "\t3\n", clip);
            Assert.DoesNotContain("04 21 13.A1", clip);
        }

        // a group with a paragraph, a table and notes, none of them sent yet
        Group groupWithMatrices()
        {
            // Three matrices in section 04 21 13, each named after its kind, each with the ~Type
            // column and the group's guids. Only the paragraph gets an RTF template.
            Group g = makeGroup("Walls", brick);
            foreach (string kind in new[] { "Paragraph", "Table", "Notes" })
            {
                // nextMatrixID is advanced so that every matrix gets its own id.
                Matrix m = new Matrix(kind, w.theBuilding.nextMatrixID++);
                m.section = "04 21 13";
                m.columns.Add("~Type");
                m.guids.AddRange(g.guids);
                m.isTable = kind == "Table";
                m.isNotes = kind == "Notes";
                m.rtfParaTemplate = kind == "Paragraph" ? @"{\rtf1\ansi\pard .1\tab «~Type»\par}" : "";
                g.matrixList.Add(m);
            }
            return g;
        }

        [Fact]
        public void DeletingAMatrixAsksFirstAndTakesItOutOfTheDocument()
        {
            // Not stand-alone, so the deletion is sent to the document and recorded in sent.
            ModelProbe.isStandAlone = false;
            Group g = groupWithMatrices();
            selectNode("Wall\\Walls\\Table");
            // "No" keeps all three matrices; "Yes" removes the table and sends one entry of kind
            // 16 with empty text.
            answer(() => call(w, "matrixDeleteButton_Click", null, EventArgs.Empty), press("No"));
            Assert.Equal(3, g.matrixList.Count);
            answer(() => call(w, "matrixDeleteButton_Click", null, EventArgs.Empty), press("Yes"));
            Assert.Null(g.findMatrix("Table"));
            Assert.Equal(new[] { "16|04 21 13|Table|" }, sent);
            // After the deletion, the selection moves up to the group.
            Assert.Equal("Walls", groupTree().SelectedNode.Text);
        }

        [Fact]
        public void UpdateAllSendsTablesAndParagraphsButNotNotes()
        {
            ModelProbe.isStandAlone = false;
            Group g = groupWithMatrices();
            call(w, "toolStripMenuUpdateAll_Click", null, EventArgs.Empty);
            // Only kind, section and name are compared, sorted so that the order in which they are
            // sent does not matter: 1 for the paragraph and 0 for the table.
            Assert.Equal(new[] { "1|04 21 13|Paragraph", "0|04 21 13|Table" }, sent.Select(x => string.Join("|", x.Split('|').Take(3))).OrderByDescending(x => x));
            // The notes are not sent, yet every matrix is marked saved and the model is left
            // clean.
            Assert.All(g.matrixList, m => Assert.True(m.saved));
            Assert.False(w.theBuilding.isdirty());
        }

        [Fact]
        public void StatusModelPropertiesAndLogAreShownAsText()
        {
            List<string> texts = new List<string>();
            // Keeps each dialog's title and text, then closes the dialog with OK.
            Action<Form> read = f => { texts.Add(f.Text + "\n" + ctl<TextBox>(f, "propertiesTextBox").Text); click(f, "OKButton"); };
            makeGroup("Empty");
            answer(() => call(w, "projectStatusToolStripMenuItem_Click", null, EventArgs.Empty), read);
            answer(() => call(w, "propertiesToolStripMenuItem_Click", null, EventArgs.Empty), read);
            BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, "dialog test entry");
            answer(() => call(w, "showLogFileToolStripMenuItem_Click", null, EventArgs.Empty), read);
            Assert.Contains("Empty", texts[0]);
            // The project status is shown as text, without HTML headings.
            Assert.DoesNotContain("<h3>", texts[0]);
            Assert.Contains("Project\r\n    LongName: Sample Project", texts[1]);
            Assert.Contains("dialog test entry", texts[2]);
        }

        [Fact]
        public void OptionsShowTheChosenColumns()
        {
            answer(() => call(w, "optionsToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                ctl<CheckBox>(f, "DisplayOmniCode").Checked = true;
                click(f, "OKButton");
            });
            Assert.True(w.theBuilding.optionDisplayOmniCode);
            checkCategory("Door");
            // Once Door is checked, the OmniClass column shows, following the option just set.
            Assert.True(selectionGrid().Columns[column("OmniClass Number")].Visible);
        }

        [Fact]
        public void UniFormatProjectEditsKeynotesFromTheUniFormatList()
        {
            // Switching the project to UniFormat clears the MasterFormat option and marks the
            // model changed.
            get<ToolStripComboBox>(w, "toolStripProjectType").SelectedIndex = (int)formatType.UniFormat;
            Assert.False(w.theBuilding.optionMasterFormat);
            Assert.True(w.theBuilding.isdirty());
            checkCategory("Wall");
            answer(() => doubleClick(brick, "Keynote"), f =>
            {
                // The keynote dialog now offers UniFormat codes such as B2010 and no MasterFormat
                // numbers.
                Assert.NotEmpty(tree(f).Nodes.Find("B2010", true));
                Assert.Empty(tree(f).Nodes.Find("04 21 13", true));
                click(f, "cancelButton");
            });
        }

        [Fact]
        public void AnalysisTabListsMaterialsAndUnsavedMatrices()
        {
            groupWithMatrices();
            // The menu item adds the Analysis tab to the tab control.
            call(w, "enableDisableAnalysisToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains(get<TabPage>(w, "tabAnalysis"), get<TabControl>(w, "tabControl1").TabPages.Cast<TabPage>());
            DataGridView grid = get<DataGridView>(w, "AnalysisDataGrid");
            call(w, "MaterialsList_Click", null, EventArgs.Empty);
            // Materials rows: type name in column 1, materials in column 3.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == brick && ((string)r.Cells[3].Value).Contains("Brick"));
            call(w, "UnsavedMatrixButton_Click", null, EventArgs.Empty);
            // Unsaved rows: group in column 0, saved flag "False" in column 4, one for each of the
            // three matrices.
            Assert.Equal(3, grid.Rows.Cast<DataGridViewRow>().Count(r => (string)r.Cells[0].Value == "Walls" && (string)r.Cells[4].Value == "False"));
            // keynotes are assigned only to the rows of the assembly codes, not to the rows of
            // another analysis, some of whose cells are empty
            call(w, "ChildrenButton_Click", null, EventArgs.Empty);
            // Column 2 of the children analysis is taken as a snapshot to compare after
            // AssignKeynotes.
            List<object> children = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value).ToList();
            call(w, "AssignKeynotes_Click", null, EventArgs.Empty);
            Assert.Equal(children, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            call(w, "AssemblyCodeButton_Click", null, EventArgs.Empty);
            call(w, "AssignKeynotes_Click", null, EventArgs.Empty);
            // After the assembly-code analysis, AssignKeynotes fills column 2 of the brick's row
            // with its keynote.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == brick && ((string)r.Cells[2].Value).StartsWith("04 21 13.A1"));
        }

        [Fact]
        public void EmailingTheLogHandsItToTheMailProgram()
        {
            BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, "dialog test entry");
            call(w, "emailLogFileToolStripMenuItem_Click", null, EventArgs.Empty);
            // The logged entry leaves a log file at the logger's path, which the mail step uses.
            Assert.True(File.Exists(BRIVIRENLogger.logFileName));
        }

        // the rules beneath it

        [Fact]
        public void ViewerSkipsOnlyTheTabDefinitionLine()
        {
            // A definition line made of these characters. The viewer drops it, and with it the
            // later tabs expand to stops every five columns: "2.1" plus two spaces reaches column
            // 5, and a leading tab gives five spaces.
            string tabs = "\u0003\0\0\0\0" + new string(Enumerable.Range(1, 15).Select(i => (char)(32 + 5 * i)).ToArray());
            BRIVIRENViewer v = new BRIVIRENViewer(new[] { tabs, "2.1\tMATERIALS", "\t.1\tBrick." }, true);
            ListBox lines = ctl<ListBox>(v, "sectionText");
            Assert.Equal(new[] { "2.1  MATERIALS", "     .1   Brick." }, lines.Items.Cast<string>());
            v.Dispose();
        }

        [Fact]
        public void ViewerTakesEmptyLinesTextPastItsStopAndManyTabs()
        {
            string f = Path.GetTempFileName();
            File.WriteAllText(f, "first\n\u0001A\n\n\u0001B\n");
            // With true, the first line "first" is not listed and the empty line is dropped; each
            // remaining line is shown with 21 spaces before its text.
            BRIVIRENViewer v = new BRIVIRENViewer(f, true);
            string pad = new string(' ', 21);
            Assert.Equal(new[] { pad + "A", pad + "B" }, ctl<ListBox>(v, "sectionText").Items.Cast<string>());
            v.Dispose();

            string longText = new string('x', 25);
            // With false, the empty first line is kept as "".
            v = new BRIVIRENViewer(new[] { "", longText + "\tY", new string('\t', 17) + "Z" }, false);
            // A tab whose stop the 25 x's have already passed adds nothing, so Y follows them
            // directly; seventeen leading tabs give 77 spaces.
            Assert.Equal(new[] { "", longText + "Y", new string(' ', 77) + "Z" }, ctl<ListBox>(v, "sectionText").Items.Cast<string>());
            v.Dispose();
        }

        [Fact]
        public void FormulaEditorComesBackWhereItWasClosed()
        {
            Group g = groupWithMatrices();
            System.Drawing.Point where = System.Drawing.Point.Empty;
            // Each run makes and disposes its own editor, so the position has to survive from one
            // instance to the next.
            Action<Action<Form>> edit = step =>
            {
                using (FormulaPropertyEditor editor = new FormulaPropertyEditor(g, g.matrixList[0], w.theBuilding, "F", "") { mainWindow = w })
                    answer(() => editor.ShowDialog(), step);
            };
            // DoEvents lets the move take effect before Location is read.
            edit(f => { f.Location = new System.Drawing.Point(140, 120); Application.DoEvents(); where = f.Location; click(f, "cancelButton"); });
            edit(f => { Application.DoEvents(); Assert.Equal(where, f.Location); click(f, "cancelButton"); });
        }

        [Fact]
        public void FormulaShownInAnotherTableIsKeptWhenRemovedFromAParagraph()
        {
            Group g = groupWithMatrices();
            g.Formulas.Add("Twice", "2*2");
            // The formula is shown in the table, which is why the paragraph editor must not delete
            // it.
            g.findMatrix("Table").Omitted["=Twice"] = false;
            using (ParagraphEditor p = new ParagraphEditor(g, g.findMatrix("Paragraph"), w.theBuilding) { mainWindow = w })
            {
                answer(() => p.ShowDialog(), f =>
                {
                    ctl<ListBox>(f, "fieldsListBox").SelectedItem = "=Twice";
                    click(f, "removeFormulaProperty");
                    click(f, "cancelButton");
                }, press("OK"));
            }
            Assert.True(g.Formulas.ContainsKey("Twice"));
        }

        [Fact]
        public void ParagraphEditorKeysAndIndentsWorkWithTheCaretAnywhere()
        {
            Group g = groupWithMatrices();
            // With an empty template, the editor starts the new paragraph as ".1<TAB>".
            g.findMatrix("Paragraph").rtfParaTemplate = "";
            using (ParagraphEditor p = new ParagraphEditor(g, g.findMatrix("Paragraph"), w.theBuilding) { mainWindow = w })
            {
                p.Show();
                RichTextBox box = ctl<RichTextBox>(p, "richTextEditBox");
                Action<Keys> key = k => call(p, "richTextEditBox_KeyDown", box, new KeyEventArgs(k));
                // the new paragraph's first number leaves nothing to undo or redo
                Assert.Equal(".1\t", box.Text);
                Assert.False(get<ToolStripButton>(p, "toolStripUndoButton").Enabled);
                // Undo and redo with nothing to undo must not throw.
                key(Keys.Control | Keys.Z);
                key(Keys.Control | Keys.Y);
                box.Rtf = @"{\rtf1\ansi\pard .1\tab {\b Bold}\par .2\tab more}";
                // the caret at the end of a text without a final newline; the bold stays
                box.Select(box.TextLength, 0);
                // Indent puts a tab in front of the last line, ".2", and keeps the bold run.
                call(p, "toolStripIndentButton_Click", null, EventArgs.Empty);
                Assert.Equal(".1\tBold\n\t.2\tmore", box.Text);
                // Characters 3 to 6 are "Bold", just after the three characters of ".1<TAB>".
                box.Select(3, 4);
                Assert.True(box.SelectionFont.Bold);
                box.Select(box.TextLength, 0);
                call(p, "toolStripUnIndentButton_Click", null, EventArgs.Empty);
                Assert.Equal(".1\tBold\n.2\tmore", box.Text);
                // a single line, then a double-click, with the caret at the end
                box.Text = ".1\tx";
                box.Select(box.TextLength, 0);
                // A one-line text is left as it was by Indent.
                call(p, "toolStripIndentButton_Click", null, EventArgs.Empty);
                Assert.Equal(".1\tx", box.Text);
                call(p, "richTextEditBox_DoubleClick", box, EventArgs.Empty);
                // Enter at the start of a first line of ordinary text
                box.Text = "Intro";
                box.Select(0, 0);
                // Enter at position 0 of a plain first line numbers it, so the text ends with
                // ".1<TAB>Intro".
                key(Keys.Return);
                Assert.EndsWith(".1\tIntro", box.Text);
            }
        }

        [Fact]
        public void RtfFileComesInALineForEachLine()
        {
            Group g = groupWithMatrices();
            string file = Path.Combine(Path.GetTempPath(), "lines.rtf");
            // Four \par marks: the doubled one gives an empty line, and the final one gives an
            // empty last line.
            File.WriteAllText(file, @"{\rtf1\ansi\pard 2.1 A\par .1 B\par\par .2 C\par}");
            List<string> lines = null;
            using (ParagraphEditor p = new ParagraphEditor(g, g.findMatrix("Paragraph"), w.theBuilding) { mainWindow = w })
            {
                // Mono lays out the text of a shown box only, which Windows does for a hidden one too
                p.Show();
                ctl<RichTextBox>(p, "WorkingRichTextBox").Visible = true;
                get<OpenFileDialog>(p, "openFileDialog1").InitialDirectory = Path.GetDirectoryName(file);
                // The file dialog, then the viewer listing the file's lines, which is read and
                // cancelled.
                answer(() => call(p, "toolStripGetTextButton_Click", null, EventArgs.Empty), f =>
                {
                    f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
                    f.Controls.OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
                }, f =>
                {
                    lines = ctl<ListBox>(f, "sectionText").Items.Cast<string>().ToList();
                    click(f, "cancelButton");
                });
            }
            File.Delete(file);
            Assert.Equal(new[] { "2.1 A", ".1 B", "", ".2 C", "" }, lines);
        }

        [Fact]
        public void MenusOpenOnAGridHeaderAndAnEmptyGroupTree()
        {
            checkCategory("Wall");
            DataGridView grid = selectionGrid();
            grid.ClearSelection();
            grid.Rows[0].Cells[0].Selected = true;
            System.Drawing.Rectangle r = grid.GetColumnDisplayRectangle(0, false);
            // Moves the real pointer over the header of column 0, two pixels below the grid's top,
            // since the Opening handler reads Cursor.Position.
            Cursor.Position = grid.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, 2));
            call(w, "selectionDataGridContextMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
            // Opening the menu over a header leaves the cell selection as it was.
            Assert.True(grid.Rows[0].Cells[0].Selected);
            Assert.Equal(0, groupTree().Nodes.Count);
            call(w, "GroupTreeViewMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
            // With an empty group tree, the Edit item is disabled rather than failing.
            Assert.False(get<ToolStripMenuItem>(w, "GroupTreeMenuEdit").Enabled);
        }

        [Fact]
        public void ChangingOnlyTheMultiElementOptionAsksForARefresh()
        {
            using (OptionsDialog d = new OptionsDialog(w.theBuilding) { mainWindow = w })
            {
                answer(() => d.ShowDialog(), f =>
                {
                    CheckBox multi = ctl<CheckBox>(f, "multiElementcheckBox");
                    // Only this box changes, and that alone must mark the display as needing a
                    // refresh.
                    multi.Checked = !multi.Checked;
                    click(f, "OKButton");
                });
            }
            Assert.True(w.theBuilding.displayRefreshNeeded);
        }

        [Fact]
        public void UnsavedParagraphIsSuggestedAsUnsaved()
        {
            groupWithMatrices();
            selectNode("Wall");
            ListBox suggestions = get<ListBox>(w, "PropertySuggestionsListBox");
            // The item reads the matrix name, a space, the matrix kind and the logger's string for
            // unsaved; both name and kind are "Paragraph".
            Assert.Contains(suggestions.Items.Cast<object>(), x => x.ToString() == "Paragraph Paragraph" + BRIVIRENLogger.getString("suggestUnsavedMatrix"));
        }

        [Fact]
        public void ReselectedMatrixShowsItsColumnsOfParts()
        {
            // A curtain wall type grouped with its panel and mullion types, whose properties
            // appear under their own ListView group headers.
            makeGroup("Storefront", "Curtain Wall:Storefront", "System Panel:Glazed", "Rectangular Mullion:50 x 150mm");
            selectNode("Curtain Wall\\Storefront");
            Func<ListViewItem, string> name = i => i.Group.Header + ":" + i.Text;
            // An item under a non-blank header is a part's property; its column is named
            // "Header:Text".
            ListViewItem part = get<ListView>(w, "MatrixPropertiesCheckedListBox").Items.Cast<ListViewItem>().First(i => i.Group.Header.Trim().Length > 0);
            string column = name(part);
            part.Checked = true;
            answer(() => call(w, "editMatrixSectionNotesToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                ctl<ComboBox>(f, "sectionListcomboBox").SelectedIndex = 0;
                click(f, "OKButton");
            });
            Matrix m = w.theBuilding.groupList["Storefront"].matrixList.Single();
            Assert.Contains(column, m.columns);
            // Selecting the group and then the matrix again must show the part column ticked and
            // visible in the matrix grid.
            selectNode("Curtain Wall\\Storefront");
            selectNode("Curtain Wall\\Storefront\\" + m.Name);
            Assert.True(get<ListView>(w, "MatrixPropertiesCheckedListBox").Items.Cast<ListViewItem>().Single(i => name(i) == column).Checked);
            Assert.True(get<DataGridView>(w, "MatrixDataGridView").Columns[column].Visible);
        }

        [Fact]
        public void GridMenuEnablesItsOwnEditItemForTheCellUnderTheMouse()
        {
            checkCategory("Wall");
            DataGridView grid = selectionGrid();
            ToolStripMenuItem edit = get<ToolStripMenuItem>(w, "editPropertyToolStripMenuItem");
            // The first visible column after index 2 is a property column; column 0 holds the type
            // name.
            int property = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Index > 2 && c.Visible).Index;
            foreach (int col in new[] { property, 0 })
            {
                System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(col, 0, false);
                Cursor.Position = grid.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
                call(w, "selectionDataGridContextMenuStrip_Opening", null, new System.ComponentModel.CancelEventArgs());
                // Edit is enabled over the property cell only, not over the type-name cell.
                Assert.Equal(col == property, edit.Enabled);
            }
        }
    }
}
