/*
 * Builds the main window's tree of elements or sections and fills the property matrix grid for the
 * selected node. rebuildGroupTree fills GroupTreeView from theBuilding, grouped either by
 * category, group and matrix or by section number, group and matrix. Selecting a node splits its
 * backslash path into root, group key and matrix name, then fills MatrixPropertiesCheckedListBox
 * and MatrixDataGridView. The grid holds the type name and a hidden guid, then one column per
 * property item at item index + 2. saveCurrentMatrix and exportMatrixWithEditor read the visible
 * columns and rows back into a Matrix and, once the dialog confirms, replace any matrix of the
 * same name. They then rebuild the tree and reselect the node by key, with matrixChanged and
 * checkToolstrip tracking unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using System.Runtime.InteropServices;

namespace MProbe
{
    public partial class MProbeMainWindow : Form
    {
        /// <summary>
        /// redraw the tree control after updating the data
        /// </summary>
        private void rebuildGroupTree()
        {
            // this is going to be a slow algorithm until I can find the control to sort efficiently
            GroupTreeView.BeginUpdate();

            // All nodes, Tags, colours and images are recreated from theBuilding on every call, so
            // nothing of the old tree survives; callers that need the old selection must find it
            // again by key after the rebuild.
            GroupTreeView.Nodes.Clear();
            // FullPath is split on a backslash in AfterSelect, in the delete handler and in both
            // save paths, giving root\group\matrix, so this separator must match those splits.
            GroupTreeView.PathSeparator = "\\";

            // The element view nests category, group and matrix; the else branch nests section
            // number, group and matrix.
            if (elementRadioButton.Checked)
            {
                // rebuild tree control from grouplist
                foreach (Category c in theBuilding.categoryList)
                {
                    // A category with no parent types gets no node, and its groups are not shown
                    // under it.
                    if (c.parentTypesCount > 0)
                    {
                        // Key and text are the same string, so a lookup by key with the first
                        // FullPath segment finds this node in the element view.
                        TreeNode thisCategoryNode = GroupTreeView.Nodes.Add(c.getDisplayText(Building.language), c.getDisplayText(Building.language));
                        thisCategoryNode.ImageIndex = 0;
                        thisCategoryNode.SelectedImageIndex = thisCategoryNode.ImageIndex;
                        if (c.hasChanges()) thisCategoryNode.ForeColor = property.stateColors[(int)property.propertyState.changed];
                        // Every group is tested against every category, so a group whose parents
                        // span several categories appears under each of them.
                        foreach (KeyValuePair<string, Group> p in theBuilding.groupList)
                        {
                            Group g = p.Value;
                            if (g.isCategoryInGroupAsParent(c))
                            {
                                // The groupList key is both the node key and its text, which is
                                // what lets AfterSelect and the save paths look the group up again
                                // from FullPath.
                                TreeNode thisGroupNode = thisCategoryNode.Nodes.Add(p.Key, p.Key);
                                // A group without matrices gets image 19 (1 + 18) and its category
                                // is switched to image 18; the category is never switched back, so
                                // one such group is enough to mark it.
                                int imageoffset = g.matrixList.Count > 0 ? 0 : 18;
                                thisGroupNode.ImageIndex = 1 + imageoffset;
                                thisGroupNode.SelectedImageIndex = thisGroupNode.ImageIndex;
                                // This view tags group nodes with the KeyValuePair, while the
                                // section view tags them with the Group itself, so code reading
                                // Tag must handle both.
                                thisGroupNode.Tag = p;
                                if (imageoffset > 0)
                                {
                                    thisCategoryNode.ImageIndex = imageoffset;
                                    thisCategoryNode.SelectedImageIndex = thisCategoryNode.ImageIndex;
                                }
                                if (g.hasChanges()) thisGroupNode.ForeColor = property.stateColors[(int)property.propertyState.changed];
                                // Sorts the group's own matrixList in place, so the stored order
                                // changes as a side effect of drawing.
                                g.matrixList.Sort();
                                foreach (Matrix m in g.matrixList)
                                {
                                    TreeNode thisMatrixNode = thisGroupNode.Nodes.Add(m.Name, m.Name);
                                    thisMatrixNode.Tag = m;
                                    // Tables use image 8 when saved and 22 when not, notes use 20,
                                    // and other matrices use 9 when saved and 21 when not.
                                    if (m.isTable) thisMatrixNode.ImageIndex = m.saved ? 8 : 22; else if (m.isNotes) thisMatrixNode.ImageIndex = 20; else thisMatrixNode.ImageIndex = m.saved ? 9 : 21;
                                    thisMatrixNode.SelectedImageIndex = thisMatrixNode.ImageIndex;
                                    thisMatrixNode.ToolTipText = BRIVIRENLogger.getString("mainwindow_tooltip_section", m.section + " " + m.sectionTitle);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // create a tree of section numbers with groups and matrices as leaves
                theSectionList.Clear();
                // Each group adds (matrix, group) pairs under its matrices' sections and (null,
                // group) pairs under its other sections. All pairs for one group are added in this
                // pass, so within a section they stay next to each other.
                foreach (KeyValuePair<string, Group> p in theBuilding.groupList)
                {
                    // Matrices and sections with an empty number are filed under this localized
                    // label instead of an empty key.
                    string unassigned = BRIVIRENLogger.getString("mainwindow_sectionUnassigned");
                    Group g = p.Value;
                    // A section that already has a matrix of this group is dropped here, so the
                    // group gets no extra empty placeholder there. Example: sections {A, B} with
                    // one matrix in A give A (m, g) and B (null, g).
                    List<string> sectionNumbers = g.findAllSections();
                    if (g.matrixList.Count > 0)
                    {
                        foreach (Matrix m in g.matrixList)
                        {
                            string temp = m.section;
                            if (sectionNumbers.Contains(temp)) sectionNumbers.Remove(temp);
                            // The Contains test runs on the raw number before the
                            // empty-to-unassigned mapping, so an empty section in the list is
                            // removed by a matrix with an empty section.
                            if (temp.Length == 0) temp = unassigned;
                            if (theSectionList.ContainsKey(temp))
                                theSectionList[temp].matrices.Add(new MatrixGroupPair(m, g, null));
                            else
                            {
                                Section s = new Section();
                                s.matrices.Add(new MatrixGroupPair(m, g, null));
                                theSectionList.Add(temp, s);
                            }
                        }
                    }
                    // Sections left over have no matrix of this group; a pair with a null matrix
                    // makes a group node with no leaves.
                    foreach (string s in sectionNumbers)
                    {
                        string temp = s.Length == 0 ? unassigned : s;
                        if (theSectionList.ContainsKey(temp))
                            theSectionList[temp].matrices.Add(new MatrixGroupPair(null, g, null));
                        else
                        {
                            Section se = new Section();
                            se.matrices.Add(new MatrixGroupPair(null, g, null));
                            theSectionList.Add(temp, se);
                        }
                    }
                }

                // transfer the data to the tree now
                string currentSectionNode = "";
                // last is false while the most recent group node has no matrix leaf. When the next
                // group, the next section or the end of the list arrives with last false, that
                // section node gets redimage and that group node gets yellowimage. Example:
                // section A with [(null, g1), (m, g2)] marks A red and g1 yellow when g2 starts,
                // then g2 gets its leaf.
                bool last = true;
                TreeNode tn0 = null, tn1 = null;
                const int redimage = 18, yellowimage = 19;
                foreach (KeyValuePair<string, Section> p in theSectionList)
                {
                    if (!last)
                    {
                        tn0.ImageIndex = redimage;
                        tn0.SelectedImageIndex = tn0.ImageIndex;
                        tn1.ImageIndex = yellowimage;
                        tn1.SelectedImageIndex = tn1.ImageIndex;
                    }
                    last = true;
                    tn0 = null;
                    if (p.Key != currentSectionNode)
                    {
                        // The key is the bare section number and the text adds the title, so Find
                        // by key needs the number, not the displayed FullPath segment.
                        tn0 = GroupTreeView.Nodes.Add(p.Key, sectionNumberAndName(p.Key));
                        tn0.ImageIndex = 0;
                        tn0.SelectedImageIndex = tn0.ImageIndex;
                        currentSectionNode = p.Key;
                    }

                    // Pairs of one group are consecutive within a section, so comparing with the
                    // previous group gives one group node per group per section.
                    Group currentLeaf = null;
                    tn1 = null;
                    foreach (MatrixGroupPair mgp in p.Value.matrices)
                    {
                        if (mgp.theGroup != currentLeaf)
                        {
                            if (!last)
                            {
                                tn0.ImageIndex = redimage;
                                tn0.SelectedImageIndex = tn0.ImageIndex;
                                tn1.ImageIndex = yellowimage;
                                tn1.SelectedImageIndex = tn1.ImageIndex;
                            }

                            // Section-view group nodes are tagged with the Group itself.
                            tn1 = tn0.Nodes.Add(mgp.theGroup.name, mgp.theGroup.name);
                            tn1.ImageIndex = 1;
                            tn1.SelectedImageIndex = tn1.ImageIndex;
                            tn1.Tag = mgp.theGroup;
                            if (mgp.theGroup.hasChanges()) tn1.ForeColor = property.stateColors[(int)property.propertyState.changed];

                            currentLeaf = mgp.theGroup;
                            last = false;
                        }
                        if (mgp.theMatrix != null)
                        {
                            TreeNode tn2 = tn1.Nodes.Add(mgp.theMatrix.Name, mgp.theMatrix.Name);
                            // This view does not use the unsaved images 21 and 22; only table,
                            // notes or other decide the image.
                            if (mgp.theMatrix.isTable) tn2.ImageIndex = 8;
                            else if (mgp.theMatrix.isNotes) tn2.ImageIndex = 20;
                            else tn2.ImageIndex = 9;
                            tn2.Tag = mgp.theMatrix;
                            tn2.SelectedImageIndex = tn2.ImageIndex;
                            tn2.ToolTipText = BRIVIRENLogger.getString("mainwindow_tooltip_element", mgp.theGroup.associateWithCategory);
                            // In this view the change test takes the group, so a matrix is
                            // coloured by its state for that group.
                            if (mgp.theMatrix.hasChanges(mgp.theGroup)) tn2.ForeColor = property.stateColors[(int)property.propertyState.changed];
                            last = true;
                        }
                    }
                }
                // Closes out the last group of the last section; when theSectionList is empty,
                // last stays true and the null nodes are not touched.
                if (!last)
                {
                    tn0.ImageIndex = redimage;
                    tn0.SelectedImageIndex = tn0.ImageIndex;
                    tn1.ImageIndex = yellowimage;
                    tn1.SelectedImageIndex = tn1.ImageIndex;
                }
            }

            // TreeView.Sort orders each level alphabetically by node text, so insertion order
            // above does not matter for display.
            GroupTreeView.Sort();

            GroupTreeView.EndUpdate();
            updatePropertySuggestions();
        }
        /// <summary>
        /// Returns the number followed by its title when a title is known, otherwise the number
        /// alone. Two lazily filled dictionaries hold the titles: mfindex for numbers containing a
        /// space and ufindex for the rest, each loaded from a tab-separated file whose first field
        /// is the number and second the title.
        /// </summary>
        private string sectionNumberAndName(string num)
        {
            // A space in the number selects the MasterFormat style, for example "03 30 00"; a
            // number without spaces is looked up in the UniFormat table.
            if (num.IndexOf(' ') >= 0)
            {
                // The file is read only while the dictionary is empty, so a file that yields no
                // entries is read again on every call.
                if (mfindex.Count == 0)
                {
                    // read the MasterFormat file and make a dictionary for section titles
                    using (StreamReader s = new StreamReader(CreatorModified(fileMasterFormat)))
                    {
                        string line;
                        while ((line = s.ReadLine()) != null)
                        {
                            // Only lines with at least two tab-separated fields count. The else
                            // binds to the DIVISION test, so ordinary lines are added only when
                            // their number is not already present.
                            string[] words = line.Split('\t');
                            if (words.Length > 1)
                                if (words[0].Trim().ToUpper().IndexOf("DIVISION") == 0)
                                    mfindex.Add(words[0].Trim().Substring(9, 2) + " 00 00", words[0] + " " + words[1]);
                                else if (!mfindex.ContainsKey(words[0]))
                                    mfindex.Add(words[0], words[1]);
                        }
                    }
                }
                // Example: a heading line "DIVISION 03" with title "Concrete" was stored under "03
                // 00 00", so that number returns "03 00 00 DIVISION 03 Concrete".
                if (mfindex.ContainsKey(num))
                    return num + " " + mfindex[num];
                else
                    return num;
            }
            else
            {
                // The UniFormat table keeps the first title for each code; later duplicates are
                // ignored, so Add never throws on a repeated key.
                if (ufindex.Count == 0)
                {
                    // read the UniFormat file and make a dictionary for section titles
                    using (StreamReader s = new StreamReader(CreatorModified(fileUniFormat)))
                    {
                        string line;
                        while ((line = s.ReadLine()) != null)
                        {
                            string[] words = line.Split('\t');
                            if (words.Length > 1 && !ufindex.ContainsKey(words[0]))
                                ufindex.Add(words[0], words[1]);
                        }
                    }
                }
                // Unknown codes are shown as the bare code.
                if (ufindex.ContainsKey(num))
                    return num + " " + ufindex[num];
                else
                    return num;
            }
        }

        /// <summary>
        /// Switching views changes the tree's root level, so the stored path is dropped and the
        /// list, grid, name label and delete button are cleared. matrixChanged is reset because no
        /// matrix is shown any more.
        /// </summary>
        private void elementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            lastTreeNodeSelected = "";
            rebuildGroupTree();
            MatrixPropertiesCheckedListBox.Items.Clear();
            MatrixDataGridView.ColumnCount = 0;
            MatrixDataGridView.RowCount = 0;
            matrixNameLabel.Text = "";
            matrixDeleteButton.Enabled = false;
            matrixChanged = false;
            checkToolstrip();
        }

        /// <summary>
        /// Removes the highlight from the node that is losing the selection; AfterSelect paints the
        /// new one.
        /// </summary>
        private void GroupTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (GroupTreeView.SelectedNode != null) GroupTreeView.SelectedNode.BackColor = Color.White;
        }

        /// <summary>
        /// A path of one segment is a category or section node and only clears the view. A longer
        /// path uses segment 1 as the groupList key and segment 2, when present, as a matrix name.
        /// </summary>
        private void GroupTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MatrixPropertiesCheckedListBox.BeginUpdate();
            lastTreeNodeSelected = e.Node.FullPath;
            e.Node.BackColor = Color.LightSkyBlue;
            // Example: "Walls\Exterior wall\Table 3" gives s = [Walls, Exterior wall, Table 3].
            string[] s = e.Node.FullPath.Split('\\');
            if (s.Length <= 1)
            {
                MatrixPropertiesCheckedListBox.Items.Clear();
                MatrixDataGridView.ColumnCount = 0;
                MatrixDataGridView.RowCount = 0;
                matrixNameLabel.Text = "";
                matrixDeleteButton.Enabled = false;
            }
            else
            {
                MatrixPropertiesCheckedListBox.Items.Clear();
                MatrixDataGridView.ColumnCount = 0;
                MatrixDataGridView.RowCount = 0;
                matrixNameLabel.Text = "";
                matrixDeleteButton.Enabled = false;
                // A second segment that is not a group key leaves the list and grid empty.
                if (theBuilding.groupList.ContainsKey(s[1]))
                {
                    Group g = theBuilding.groupList[s[1]];

                    List<TypeElement> elements = new List<TypeElement>();
                    // A copy is taken so the reordering below does not change the group's own
                    // list.
                    foreach (TypeElement t in g.getTypeElementList()) elements.Add(t);

                    if (s.Length > 2)
                    {
                        Matrix m = g.findMatrix(s[2]);
                        if (m != null)
                        {
                            // Walking the guids backwards and inserting each at the front puts the
                            // matrix's rows first in guid order, for example guids [a, b, c] give
                            // [a, b, c, rest...]. The other elements keep their relative order
                            // after them.
                            for (int i = m.guids.Count - 1; i >= 0; --i)
                            {
                                TypeElement t = g.getTypeElement(m.guids[i]);
                                if (elements.Contains(t)) elements.Remove(t);
                                elements.Insert(0, t);
                            }
                        }
                    }


                    // An element whose first parent is also in the list is part of a package; it
                    // adds a property group for its category but no row. Every other element is a
                    // first-order parent and becomes a grid row.
                    List <TypeElement> firstOrderParents = new List<TypeElement>();
                    List <Category> packageCategories = new List<Category>();
                    foreach (TypeElement t in elements)
                    {
                        if (t.hasParent() && elements.Contains(t.getParents()[0])) // already in list so package
                        {
                            if (!packageCategories.Contains(t.getCategory())) packageCategories.Add(t.getCategory());
                        }
                        else
                            firstOrderParents.Add(t);
                    }

                    // add the list of properties to the first group properties
                    ListViewGroup lvg = new ListViewGroup(" ");
                    // The first list group has a null Tag, and that null is later cast and passed
                    // as the category when cell values are read.
                    lvg.Tag = null;
                    MatrixPropertiesCheckedListBox.Groups.Add(lvg);

                    // AddListViewPropertyItem skips names already in the list group, so each
                    // property name appears once per group however many parents have it.
                    foreach (TypeElement t in firstOrderParents)
                        foreach (KeyValuePair<string,property> p in t.propertylist)
                            AddListViewPropertyItem(p.Key, lvg, firstOrderParents, t.getCategory());

                    // Each package category gets its own list group, tagged with the category,
                    // holding the properties of the package members in that category.
                    foreach (Category c in packageCategories)
                    {
                        lvg = new ListViewGroup(c.getDisplayText(Building.language));
                        lvg.Tag = c;
                        MatrixPropertiesCheckedListBox.Groups.Add(lvg);
                        foreach (TypeElement t in elements)
                        {
                            if (!firstOrderParents.Contains(t) && c == t.getCategory())
                            {
                                foreach (KeyValuePair<string, property> p in t.propertylist)
                                    AddListViewPropertyItem(p.Key, lvg, firstOrderParents, c);
                            }
                        }
                    }

                    // Only first-order parents become rows; package members supply column values
                    // through getExtendedProperty with the category.
                    elements = firstOrderParents;

                    // The first two columns are name and guid, and list item j maps to column j +
                    // 2. The same mapping is used by ItemCheck and by the Index - 2 lookup when a
                    // matrix is loaded.
                    MatrixDataGridView.ColumnCount = MatrixPropertiesCheckedListBox.Items.Count + 2;
                    // get the matrix if there is one
                    if (s.Length != 2)
                    {
                        Matrix m = g.findMatrix(s[2]);
                        if (m != null)
                        {
                            matrixNameLabel.Text = m.Name;
                            matrixDeleteButton.Enabled = true;
                        }
                    }

                    for (int i = 0; i < elements.Count; i++)
                    {
                        TypeElement t = elements[i];
                        if (t != null)
                        {
                            // sarr holds the cell text and ar the matching property objects for
                            // colours and tooltips; ar[0] and ar[1] stay null and are never read.
                            string[] sarr = new string[MatrixPropertiesCheckedListBox.Items.Count + 2];
                            property[] ar = new property[sarr.Length];
                            sarr[0] = t.name;
                            sarr[1] = t.getAGuid();
                            for (int j = 0; j < MatrixPropertiesCheckedListBox.Items.Count; j++)
                            {
                                Category c = (Category)(MatrixPropertiesCheckedListBox.Items[j].Group.Tag);
                                property p = t.getExtendedProperty(MatrixPropertiesCheckedListBox.Items[j].Text, c);
                                if (p != null)
                                {
                                    sarr[j + 2] = p.getValue();
                                    ar[j + 2] = p;
                                }
                                else
                                {
                                    sarr[j + 2] = BRIVIRENLogger.getString("display_undefined");
                                    ar[j + 2] = new property(BRIVIRENLogger.getString("display_undefined"), "", property.propertyState.unchanged, false);
                                }
                            }
                            int n = MatrixDataGridView.Rows.Add(sarr);

                            if (t.hasChangedProperties()) MatrixDataGridView.Rows[n].Cells[0].Style.ForeColor = Color.Green;

                            for (int j = 0; j < MatrixPropertiesCheckedListBox.Items.Count; j++)
                            {
                                int k = j + 2;
                                MatrixDataGridView.Rows[n].Cells[k].Style.ForeColor = ar[k].getColor();
                                // The header colour is folded row by row with each cell's colour,
                                // so the header ends up combining the states of the whole column.
                                MatrixDataGridView.Columns[k].HeaderCell.Style.ForeColor = property.getCompositeColor(MatrixDataGridView.Columns[k].HeaderCell.Style.ForeColor, ar[k].getColor());
                                // WinForms ignores header cell ForeColor while header visual
                                // styles are enabled, so they are turned off for the header
                                // colours to show.
                                MatrixDataGridView.EnableHeadersVisualStyles = false;
                                MatrixDataGridView.Rows[n].Cells[k].ToolTipText = ar[k].getValueHelp();
                            }

                            // The name cell's tooltip lists each child as "category: name" on its
                            // own line, or a fixed text when there are no children.
                            if (t.hasChildren())
                            {
                                string tips = BRIVIRENLogger.getString("mainwindow_group_children");
                                foreach (TypeElement child in t.getChildren())
                                    tips += "\n\t" + child.getCategory().ToString() + ": " + child.name;
                                MatrixDataGridView.Rows[n].Cells[0].ToolTipText = tips;
                            }
                            else MatrixDataGridView.Rows[n].Cells[0].ToolTipText = BRIVIRENLogger.getString("mainwindow_group_nochildren");
                        }
                    }
                    // rename the first column in the dataset
                    MatrixDataGridView.Columns[nameCol].Name = BRIVIRENLogger.getString("display_Type");
                    // The '~' prefix marks non-property columns: loading skips '~' names and the
                    // save paths store the name column as "~Type".
                    MatrixDataGridView.Columns[guidCol].Name = "~guid";
                    MatrixDataGridView.Columns[guidCol].Visible = false;
                    for (int i = 0; i < MatrixPropertiesCheckedListBox.Items.Count; i++)
                    {
                        // The column name is "group header:property", for example "Doors:Width".
                        // The first group's header is a single space, which trims to empty and
                        // gives a bare "Width"; these are the names stored in a matrix's columns.
                        string g1 = MatrixPropertiesCheckedListBox.Items[i].Group.ToString().Trim();
                        g1 = g1.Length > 0 ? g1 + ":" : g1;
                        MatrixDataGridView.Columns[i + 2].Name = g1 + MatrixPropertiesCheckedListBox.Items[i].Text;
                        // New items start unchecked, so property columns are hidden until a loaded
                        // matrix checks them or the user does.
                        MatrixDataGridView.Columns[i + 2].Visible = MatrixPropertiesCheckedListBox.CheckedIndices.Contains(i);
                    }
                    // go through the properties and check the ones needed to be checked
                    if (s.Length == 3)
                    {
                        Matrix m = g.findMatrix(s[2]);
                        if (m != null)
                        {
                            foreach (string mp in m.columns)
                            {
                                if (mp[0] != '~')
                                {
                                    // The column name maps back to a list item through Index - 2;
                                    // a stored name with no matching column is skipped.
                                    int i = MatrixDataGridView.Columns.Contains(mp) ? MatrixDataGridView.Columns[mp].Index - 2 : -1;
                                    if (i >= 0) MatrixPropertiesCheckedListBox.Items[i].Checked = true;
                                }
                            }
                            // build display index
                            int dispIndex = 0;
                            // Columns take their display order from the matrix's column list, and
                            // any '~' entry places the name column. Example: ["~Type",
                            // "Doors:Width", "Height"] puts the name at 0, Doors:Width at 1 and
                            // Height at 2.
                            foreach (string mp in m.columns)
                            {
                                DataGridViewColumn dgvc;
                                if (mp[0] != '~')
                                    dgvc = MatrixDataGridView.Columns[mp];
                                else
                                    dgvc = MatrixDataGridView.Columns[0];
                                // Changing DisplayIndex raises ColumnDisplayIndexChanged, which
                                // sets matrixChanged; the reset after the loading steps stops a
                                // freshly loaded matrix from counting as edited.
                                dgvc.DisplayIndex = dispIndex++;
                            }
                        }
                    }
                }
            }
            matrixChanged = false;
            MatrixDataGridView.AutoResizeColumns();
            MatrixPropertiesCheckedListBox.EndUpdate();
            checkToolstrip();
        }

        // factored this out since the same code was being used in two places
        // possibility of allowing the user to set a new highlight color for the group of properties
        private void AddListViewPropertyItem(string pptyName, ListViewGroup lvg, List<TypeElement> parentList, Category c)
        {
            // Items are matched by Name, which is set to the property name, so a repeated name in
            // the same list group is ignored. Across the parents, found counts those having the
            // property, blank those with an empty value and changed those whose value is the
            // varied marker.
            if (!lvg.Items.ContainsKey(pptyName))
            {
                ListViewItem x = new ListViewItem(pptyName, lvg);
                x.Name = pptyName;

                int found = 0, changed = 0, blank = 0;
                foreach (TypeElement t in parentList)
                {
                    property p = t.getExtendedProperty(pptyName, c);

                    if (p != null)
                    {
                        found++;
                        if (p.getValue() == "")
                            blank++;
                        else if (p.getValue() == BRIVIRENResources.display_varied)
                            changed++;
                    }
                }
                MatrixPropertiesCheckedListBox.Items.Add(x);
                // Red marks a property that is missing, blank or varied on at least one parent.
                // Example: 4 parents, 3 found, 1 blank and 1 varied give red and a tooltip of 2
                // without a value, 1 varied and 4 in all.
                if (changed > 0 || blank > 0 || found != parentList.Count)
                    x.ForeColor = Color.Red;

                // Tag keeps the item's colour only when no parent has a non-blank value (found -
                // blank is 0); all other items get Color.Empty, and only the former are grayed
                // when the filter button shows image 17.
                if (found - blank == 0)
                    x.Tag = x.ForeColor;
                else
                    x.Tag = Color.Empty;

                if (MatrixPropertiesFilterButton.ImageIndex == 17 && (Color)x.Tag != Color.Empty) x.ForeColor = Color.Gray;

                x.ToolTipText = BRIVIRENLogger.getString("matrixpropertiestooltip", (parentList.Count - found + blank).ToString(), changed.ToString(), parentList.Count.ToString());
            }
        }

        private void MatrixPropertiesCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Item index e.Index shows or hides column e.Index + 2, and any check change counts as
            // a matrix edit.
            MatrixDataGridView.Columns[e.Index + 2].Visible = (e.NewValue == CheckState.Checked);
            MatrixDataGridView.AutoResizeColumns();
            matrixChanged = true;
            checkToolstrip();
        }

        private void matrixDeleteButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected node and a Yes answer, and only a path of three
            // or more segments, a matrix node, is deleted.
            TreeNode tn = GroupTreeView.SelectedNode;
            if (tn != null && MessageBox.Show(BRIVIRENLogger.getString("mainwindow_delete_matrix"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string[] sp = tn.FullPath.Split('\\');
                if (sp.Length > 2)
                {
                    Group g = theBuilding.groupList[sp[1]];
                    Matrix m = g.findMatrix(sp[2]);
                    g.removeMatrix(m);
                    // The parent is selected before the node is removed, so the selection moves to
                    // the group and AfterSelect refills the view from it.
                    lastTreeNodeSelected = tn.Parent.FullPath;
                    GroupTreeView.SelectedNode = tn.Parent;
                    tn.Remove();
                    theBuilding.setDirty(true);
                    if (!ModelProbe.isStandAlone)
                    {
                        // After the matrix is removed, the host gets an empty text for its id so
                        // it can drop the inserted content, and the autosave stores the model
                        // without it; 16 is used for tables and 17 for paragraphs. Notes are never
                        // sent to the host.
                        if (m.isTable) callbackInsertOrReplace(codenum, m.section, 16, m.id, "", m.Name, true);
                        else if (!m.isNotes) callbackInsertOrReplace(codenum, m.section, 17, m.id, "", m.Name, true);
                    }
                    checkToolstrip();
                }
            }
        }

        // this callback is used by the ModelProbe to call this application
        private void callbackInsertOrReplace(int codenum, string sectionNumber, int tableOrPara, int id, string text, string name, bool autosave)
        {
            // The delegate set on ModelProbe takes precedence; WrapperCallback is used only when
            // no delegate is set. Autosave runs only when the caller asks for it and the
            // building's option is on, calling the save handler with null arguments.
            if (ModelProbe.insertOrReplaceDelegate != null)
                ModelProbe.insertOrReplaceDelegate(codenum, sectionNumber, tableOrPara, id, text, name);
            else
                WrapperCallback.callbackInsertOrReplace(codenum, sectionNumber, tableOrPara, id, text, name);
            if (autosave && theBuilding.optionAutoSaveModel) saveToolStripMenuItem_Click(null, null);
        }

        private void exportTableToParagraphsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Paragraph export; the table menu item calls the same method with isTable true.
            exportMatrixWithEditor(sender, e, false);
        }

        private void exportMatrixWithEditor(object sender, EventArgs e, bool isTable)
        {
            bool inserting = false; // get the TableEditor to return a flag for if we need to insert the table here
            // The selected node's path is split as in AfterSelect; the menu enable check requires
            // grid rows and checked properties before this runs.
            string[] sp = GroupTreeView.SelectedNode.FullPath.Split('\\');
            if (sp.Length > 1 && theBuilding.groupList.ContainsKey(sp[1]))
            {
                Group g = theBuilding.groupList[sp[1]];
                Matrix m;
                // An existing matrix is edited as a clone, so cancelling the editor leaves the
                // stored one untouched. A new one is named "group table|paragraph n" from the
                // counter: with nextMatrixID 5 the name ends in 5, the id argument is 6 and the
                // counter stays 6.
                if (sp.Length > 2)
                    m = g.findMatrix(sp[2]).clone();
                else
                    m = new Matrix(sp[1] + ' ' + (isTable ? BRIVIRENLogger.getString("mainwindow_tablename") : BRIVIRENLogger.getString("mainwindow_paraname")) + ' ' + theBuilding.nextMatrixID++.ToString(), theBuilding.nextMatrixID);
                // go through the set of columns and add them to the matrix
                // now build regenerate the matrix column and guid data for the new regen of the matrix
                DataGridViewColumnCollection columns = MatrixDataGridView.Columns;
                // get the first column in display mode
                DataGridViewColumn dgvc = firstVisibleColumn(columns);
                // The clone's columns and guids are rebuilt from the grid, so the result reflects
                // the visible columns and rows, not what was stored.
                m.columns.Clear();
                m.guids.Clear();
                string display_Type = BRIVIRENLogger.getString("display_Type");
                while (dgvc != null)
                {
                    string col = dgvc.Name;
                    // The localized name header is stored as "~Type", so a stored matrix does not
                    // depend on the display language; loading maps '~' entries back to the name
                    // column.
                    if (col == display_Type) col = "~Type";
                    m.columns.Add(col);
                    dgvc = nextVisibleColumn(columns, dgvc);
                }
                DataGridViewRowCollection rows = MatrixDataGridView.Rows;
                // Rows are walked in the grid's current row order, and each visible row adds its
                // hidden guid cell.
                int rowIndex = rows.GetFirstRow(DataGridViewElementStates.Visible);
                while (rowIndex >= 0)
                {
                    m.guids.Add((string)(rows[rowIndex].Cells[guidCol].Value));
                    rowIndex = rows.GetNextRow(rowIndex, DataGridViewElementStates.Visible);
                }

                if (isTable)
                {
                    m.isTable = isTable;
                    TableEditor tabEditor = new TableEditor(g, m, theBuilding);
                    tabEditor.mainWindow = this;
                    if (tabEditor.ShowDialog() == DialogResult.OK)
                        inserting = true;
                    tabEditor.Dispose();
                }
                else
                {
                    // show dialog modally and if it returns ok then process 
                    ParagraphEditor paragraphEditor = new ParagraphEditor(g, m, theBuilding);
                    paragraphEditor.mainWindow = this;
                    if (paragraphEditor.ShowDialog() == DialogResult.OK)
                        inserting = true;
                    paragraphEditor.Dispose();
                }

                if (inserting)
                {
                    theBuilding.setDirty(true);
                    // remove the old table if it exists
                    Matrix oldm = g.findMatrix(m.Name);
                    if (oldm != null) g.removeMatrix(oldm);
                    g.matrixList.Add(m);
                    matrixNameLabel.Text = m.Name;
                    // Marked saved before the host call, so its autosave stores the flag.
                    m.saved = true;
                    if (!ModelProbe.isStandAlone)
                    {
                        // Insertions use 0 for tables and 1 for paragraphs, while deletions send
                        // 16 and 17.
                        if (isTable)
                            callbackInsertOrReplace(codenum, m.section, 0, m.id, m.getFormattedTable(g), m.Name, true);
                        else
                            callbackInsertOrReplace(codenum, m.section, 1, m.id, m.getFormattedPara(g), m.Name, true); 
                    }
                    else
                    {
                        // clear the clipboard of text before invoking the Rich text copy function below
                        Clipboard.Clear();
                        // Stand-alone mode puts RTF, a special format and plain text on the
                        // clipboard. Tables start from plain text and get their RTF from the
                        // working rich text box; paragraphs start from RTF and get plain text from
                        // the same box.
                        string plainText = "";
                        string rtfText = "";
                        string nmsText = "";
                        if (isTable)
                        {
                            plainText = m.getFormattedTable(g);
                            workingRichTextBox.Text = plainText;
                            rtfText = dropFontTable(workingRichTextBox.Rtf);
                            nmsText = convertToNMSText(plainText, true);
                        }
                        else
                        {
                            rtfText = m.getFormattedPara(g);
                            rtfText = dropFontTable(rtfText);
                            workingRichTextBox.Rtf = rtfText;
                            plainText = workingRichTextBox.Text;
                            nmsText = convertToNMSText(plainText, false);
                        }

                        // RegisterClipboardFormat gives the same id for the same name in every
                        // process, so a reader that registers these names can find the data.
                        uint CF_NMS = WrapperCallback.RegisterClipboardFormat(isTable ? "NMSEditFormattedTable" : "NMSEditFormattedData");
                        uint CF_RTF = WrapperCallback.RegisterClipboardFormat("Rich Text Format");
                        uint CF_TEXT = 1; // predefined 'text' CF

                        // Each string is copied into global memory as ANSI text, which is the form
                        // SetClipboardData takes for these formats.
                        IntPtr text = Marshal.StringToHGlobalAnsi(nmsText);
                        IntPtr rtf = Marshal.StringToHGlobalAnsi(rtfText);
                        // Plain text line breaks become CR LF for the standard text format.
                        IntPtr plain = Marshal.StringToHGlobalAnsi(plainText.Replace("\n", "\r\n"));

                        // The clipboard is opened with no owner window and emptied, so only the
                        // three formats below are left on it.
                        WrapperCallback.OpenClipboard(IntPtr.Zero);
                        WrapperCallback.EmptyClipboard();
                        // SetClipboardData makes the system own each handle that is placed
                        // successfully, so only a handle it refused is freed here.
                        if (WrapperCallback.SetClipboardData(CF_RTF, rtf) == IntPtr.Zero) Marshal.FreeHGlobal(rtf);
                        if (WrapperCallback.SetClipboardData(CF_NMS, text) == IntPtr.Zero) Marshal.FreeHGlobal(text);  // put the special format on the clipboard for the model
                        if (WrapperCallback.SetClipboardData(CF_TEXT, plain) == IntPtr.Zero) Marshal.FreeHGlobal(plain);  // put the plain format on the clipboard for all apps

                        WrapperCallback.CloseClipboard();
                    }
                    matrixChanged = false;
                    rebuildGroupTree();
                    // In the section view a matrix sits under its own section number, or under the
                    // "unassigned" key when it has none, which can differ from the node path the
                    // user started from, so the root key is replaced before the lookup.
                    if (sectionRadioButton.Checked) sp[0] = m.section.Length > 0 ? m.section : BRIVIRENLogger.getString("mainwindow_sectionUnassigned");
                    // reset the node that got lost during tree rebuilding
                    TreeNode[] tn = GroupTreeView.Nodes.Find(sp[0], false)[0].Nodes.Find(sp[1], false)[0].Nodes.Find(m.Name, false);
                    GroupTreeView.SelectedNode = tn[0];
                }
                checkToolstrip();
            }
        }

        /// <summary>
        /// Returns its input unchanged; both export paths still pass their RTF through it.
        /// </summary>
        private string dropFontTable(string s)
        {
// nomore table passing - now uses the standard clipboard
            return s;
        }

        private string convertToNMSText(string intext, bool isTable)
        {
            if (isTable)
            {
                return intext.Replace('\t', '\u0006');
            }

            string outText = intext.Replace(".1\t", ".1\u0008");
            return "\t" + outText.Replace("\n", "\n\t");
        }

        private void exportTableToTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exportMatrixWithEditor(sender, e, true);
        }

        private void tableSaveButton_Click(object sender, EventArgs e)
        {
            saveCurrentMatrix();
        }

        private void saveCurrentMatrix()
        {
            // Like exportMatrixWithEditor this reads the selected node's path, but the user picks
            // the final name in the SaveMatrix dialog.
            string[] sp = GroupTreeView.SelectedNode.FullPath.Split('\\');
            string matrixName = sp.Length > 2 ? sp[2] : "";
            string defaultName = "";

            if (sp.Length > 1 && theBuilding.groupList.ContainsKey(sp[1]))
            {
                Group g = theBuilding.groupList[sp[1]];
                Matrix m;
                if (sp.Length > 2)
                    m = g.findMatrix(sp[2]).clone();
                else
                {
                    // New matrices get the default name "group matrix n", and the counter moves on
                    // as in the export path.
                    defaultName = sp[1] + " " + BRIVIRENLogger.getString("mainwindow_matrixname") + " " + theBuilding.nextMatrixID++.ToString();
                    m = new Matrix(defaultName, theBuilding.nextMatrixID);
                }
                // go through the set of columns and add them to the matrix
                // now build regenerate the matrix column and guid data for the new regen of the matrix
                DataGridViewColumnCollection columns = MatrixDataGridView.Columns;
                // get the first column in display mode
                DataGridViewColumn dgvc = firstVisibleColumn(columns);
                m.columns.Clear();
                m.guids.Clear();
                string display_Type = BRIVIRENLogger.getString("display_Type");
                while (dgvc != null)
                {
                    string col = dgvc.Name;
                    if (col == display_Type) col = "~Type";
                    m.columns.Add(col);
                    dgvc = nextVisibleColumn(columns, dgvc);
                }
                DataGridViewRowCollection rows = MatrixDataGridView.Rows;
                int rowIndex = rows.GetFirstRow(DataGridViewElementStates.Visible);
                while (rowIndex >= 0)
                {
                    m.guids.Add((string)(rows[rowIndex].Cells[guidCol].Value));
                    rowIndex = rows.GetNextRow(rowIndex, DataGridViewElementStates.Visible);
                }

                // The dialog gets the current matrix name, empty for a new matrix, and the default
                // name for a new one.
                SaveMatrix sm = new SaveMatrix(matrixName, defaultName, g, m, theBuilding);
                sm.mainWindow = this;
                if (sm.ShowDialog() == DialogResult.OK)
                {
                    theBuilding.setDirty(true);
                    m.Name = sm.getMatrixName();
                    // remove the old table if it exists
                    Matrix oldm = g.findMatrix(m.Name);
                    if (oldm != null) g.removeMatrix(oldm);
                    g.matrixList.Add(m);
                    rebuildGroupTree();
                    // In the section view the saved matrix is filed under m.section, or under the
                    // "unassigned" key when it has none, so the root key follows it.
                    if (sectionRadioButton.Checked) sp[0] = m.section.Length > 0 ? m.section : BRIVIRENLogger.getString("mainwindow_sectionUnassigned");
                    // reset the node that got lost during tree rebuilding
                    TreeNode[] tn = GroupTreeView.Nodes.Find(sp[0], false)[0].Nodes.Find(sp[1], false)[0].Nodes.Find(m.Name, false);
                    GroupTreeView.SelectedNode = tn[0];
                    matrixNameLabel.Text = m.Name;
                    matrixChanged = false;
                }
                sm.Dispose();
                checkToolstrip();
            }
        }

        // click on the header triggers an indication that a change has been made that should be saved
        // Note - that this also triggers under a column display index change event but only if this event is not handled or called!
        private void MatrixDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header click counts as an edit, such as a re-sort that changes the row order saved
            // with the matrix.
            matrixChanged = true;
            checkToolstrip();
        }

        // display index manipulation - for order changing
        private void MatrixDataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column reordering changes the saved column order, so it marks the matrix as changed.
            matrixChanged = true;
            checkToolstrip();
        }

        private void menuStrip1_Click(object sender, EventArgs e)
        {
            // Both export items are enabled only on the properties tab with at least one grid row
            // and one checked property, and they are re-evaluated each time the menu strip is
            // clicked.
            exportTableToParagraphsToolStripMenuItem.Enabled = tabControl1.SelectedTab == tabProperties &&
                MatrixDataGridView.RowCount > 0 && 
                MatrixPropertiesCheckedListBox.CheckedItems.Count > 0;
            exportTableToTableToolStripMenuItem.Enabled = exportTableToParagraphsToolStripMenuItem.Enabled;
        }

        private void autoGroupElementsIntoSetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (new BRIVIRENWaitCursor())
            {
                // object sets will take priority by category - no cross category overlapping for the automatic searches
                foreach (Category c in theBuilding.categoryList)
                {
                    // Properties are rescanned for each category before matching, so
                    // matchesElement compares against the current scan.
                    c.FindProperties(theBuilding, theBuilding.optionCommonPropertiesOnly); // must rescan categories for properties with correct semantics for matching
                    // Types are compared pairwise only within one category, with each earlier type
                    // as anchor for later ones. A type that already belongs to a group is never
                    // joined to another, so it stays with the first anchor it matched.
                    for (int i = 0; i < c.typesList.Count; i++)
                    {
                        TypeElement te = c.typesList[i];
                        for (int j = i + 1; j < c.typesList.Count; j++)
                        {
                            TypeElement te1 = c.typesList[j];
                            if (te1.belongsToGroup == "" && te.matchesElement(te1))
                            {
                                Group o;
                                if (te.belongsToGroup == "")
                                {
                                    string name = c.getDisplayText(Building.language) + ": " + te.name;
                                    string name1 = name;
                                    int suffix = 0;
                                    // Group names must be unique keys. Example: when "Doors: D1"
                                    // exists the next tries are "Doors: D1-1", then "Doors: D1-2".
                                    while (theBuilding.groupList.ContainsKey(name1))
                                    {
                                        ++suffix;
                                        name1 = name + '-' + suffix;
                                    }
                                    o = new Group(theBuilding, name1);
                                    o.associateWithCategory = c.ToString();
                                    theBuilding.groupList.Add(name1, o);
                                    o.addTypeElement(te);
                                    te.belongsToGroup = name1;
                                }
                                else
                                    o = theBuilding.groupList[te.belongsToGroup];
                                te1.belongsToGroup = o.name;
                                o.addTypeElement(te1);
                                setTheBuildingDirty(true);
                            }
                        }
                    }
                }
            }            
            // The element list is refreshed once, after the wait cursor is released.
            updateElementListBox();
        }

        private void ElementsListBox_Resize(object sender, EventArgs e)
        {
            if (ElementsListBox.Columns.Count > 0)
                ElementsListBox.Columns[0].Width = Math.Max(50, ElementsListBox.Width - 22);
        }
    }
}
