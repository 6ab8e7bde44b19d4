/*
 * Drives the main window over a package built from the sample model. It goes first through
 * ModelProbe's host calls, then invokes the window's private handlers by reflection. xUnit makes a
 * fresh instance per test: the constructor clears ModelProbe's static callbacks and builds a new
 * package, and Dispose closes the window under the shared key and deletes the package folder.
 * Controls and the window dictionary are reached by field name, so renaming a private member
 * breaks these tests at run time, not at compile time. Dialogs that block a handler are answered
 * by answerNext, which must be armed before the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using MProbe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The model probe's main window on the sample model, driven the way a host drives it: through
    /// ModelProbe (open, save, close, update, html views), then through the window's own handlers.
    /// Modal dialogs are answered from a timer.
    /// </summary>
    public class MProbeMainWindowTests : IDisposable
    {
        /// <summary>
        /// Key under which the window is stored and passed to the host callbacks; a second window
        /// in the same test uses code + 1.
        /// </summary>
        const int code = 41;
        readonly ModelProbe mp = new ModelProbe();
        readonly string package;
        MProbeMainWindow w;

        public MProbeMainWindowTests()
        {
            // These settings are static and outlive a test instance. Each is reset here, or a
            // callback set by one test would be called during the next.
            ModelProbe.isStandAlone = true;
            ModelProbe.OnFormCloseCallback = null;
            ModelProbe.callbackSaveFile = null;
            ModelProbe.callbackCommitFile = null;
            ModelProbe.insertOrReplaceDelegate = null;
            ModelProbe.suggestSectionsCallback = null;
            ModelProbe.getSectionsCallback = null;
            package = mp.createFromIfc(samplePath());
        }

        public void Dispose()
        {
            // Closes the window under the shared key, then removes the folder holding the package
            // and every file a test wrote beside it.
            mp.closeModel(code, 0);
            Directory.Delete(Path.GetDirectoryName(package), true);
        }

        static string samplePath()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "004_MProbe", "samples", "Sample.ifc")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(d, "004_MProbe", "samples", "Sample.ifc");
        }

        MProbeMainWindow open()
        {
            // The fifth argument true shows the window. HtmlViewsOfAWindowNeverShown passes false,
            // and that window stays hidden.
            mp.openModel("Sample", Path.Combine(Path.GetDirectoryName(package), "Sample"), package, "EN", true, code);
            // The window is read from the private dictionary keyed by code; the indexer throws if
            // nothing was registered under it.
            w = get<Dictionary<int, MProbeMainWindow>>(mp, "theWindows")[code];
            return w;
        }

        static T get<T>(object o, string name)
        {
            // GetField returns null for an unknown name, which surfaces here as a
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static object call(object o, string name, params object[] args)
        {
            // Invokes an instance method by name, private ones included; exceptions the method
            // throws arrive wrapped in a TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        T control<T>(string name) { return get<T>(w, name); }

        // acts on the next modal form (message box, file dialog or editor), which must close it
        static void answerNext(Action<Form> act)
        {
            // The Windows Forms timer ticks on the UI thread. A modal dialog runs its own message
            // loop, so the tick fires while the handler that opened the dialog is still blocked in
            // it.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                // Polls the open forms every 100 ms and takes the first modal one. The timer is
                // stopped and disposed before act runs, so it acts once; if no modal form appears
                // it keeps polling.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        t.Stop();
                        t.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            t.Start();
        }

        static void answerNext(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            answerNext(f => f.DialogResult = result);
        }

        static IEnumerable<Control> controls(Control parent)
        {
            // Depth first: each control, then all of its descendants, before the next sibling.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in controls(c)) yield return d;
            }
        }

        ListViewItem category(string text)
        {
            // Items read "Name (count)", such as "Wall (2)"; matching the name plus " (" keeps a
            // longer category name that starts with the same words from matching.
            return control<ListView>("ElementsListBox").Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(text + " ("));
        }

        DataGridViewRow row(string typeName)
        {
            // Column 0 holds the type name; First throws when no row has it.
            return control<DataGridView>("SelectionDataGrid").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == typeName);
        }

        List<string> gridTypes()
        {
            return control<DataGridView>("SelectionDataGrid").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
        }

        string addGroup()
        {
            // The new group is the one key absent before the click; Single fails if the click
            // added none or more than one.
            List<string> before = w.theBuilding.groupList.Keys.ToList();
            call(w, "AddGroupButton_Click", null, EventArgs.Empty);
            string added = w.theBuilding.groupList.Keys.Except(before).Single();
            Assert.True(control<ListView>("GroupsListBox").Items[added].Selected);
            return added;
        }

        // drops grid rows on a group of the list, as a drag from the grid does
        void dropRowsOnGroup(string group, params DataGridViewRow[] rows)
        {
            ListView groups = control<ListView>("GroupsListBox");
            // DragEventArgs carries screen coordinates, so the item's list position is converted
            // and nudged a few pixels inside it for the handler's hit test.
            Point p = groups.PointToScreen(groups.Items[group].Position);
            // The drop handler reads the payload back as a List<DataGridViewRow>.
            DataObject data = new DataObject(new List<DataGridViewRow>(rows));
            call(w, "GroupsListBox_DragDrop", groups, new DragEventArgs(data, 0, p.X + 5, p.Y + 3, DragDropEffects.Move, DragDropEffects.Move));
        }

        static Building packageBuilding(string file)
        {
            using (ZipFile zip = ZipFile.Read(file))
            using (MemoryStream ms = new MemoryStream())
            {
                zip["BuildingProbeInfo.xml"].Extract(ms);
                // Rewound because Extract leaves the stream at its end.
                ms.Seek(0, SeekOrigin.Begin);
                return (Building)new XmlSerializer(typeof(Building)).Deserialize(ms);
            }
        }

        [Fact]
        public void OpenListsCategoriesTypesAndProperties()
        {
            open();

            Assert.True(w.Visible);
            Assert.Equal("Model Probe - Sample", w.Text);
            List<string> cats = control<ListView>("ElementsListBox").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
            Assert.Contains("Wall (2)", cats);
            Assert.Contains("Door (2)", cats);
            Assert.Equal(11, category("Wall").ImageIndex);   // ungrouped types
            // No category is checked yet, so the grid starts with no rows.
            Assert.Empty(gridTypes());

            // Checking a category fills the grid with its types.
            category("Wall").Checked = true;

            Assert.Equal(new[] { "Basic Wall:Exterior - Brick on CMU", "Basic Wall:Interior - 138mm Partition" }, gridTypes().OrderBy(s => s));
            ListView props = control<ListView>("PropertiesListBox");
            // On open, Keynote is checked and its column shown; FireRating starts unchecked.
            Assert.True(props.Items["Keynote"].Checked);
            Assert.False(props.Items["FireRating[WallCommon]"].Checked);
            DataGridView grid = control<DataGridView>("SelectionDataGrid");
            Assert.Equal("04 21 13.A1", row("Basic Wall:Exterior - Brick on CMU").Cells["Keynote"].Value);
            Assert.True(grid.Columns["Keynote"].Visible);
            Assert.Equal(23, control<ImageList>("iconImageList").Images.Count);
        }

        [Fact]
        public void GroupsAreAddedAssignedRenamedAndDeleted()
        {
            open();
            category("Wall").Checked = true;
            DataGridView grid = control<DataGridView>("SelectionDataGrid");
            ListView groups = control<ListView>("GroupsListBox");

            string g = addGroup();
            // The first group is named "Group 1" and tied to the category in view. Adding it marks
            // the building dirty.
            Assert.Equal("Group 1", g);
            Assert.Equal("Wall", w.theBuilding.groupList[g].associateWithCategory);
            Assert.True(w.theBuilding.isdirty());

            // a drag of grid rows onto the group
            dropRowsOnGroup(g, row("Basic Wall:Exterior - Brick on CMU"));
            // Column 2 holds the type's group name.
            Assert.Equal(g, row("Basic Wall:Exterior - Brick on CMU").Cells[2].Value);
            Assert.Single(w.theBuilding.groupList[g].getTypeElementList());

            // a group dragged onto a row
            grid.ClearSelection();
            DataGridViewRow partition = row("Basic Wall:Interior - 138mm Partition");
            Rectangle r = grid.GetCellDisplayRectangle(0, partition.Index, false);
            Point p = grid.PointToScreen(new Point(r.X + 2, r.Y + 2));
            // After clearing the selection, a group name is dropped as a plain string on the
            // partition row's first cell, given in screen coordinates.
            call(w, "SelectionDataGrid_DragDrop", grid, new DragEventArgs(new DataObject(g), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(g, partition.Cells[2].Value);
            // With both wall types grouped, the category's image changes from 11 to 10.
            Assert.Equal(10, category("Wall").ImageIndex);

            // rename through the label edit
            call(w, "GroupsListBox_AfterLabelEdit", groups, new LabelEditEventArgs(groups.Items[g].Index, "Walls"));
            // The rename changes the dictionary key, the group's name and each member's
            // belongsToGroup, and the grid cell follows.
            Assert.False(w.theBuilding.groupList.ContainsKey(g));
            Assert.Equal("Walls", w.theBuilding.groupList["Walls"].name);
            Assert.All(w.theBuilding.groupList["Walls"].getTypeElementList(), t => Assert.Equal("Walls", t.belongsToGroup));
            Assert.Equal("Walls", partition.Cells[2].Value);

            // the grid's context submenu moves the selected group cell to another group
            string other = addGroup();
            grid.ClearSelection();
            partition.Cells[2].Selected = true;
            ToolStripMenuItem submenu = control<ToolStripMenuItem>("addToGrouptoolStripMenuItem");
            // The submenu is filled with just the other group, so clicking item 0 moves the row of
            // the selected cell. Both the cell and the type's belongsToGroup change.
            submenu.DropDownItems.Clear();
            submenu.DropDownItems.Add(other);
            submenu.DropDownItems[0].PerformClick();
            Assert.Equal(other, partition.Cells[2].Value);
            Assert.Equal(other, ((TypeElement)partition.Tag).belongsToGroup);

            // delete leaves the members in no group
            groups.Items[other].Selected = true;
            call(w, "delGroupButton_Click", null, EventArgs.Empty);
            Assert.False(w.theBuilding.groupList.ContainsKey(other));
            // Members of the deleted group get an empty string, not null, and the category goes
            // back to image 11.
            Assert.Equal("", ((TypeElement)partition.Tag).belongsToGroup);
            Assert.Equal("", partition.Cells[2].Value);
            Assert.Equal(11, category("Wall").ImageIndex);
        }

        [Fact]
        public void PropertyColumnsAndHierarchyView()
        {
            open();
            category("Wall").Checked = true;
            DataGridView grid = control<DataGridView>("SelectionDataGrid");
            ListView props = control<ListView>("PropertiesListBox");

            // Each property's check state drives the visibility of its grid column.
            props.Items["FireRating[WallCommon]"].Checked = true;
            Assert.True(grid.Columns["FireRating[WallCommon]"].Visible);
            props.Items["Keynote"].Checked = false;
            Assert.False(grid.Columns["Keynote"].Visible);

            // plates and members are parts of the curtain wall: the hierarchy view lists only the
            // curtain wall, with its parts' properties as "category:property"
            Assert.Contains("Plate (1)", control<ListView>("ElementsListBox").Items.Cast<ListViewItem>().Select(i => i.Text));
            call(w, "toolStripHierarchyButton_Click", null, EventArgs.Empty);
            // The toolbar button also checks the matching menu item, so the two stay in step.
            Assert.True(control<ToolStripMenuItem>("hierarchyViewToolStripMenuItem").Checked);
            List<string> cats = control<ListView>("ElementsListBox").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
            Assert.DoesNotContain("Plate (1)", cats);
            Assert.False(props.Items["Keynote"].Checked);   // the choice stays
            category("Curtain Wall").Checked = true;
            Assert.Contains(props.Items.Cast<ListViewItem>(), i => i.Text == "Plate:Keynote");
            // A part's value is read through the column named "category:property", here the
            // plate's keynote on the storefront row.
            Assert.Equal("08 44 13.B1", row("Curtain Wall:Storefront").Cells["Plate:Keynote"].Value);
        }

        [Fact]
        public void BrowseByGroupTreeAndMaterial()
        {
            open();
            category("Wall").Checked = true;
            string g = addGroup();
            dropRowsOnGroup(g, row("Basic Wall:Interior - 138mm Partition"));
            ComboBox by = control<ComboBox>("elementsBy");
            TreeView tree = control<TreeView>("ElementsTreeView");
            TreeView materials = control<TreeView>("materialsTreeView");

            by.SelectedIndex = 1;
            // Index 1 of elementsBy shows the group tree, index 2 the materials tree, and index 0
            // the category list.
            Assert.True(tree.Visible);
            // The category node holds one node per group, keyed by name. Its Tag is the Group
            // itself and its children are the group's members.
            TreeNode groupNode = tree.Nodes["Wall"].Nodes[g];
            Assert.Same(w.theBuilding.groupList[g], groupNode.Tag);
            Assert.Equal("Basic Wall:Interior - 138mm Partition", groupNode.Nodes[0].Text);
            category("Door").Checked = true;
            // Selecting a group node lists only its members and unchecks other categories, so the
            // Door check made just before is cleared.
            tree.SelectedNode = groupNode;
            Assert.Equal(new[] { "Basic Wall:Interior - 138mm Partition" }, gridTypes());
            Assert.False(category("Door").Checked);

            by.SelectedIndex = 2;
            Assert.True(materials.Visible);
            Assert.False(control<ListView>("ElementsListBox").Visible);
            // Material nodes sit three levels deep (group, keyword, material name), each keyed by
            // its text.
            TreeNode brick = materials.Nodes["Masonry"].Nodes["brick"].Nodes["Masonry - Brick"];
            Assert.NotNull(brick);
            Assert.NotNull(materials.Nodes["Finishes"].Nodes["gypsum"]);
            Assert.Contains(control<ListBox>("MaterialSuggestionsListBox").Items.Cast<object>(), s => s.ToString().Contains("Masonry - Brick"));
            materials.SelectedNode = brick;
            // Selecting a material lists only the types that use it.
            Assert.Equal(new[] { "Basic Wall:Exterior - Brick on CMU" }, gridTypes());

            by.SelectedIndex = 0;
            Assert.True(control<ListView>("ElementsListBox").Visible);
            // Returning to the list restores the Wall check made before the switch.
            Assert.True(category("Wall").Checked);
        }

        [Fact]
        public void SaveIsReadBackAndCloseTellsTheHost()
        {
            List<string> heard = new List<string>();
            // Both callbacks record into one list, so the test can check that save precedes close
            // and each gets the window's code.
            ModelProbe.callbackSaveFile = c => heard.Add("save " + c);
            ModelProbe.OnFormCloseCallback = c => heard.Add("close " + c);
            open();
            category("Wall").Checked = true;
            string g = addGroup();
            dropRowsOnGroup(g, row("Basic Wall:Exterior - Brick on CMU"));
            ((property)row("Basic Wall:Exterior - Brick on CMU").Cells["Keynote"].Tag).setUserValue("04 43 00.A1");

            // The save clears the dirty flag and disables the save button.
            mp.saveModel(code);
            Assert.False(w.theBuilding.isdirty());
            Assert.False(control<ToolStripButton>("toolStripSaveButton").Enabled);
            mp.closeModel(code);

            Assert.Equal(new[] { "save " + code, "close " + code }, heard);
            // Reopens the package, hidden and under a new key, so the group and user value are
            // read from what the save wrote.
            mp.openModel("Sample", "Sample", package, "EN", false, code + 1);
            MProbeMainWindow again = get<Dictionary<int, MProbeMainWindow>>(mp, "theWindows")[code + 1];
            try
            {
                Group saved = again.theBuilding.groupList[g];
                TypeElement brick = Assert.Single(saved.getTypeElementList());
                Assert.Equal("Basic Wall:Exterior - Brick on CMU", brick.name);
                Assert.Equal(g, brick.belongsToGroup);
                // getValue returns the user value; value holds the model's value, as the update
                // test shows.
                Assert.Equal("04 43 00.A1", brick.getProperty("Keynote").getValue());
                // The reopened building takes the code it was opened under.
                Assert.Equal(code + 1, again.theBuilding.getCodenum());
            }
            finally
            {
                // Closed in finally, so a failed assertion does not leave the second window
                // registered.
                mp.closeModel(code + 1, 0);
            }
        }

        [Fact]
        public void HtmlViewsOfAWindowNeverShown()
        {
            mp.openModel("Sample", "Sample", package, "EN", false, code);
            w = get<Dictionary<int, MProbeMainWindow>>(mp, "theWindows")[code];
            // Builds a group by hand. Both sides are kept in step: the group's member list and
            // each type's belongsToGroup. The group is then added to the building's dictionary.
            Group g = new Group(w.theBuilding, "Walls");
            foreach (TypeElement t in w.theBuilding.findCategoryByIfcName("IfcWallType").typesList)
            {
                g.addTypeElement(t);
                t.belongsToGroup = g.name;
            }
            w.theBuilding.groupList.Add(g.name, g);
            string dir = Path.GetDirectoryName(package);

            // Views 0 to 3 are written to files next to the package.
            for (int view = 0; view < 4; view++)
                mp.htmlView(code, Path.Combine(dir, "view" + view + ".html"), view);

            Assert.False(w.Visible);
            Assert.Contains("Basic Wall:Exterior - Brick on CMU", File.ReadAllText(Path.Combine(dir, "view0.html")));
            string objects = File.ReadAllText(Path.Combine(dir, "view1.html"));
            Assert.Contains("Walls", objects);
            Assert.Contains("Basic Wall:Interior - 138mm Partition", objects);
            Assert.Contains("Masonry - Brick", File.ReadAllText(Path.Combine(dir, "view2.html")));
            // htmlStringView gives the same text as the written view 3, but an empty string for
            // view 0.
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "view3.html")).Trim(), mp.htmlStringView(code, 3).Trim());
            Assert.Equal("", mp.htmlStringView(code, 0));
            // jquery.js and the nine tree images the views name are in the data files folder
            HashSet<string> linked = new HashSet<string>();
            for (int view = 0; view < 3; view++)
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Path.Combine(dir, "view" + view + ".html")), "src=\"file:///([^\"]+)\""))
                {
                    string f = m.Groups[1].Value.Replace('\\', '/');
                    Assert.True(File.Exists(f), f);
                    linked.Add(Path.GetFileName(f));
                }
            // Counted by file name, so an image linked from several views counts once.
            Assert.Equal(10, linked.Count);
        }

        [Fact]
        public void ObjectsViewOfAWindowHiddenAfterThePropertiesTabListsTheGroups()
        {
            open();
            Group g = new Group(w.theBuilding, "Walls");
            foreach (TypeElement t in w.theBuilding.findCategoryByIfcName("IfcWallType").typesList)
            {
                g.addTypeElement(t);
                t.belongsToGroup = g.name;
            }
            w.theBuilding.groupList.Add(g.name, g);
            // The properties tab is entered before the window is hidden; the objects view written
            // afterwards must still list the group's members.
            control<TabControl>("tabControl1").SelectedTab = control<TabPage>("tabProperties");
            call(w, "tabProperties_Enter", null, EventArgs.Empty);
            // show with false hides the window.
            mp.show(code, false);
            string file = Path.Combine(Path.GetDirectoryName(package), "objects.html");
            mp.htmlView(code, file, 1);
            Assert.Contains("Basic Wall:Interior - 138mm Partition", File.ReadAllText(file));
        }

        [Fact]
        public void UpdateModelListsConflictsAndAppliesChoices()
        {
            open();
            Building before = w.theBuilding;
            category("Wall").Checked = true;
            string g = addGroup();
            // Both walls go into the group, and each gets its own keynote user value below.
            dropRowsOnGroup(g, row("Basic Wall:Exterior - Brick on CMU"), row("Basic Wall:Interior - 138mm Partition"));
            ((property)row("Basic Wall:Exterior - Brick on CMU").Cells["Keynote"].Tag).setUserValue("04 43 00.A1");
            ((property)row("Basic Wall:Interior - 138mm Partition").Cells["Keynote"].Tag).setUserValue("09 21 16.B1");
            string changed = Path.Combine(Path.GetDirectoryName(package), "Sample-changed.ifc");
            // The changed model edits the keynote of both wall types, so each user value now
            // stands against a new model value.
            File.WriteAllText(changed, File.ReadAllText(samplePath()).Replace("'04 21 13.A1'", "'04 21 13.B1'").Replace("'09 21 16.A1'", "'09 21 16.C1'"));

            // The update replaces the building, keeps the group with both members, adds the
            // changed file to the package and raises one conflict per wall type.
            mp.updateModel(code, changed);

            Assert.NotSame(before, w.theBuilding);
            Assert.Equal(2, w.theBuilding.groupList[g].getTypeElementList().Count);
            Assert.Equal(2, w.theBuilding.conflictsList.Count);
            using (ZipFile zip = ZipFile.Read(package))
                Assert.NotNull(zip["Sample-changed.ifc"]);

            TabControl tabs = control<TabControl>("tabControl1");
            tabs.SelectedTab = control<TabPage>("tabConflicts");
            call(w, "tabConflicts_Enter", null, EventArgs.Empty);
            DataGridView grid = control<DataGridView>("conflictDataGridView");
            Assert.Equal(2, grid.Rows.Count);
            // Column 6 holds the decision, starting as "Undecided"; column 5 holds the user value.
            // The three buttons set the decision on every row.
            Assert.Equal("Undecided", grid.Rows[0].Cells[6].Value);
            call(w, "conflictKeepAllChangesButton_Click", null, EventArgs.Empty);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("Keep", r.Cells[6].Value));
            call(w, "conflictForgetAllChangesButton_Click", null, EventArgs.Empty);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("Forget", r.Cells[6].Value));
            call(w, "conflictClearChangesButton_Click", null, EventArgs.Empty);
            DataGridViewRow brickRow = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[5].Value == "04 43 00.A1");
            // Only the brick row is marked Keep before applying.
            brickRow.Cells[6].Value = "Keep";
            // moving the focus inside the tab (Mono raises the page's Enter then) keeps the choices
            control<Button>("conflictApplyChangesButton").Focus();
            call(w, "conflictApplyChangesButton_Click", null, EventArgs.Empty);

            // Apply drops the kept conflict and leaves the other listed with its user value. The
            // brick keeps its user value through getValue, while value shows the model's new
            // keynote.
            Conflict left = Assert.Single(w.theBuilding.conflictsList);
            Assert.Equal("09 21 16.B1", left.userValue);
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            TypeElement brick = w.theBuilding.findCategoryByIfcName("IfcWallType").typesList.First(t => t.name == "Basic Wall:Exterior - Brick on CMU");
            Assert.Equal("04 43 00.A1", brick.getProperty("Keynote").getValue());
            Assert.Equal("04 21 13.B1", brick.getProperty("Keynote").value);
        }

        [Fact]
        public void ExportChangesWritesTheEditedValues()
        {
            open();
            category("Wall").Checked = true;
            ((property)row("Basic Wall:Exterior - Brick on CMU").Cells["Keynote"].Tag).setUserValue("04 43 00.A1");
            string file = Path.Combine(Path.GetDirectoryName(package), "Sample.txt");

            // Clicks the Save button of the file dialog, with accelerator ampersands removed
            // before comparing its text. The test then reads Sample.txt from the package folder.
            answerNext(f => controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick());
            call(w, "exportChangesToRevitToolStripMenuItem_Click", null, EventArgs.Empty);

            // one line for each of the type's two walls
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            // Each line ends with the property, the model value and the user value, separated by
            // tabs.
            Assert.All(lines, l => Assert.EndsWith("\tKeynote\t04 21 13.A1\t04 43 00.A1", l));
        }

        [Fact]
        public void RenameRefusesBlankAndTakenNames()
        {
            open();
            string a = addGroup(), b = addGroup();
            ListView groups = control<ListView>("GroupsListBox");
            // A blank name and an existing group's name both cancel the edit, leaving the group's
            // name and the group count unchanged.
            foreach (string name in new[] { "  ", a })
            {
                LabelEditEventArgs e = new LabelEditEventArgs(groups.Items[b].Index, name);
                call(w, "GroupsListBox_AfterLabelEdit", groups, e);
                Assert.True(e.CancelEdit);
            }
            Assert.Equal(b, w.theBuilding.groupList[b].name);
            Assert.Equal(2, w.theBuilding.groupList.Count);
        }

        [Fact]
        public void DeletingAGroupInTheHostTakesItsMatricesOut()
        {
            // With isStandAlone false, the delete notifies the host through
            // insertOrReplaceDelegate, recorded here as text.
            ModelProbe.isStandAlone = false;
            List<string> sent = new List<string>();
            ModelProbe.insertOrReplaceDelegate = (c, section, kind, id, text, name) => sent.Add(kind + " " + id + " " + name + " " + text);
            open();
            string g = addGroup();
            w.theBuilding.groupList[g].matrixList.Add(new Matrix("Table", 3) { isTable = true });
            w.theBuilding.groupList[g].matrixList.Add(new Matrix("Para", 4));
            w.theBuilding.groupList[g].matrixList.Add(new Matrix("Notes", 5) { isNotes = true });

            control<ListView>("GroupsListBox").Items[g].Selected = true;
            call(w, "delGroupButton_Click", null, EventArgs.Empty);

            // The table and paragraph matrices each send one call, in list order; their empty text
            // leaves the trailing space. The notes matrix sends nothing.
            Assert.Equal(new[] { "16 3 Table ", "17 4 Para " }, sent);
            Assert.Empty(w.theBuilding.groupList);
        }

        [Fact]
        public void AutoAssignWithAutosaveSavesAndCommits()
        {
            List<string> heard = new List<string>();
            ModelProbe.callbackSaveFile = c => heard.Add("save");
            ModelProbe.callbackCommitFile = c => heard.Add("commit");
            open();
            // optionMappingScope is set to 2 before auto-assignment; the call saves and then
            // commits.
            w.theBuilding.optionMappingScope = 2;

            mp.autoAssignSections(code, 0, 1);

            Assert.Equal(new[] { "save", "commit" }, heard);
            // Read back from the package to see what the automatic save wrote.
            Building saved = packageBuilding(package);
            // the map gives the brick wall the brick keynote and the keynote file its title; groups
            // follow the keynotes
            Category walls = w.theBuilding.findCategoryByIfcName("IfcWallType");
            TypeElement brick = walls.typesList.First(t => t.name == "Basic Wall:Exterior - Brick on CMU");
            Assert.Equal("04 21 13.A1", brick.getProperty("Keynote").getValue());
            Assert.Equal("Brick Veneer on Concrete Masonry Units", brick.getProperty("Keynote Title").getValue());
            // The group name is "MF " followed by the keynote.
            Assert.Equal("MF 04 21 13.A1", brick.belongsToGroup);
            // The partition's keynote group is present in the saved package.
            Assert.True(saved.groupList.ContainsKey("MF 09 21 16.A1"));
        }

        [Fact]
        public void ExportInTheSectionViewKeepsAMatrixWithoutSectionAndAutosavesItSaved()
        {
            ModelProbe.isStandAlone = false;
            List<int> kinds = new List<int>();
            // Only the kind of each host call is recorded.
            ModelProbe.insertOrReplaceDelegate = (c, section, kind, id, text, name) => kinds.Add(kind);
            open();
            Group g = new Group(w.theBuilding, "Walls");
            foreach (TypeElement t in w.theBuilding.findCategoryByIfcName("IfcWallType").typesList)
            {
                g.addTypeElement(t);
                t.belongsToGroup = g.name;
            }
            g.matrixList.Add(new Matrix("Old", 1));
            w.theBuilding.groupList.Add(g.name, g);
            control<TabControl>("tabControl1").SelectedTab = control<TabPage>("tabProperties");
            control<RadioButton>("sectionRadioButton").Checked = true;
            TreeView tree = control<TreeView>("GroupTreeView");
            // The unassigned section node's text comes from the localized strings, so the test
            // looks it up instead of writing it out.
            string unassigned = BRIVIRENLogger.getString("mainwindow_sectionUnassigned");
            tree.SelectedNode = tree.Nodes[unassigned].Nodes["Walls"].Nodes["Old"];
            // The first matrix property is checked, giving the export something to write.
            control<ListView>("MatrixPropertiesCheckedListBox").Items[0].Checked = true;

            // Armed before the export, whose dialog would otherwise block the call.
            answerNext(DialogResult.OK);
            call(w, "exportTableToParagraphsToolStripMenuItem_Click", null, EventArgs.Empty);

            // Exactly one host call of kind 1 is made. The matrix Old stays under the unassigned
            // node and stays selected.
            Assert.Equal(new[] { 1 }, kinds);
            Assert.Equal("Old", tree.SelectedNode.Text);
            Assert.Equal(unassigned, tree.SelectedNode.Parent.Parent.Text);
            // The package shows the matrix marked saved, and the building is clean afterwards.
            Assert.True(packageBuilding(package).groupList["Walls"].findMatrix("Old").saved);
            Assert.False(w.theBuilding.isdirty());
        }

        [Fact]
        public void DeleteInTheHostAutosavesWithoutTheMatrix()
        {
            ModelProbe.isStandAlone = false;
            ModelProbe.insertOrReplaceDelegate = (c, section, kind, id, text, name) => { };
            open();
            category("Door").Checked = true;
            string g = addGroup();
            // The first door row is put in the group so the group has a member.
            dropRowsOnGroup(g, control<DataGridView>("SelectionDataGrid").Rows[0]);
            w.theBuilding.groupList[g].matrixList.Add(new Matrix("Table", 3) { isTable = true });
            control<TabControl>("tabControl1").SelectedTab = control<TabPage>("tabProperties");
            // Entering the properties tab builds the group tree.
            call(w, "tabProperties_Enter", null, EventArgs.Empty);
            TreeView tree = control<TreeView>("GroupTreeView");
            // Group nodes sit one level below the top nodes, and the matrix is the group node's
            // first child.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == g).Nodes[0];

            // Yes answers the delete confirmation.
            answerNext(DialogResult.Yes);
            call(w, "matrixDeleteButton_Click", null, EventArgs.Empty);

            Assert.Empty(w.theBuilding.groupList[g].matrixList);
            // The matrix is gone both in memory and in the package, so the delete also saved.
            Assert.Empty(packageBuilding(package).groupList[g].matrixList);
        }

        [Fact]
        public void ADataFileMadeForTheCreatorIsPreferred()
        {
            string dir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Model Probe Data Files");
            string special = Path.Combine(dir, "Revit_MaterialGroups.txt");
            // A material groups file prefixed with the creator's name takes precedence over the
            // general one. It is deleted in finally so later tests see the default tree.
            File.WriteAllText(special, "Revit masonry:brick\n");
            try
            {
                open();
                control<ComboBox>("elementsBy").SelectedIndex = 2;
                TreeView materials = control<TreeView>("materialsTreeView");
                Assert.NotNull(materials.Nodes["Revit masonry"]);
                // The general "Masonry" group is absent while the creator's file is in use.
                Assert.Null(materials.Nodes["Masonry"]);
            }
            finally
            {
                File.Delete(special);
            }
        }

        [Fact]
        public void UniFormatAssignmentKeepsAListOfKeys()
        {
            string special = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Model Probe Data Files", "Revit_UniformatClassificationswithMap.txt");
            // One tab-separated map line whose second column lists two codes joined by a comma.
            File.WriteAllText(special, "B2010\tB2010,B2020\t04 21 13.A1\tbrick\tExterior Walls\t3\n");
            try
            {
                open();
                // MasterFormat is switched off, and the third argument is 0 here where the keynote
                // test passes 1.
                w.theBuilding.optionMasterFormat = false;
                w.theBuilding.optionMappingScope = 2;
                mp.autoAssignSections(code, 0, 0);
                TypeElement brick = w.theBuilding.findCategoryByIfcName("IfcWallType").typesList.First(t => t.name == "Basic Wall:Exterior - Brick on CMU");
                // The whole comma-separated list becomes the keynote value.
                Assert.Equal("B2010,B2020", brick.getProperty("Keynote").getValue());
            }
            finally
            {
                File.Delete(special);
            }
        }

        [Fact]
        public void ClosingAChangedWindowAsksToSave()
        {
            open();
            addGroup();

            // Cancel in the save prompt keeps the window open and not disposed.
            answerNext(DialogResult.Cancel);
            w.Close();
            Assert.False(w.IsDisposed);
            Assert.True(w.Visible);

            // No closes and disposes the window without saving, so the package still holds no
            // groups.
            answerNext(DialogResult.No);
            w.Close();
            Assert.True(w.IsDisposed);
            Assert.Empty(packageBuilding(package).groupList);
        }
    }
}
