using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NMSContents;
using NMSEditStandIn;
using Xunit;

namespace Tests.NMSContents
{
    // The contents browser on the sample database NMSProbe.MDB (made by the build beside the
    // test runner, where the form looks for it). The form is made as the program makes it; the
    // copyright notice its constructor shows is closed from Application.Idle. The test process
    // has arguments, so the edition comes from the registry (none set: the newest, 1501).
    public class NMSContentsTests
    {
        /// <summary>
        /// Covers both instance and static members, public or not, so one lookup reaches private
        /// controls, handlers and fields alike.
        /// </summary>
        static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // Values left by a run of the README's registry command would choose 1401 at every start.
        public NMSContentsTests() { NMSEditRegistry.Remove(); }

        /// <summary>
        /// Looks the field up on the object's runtime type, so Get works the same on the form and
        /// on its dialogs.
        /// </summary>
        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        static T Get<T>(object o, string name) { return (T)Get(o, name); }
        /// <summary>
        /// Finds the method by name alone and invokes it as if its event had fired, with whatever
        /// sender and arguments the test passes.
        /// </summary>
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        // Makes and shows the form; seen tells that the copyright notice was shown (and closed with OK).
        static global::NMSContents.NMSContents Open(out bool seen)
        {
            bool shown = false;
            EventHandler idle = (s, e) =>
            {
                // Iterates a snapshot, because closing a dialog changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f is CopyrightDialog)
                    {
                        shown = true;
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                var form = new global::NMSContents.NMSContents();
                // The dialog can only appear while the constructor runs, so the flag is final once
                // construction returns.
                seen = shown;
                // Showing the form is required: a child control's Visible reads false while its
                // parent is hidden, and Shows depends on it.
                form.Show();
                return form;
            }
            finally
            {
                // Removed even on failure, so later tests' idle events do not close their dialogs.
                Application.Idle -= idle;
            }
        }

        static global::NMSContents.NMSContents Open()
        {
            bool seen;
            return Open(out seen);
        }

        static Update TheUpdate(object form) { return Get<Update>(form, "theUpdate"); }
        static DataGridView Grid(object form, string name) { return Get<DataGridView>(form, name); }
        static List<string> Texts(DataGridView g, int col = 0)
        {
            // Null cells read as "", so an empty column compares equal to "" in the assertions.
            return g.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[col].Value ?? "").ToString()).ToList();
        }
        /// <summary>
        /// True only for the panel the form currently displays, because the others are hidden.
        /// </summary>
        static bool Shows(object form, string panel) { return Get<Panel>(form, panel).Visible; }

        /// <summary>
        /// Yields nodes depth-first, each parent before its children, so the first match of a
        /// prefix is the earliest one in the tree.
        /// </summary>
        static IEnumerable<TreeNode> Nodes(TreeNodeCollection c)
        {
            foreach (TreeNode n in c)
            {
                yield return n;
                foreach (TreeNode m in Nodes(n.Nodes))
                    yield return m;
            }
        }

        static void Click(object form, string nodeText)
        {
            TreeView tv = Get<TreeView>(form, "contentsTreeView");
            // Matching by prefix lets "Division 03" find "Division 03 - Concrete (1 updated)";
            // First throws if no node matches.
            TreeNode node = Nodes(tv.Nodes).First(n => n.Text.StartsWith(nodeText));
            // Simulates a single left click at position (0, 0) on the found node.
            Call(form, "contentsTreeView_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>
        /// Setting SelectedIndex is what switches the edition, as the following assertions show; a
        /// number not in the list leaves the selection unchanged.
        /// </summary>
        static void SelectEdition(object form, string number)
        {
            var combo = Get<ToolStripComboBox>(form, "revisionsComboBox");
            for (int i = 0; i < combo.Items.Count; i++)
                if (((Revision)combo.Items[i]).BRIVIRENNum == number)
                    combo.SelectedIndex = i;
        }

        static string NewDir()
        {
            // A GUID in "N" format (32 hex digits) keeps every folder unique across tests and
            // runs.
            string dir = Path.Combine(Path.GetTempPath(), "nms" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // ---- what the browser does ----

        [Fact]
        public void StartShowsCopyrightThenHomePageOfNewestEditionWithData()
        {
            bool seen;
            using (var form = Open(out seen))
            {
                Assert.True(seen);
                var list = Get<System.ComponentModel.BindingList<Revision>>(form, "revisionsList");
                // Editions are listed newest first.
                Assert.Equal(new[] { "1501", "1401" }, list.Select(r => r.BRIVIRENNum));
                Assert.Equal("1501", TheUpdate(form).theRevision.BRIVIRENNum);
                Assert.True(Shows(form, "homePanel"));
                Assert.Equal("NMS List of Contents NMS 2015 Update 1501", Get<Label>(form, "updateLabel").Text);
                List<string> home = Texts(Grid(form, "homeDataGridView"));
                Assert.Contains("FACILITY CONSTRUCTION SUBGROUP", home);
                // The count in parentheses is the number of the division's sections revised in
                // this edition.
                Assert.Contains("Division 03 - Concrete (1 updated)", home);
                Assert.Contains("Small Buildings Package (1 updated)", home);
                Assert.Equal("English", Get<ToolStripComboBox>(form, "languageComboBox").Text);
            }
        }

        [Fact]
        public void StartWithArgumentsSelectsTheEditionTheRegistryNames()
        {
            // Names edition 2014, update 1401 and an empty documents folder, so only the edition
            // choice changes.
            NMSEditRegistry.Install("2014", "1401", NewDir());
            try
            {
                using (var form = Open())
                {
                    Assert.Equal("1401", TheUpdate(form).theRevision.BRIVIRENNum);
                    Assert.Equal("NMS List of Contents NMS 2014 Update 1401", Get<Label>(form, "updateLabel").Text);
                }
            }
            finally
            {
                NMSEditRegistry.Remove();
            }
        }

        [Fact]
        public void ChoosingAnEditionLoadsItsSectionsTreeAndHomePage()
        {
            using (var form = Open())
            {
                // Leaving the home page first shows that changing the edition returns to home and
                // empties the back history, which is why Back is disabled.
                Click(form, "Division 03");
                SelectEdition(form, "1401");
                Update u = TheUpdate(form);
                Assert.Equal("1401", u.theRevision.BRIVIRENNum);
                Assert.True(Shows(form, "homePanel"));
                Assert.False(Get<ToolStripButton>(form, "backButton").Enabled);
                // 26 05 00.31 is in 1401 and marked deleted ("D") in 1501; 03 54 13 is new in 1501.
                Assert.Contains("26 05 00.31", u.sections.Keys);
                Assert.DoesNotContain("03 54 13", u.sections.Keys);
                TreeView tv = Get<TreeView>(form, "contentsTreeView");
                Assert.Contains(Nodes(tv.Nodes), n => n.Text == "26 05 00.31 Common Work Results for Electrical - Short Form");
                Assert.Contains("Division 09 - Finishes (1 updated)", Texts(Grid(form, "homeDataGridView")));

                SelectEdition(form, "1501");
                // Switching back to 1501 reloads its sections, which drops the one deleted in that
                // edition.
                Assert.DoesNotContain("26 05 00.31", TheUpdate(form).sections.Keys);
            }
        }

        [Fact]
        public void ContentsTreeOpensDivisionPackageSectionAndGroupPages()
        {
            using (var form = Open())
            {
                TreeView tv = Get<TreeView>(form, "contentsTreeView");
                Assert.Equal("Contents", tv.Nodes[0].Text);
                Assert.Equal(new[] { "Procurement and Contracting Requirements Group", "Specification Group", "UniFormat Group", "Packages" },
                    tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Division and package nodes both open the list panel, section nodes open the
                // section panel, and the group node returns to the home page.
                Click(form, "Division 07");
                Assert.True(Shows(form, "listPanel"));
                Assert.Equal("Division 07 - Thermal and Moisture Protection", Get<Label>(form, "divLabel").Text);

                Click(form, "Small Buildings Package");
                Assert.Equal("Small Buildings Package", Get<Label>(form, "divLabel").Text);

                Click(form, "07 21 00");
                Assert.True(Shows(form, "sectionPanel"));
                Assert.Equal("07 21 00 - Thermal Insulation", Get<Label>(form, "sectionLabel").Text);

                Click(form, "Specification Group");
                Assert.True(Shows(form, "homePanel"));
            }
        }

        [Fact]
        public void HomeRowsOpenDivisionAndPackageLists()
        {
            using (var form = Open())
            {
                DataGridView home = Grid(form, "homeDataGridView");
                DataGridView list = Grid(form, "divDataGridView");
                int row = Texts(home).IndexOf("Division 03 - Concrete (1 updated)");
                Assert.Equal(Color.Blue, home.Rows[row].Cells[0].Style.ForeColor);
                // Selecting the row raises the grid's selection change, which is what opens the
                // division list here.
                home.Rows[row].Selected = true;
                Assert.True(Shows(form, "listPanel"));
                // A division lists its sections; "updated" marks those revised in this edition.
                Assert.Equal(new[] { "03 20 00", "03 30 00", "03 54 13" }, Texts(list, 0));
                Assert.Equal(new[] { "", "", "updated" }, Texts(list, 1));
                Assert.Empty(list.SelectedCells);

                Call(form, "backButton_Click", null, EventArgs.Empty);
                Assert.True(Shows(form, "homePanel"));
                // Cleared first so that selecting the package row is the only selection the grid
                // reports.
                home.ClearSelection();
                home.Rows[Texts(home).IndexOf("Small Buildings Package (1 updated)")].Selected = true;
                // A package lists its member divisions first, then its own sections.
                Assert.Equal(new[] { "Division 03", "07 21 00" }, Texts(list, 0));
                // The package's Division 03 row is marked updated and its own section 07 21 00 is
                // not.
                Assert.Equal(new[] { "updated", "" }, Texts(list, 1));
            }
        }

        [Fact]
        public void ListRowClickShowsSectionAndDoubleClickOpensDivision()
        {
            using (var form = Open())
            {
                Click(form, "Small Buildings Package");
                // A single click only starts dTimer, and the section opens when the timer ticks; a
                // double click before then stops it and opens the division instead. The test calls
                // the Tick handler directly rather than waiting for it.
                var timer = Get<Timer>(form, "dTimer");
                // Column 0, row 1 is "07 21 00" in this package list, whose row 0 is "Division
                // 03".
                Call(form, "divDataGridView_CellClick", null, new DataGridViewCellEventArgs(0, 1));
                Assert.True(timer.Enabled);
                Call(form, "dTimer_Tick", null, EventArgs.Empty);
                Assert.Equal("07 21 00 - Thermal Insulation", Get<Label>(form, "sectionLabel").Text);

                Call(form, "backButton_Click", null, EventArgs.Empty);
                Call(form, "divDataGridView_CellClick", null, new DataGridViewCellEventArgs(0, 0));
                Call(form, "divDataGridView_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                Assert.False(timer.Enabled);
                Assert.Equal("Division 03 - Concrete", Get<Label>(form, "divLabel").Text);
            }
        }

        [Fact]
        public void SectionPageShowsHistoryRelatedSectionsColouredNotesAndStandards()
        {
            using (var form = Open())
            {
                // The 1401 edition holds the history, notes and standards asserted below.
                SelectEdition(form, "1401");
                Click(form, "03 30 00");
                DataGridView g = Grid(form, "sectionDataGridView");
                List<string> rows = Texts(g);
                Assert.Equal("03 30 00 - Cast-in-place Concrete", Get<Label>(form, "sectionLabel").Text);
                Assert.Equal(new[]
                {
                    "History: ",
                    "1301  section 03 30 00  (revised: 1301)  remarks: Revised",
                    "NMS 2014 Update 1401  section 03 30 00  (revised: NMS 2014 Update 1401)  remarks: Revised",
                    "Related sections: ",
                    "01 33 00  Submittal Procedures",
                    "03 20 00  Concrete Reinforcing",
                    "Notes: ",
                }, rows.Take(7));
                // Rows 7 to 10 are the note rows after the "Notes: " heading; each of the first
                // three carries its own colour, and row 10 keeps the default colour.
                Assert.Equal(Color.Blue, g.Rows[7].DefaultCellStyle.ForeColor);
                Assert.Equal(Color.DarkRed, g.Rows[8].DefaultCellStyle.ForeColor);
                Assert.Equal(Color.Green, g.Rows[9].DefaultCellStyle.ForeColor);
                Assert.True(g.Rows[10].DefaultCellStyle.ForeColor.IsEmpty);
                Assert.Equal(new[] { "Standards: ", "CSA A23.1/A23.2   Concrete materials and methods of concrete construction", "ASTM C494/C494M   " }, rows.Skip(11));
                // Each standard row keeps its Standard in Tag; the CSA row has an id and the ASTM
                // row has an empty one.
                var std = (Standard)g.Rows[12].Tag;
                Assert.Equal("12345", std.id);
                Assert.Equal("", ((Standard)g.Rows[13].Tag).id);
                // Without the documents installed the Open button is off.
                Assert.False(Get<Button>(form, "OpenSectionButton").Enabled);
            }
        }

        [Fact]
        public void RelatedSectionRowOpensThatSectionAndBackReturns()
        {
            using (var form = Open())
            {
                // Builds a three-step history (division list, section, related section); each Back
                // click undoes one step, and Back turns off again once the home page is reached.
                Click(form, "Division 03");
                Click(form, "03 30 00");
                DataGridView g = Grid(form, "sectionDataGridView");
                int row = Texts(g).IndexOf("01 33 00  Submittal Procedures");
                g.ClearSelection();
                g.Rows[row].Selected = true;
                Assert.Equal("01 33 00 - Submittal Procedures", Get<Label>(form, "sectionLabel").Text);

                var back = Get<ToolStripButton>(form, "backButton");
                Call(form, "backButton_Click", null, EventArgs.Empty);
                Assert.Equal("03 30 00 - Cast-in-place Concrete", Get<Label>(form, "sectionLabel").Text);
                Call(form, "backButton_Click", null, EventArgs.Empty);
                Assert.True(Shows(form, "listPanel"));
                Assert.Equal("Division 03 - Concrete", Get<Label>(form, "divLabel").Text);
                Call(form, "backButton_Click", null, EventArgs.Empty);
                Assert.True(Shows(form, "homePanel"));
                Assert.False(back.Enabled);
            }
        }

        [Fact]
        public void IndexTypeAheadSelectsWordAndOpensItsSections()
        {
            using (var form = Open())
            {
                // Tab 1 is the index; typing a prefix selects the first word that starts with it
                // ("cas" gives "CAST"), and Return opens that word's only section.
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                ListView index = Get<ListView>(form, "indexListView");
                TextBox typed = Get<TextBox>(form, "indexSearchTextBox");
                typed.Text = "cas";
                Assert.Equal("CAST", index.SelectedItems[0].Text);
                Call(form, "indexSearchTextBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.True(Shows(form, "sectionPanel"));
                Assert.Equal("03 30 00 - Cast-in-place Concrete", Get<Label>(form, "sectionLabel").Text);

                // A word in several titles lists them.
                index.SelectedItems.Clear();
                // Typing the whole word selects it again, and a click then lists its two sections
                // under a label that shows the word.
                typed.Text = "CONCRETE";
                Call(form, "indexListView_Click", null, EventArgs.Empty);
                Assert.True(Shows(form, "listPanel"));
                Assert.Equal("CONCRETE", Get<Label>(form, "divLabel").Text);
                Assert.Equal(new[] { "03 20 00", "03 30 00" }, Texts(Grid(form, "divDataGridView"), 0));
            }
        }

        [Fact]
        public void SearchFindsTitlesAndNotesAndFirstHitOpensOnClick()
        {
            using (var form = Open())
            {
                // Tab 2 is the search page; DoEvents processes the messages from the tab change
                // before the search box is used.
                Get<TabControl>(form, "tabControl1").SelectedIndex = 2;
                Application.DoEvents();
                TextBox box = Get<TextBox>(form, "searchTextBox");
                DataGridView hits = Grid(form, "searchDataGridView");
                // This phrase matches a single section, while "gypsum" matches two.
                box.Text = "EXPOSURE classes";
                Call(form, "searchTextBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "03 30 00" }, Texts(hits, 0));
                box.Text = "gypsum";
                Call(form, "searchTextBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "03 54 13", "09 21 16" }, Texts(hits, 0));
                // Running a search neither selects a hit nor leaves the home page; only selecting
                // a row opens that section.
                Assert.Empty(hits.SelectedRows);
                Assert.True(Shows(form, "homePanel"));

                hits.Rows[0].Selected = true;
                Assert.Equal("03 54 13 - Gypsum Cement Underlayment", Get<Label>(form, "sectionLabel").Text);
            }
        }

        [Fact]
        public void FrenchRebuildsTreeHomePageAndIndexInFrench()
        {
            using (var form = Open())
            {
                var language = Get<ToolStripComboBox>(form, "languageComboBox");
                try
                {
                    Click(form, "03 30 00");
                    // Index 1 is French; switching the language returns to the home page and
                    // rebuilds the label, home grid, tree and index.
                    language.SelectedIndex = 1;
                    Assert.Equal("Français", language.Text);
                    Assert.True(Shows(form, "homePanel"));
                    Assert.Equal("Table des matières du DDN DDN 2015 Mise à jour 1501", Get<Label>(form, "updateLabel").Text);
                    List<string> home = Texts(Grid(form, "homeDataGridView"));
                    Assert.Contains("SOUS-GROUPE CONSTRUCTION D'INSTALLATIONS", home);
                    // The French home rows use their own wording for the updated count.
                    Assert.Contains("Division 03 - Béton (1 Sections à jour)", home);
                    TreeView tv = Get<TreeView>(form, "contentsTreeView");
                    Assert.Equal("Contenu", tv.Nodes[0].Text);
                    Assert.Contains(Nodes(tv.Nodes), n => n.Text == "03 30 00 Béton coulé en place");
                    Assert.Contains("ARMATURES", Get<ListView>(form, "indexListView").Items.Cast<ListViewItem>().Select(i => i.Text));

                    // A section whose row has no French title takes it from the edition it was revised in.
                    Click(form, "09 21 16");
                    Assert.Equal("09 21 16 - Revêtements en plaques de plâtre", Get<Label>(form, "sectionLabel").Text);
                    Assert.Contains("Histoire:", Texts(Grid(form, "sectionDataGridView")));
                }
                finally
                {
                    // Restored even on failure, and the assertion after it shows that returning to
                    // English rebuilds the English tree.
                    language.SelectedIndex = 0;
                }
                Assert.Equal("Contents", Get<TreeView>(form, "contentsTreeView").Nodes[0].Text);
            }
        }

        [Fact]
        public void SectionDocumentIsFoundFromRegistryAndCopiedIntoProjectFolder()
        {
            string docs = NewDir();
            string project = NewDir();
            // The expected layout under the documents folder: "NMS" plus the edition year, "E"
            // plus the two-digit division, and a file named "ES" plus the unspaced section number
            // with the .rtf extension.
            string doc = Path.Combine(docs, "NMS2015", "E03", "ES033000.rtf");
            Directory.CreateDirectory(Path.GetDirectoryName(doc));
            File.WriteAllText(doc, @"{\rtf1 03 30 00 Cast-in-place Concrete\par}");
            NMSEditRegistry.Install("2015", "1501", docs);
            try
            {
                using (var form = Open())
                {
                    Click(form, "03 30 00");
                    Button open = Get<Button>(form, "OpenSectionButton");
                    Assert.True(open.Enabled);
                    // The button is enabled only once that file exists, and the resolved path is
                    // kept in its Tag.
                    Assert.Equal(doc, open.Tag);

                    // The options dialog: copy into the project folder, don't open, remember.
                    EventHandler idle = (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            if (f is OpenSectionOptionsDialog)
                            {
                                Get<CheckBox>(f, "openCheckBox").Checked = false;
                                Get<CheckBox>(f, "copyCheckBox").Checked = true;
                                Get<TextBox>(f, "folderTextBox").Text = project;
                                Get<CheckBox>(f, "rememberCheckBox").Checked = true;
                                Get<Button>(f, "okButton").PerformClick();
                            }
                        }
                    };
                    Application.Idle += idle;
                    try
                    {
                        Call(form, "OpenSectionButton_Click", null, EventArgs.Empty);
                    }
                    finally
                    {
                        Application.Idle -= idle;
                    }
                    // The copy in the project folder has the same contents as the source document.
                    Assert.Equal(File.ReadAllText(doc), File.ReadAllText(Path.Combine(project, "ES033000.rtf")));
                    // The remembered choice and the chosen folder stay on the form for later
                    // opens.
                    Assert.True(Get<bool>(form, "rememberOpenOptions"));
                    Assert.Equal(project, Get<string>(form, "projectDirectory"));
                }
            }
            finally
            {
                NMSEditRegistry.Remove();
            }
        }

        // ---- the rules beneath it ----

        [Fact]
        public void OptionsDialogCancelKeepsChoicesAndOkNeedsAnExistingFolderToCopy()
        {
            using (var d = new OpenSectionOptionsDialog())
            {
                d.open = true;
                d.folder = "/no/such/folder";
                // Shown non-modally so its check box and text events run without a dialog loop.
                d.Show();
                Button ok = Get<Button>(d, "okButton");
                Assert.True(ok.Enabled);
                Get<CheckBox>(d, "copyCheckBox").Checked = true;
                // With copy checked, OK stays disabled until the folder exists; the temp path
                // re-enables it.
                Assert.False(ok.Enabled);
                Get<TextBox>(d, "folderTextBox").Text = Path.GetTempPath();
                Assert.True(ok.Enabled);
                Get<CheckBox>(d, "openCheckBox").Checked = false;
                // Cancel leaves the public choices as they were set before the dialog's controls
                // were changed.
                Get<Button>(d, "cancelButton").PerformClick();
                Assert.Equal(DialogResult.Cancel, d.DialogResult);
                Assert.True(d.open);
                Assert.False(d.copy);
                Assert.Equal("/no/such/folder", d.folder);
            }
        }

        [Fact]
        public void MembershipMasksPlaceSectionsInDivisionsAndPackages()
        {
            using (var form = Open())
            {
                Update u = TheUpdate(form);
                // Divisions 00 and 01 come from one "00*01" row and are told apart by the section prefix.
                Assert.Equal(new[] { "00 21 13" }, u.divisions["Division 00"].members.Keys);
                Assert.Equal(new[] { "01 11 00", "01 33 00" }, u.divisions["Division 01"].members.Keys);
                Assert.Equal("General Requirements", u.divisions["Division 01"].ETitle);
                // Non-division parts are keyed by their own names.
                Assert.Equal(new[] { "B2010" }, u.divisions["Part PBARC"].members.Keys);
                // A division named as a range has no member sections in the sample.
                Assert.Empty(u.divisions["Division 42-44"].members);
                Assert.Contains("Division 34VAR", u.divisions.Keys);
                Package p = u.packages["Small Buildings Package"];
                Assert.Equal(new[] { "Division 03" }, p.divisionMembers.Keys);
                Assert.Equal(new[] { "07 21 00" }, p.members.Keys);
                // The package counts one updated section, matching the "updated" mark on its
                // Division 03 row in the list.
                Assert.Equal(1, p.updated);
                Assert.True(u.sections["03 54 13"].updated);
                Assert.False(u.sections["03 30 00"].updated);
            }
        }

        [Fact]
        public void RowsWithoutPackageMaskOrEnglishTitleLoadWithTheEdition()
        {
            using (var form = Open())
            {
                // A copy of the sample: a package and a division whose Package is null, and a
                // section without an English title.
                string db = Path.Combine(NewDir(), "NMSProbe.MDB");
                // The rows are changed in a copy, so the sample used by every other test stays as
                // it is.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NMSProbe.MDB"), db);
                using (var c = new SQLiteConnection("Data Source=" + db))
                {
                    c.Open();
                    new SQLiteCommand("insert into contents values (1501, 'NOPKG', 0, '0', NULL, 'Unfiled Package', 'Ensemble non classé', NULL, NULL, NULL, NULL, NULL, NULL);" +
                        "update contents set Package = NULL where \"Update\" = 1501 and Section = '04';" +
                        "insert into contents values (1501, '055000', 1501, '10000', NULL, NULL, 'Ouvrages métalliques', NULL, NULL, NULL, NULL, '055000!1501!1501!N', NULL)", c).ExecuteNonQuery();
                }
                // theMDB is a public static connection; it is swapped here for one to the copy, of
                // the same type, opened through reflection, and restored in finally so later
                // Updates read the sample again.
                FieldInfo mdb = typeof(global::NMSContents.NMSContents).GetField("theMDB");
                object sample = mdb.GetValue(null);
                object conn = Activator.CreateInstance(mdb.FieldType, "Data Source='" + db + "'");
                mdb.FieldType.GetMethod("Open").Invoke(conn, null);
                mdb.SetValue(null, conn);
                try
                {
                    // A new Update built for the current revision reads the edited copy through
                    // the swapped connection.
                    Update u = new Update(TheUpdate(form).theRevision);
                    // A null Package loads as key 0 for both the package and the division.
                    Assert.Equal(0, u.packages["Unfiled Package"].packageKey);
                    Assert.Equal(0, u.divisions["Division 04"].packageKey);
                    // A missing English title loads as "", while the French title still feeds the
                    // French index.
                    Assert.Equal("", u.sections["05 50 00"].ETitle);
                    Assert.Equal(new[] { "05 50 00" }, u.fIndexWords["OUVRAGES"]);
                }
                finally
                {
                    mdb.SetValue(null, sample);
                }
            }
        }

        [Fact]
        public void SectionNumbersAreFormattedByLength()
        {
            using (var form = Open())
            {
                SelectEdition(form, "1401");
                Update u = TheUpdate(form);
                // Eight digits become "12 34 56.78", six become "12 34 56", and any other length,
                // such as "B2010" or seven digits, is left unchanged; the raw number is kept in
                // section.
                Assert.Equal(new[] { "00 21 13", "01 11 00", "01 33 00", "03 20 00", "03 30 00", "07 21 00", "09 21 16", "26 05 00.31", "B2010" }, u.sections.Keys);
                Assert.Equal("26050031", u.sections["26 05 00.31"].section);
                Assert.Equal("12 34 56.78", Call(form, "formatRawSection", "12345678"));
                Assert.Equal("12 34 56", Call(form, "formatRawSection", "123456"));
                Assert.Equal("1234567", Call(form, "formatRawSection", "1234567"));
            }
        }

        [Fact]
        public void HistoryEntriesDecodeIntoRemarks()
        {
            // Fields are split on '!'; the trailing space of the action is dropped, so "072119 "
            // becomes "072119".
            var h = new History("072100!1301!1301!072119 ");
            Assert.Equal(new[] { "072100", "1301", "1301", "072119" }, new[] { h.section, h.update, h.revision, h.action });
            // An entry with fewer than four fields leaves section null.
            Assert.Null(new History("011100!500").section);
            using (var form = Open())
            {
                Click(form, "07 21 00");
                List<string> rows = Texts(Grid(form, "sectionDataGridView"));
                // Row 0 of the grid is the "History: " heading, so the entries start at row 1.
                Assert.Equal("1301  section 07 21 19  (revised: 1301)  remarks: Revised", rows[1]);
                Assert.Equal("1301  section 07 21 00  (revised: 1301)  remarks: Number changed", rows[2]);
                Click(form, "03 54 13");
                // The history of 03 54 13, which is new in 1501, ends with the remark "New".
                Assert.EndsWith("remarks: New", Texts(Grid(form, "sectionDataGridView"))[1]);
            }
        }

        [Fact]
        public void IndexWordsSkipStopWordsAndSingleLetters()
        {
            using (var form = Open())
            {
                Update u = TheUpdate(form);
                Assert.Equal(new[] { "03 30 00" }, u.eIndexWords["CAST"]);
                Assert.Equal(new[] { "03 20 00", "03 30 00" }, u.eIndexWords["CONCRETE"]);
                // Stop words such as IN and OF in English and EN in French, and single letters,
                // are left out of the index.
                Assert.False(u.eIndexWords.ContainsKey("IN"));
                Assert.False(u.eIndexWords.ContainsKey("OF"));
                Assert.False(u.fIndexWords.ContainsKey("EN"));
                Assert.Equal(new[] { "03 30 00" }, u.fIndexWords["PLACE"]);
                // The index list shows one item for each English index word.
                Assert.Equal(u.eIndexWords.Count, Get<ListView>(form, "indexListView").Items.Count);
            }
        }
    }
}
