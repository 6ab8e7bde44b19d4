/*
 * This is the core of the main window. The constructor opens a zip package, deserializes the
 * Building from its XML entry, extracts the IFC model into a temporary folder and loads it, and
 * then fills the Groups tab. On that tab, checking categories and properties makes loadSelection
 * rebuild the grid of type elements. Groups are assigned by dragging between the group list and
 * the grid, and each edit ends in setTheBuildingDirty, which refreshes the toolbar through
 * checkToolstrip. The displayLoading flag stops check events from reloading the grid while lists
 * are filled from code. saveModel writes the Building back into the package, and disposal closes
 * the model and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Ionic.Zip;

namespace MProbe
{
    /// <summary>
    /// Item order of toolStripProjectType.
    /// </summary>
    public enum formatType { MasterFormat = 0, UniFormat = 1 };

    public partial class MProbeMainWindow : Form
    {
        /// <summary>
        /// Deserialized from the package in the constructor. Every tab reads and edits it, and
        /// saveModel serializes it back into the same package.
        /// </summary>
        public Building theBuilding;
        /// <summary>
        /// The host's number for this window. It is passed back on the save, commit and close
        /// callbacks and to callbackInsertOrReplace.
        /// </summary>
        private int codenum;
        /// <summary>
        /// Path of the zip package. The constructor reads it, and saveModel opens it again to
        /// replace the XML entry.
        /// </summary>
        private string theFileName;
        private string theProject;
        // folder the IFC entry of the package is taken out to while the window is open
        private string modelDir = "";

        private SortedDictionary<string, Section> theSectionList = new SortedDictionary<string, Section>();
        /// <summary>
        /// When true, checkToolstrip also enables the notes action for nodes below a group, not
        /// only at group depth.
        /// </summary>
        private bool matrixChanged = false;
        /// <summary>
        /// A path of node names separated by backslashes. tabProperties_Enter walks it one level at
        /// a time to select the same node again after the tree is rebuilt.
        /// </summary>
        private string lastTreeNodeSelected = "";
        private Dictionary<string, string> mfindex = new Dictionary<string, string>();
        private Dictionary<string, string> ufindex = new Dictionary<string, string>();
        private List<string> prohibitedEditProperties = new List<string>();
        private BindingList<EmptyGroupSuggestion> propertySuggestions = new BindingList<EmptyGroupSuggestion>();
        private BindingList<MaterialSuggestion> materialSuggestions = new BindingList<MaterialSuggestion>();
        private BindingList<CategorySuggestion> categorySuggestions = new BindingList<CategorySuggestion>();
        private bool restored = false;
        /// <summary>
        /// Created by restorewindow, and only when a stored placement has a positive width and
        /// height.
        /// </summary>
        private WindowRestorer windowRestorer;
        // set while the lists are filled from code, so their check events do not reload the grid
        private bool displayLoading = false;

        /// <summary>
        /// A registry path under the current user. Each form appends its own type name to get its
        /// placement key.
        /// </summary>
        static string windowKey = "Software\\Northwind Instruments\\Model Probe\\Windows\\";

        /// <summary>
        /// Opens the package: the Building comes from BuildingProbeInfo.xml, the IFC entry is taken
        /// out to a temporary folder and opened the same way as in UpdateModel. Everything is done
        /// here, since the host may use the window without ever showing it.
        /// </summary>
        public MProbeMainWindow(string modelName, string projectname, string filename, int codenum)
        {
            InitializeComponent();
            this.codenum = codenum;
            theFileName = filename;
            theProject = projectname;

            // Assigned inside the zip block and used after the archive is closed, so the model is
            // opened from the extracted copy.
            string modelFile;
            using (ZipFile zip = ZipFile.Read(filename))
            {
                using (MemoryStream xStream = new MemoryStream())
                {
                    // The entry is extracted into memory and the stream rewound, because
                    // Deserialize reads from the current position, which is at the end after
                    // extraction.
                    zip["BuildingProbeInfo.xml"].Extract(xStream);
                    xStream.Seek(0, SeekOrigin.Begin);
                    XmlSerializer reader = new XmlSerializer(typeof(Building));
                    theBuilding = (Building)reader.Deserialize(xStream);
                }
                theBuilding.setCodenum(codenum);
                // Set after deserialization, so the caller's model name replaces any name read
                // from the XML.
                theBuilding.modelName = modelName;

                // A random name under the temp folder gives each window its own folder.
                // MProbeMainWindow_Disposed deletes it with everything inside.
                modelDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(modelDir);
                // The entry named by the XML's modelFileName keeps its name when extracted, so
                // modelFile below combines the same name. An existing file of that name is
                // overwritten.
                zip[theBuilding.modelFileName].Extract(modelDir, ExtractExistingFileAction.OverwriteSilently);
                modelFile = Path.Combine(modelDir, theBuilding.modelFileName);
            }
            // Hooked to Disposed rather than to closing, so the cleanup also runs for a window
            // that is disposed without ever being shown.
            this.Disposed += new EventHandler(MProbeMainWindow_Disposed);

            // A zero result means the model could not be opened. The language, key properties and
            // model reload are then skipped, and the window still opens on the saved Building.
            int openRes = theBuilding.openModel(modelFile);
            if (openRes != 0)
            {
                theBuilding.determineModelLanguage();
                // The key properties file goes through CreatorModified, so a copy made for the
                // model's creator takes precedence over the general one.
                theBuilding.loadKeyProperties(CreatorModified(fileKeyProperties));
                theBuilding.reloadModel(openRes);
            }

            if (projectname.Length > 0)
                this.Text = this.Text + " - " + Path.GetFileName(projectname);

            // the toolbar shows the images of the main list
            toolStrip1.ImageList = iconImageList;
            // These numbers are indexes into iconImageList, which the toolbar shares from the line
            // above.
            toolStripSaveButton.ImageIndex = 6;
            toolStripHierarchyButton.ImageIndex = 7;
            toolStripKeyCodeButton.ImageIndex = 13;
            toolStripUpdateAllButton1.ImageIndex = 14;
            toolStripEditButton.ImageIndex = 12;
            toolStripGenPara.ImageIndex = 9;
            toolStripGenTable.ImageIndex = 8;
            toolStripGenNotes.ImageIndex = 20;

            // The combo's items are in formatType order, so the enum value serves as the item
            // index.
            toolStripProjectType.SelectedIndex = theBuilding.optionMasterFormat ? (int)formatType.MasterFormat : (int)formatType.UniFormat;
            traceUpdateGuidsToolStripMenuItem.Checked = theBuilding.optionsTraceUpdateGuids;
            // Trace logging follows the saved option. Otherwise only errors are logged.
            BRIVIRENLogger.logLevel = theBuilding.optionsTraceUpdateGuids ? BRIVIRENLogger.logLevels.TRACE : BRIVIRENLogger.logLevels.ERROR;
            // the analysis tab is for debugging; Help > enable/disable analysis brings it back
            tabControl1.TabPages.Remove(tabAnalysis);
            // Mono raises a tab page's Enter each time the focus moves between its controls, which
            // refilled the tab on every click (and reset the conflict choices before Apply); these
            // two tabs are filled when they are selected instead
            tabProperties.Enter -= new EventHandler(tabProperties_Enter);
            tabConflicts.Enter -= new EventHandler(tabConflicts_Enter);
            // tabControl1_TabEntered sends the Selected event to the two former Enter handlers,
            // depending on which page was selected.
            tabControl1.Selected += new TabControlEventHandler(tabControl1_TabEntered);

            // The suggestion lists are bound to the BindingLists, so clearing and adding to those
            // lists updates the controls.
            categorySuggestionsListBox.DataSource = categorySuggestions;
            MaterialSuggestionsListBox.DataSource = materialSuggestions;
            // Index 2 of elementsBy is the view in which isDefaultProperty shows material columns
            // when optionDisplayMaterialOnlyInView is set.
            elementsBy.SelectedIndex = 0;
            restored = false;

            // resetDisplay fills the lists and the grid. checkToolstrip then enables the actions
            // for the freshly loaded, unchanged model.
            resetDisplay();
            checkToolstrip();
        }

        public string getModelProperties()
        {
            return theBuilding.getModelProperties();
        }

        /// <summary>
        /// Writes theBuilding back into the package; the IFC entry stays as it is. The host hears
        /// of the save, and of a commit when commit is true.
        /// </summary>
        public void saveModel(bool commit)
        {
            // The wait cursor covers only serialization and the zip write. The host callbacks
            // below run after it is restored.
            using (new BRIVIRENWaitCursor())
            {
                XmlSerializer writer = new XmlSerializer(typeof(Building));
                using (MemoryStream xStream = new MemoryStream())
                {
                    // The Building is serialized into memory first, and the stream is rewound so
                    // UpdateEntry reads the XML from position 0.
                    writer.Serialize(xStream, theBuilding);
                    xStream.Seek(0, SeekOrigin.Begin);
                    using (ZipFile zip = ZipFile.Read(theFileName))
                    {
                        // Only the XML entry is replaced. The archive is opened from theFileName
                        // on each save and saved in place.
                        zip.UpdateEntry("BuildingProbeInfo.xml", xStream);
                        zip.Save();
                    }
                }
                // The dirty flag is cleared only after the zip has been written, so an exception
                // while writing leaves the model dirty.
                theBuilding.setDirty(false);
            }
            // The host callbacks are optional static delegates, so each is checked for null before
            // it is called.
            if (ModelProbe.callbackSaveFile != null)
                ModelProbe.callbackSaveFile(codenum);
            if (commit && ModelProbe.callbackCommitFile != null)
                ModelProbe.callbackCommitFile(codenum);
            // The dirty flag has changed, so the save actions are disabled again.
            checkToolstrip();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveModel(false);
        }

        /// <summary>
        /// Full path of a data file. A copy made for the model's creator, named with the creator in
        /// front (for example "Archicad_MaterialGroups.txt"), is used when there is one.
        /// </summary>
        private string CreatorModified(string name)
        {
            // With a creator value C and a name N, the candidate is filesDir\C_N, built with a
            // backslash. An Unknown creator skips the check even when such a file exists.
            string special = filesDir + "\\" + theBuilding.Creator.ToString() + "_" + name;
            if (theBuilding.Creator != Building.modelCreator.Unknown && File.Exists(special))
                return special;
            return filesDir + "\\" + name;
        }

        private void setTheBuildingDirty(bool value)
        {
            // Edits go through here, so the save button follows the dirty flag straight away.
            theBuilding.setDirty(value);
            checkToolstrip();
        }

        /// <summary>
        /// Enables the toolbar and menu items for the current state of the model and the views.
        /// </summary>
        private void checkToolstrip()
        {
            bool dirty = theBuilding.isdirty();
            // Saving is possible only while there are unsaved changes.
            saveToolStripMenuItem.Enabled = toolStripSaveButton.Enabled = dirty;

            // One test drives both the warning label and the two update-all actions.
            bool needUpdate = theBuilding.sectionsNeedSaving();
            updateWarning.Visible = needUpdate;
            toolStripUpdateAllButton1.Enabled = toolStripMenuUpdateAll.Enabled = needUpdate;

            bool groupsTab = tabControl1.SelectedTab == tabGroups;
            // Editing cells needs the Groups tab and at least one grid row.
            toolStripEditButton.Enabled = editCellsToolStripMenuItem.Enabled = groupsTab && SelectionDataGrid.RowCount > 0;
            toolStripHierarchyButton.Enabled = hierarchyViewToolStripMenuItem.Enabled = groupsTab;

            // a group or matrix node with rows and checked properties can be exported; the property
            // columns are shown already when ItemCheck runs, before CheckedItems changes
            bool propertiesTab = tabControl1.SelectedTab == tabProperties;
            // Depth counts tree levels from 1. For example, a root node has depth 1, its child
            // depth 2 and a grandchild depth 3. With nothing selected the depth is 0.
            int depth = GroupTreeView.SelectedNode == null ? 0 : GroupTreeView.SelectedNode.Level + 1;
            // Only columns from index 2 onward count, so a visible property column is required,
            // not just the fixed ones.
            bool canExport = propertiesTab && depth > 1 && MatrixDataGridView.RowCount > 0 && MatrixDataGridView.Columns.Cast<DataGridViewColumn>().Any(c => c.Index > 1 && c.Visible);
            toolStripGenPara.Enabled = toolStripGenTable.Enabled = canExport;
            exportTableToParagraphsToolStripMenuItem.Enabled = exportTableToTableToolStripMenuItem.Enabled = canExport;
            // a saved matrix is saved again only once its columns have changed
            toolStripGenNotes.Enabled = editMatrixSectionNotesToolStripMenuItem.Enabled = canExport && (depth == 2 || matrixChanged);
            // Delete applies only below the group level, at depth 3 or deeper.
            DeleteMatrixMenuItem.Enabled = propertiesTab && depth > 2;

            int format = theBuilding.optionMasterFormat ? (int)formatType.MasterFormat : (int)formatType.UniFormat;
            // The combo is set only when it differs from the model option, so it is never set to
            // the value it already holds.
            if (toolStripProjectType.SelectedIndex != format)
                toolStripProjectType.SelectedIndex = format;
        }

        #region groups tab
        /// <summary>
        /// Rebuilds the Groups tab: the categories, their suggestions, the groups, the properties
        /// and the grid. Checked categories and properties stay checked.
        /// </summary>
        private void resetDisplay()
        {
            bool hierarchy = toolStripHierarchyButton.Checked;
            // Captured before the list is cleared. Index -1 stands for no pending change, so this
            // is just the current set of checks.
            List<Category> cats = checkedCategories(-1, CheckState.Unchecked);

            // Stops ElementsListBox_ItemCheck from reloading the grid each time an item below is
            // checked.
            displayLoading = true;
            ElementsListBox.BeginUpdate();
            ElementsListBox.Items.Clear();
            foreach (Category c in theBuilding.categoryList)
            {
                // Categories with no types in the current view are left out, which also drops
                // their check.
                if (c.getTypesCount(hierarchy) > 0)
                {
                    // The label shows the display name and the type count, for example "Walls
                    // (12)" for a category with 12 types.
                    ListViewItem item = new ListViewItem(c.getDisplayText(Building.language) + " (" + c.getTypesCount(hierarchy).ToString() + ")");
                    item.Tag = c;
                    // Image 11 marks a category that needs attention, and 10 marks one that does
                    // not.
                    item.ImageIndex = c.needsAttention(hierarchy) ? 11 : 10;
                    item.ForeColor = c.getCategoryColor(hierarchy);
                    ElementsListBox.Items.Add(item);
                    // Checked after the item is added to the list. displayLoading keeps this from
                    // reloading the grid.
                    item.Checked = cats.Contains(c);
                }
            }
            ElementsListBox.EndUpdate();
            displayLoading = false;

            updateCategorySuggestions();
            // The tree is rebuilt here only while it is visible. Otherwise
            // ElementsTreeView_VisibleChanged builds it when it is shown.
            if (ElementsTreeView.Visible)
                buildElementsTreeView();
            // The checks are read again after the rebuild, because checked categories with no
            // types may have dropped out of the list.
            loadSelection(checkedCategories(-1, CheckState.Unchecked), null);
        }

        /// <summary>
        /// Updates the icons of the category list and the category suggestions after elements
        /// have changed groups.
        /// </summary>
        private void updateElementListBox()
        {
            bool hierarchy = toolStripHierarchyButton.Checked;
            foreach (ListViewItem item in ElementsListBox.Items)
            {
                Category c = (Category)item.Tag;
                item.ImageIndex = c.needsAttention(hierarchy) ? 11 : 10;
            }
            updateCategorySuggestions();
        }

        // a category is suggested while some of its elements are in no group; the list is filled
        // without selecting (and so checking) its first entry
        private void updateCategorySuggestions()
        {
            bool hierarchy = toolStripHierarchyButton.Checked;
            // The handler is detached so that clearing and refilling the bound list cannot run it.
            // It is attached again at the end.
            categorySuggestionsListBox.SelectedIndexChanged -= new EventHandler(categorySuggestionsListBox_SelectedIndexChanged);
            categorySuggestions.Clear();
            foreach (ListViewItem item in ElementsListBox.Items)
            {
                Category c = (Category)item.Tag;
                if (c.needsAttention(hierarchy))
                    categorySuggestions.Add(new CategorySuggestion(c.ToString(), c));
            }
            // Clears any selection the binding made, such as its first entry.
            categorySuggestionsListBox.ClearSelected();
            categorySuggestionsListBox.SelectedIndexChanged += new EventHandler(categorySuggestionsListBox_SelectedIndexChanged);
        }

        /// <summary>
        /// The checked categories; the item at index changes to newValue (ItemCheck comes before
        /// the change).
        /// </summary>
        private List<Category> checkedCategories(int index, CheckState newValue)
        {
            List<Category> cats = new List<Category>();
            for (int i = 0; i < ElementsListBox.Items.Count; i++)
            {
                // For example, with items A checked and B unchecked, index 1 and newValue Checked,
                // the result is A and B. The item at index ignores its current Checked value.
                if (i == index ? newValue == CheckState.Checked : ElementsListBox.Items[i].Checked)
                    cats.Add((Category)ElementsListBox.Items[i].Tag);
            }
            return cats;
        }

        private void ElementsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before Checked changes, so the pending index and value are passed in
            // to get the new set.
            if (!displayLoading)
                loadSelection(checkedCategories(e.Index, e.NewValue), null);
        }

        /// <summary>
        /// Loads the given elements into the grid (all elements of the categories when elements is
        /// null or allElements is true); the categories' items take state, the others are cleared.
        /// </summary>
        private void LoadSelectedElements(List<Category> cats, CheckState state, List<TypeElement> elements, bool allElements)
        {
            // Setting Checked raises ItemCheck. displayLoading suppresses that reload so only the
            // final loadSelection runs.
            displayLoading = true;
            foreach (ListViewItem item in ElementsListBox.Items)
                item.Checked = cats.Contains((Category)item.Tag) && state == CheckState.Checked;
            displayLoading = false;
            // allElements true passes null, so every element of the categories is loaded.
            loadSelection(cats, allElements ? null : elements);
        }

        // the default columns come from the display options
        private bool isDefaultProperty(string name)
        {
            // The names are compared with the model's mapped key property names, which
            // KeyPropertyValue returns for each key.
            if (theBuilding.optionDisplayKeyCode && (name == theBuilding.KeyPropertyValue("Keynote") || name == theBuilding.KeyPropertyValue("Keynote Title")))
                return true;
            if (theBuilding.optionDisplayAssemblyCode && (name == theBuilding.KeyPropertyValue("Assembly Code") || name == theBuilding.KeyPropertyValue("Assembly Description")))
                return true;
            if (theBuilding.optionDisplayOmniCode && (name == theBuilding.KeyPropertyValue("OmniClass Number") || name == theBuilding.KeyPropertyValue("OmniClass Title")))
                return true;
            // With the material-only-in-view option set, material columns are defaults only in
            // elementsBy view 2. Any name containing "material", in any letter case, qualifies.
            if (theBuilding.optionDisplayMaterials && (!theBuilding.optionDisplayMaterialOnlyInView || elementsBy.SelectedIndex == 2))
                return name.ToLower().IndexOf("material") >= 0;
            return false;
        }

        /// <summary>
        /// Fills the properties list, the groups list and the grid for the categories. Column 0 is
        /// the type name, 1 the guid (hidden), 2 the group, then one column per property. In the
        /// hierarchy view only the top elements get rows, and their parts' properties are listed
        /// as "category:property".
        /// </summary>
        private void loadSelection(List<Category> cats, List<TypeElement> elements)
        {
            bool hierarchy = toolStripHierarchyButton.Checked;
            List<TypeElement> rows = new List<TypeElement>();
            List<string> names = new List<string>();
            foreach (Category c in cats)
            {
                // Collects the property names of all the categories in first-seen order. A name
                // shared by several categories is added once.
                foreach (string n in c.FindProperties(theBuilding, theBuilding.optionCommonPropertiesOnly))
                    if (!names.Contains(n)) names.Add(n);
                foreach (TypeElement te in c.typesList)
                {
                    // In the hierarchy view, elements with a parent get no row of their own. A
                    // non-null elements list also limits the rows to its members.
                    if ((hierarchy && te.hasParent()) || (elements != null && !elements.Contains(te)))
                        continue;
                    rows.Add(te);
                    if (hierarchy)
                    {
                        foreach (TypeElement child in te.getChildren())
                            foreach (KeyValuePair<string, property> kvp in child.propertylist)
                            {
                                // For example, a child in a category displayed as Door with a
                                // property Width gives "Door:Width", using the display text in the
                                // current language.
                                string n = child.getCategory().getDisplayText(Building.language) + ":" + kvp.Key;
                                if (!names.Contains(n)) names.Add(n);
                            }
                    }
                }
            }

            // names listed before keep their check, new ones get the default
            Dictionary<string, bool> before = new Dictionary<string, bool>();
            // Remembers each listed name's check before the list is cleared, so a name shown again
            // keeps it.
            foreach (ListViewItem item in PropertiesListBox.Items)
                before[item.Text] = item.Checked;
            displayLoading = true;
            PropertiesListBox.BeginUpdate();
            PropertiesListBox.Items.Clear();
            foreach (string n in names)
            {
                ListViewItem item = new ListViewItem(n);
                item.Name = n;
                PropertiesListBox.Items.Add(item);
                // A name listed before keeps its check. A new name is checked when
                // isDefaultProperty accepts it.
                item.Checked = before.ContainsKey(n) ? before[n] : isDefaultProperty(n);
            }
            PropertiesListBox.EndUpdate();
            displayLoading = false;

            GroupsListBox.BeginUpdate();
            GroupsListBox.Items.Clear();
            foreach (KeyValuePair<string, Group> p in theBuilding.groupList)
            {
                // A group is shown when filtering is off, when no category is checked, or when it
                // has no category. Otherwise it is shown only when its category string matches a
                // checked category.
                bool show = !theBuilding.optionFilterGroups || cats.Count == 0 || p.Value.associateWithCategory.Length == 0;
                foreach (Category c in cats)
                    if (p.Value.associateWithCategory == c.ToString()) show = true;
                if (show)
                {
                    ListViewItem item = new ListViewItem(p.Key);
                    item.Name = p.Key;
                    GroupsListBox.Items.Add(item);
                }
            }
            GroupsListBox.EndUpdate();

            SelectionDataGrid.Rows.Clear();
            SelectionDataGrid.Columns.Clear();
            // The type and guid columns are named with a '~' prefix. Property columns use the
            // property text as both name and header.
            SelectionDataGrid.Columns.Add("~Type", BRIVIRENLogger.getString("display_Type"));
            SelectionDataGrid.Columns.Add("~guid", "GUID");
            // The three fixed columns are added in the order that nameCol, guidCol and groupCol
            // index below. Property columns start after groupCol.
            SelectionDataGrid.Columns[guidCol].Visible = false;
            SelectionDataGrid.Columns.Add(BRIVIRENLogger.getString("display_Group"), BRIVIRENLogger.getString("display_Group"));
            foreach (ListViewItem item in PropertiesListBox.Items)
            {
                // Visibility follows the property's check. PropertiesListBox_ItemCheck later finds
                // this column by the same name.
                int k = SelectionDataGrid.Columns.Add(item.Text, item.Text);
                SelectionDataGrid.Columns[k].Visible = item.Checked;
            }
            foreach (TypeElement te in rows)
            {
                int n = SelectionDataGrid.Rows.Add();
                DataGridViewRow row = SelectionDataGrid.Rows[n];
                row.Tag = te;
                row.Cells[nameCol].Value = te.name;
                if (te.hasChildren())
                {
                    // The tooltip lists each child as its category and name on a tab-indented
                    // line.
                    string tips = BRIVIRENLogger.getString("mainwindow_group_children");
                    foreach (TypeElement child in te.getChildren())
                        tips += "\n\t" + child.getCategory().ToString() + ": " + child.name;
                    row.Cells[nameCol].ToolTipText = tips;
                }
                row.Cells[guidCol].Value = te.getAGuid();
                row.Cells[groupCol].Value = te.belongsToGroup;
                for (int j = groupCol + 1; j < SelectionDataGrid.ColumnCount; j++)
                {
                    // Looked up by the header text, which in the hierarchy view can be a
                    // "category:property" name. The cell gets the value, and the property object
                    // goes in its Tag, colour and tooltip.
                    property p = te.getExtendedProperty(SelectionDataGrid.Columns[j].HeaderText);
                    row.Cells[j].Value = p.getValue();
                    row.Cells[j].Tag = p;
                    row.Cells[j].Style.ForeColor = p.getColor();
                    row.Cells[j].ToolTipText = p.getValueHelp();
                }
            }
            // Columns are sized to content once all rows are in, not once per row.
            SelectionDataGrid.AutoResizeColumns();
            checkToolstrip();
        }

        private void PropertiesListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Checks set from code are ignored. loadSelection has already set the column
            // visibility.
            if (displayLoading)
                return;
            // The column is found by the property text, which is its name. The lookup gives null
            // when the grid has no such column.
            DataGridViewColumn col = SelectionDataGrid.Columns[PropertiesListBox.Items[e.Index].Text];
            if (col != null)
            {
                col.Visible = e.NewValue == CheckState.Checked;
                SelectionDataGrid.AutoResizeColumns();
            }
        }

        /// <summary>
        /// Moves the row's element into the group and shows the group in the cell.
        /// </summary>
        private void AssignGroupToRow(Group g, DataGridViewRow row, int groupColumnIndex)
        {
            TypeElement t = (TypeElement)row.Tag;
            // Re-assigning the same group returns early, so the model is not marked dirty.
            if (t.belongsToGroup == g.name)
                return;
            // The element is taken out of its old group only if that group still exists. A stale
            // group name is simply overwritten.
            if (t.belongsToGroup.Length != 0 && theBuilding.groupList.ContainsKey(t.belongsToGroup))
                theBuilding.groupList[t.belongsToGroup].removeTypeElement(t);
            t.belongsToGroup = g.name;
            g.addTypeElement(t);
            // only top elements set the group's category
            if (g.associateWithCategory.Length == 0 && !t.hasParent())
                g.associateWithCategory = t.getCategory().ToString();
            row.Cells[groupColumnIndex].Value = g.name;
            setTheBuildingDirty(true);
            // The category icons and suggestions are refreshed, since the element may no longer be
            // ungrouped.
            updateElementListBox();
        }

        private void AddGroupButton_Click(object sender, EventArgs e)
        {
            string name = BRIVIRENLogger.getString("display_Group");
            int n = 1;
            // Finds the first free number. For example, with "Group 1" and "Group 2" taken, the
            // new group is "Group 3", using the localized word.
            while (theBuilding.groupList.ContainsKey(name + " " + n.ToString()))
                n++;
            name = name + " " + n.ToString();
            Group g = new Group(theBuilding, name);
            List<Category> cats = checkedCategories(-1, CheckState.Unchecked);
            // The new group is tied to a category only when exactly one category is checked.
            g.associateWithCategory = cats.Count == 1 ? cats[0].ToString() : "";
            theBuilding.groupList.Add(name, g);
            ListViewItem item = new ListViewItem(name);
            item.Name = name;
            GroupsListBox.Items.Add(item);
            item.Selected = true;
            setTheBuildingDirty(true);
        }

        /// <summary>
        /// Deletes the selected group; its elements are left in no group, and its matrices are
        /// taken out of the host document.
        /// </summary>
        private void delGroupButton_Click(object sender, EventArgs e)
        {
            if (GroupsListBox.SelectedItems.Count == 0 || !theBuilding.groupList.ContainsKey(GroupsListBox.SelectedItems[0].Text))
                return;
            string name = GroupsListBox.SelectedItems[0].Text;
            Group g = theBuilding.groupList[name];
            // Only members whose group name is still this group are reset to no group.
            foreach (TypeElement t in g.getTypeElementList())
                if (t.belongsToGroup == name) t.belongsToGroup = "";
            // Stand-alone use has no host document, so its matrices are left alone.
            if (!ModelProbe.isStandAlone)
            {
                foreach (Matrix m in g.matrixList)
                {
                    // Tables and other non-note matrices are sent with different codes and empty
                    // content. Notes matrices are skipped.
                    if (m.isTable) callbackInsertOrReplace(codenum, m.section, 16, m.id, "", m.Name, false);
                    else if (!m.isNotes) callbackInsertOrReplace(codenum, m.section, 17, m.id, "", m.Name, false);
                }
            }
            theBuilding.groupList.Remove(name);
            GroupsListBox.Items.Remove(GroupsListBox.SelectedItems[0]);
            // Grid cells showing this group are blanked, so the view matches without a reload.
            foreach (DataGridViewRow row in SelectionDataGrid.Rows)
                if ((string)row.Cells[groupCol].Value == name) row.Cells[groupCol].Value = "";
            setTheBuildingDirty(true);
            updateElementListBox();
        }

        /// <summary>
        /// Renames a group: the key, the name and every member's group name change together. A
        /// blank or existing name is refused.
        /// </summary>
        private void GroupsListBox_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the user cancelled the edit.
            if (e.Label == null)
                return;
            string oldName = GroupsListBox.Items[e.Item].Text;
            string newName = e.Label.Trim();
            // Also refused when the old name is no longer a key, so the dictionary lookup below
            // cannot fail.
            if (newName.Length == 0 || theBuilding.groupList.ContainsKey(newName) || !theBuilding.groupList.ContainsKey(oldName))
            {
                e.CancelEdit = true;
                return;
            }
            Group g = theBuilding.groupList[oldName];
            // A dictionary key cannot change, so the group is removed and added again under the
            // new name.
            theBuilding.groupList.Remove(oldName);
            g.name = newName;
            theBuilding.groupList.Add(newName, g);
            foreach (TypeElement t in g.getTypeElementList())
                t.belongsToGroup = newName;
            // The item's Name, used as its key, follows the new text.
            GroupsListBox.Items[e.Item].Name = newName;
            foreach (DataGridViewRow row in SelectionDataGrid.Rows)
                if ((string)row.Cells[groupCol].Value == oldName) row.Cells[groupCol].Value = newName;
            setTheBuildingDirty(true);
        }

        // grid rows dropped on a group join it
        private void GroupsListBox_DragDrop(object sender, DragEventArgs e)
        {
            // The drag position comes in screen coordinates and is converted before the hit test.
            Point p = GroupsListBox.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = GroupsListBox.GetItemAt(p.X, p.Y);
            // The "as" cast gives null for any other drag data, and the check below rejects that.
            List<DataGridViewRow> rows = e.Data.GetData(typeof(List<DataGridViewRow>)) as List<DataGridViewRow>;
            if (item != null && rows != null && theBuilding.groupList.ContainsKey(item.Text))
            {
                foreach (DataGridViewRow row in rows)
                    AssignGroupToRow(theBuilding.groupList[item.Text], row, groupCol);
            }
        }

        private void GroupsListBox_DragEnter(object sender, DragEventArgs e)
        {
            // Only a list of grid rows is accepted, and it is accepted as a move.
            e.Effect = e.Data.GetDataPresent(typeof(List<DataGridViewRow>)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        // a group is dragged onto grid rows
        private void GroupsListBox_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = GroupsListBox.GetItemAt(e.X, e.Y);
            // A double click does not start a drag.
            if (item != null && e.Button == MouseButtons.Left && e.Clicks == 1)
                GroupsListBox.DoDragDrop(item.Text, DragDropEffects.Copy);
        }

        private void SelectionDataGrid_DragDrop(object sender, DragEventArgs e)
        {
            string name = e.Data.GetData(typeof(string)) as string;
            Point p = SelectionDataGrid.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo info = SelectionDataGrid.HitTest(p.X, p.Y);
            // Drops that are not on a row, carry no string, or name a group that no longer exists
            // are ignored.
            if (name == null || info.RowIndex < 0 || !theBuilding.groupList.ContainsKey(name))
                return;
            Group g = theBuilding.groupList[name];
            // a drop on a selected row assigns every selected row
            DataGridViewRow target = SelectionDataGrid.Rows[info.RowIndex];
            List<DataGridViewRow> rows = selectedRows();
            // A drop on a row outside the selection assigns that row alone.
            if (!rows.Contains(target))
            {
                rows.Clear();
                rows.Add(target);
            }
            foreach (DataGridViewRow row in rows)
                AssignGroupToRow(g, row, groupCol);
        }

        private void SelectionDataGrid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void SelectionDataGrid_DragOver(object sender, DragEventArgs e)
        {
            Point p = SelectionDataGrid.PointToClient(new Point(e.X, e.Y));
            bool onRow = SelectionDataGrid.HitTest(p.X, p.Y).RowIndex >= 0;
            // The effect follows the row under the cursor, so the drop is offered only over rows.
            e.Effect = e.Data.GetDataPresent(typeof(string)) && onRow ? DragDropEffects.Copy : DragDropEffects.None;
        }

        // pressing on a selected cell drags the selected rows
        private void SelectionDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = SelectionDataGrid.HitTest(e.X, e.Y);
            // A drag starts only from a cell that is already selected, so pressing any other cell
            // still changes the selection.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && info.RowIndex >= 0 && info.ColumnIndex >= 0 && SelectionDataGrid.Rows[info.RowIndex].Cells[info.ColumnIndex].Selected)
                SelectionDataGrid.DoDragDrop(selectedRows(), DragDropEffects.Move);
        }

        private List<DataGridViewRow> selectedRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            // Several selected cells in one row give that row only once.
            foreach (DataGridViewCell c in SelectionDataGrid.SelectedCells)
                if (!rows.Contains(c.OwningRow)) rows.Add(c.OwningRow);
            return rows;
        }

        /// <summary>
        /// Categories, then their groups (the Group in the Tag), then the group's elements.
        /// </summary>
        private void buildElementsTreeView()
        {
            ElementsTreeView.BeginUpdate();
            ElementsTreeView.Nodes.Clear();
            foreach (Category c in theBuilding.categoryList)
            {
                TreeNode catNode = null;
                // A category gets a node only when some group has members of it. The node is
                // created at the first such group.
                foreach (KeyValuePair<string, Group> p in theBuilding.groupList)
                {
                    List<TypeElement> members = new List<TypeElement>();
                    foreach (TypeElement t in p.Value.getTypeElementList())
                        if (t.getCategory() == c) members.Add(t);
                    if (members.Count == 0)
                        continue;
                    if (catNode == null)
                    {
                        catNode = ElementsTreeView.Nodes.Add(c.getDisplayText(Building.language), c.getDisplayText(Building.language));
                        catNode.Tag = c;
                    }
                    TreeNode groupNode = catNode.Nodes.Add(p.Key, p.Key);
                    groupNode.Tag = p.Value;
                    // Groups with changes are drawn in the colour for the changed property state.
                    if (p.Value.hasChanges()) groupNode.ForeColor = property.stateColors[(int)property.propertyState.changed];
                    foreach (TypeElement t in members)
                    {
                        TreeNode leaf = groupNode.Nodes.Add(t.name);
                        leaf.Tag = t;
                        leaf.ForeColor = t.getTypeElementColor(false);
                    }
                }
            }
            // Nodes are sorted by text at every level after they are all added.
            ElementsTreeView.Sort();
            ElementsTreeView.EndUpdate();
        }

        private void ElementsTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Clears the old node's highlight, which AfterSelect paints light blue.
            if (ElementsTreeView.SelectedNode != null) ElementsTreeView.SelectedNode.BackColor = Color.White;
        }

        // a category, a group or one element goes to the grid
        private void ElementsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            List<Category> cats = new List<Category>();
            List<TypeElement> elements = null;
            if (e.Node.Tag is Category)
                cats.Add((Category)e.Node.Tag);
            else
            {
                // A group passes its members and a leaf passes its one element. The categories to
                // check are taken from those elements, and null categories are skipped.
                elements = e.Node.Tag is Group ? ((Group)e.Node.Tag).getTypeElementList() : new List<TypeElement>() { (TypeElement)e.Node.Tag };
                foreach (TypeElement t in elements)
                    if (t.getCategory() != null && !cats.Contains(t.getCategory())) cats.Add(t.getCategory());
            }
            // allElements is false, so the grid gets rows for just these elements.
            LoadSelectedElements(cats, CheckState.Checked, elements, false);
            e.Node.BackColor = Color.LightSkyBlue;
        }

        // the element and material trees are built when they are shown
        private void ElementsTreeView_VisibleChanged(object sender, EventArgs e)
        {
            // Both trees share this handler, and the sender tells them apart.
            if (sender == materialsTreeView)
            {
                if (materialsTreeView.Visible) loadMaterialsView();
            }
            else if (ElementsTreeView.Visible)
                buildElementsTreeView();
        }
        #endregion

        private void tabControl1_TabEntered(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabProperties)
                tabProperties_Enter(sender, e);
            else if (e.TabPage == tabConflicts)
                tabConflicts_Enter(sender, e);
        }

        private void tabProperties_Enter(object sender, EventArgs e)
        {
            // The tree is rebuilt each time the tab is selected, so any group changes show.
            rebuildGroupTree();
            // select the node that was selected before the rebuild
            TreeNodeCollection nodes = GroupTreeView.Nodes;
            TreeNode found = null;
            // For example, "Walls\Group 1" finds Walls among the root nodes, then Group 1 among
            // its children. A part not found stops the walk at the last node found.
            foreach (string part in lastTreeNodeSelected.Split('\\'))
            {
                TreeNode[] tn = nodes.Find(part, false);
                if (tn.Length == 0)
                    break;
                found = tn[0];
                nodes = found.Nodes;
            }
            if (found != null)
                GroupTreeView.SelectedNode = found;
            checkToolstrip();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDialog theDialog = new OptionsDialog(theBuilding);
            theDialog.mainWindow = this;
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                setTheBuildingDirty(true);
                if (theBuilding.displayRefreshNeeded)
                {
                    theBuilding.displayRefreshNeeded = false;
                    // the property columns start again from the display options
                    PropertiesListBox.Items.Clear();
                    resetDisplay();
                    rebuildGroupTree();
                }
            }
            // Disposed explicitly, because a form shown with ShowDialog is not disposed when it
            // closes.
            theDialog.Dispose();
        }

        #region window placement
        /// <summary>
        /// Reads the placement stored for key (a form's type name); false when there is none.
        /// </summary>
        public bool getWindowDefaults(string key, ref Rectangle bounds, ref FormWindowState state)
        {
            // OpenSubKey gives null when no placement was ever stored for this key.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(windowKey + key);
            if (rk == null)
                return false;
            using (rk)
            {
                // Missing values default to 0. A zero width or height makes the result false.
                bounds = new Rectangle((int)rk.GetValue("Left", 0), (int)rk.GetValue("Top", 0), (int)rk.GetValue("Width", 0), (int)rk.GetValue("Height", 0));
                state = (FormWindowState)(int)rk.GetValue("State", 0);
            }
            // True only for a positive width and height, so a stored empty rectangle counts as
            // none.
            return bounds.Width > 0 && bounds.Height > 0;
        }

        public void setWindowDefaults(Form f, string key)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(windowKey + key))
            {
                // When the window is maximized or minimized, RestoreBounds holds its normal
                // placement, and that is what is stored.
                Rectangle r = f.WindowState == FormWindowState.Normal ? f.DesktopBounds : f.RestoreBounds;
                rk.SetValue("Left", r.Left);
                rk.SetValue("Top", r.Top);
                rk.SetValue("Width", r.Width);
                rk.SetValue("Height", r.Height);
                // Minimized is stored as Normal, so the window is not reopened minimized.
                rk.SetValue("State", (int)(f.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : f.WindowState));
            }
        }

        private void restorewindow()
        {
            Rectangle r = new Rectangle();
            FormWindowState s = FormWindowState.Normal;
            // The form's full type name is the key, matching what MProbeMainWindow_FormClosing
            // stores.
            if (getWindowDefaults(GetType().ToString(), ref r, ref s))
                windowRestorer = new WindowRestorer(this, r, s);
        }
        #endregion

        private void MProbeMainWindow_Load(object sender, EventArgs e)
        {
            // Refreshed on load, since the selected tab and the grid decide which actions are
            // enabled.
            checkToolstrip();
        }

        /// <summary>
        /// A changed model is saved on request; Cancel keeps the window open.
        /// </summary>
        private void MProbeMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An unchanged model closes without asking.
            if (theBuilding.isdirty())
            {
                DialogResult r = MessageBox.Show(BRIVIRENLogger.getString("mainwindow_savechanges"), this.Text, MessageBoxButtons.YesNoCancel);
                if (r == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // Yes saves without a commit. No clears the dirty flag, so the model is not
                // reported as changed after the close.
                if (r == DialogResult.Yes)
                    saveModel(false);
                else
                    theBuilding.setDirty(false);
            }
            // The placement is stored on every close that is not cancelled, whether or not the
            // model changed.
            setWindowDefaults(this, GetType().ToString());
        }

        private void MProbeMainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the host, by code number, that this window has closed.
            if (ModelProbe.OnFormCloseCallback != null)
                ModelProbe.OnFormCloseCallback(codenum);
        }

        // the model is closed and its temporary copy deleted, also for a window never shown
        private void MProbeMainWindow_Disposed(object sender, EventArgs e)
        {
            // killBuilding runs only when there is a Building with a model object.
            if (theBuilding != null && theBuilding.model != null)
                theBuilding.killBuilding();
            try
            {
                // The temporary folder is deleted with its contents. An IOException is caught and
                // ignored, so disposal still completes.
                if (modelDir.Length > 0 && Directory.Exists(modelDir))
                    Directory.Delete(modelDir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
