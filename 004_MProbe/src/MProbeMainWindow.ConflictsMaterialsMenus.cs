/*
 * Runs the main window's conflicts tab, its materials tree and several context and help menus.
 * Entering the conflicts tab rebuilds a grid from the building's conflict list. Each row is tagged
 * with its Conflict and has a three-choice combo in column 6. The bulk buttons set that choice for
 * every row, and Apply either drops the conflict or writes its user value into the matching
 * property, then marks the building dirty and rebuilds. The materials view reads two
 * colon-separated text files and files each property whose key contains "material" into a group,
 * abbreviation and material tree. Materials with ungrouped elements are listed as suggestions.
 */
namespace MProbe 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.IO;
    using CalcEngine;
    using Ionic.Zip;
    
    public partial class MProbeMainWindow : System.Windows.Forms.Form
    {
        #region restore and save
        /// <summary>
        /// Rebuilds the grid from scratch on every entry, so rows always mirror conflictsList as it
        /// is now. Apply also calls this with null arguments to refresh after removing conflicts.
        /// </summary>
        private void tabConflicts_Enter(object sender, System.EventArgs e)
        {
            conflictDataGridView.Rows.Clear();

            foreach (Conflict cnf in theBuilding.conflictsList)
            {
                // The six text values fill columns 0 to 5; column 6 is the decision combo, which
                // Rows.Add leaves unset.
                string[] s = { cnf.categoryName, cnf.elementName, cnf.pptyName, cnf.oldValue, cnf.newValue, cnf.userValue };
                int rowno = conflictDataGridView.Rows.Add(s);
                DataGridViewComboBoxCell c = ((DataGridViewComboBoxCell)conflictDataGridView.Rows[rowno].Cells[6]);
                // Combo item 0 is the "no decision" choice that Apply skips; item 1 drops the
                // conflict and item 2 applies the user value, as the branches in
                // conflictApplyChangesButton_Click show.
                conflictDataGridView.Rows[rowno].Cells[6].Value = c.Items[0];
                // The Conflict itself rides on the row so Apply can map a row back to the list
                // entry and its element GUID.
                conflictDataGridView.Rows[rowno].Tag = cnf;
            }

        }

        /// <summary>
        /// Sets every row to combo item 1, which Apply treats as removing the conflict without
        /// touching the property.
        /// </summary>
        private void conflictForgetAllChangesButton_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in conflictDataGridView.Rows)
            {
                DataGridViewComboBoxCell c = ((DataGridViewComboBoxCell)row.Cells[6]);
                row.Cells[6].Value = c.Items[1];
            }
        }

        /// <summary>
        /// Sets every row to combo item 2, which Apply treats as writing the conflict's user value
        /// into the property.
        /// </summary>
        private void conflictKeepAllChangesButton_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in conflictDataGridView.Rows)
            {
                DataGridViewComboBoxCell c = ((DataGridViewComboBoxCell)row.Cells[6]);
                row.Cells[6].Value = c.Items[2];
            }
        }

        /// <summary>
        /// Resets every row to combo item 0, so Apply ignores all rows until a choice is made
        /// again.
        /// </summary>
        private void conflictClearChangesButton_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in conflictDataGridView.Rows)
            {
                DataGridViewComboBoxCell c = ((DataGridViewComboBoxCell)row.Cells[6]);
                row.Cells[6].Value = c.Items[0];
            }
        }

        /// <summary>
        /// The loop walks grid rows rather than conflictsList, so conflicts can be removed from the
        /// list inside it. Rows whose element or property can no longer be found keep their
        /// conflict and do not set the changed flag.
        /// </summary>
        private void conflictApplyChangesButton_Click(object sender, System.EventArgs e)
        {
            bool changed = false;
            foreach (DataGridViewRow row in conflictDataGridView.Rows)
            {
                DataGridViewComboBoxCell c = ((DataGridViewComboBoxCell)row.Cells[6]);
                Conflict cnf = (Conflict)row.Tag;
                // The cell value is compared as a string with each combo item's ToString, so the
                // combo items are expected to be plain text.
                if ((string)row.Cells[6].Value != c.Items[0].ToString())
                {
                    if ((string)row.Cells[6].Value == c.Items[1].ToString())
                    {
                        // The Contains check keeps a row that was already handled from counting as
                        // a change a second time.
                        if (theBuilding.conflictsList.Contains(cnf))
                        {
                            theBuilding.conflictsList.Remove(cnf);
                            changed = true;
                        }
                    }
                    else if ((string)row.Cells[6].Value == c.Items[2].ToString())
                    {
                        // The element is located again from the conflict's IFC category name and
                        // GUID instead of being held directly on the conflict.
                        TypeElement typeElement = theBuilding.findCategoryByIfcName(cnf.categoryIFCName).getTypeElementByGuid(cnf.elementGUID);
                        if (typeElement != null)
                        {
                            // The property is looked up by name with the second argument true;
                            // when null is returned nothing is written and the conflict stays
                            // listed.
                            property ppty = typeElement.getProperty(cnf.pptyName, true);
                            if (ppty != null)
                            {
                                changed = true;
                                ppty.setUserValue(cnf.oldstate == property.propertyState.userdefined ? cnf.userValue : cnf.userValue);
                                if (theBuilding.conflictsList.Contains(cnf))
                                {
                                    theBuilding.conflictsList.Remove(cnf);
                                }
                            }
                        }
                    }
                }
            }

            // Dirty marking and the grid and display refresh happen only when at least one
            // conflict was really removed or applied, so an Apply with every row at item 0 changes
            // nothing.
            if (changed)
            {
                theBuilding.setDirty(true);
                tabConflicts_Enter(null, null);
                resetDisplay();
            }
        }

        private void modelProbeHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {


            // The help file is resolved next to the executable and prefixed with the current
            // language, giving a path of the form exeDir\language_fileHelp.
            string exeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

            Help.ShowHelp(this, exeDir + @"\" + Building.language + "_" + fileHelp);
        }

        private void updateModelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The file name is cleared before showing the dialog so it does not open preset to a
            // previous choice.
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                UpdateModel(openFileDialog1.FileName);
                // After the update, the message reports how many conflicts are now in
                // conflictsList; they are what the conflicts tab will show.
                MessageBox.Show(BRIVIRENLogger.getString("mainwindow_updatedone", theBuilding.conflictsList.Count.ToString()));

            }
        }

        /// <summary>
        /// The restored flag makes restorewindow run only on the first Shown event.
        /// </summary>
        private void MProbeMainWindow_Shown(object sender, EventArgs e)
        {
            if (!restored)
            {
                restorewindow();
            }
            restored = true;
        }

        private void MProbeMainWindow_Activated(object sender, EventArgs e)
        {

        }
        #endregion

        #region matrixProperties list
        /// <summary>
        /// The image index i becomes 33 - i, so 16 and 17 swap on each click. At 17 every coloured
        /// item is greyed out; at 16 each is given back the colour stored in its Tag.
        /// </summary>
        private void MatrixPropertiesFilterButton_Click(object sender, System.EventArgs e)
        {
            MatrixPropertiesFilterButton.ImageIndex = 33 - MatrixPropertiesFilterButton.ImageIndex;
            foreach (ListViewItem item in MatrixPropertiesCheckedListBox.Items)
            {
                // Items whose Tag colour is Color.Empty have no colour of their own and are never
                // changed by the filter.
                if((Color)item.Tag != Color.Empty)
                {
                    if (MatrixPropertiesFilterButton.ImageIndex == 17)
                    {
                        item.ForeColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        item.ForeColor = (Color)item.Tag;
                    }
                }
            }
        }
        #endregion
    
        private void MatrixDataGridView_Sorted(object sender, EventArgs e)
        {
        }
        

        /// <summary>
        /// Pushes every matrix of every group back to the host through callbackInsertOrReplace, but
        /// only when not running stand-alone. Tables go with content type 0 and their formatted
        /// table; non-notes matrices go with type 1 and their formatted paragraph. Notes matrices
        /// are never sent.
        /// </summary>
        private void toolStripMenuUpdateAll_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, Group> groupkvp in theBuilding.groupList)
            {
                foreach (Matrix matrix in groupkvp.Value.matrixList)
                {
                    if (!ModelProbe.isStandAlone)
                    {
                        if (matrix.isTable)
                        {
                            callbackInsertOrReplace(codenum,matrix.section, 0, matrix.id, matrix.getFormattedTable(groupkvp.Value), matrix.Name, false);
                        }
                        else if (!matrix.isNotes)
                        {
                            callbackInsertOrReplace(codenum,matrix.section, 1, matrix.id, matrix.getFormattedPara(groupkvp.Value), matrix.Name, false);
                        }
                    }
                    
                    // Every matrix is marked saved, including notes and including stand-alone runs
                    // where nothing was sent. updatePropertySuggestions then stops listing them as
                    // unsaved.
                    matrix.saved = true;

                } // foreach matrix
            }  // foreach group

            // Save the file if we need to

            if (theBuilding.optionAutoSaveModel)
            {
                // Autosave reuses the Save menu handler with null arguments.
                saveToolStripMenuItem_Click(null, null);
            }

            checkToolstrip();
        }

        /// <summary>
        /// Index 0 shows the category list with its suggestions, 1 the elements tree, and 2 the
        /// materials tree with its suggestions. Any other index hides all five controls.
        /// </summary>
        private void elementsBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElementsListBox.Visible = elementsBy.SelectedIndex == 0;
            categorySuggestionsListBox.Visible = elementsBy.SelectedIndex == 0;
            ElementsTreeView.Visible = elementsBy.SelectedIndex == 1;
            materialsTreeView.Visible = elementsBy.SelectedIndex == 2;
            MaterialSuggestionsListBox.Visible = elementsBy.SelectedIndex == 2;
        }

        /// <summary>
        /// Builds a three-level tree: material group, then abbreviation, then the raw material
        /// value. Each leaf carries the list of TypeElements using that value. If either file
        /// cannot be read or parsed, a message is shown and the method returns with the tree left
        /// empty.
        /// </summary>
        private void loadMaterialsView()
        {
            Dictionary<string, string[]> ma = new Dictionary<string, string[]>();
            Dictionary<string, string[]> mg = new Dictionary<string, string[]>();
            

            materialsTreeView.Nodes.Clear();


            //
            // Parse the file
            //

            try
            {
                // Each line is split on ':' and then the part after the first colon on ','. For
                // example, "k:a,b" maps key "k" to ["a","b"]. Lines without a colon are skipped
                // and text after a second colon is ignored. A repeated key makes Dictionary.Add
                // throw, which lands in the catch below.
                using (StreamReader sr = new StreamReader(CreatorModified(fileMaterialAbbreviations)))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] parts = line.Split(new Char[] { ':' });
                        if (parts.Length > 1)
                        {
                            string[] alts = parts[1].Split(new Char[] { ',' });
                            ma.Add(parts[0], alts);
                        }
                    }
                }
            }catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile", fileMaterialAbbreviations, ex.ToString()));
                return;
            }

            try
            {
                // Same line format as the abbreviations file; here each key is a group name and
                // its values are the abbreviations belonging to that group.
                using (StreamReader sr = new StreamReader(CreatorModified(fileMaterialGroups)))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] parts = line.Split(new Char[] { ':' });
                        if (parts.Length > 1)
                        {
                            string[] alts = parts[1].Split(new Char[] { ',' });
                            mg.Add(parts[0], alts);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile", fileMaterialGroups, ex.ToString()));
                return;
            }

            foreach (Category cat in theBuilding.categoryList)
            {
                foreach (TypeElement te in cat.typesList)
                {
                    foreach (KeyValuePair<string, property> kvp in te.propertylist)
                    {
                        // Any property whose lower-cased key contains "material" counts, so one
                        // element can add several leaves.
                        if (kvp.Key.ToLower().IndexOf("material") >= 0)
                        {
                            string material = kvp.Value.getValue();

                            string mabbr = "";
                            // First pass: the lower-cased material text is searched for each
                            // abbreviation key. The loop does not break, so when several keys
                            // match, the last one in dictionary order wins.
                            foreach (KeyValuePair<string, string[]> mskvp in ma)
                            {
                                if (material.ToLower().IndexOf(mskvp.Key) >= 0)
                                {
                                    mabbr = mskvp.Key;
                                }
                            }

                            // Second pass, only if no key matched: each key's alternative
                            // spellings are searched for in the material text case-sensitively,
                            // again keeping the last match.
                            if (mabbr.Length == 0)
                            {
                                foreach (KeyValuePair<string, string[]> mskvp in ma)
                                {
                                    foreach (string a in mskvp.Value)
                                    {
                                        if (material.IndexOf(a) >= 0)
                                        {
                                            mabbr = mskvp.Key;
                                        }
                                    }
                                }

                            }

                            string group = "";

                            // The group is the key whose list contains the abbreviation exactly;
                            // an abbreviation found in no group falls into the localized "misc"
                            // group.
                            if (mabbr.Length > 0)
                            {
                                foreach (KeyValuePair<string, string[]> mgkvp in mg)
                                {
                                    foreach (string a in mgkvp.Value)
                                    {
                                        if (mabbr == a)
                                        {
                                            group = mgkvp.Key;
                                        }
                                    }
                                }

                                if (group.Length == 0)
                                {
                                    group = BRIVIRENLogger.getString("mainwindow_misc");
                                }

                            }
                            else
                            {
                                // Unrecognized materials go under "misc" at both the group and the
                                // abbreviation level, so they still appear as leaves under a
                                // misc\misc branch.
                                mabbr = BRIVIRENLogger.getString("mainwindow_misc");
                                group = BRIVIRENLogger.getString("mainwindow_misc");
                            }

                            // Nodes are keyed by their own text, so IndexOfKey finds an existing
                            // group, abbreviation or material node and the same name is never
                            // added twice at one level.
                            int idx = materialsTreeView.Nodes.IndexOfKey(group);
                            TreeNode groupNode;
                            if (idx < 0)
                            {
                                groupNode = materialsTreeView.Nodes.Add(group, group);
                            }
                            else
                            {
                                groupNode = materialsTreeView.Nodes[idx];
                            }

                            idx = groupNode.Nodes.IndexOfKey(mabbr);
                            TreeNode childNode;
                            if (idx < 0)
                            {
                                childNode = groupNode.Nodes.Add(mabbr, mabbr);
                            }
                            else
                            {
                                childNode = groupNode.Nodes[idx];
                            }


                            idx = childNode.Nodes.IndexOfKey(material);
                            TreeNode grandChildNode;
                            if (idx < 0)
                            {
                                grandChildNode = childNode.Nodes.Add(material, material);
                                grandChildNode.Tag = new List<TypeElement>();
                            }
                            else
                            {
                                grandChildNode = childNode.Nodes[idx];
                            }

                            // An element is added to a leaf's list only once, even if several of
                            // its material properties have the same value.
                            if (!((List<TypeElement>)grandChildNode.Tag).Contains(te))
                            {
                                ((List<TypeElement>)grandChildNode.Tag).Add(te);
                            }

                            // The leaf takes the property's colour, and each parent's colour is
                            // combined with the child's through getCompositeColor, so a colour
                            // status reaches the group node.
                            grandChildNode.ForeColor = kvp.Value.getColor();
                            childNode.ForeColor = property.getCompositeColor(childNode.ForeColor, grandChildNode.ForeColor);
                            groupNode.ForeColor = property.getCompositeColor(groupNode.ForeColor, childNode.ForeColor);
                        }
                    }
                }
            }

            // Sorting comes after building so the suggestions below are produced in tree order.
            materialsTreeView.Sort();

            updateMaterialSuggestions();

        }

        /// <summary>
        /// A material leaf becomes a suggestion when at least one of its elements has an empty
        /// belongsToGroup, meaning it is not yet in any group.
        /// </summary>
        private void updateMaterialSuggestions()
        {
            materialSuggestions.Clear();

            foreach (TreeNode groupNode in materialsTreeView.Nodes)
            {
                foreach (TreeNode childNode in groupNode.Nodes)
                {
                    foreach (TreeNode grandChildNode in childNode.Nodes)
                    {
                        bool ungrouped = false;
                        foreach (TypeElement tt in grandChildNode.Tag as List<TypeElement>)
                        {
                            if (tt.belongsToGroup.Length == 0)
                            {
                                ungrouped = true;
                                break;
                            }
                        }
                        if (ungrouped)
                        {
                            materialSuggestions.Add(new MaterialSuggestion(groupNode, childNode, grandChildNode));
                        }
                    }
                }
            }

            // The DataSource is assigned again after the list is refilled, so the list box is
            // rebound to the new contents.
            MaterialSuggestionsListBox.DataSource = materialSuggestions;
        }

        /// <summary>
        /// Clears the highlight of the node that is about to lose selection; AfterSelect paints the
        /// new one.
        /// </summary>
        private void materialsTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (materialsTreeView.SelectedNode != null)
            {
                materialsTreeView.SelectedNode.BackColor = Color.White;
            }
        }

        private void materialsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The separator is set to a backslash before FullPath is read, so the split below
            // matches. A material name that itself contains a backslash yields more than three
            // parts and loads nothing.
            materialsTreeView.PathSeparator = "\\";
            string[] s = e.Node.FullPath.Split(new Char[] { '\\' });

            List<Category> categories = new List<Category>();

            // Only a three-part path, group\abbreviation\material, is a leaf with an element list
            // in its Tag; group and abbreviation nodes are ignored.
            if (s.Length == 3)
            {
                List<TypeElement> elements = (List<TypeElement>)e.Node.Tag;

                foreach (TypeElement tt in elements)
                {
                    // Distinct categories of the selected elements are collected so
                    // LoadSelectedElements receives each category once alongside the elements.
                    Category c = tt.getCategory();
                    if (c != null && !categories.Contains(c))
                    {
                        categories.Add(c);
                    }
                }

                LoadSelectedElements(categories, CheckState.Checked, elements, false);
                e.Node.BackColor = Color.LightSkyBlue;
            }
        }

        private void materialsTreeView_VisibleChanged(object sender, EventArgs e)
        {
            // The materials tree shares the visibility handling of the elements tree.
            ElementsTreeView_VisibleChanged(sender, e);
        }

        private void editMatrixSectionNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveCurrentMatrix();
        }

        private void GroupTreeViewMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A path deeper than two parts is a matrix node. Prefix and group nodes cannot be
            // edited or deleted from this menu.
            // With no node selected (e.g. an empty tree) there is nothing to edit or delete.
            string[] s = GroupTreeView.SelectedNode == null ? new string[0] : GroupTreeView.SelectedNode.FullPath.Split(new Char[] { '\\' });
            // Paths are prefix\group\matrix, so only a third-level node is a matrix that can be
            // edited or deleted.
            GroupTreeMenuEdit.Enabled = s.Length > 2;
            GroupTreeMenuDelete.Enabled = s.Length > 2;

        }

        /// <summary>
        /// Makes a click with any mouse button select the node, because the menu handlers read
        /// GroupTreeView.SelectedNode rather than the clicked node.
        /// </summary>
        private void GroupTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            GroupTreeView.SelectedNode = e.Node;
        }

        private void GroupTreeMenuEdit_Click(object sender, EventArgs e)
        {
            // The path is prefix\group\matrix: s[1] is the group key and s[2] the matrix name.
            // Shorter paths do nothing.
            string[] s = GroupTreeView.SelectedNode.FullPath.Split(new Char[] { '\\' });
            if (s.Length > 1 && theBuilding.groupList.ContainsKey(s[1]))
            {
                Group g = theBuilding.groupList[s[1]];
                if (s.Length > 2)
                {
                    // Tables open the editor in table mode, notes matrices are saved through
                    // saveCurrentMatrix, and all others open the editor in paragraph mode.
                    if (g.findMatrix(s[2]).isTable)
                    {
                        exportMatrixWithEditor(sender, e, true);
                    }
                    else if (g.findMatrix(s[2]).isNotes)
                    {
                        saveCurrentMatrix();
                    }
                    else
                    {
                        exportMatrixWithEditor(sender, e, false);
                    }
                }
            }
        }

        /// <summary>
        /// Deleting from the tree menu and from the matrix menu both run the same handler as the
        /// matrix delete button.
        /// </summary>
        private void GroupTreeMenuDelete_Click(object sender, EventArgs e)
        {
            
            matrixDeleteButton_Click(sender, e);
        }

        private void DeleteMatrixMenuItem_Click(object sender, EventArgs e)
        {
            matrixDeleteButton_Click(sender, e);
        }

        /// <summary>
        /// A double-click on a node acts like choosing Edit from its context menu.
        /// </summary>
        private void GroupTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            GroupTreeMenuEdit_Click(sender, e);
        }

        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The log items appear when Ctrl is held or the logger holds entries. The three debug
            // items in the next statement appear only with both Ctrl and Shift held.
            showLogFileToolStripMenuItem.Visible = (((ModifierKeys & Keys.Control) != 0 || BRIVIRENLogger.Count > 0));
            emailLogFileToolStripMenuItem.Visible = (((ModifierKeys & Keys.Control) != 0 || BRIVIRENLogger.Count > 0));
            traceUpdateGuidsToolStripMenuItem.Visible = fakeSectionListToolStripMenuItem.Visible = enableDisableAnalysisToolStripMenuItem.Visible = (((ModifierKeys & Keys.Control) != 0 && (ModifierKeys & Keys.Shift) != 0));

        }

        private void showLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no log file name set yet, an empty TRACE entry is logged before the form is
            // opened with logFileName.
            if(BRIVIRENLogger.logFileName.Length == 0)
            {
                BRIVIRENLogger.log(BRIVIRENLogger.logLevels.TRACE, "");
            }
            PropertiesForm pform = new PropertiesForm(BRIVIRENLogger.getString("properties_Log"), BRIVIRENLogger.logFileName);
            pform.mainWindow = this;
            pform.ShowDialog();
            pform.Dispose();
        }


        private void projectStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A temporary name with an .html extension is produced for the status report, which
            // the properties form then shows.
            string temp = System.IO.Path.GetTempFileName();
            temp = System.IO.Path.ChangeExtension(temp, "html");

            theBuilding.getStatusHTML(temp);
            PropertiesForm pform = new PropertiesForm(BRIVIRENLogger.getString("properties_Status"), temp);
            pform.mainWindow = this;
            pform.ShowDialog();
            pform.Dispose();
        }

        private void groupBoxContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Rename and delete are enabled only while at least one group is selected in the list.
            renameGroupContextMenuItem.Enabled = deleteGroupContextMenuItem.Enabled = GroupsListBox.SelectedItems.Count > 0;
        }

        private void renameGroupContextMenuItem_Click(object sender, EventArgs e)
        {
            if (GroupsListBox.SelectedItems.Count > 0)
            {
                // Only the first selected group goes into label editing.
                GroupsListBox.SelectedItems[0].BeginEdit();
            }
        }

        private void selectionDataGridContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens on a right-click, so the cell under the cursor is hit-tested. If that
            // cell is outside the current selection, it becomes the only selected cell; a header
            // or the empty area leaves the selection as it is.
            Point p = SelectionDataGrid.PointToClient(Cursor.Position);
            DataGridView.HitTestInfo info = SelectionDataGrid.HitTest(p.X, p.Y);

            // Switch to new cell if user clicked somewhere else

            if (info.RowIndex >= 0 && info.ColumnIndex >= 0 && !SelectionDataGrid.SelectedCells.Contains(SelectionDataGrid.Rows[info.RowIndex].Cells[info.ColumnIndex]))
            {
                SelectionDataGrid.ClearSelection();
                SelectionDataGrid.Rows[info.RowIndex].Cells[info.ColumnIndex].Selected = true;
            }

            // Check for consistency
            int cidx = -1;
            // cidx stays -1 with no selected cells, becomes the shared column index when every
            // selected cell is in one column, and becomes -2 once two columns differ.
            foreach (DataGridViewCell cell in SelectionDataGrid.SelectedCells)
            {
                if (cidx == -1)
                {
                    cidx = cell.ColumnIndex;
                }
                else if (cidx != cell.ColumnIndex)
                {
                    cidx = -2;
                }
            }
            // The group column is found by its localized header name, so property columns are
            // those with a higher index.
            int gidx = SelectionDataGrid.Columns[BRIVIRENLogger.getString("display_Group")].Index;
            if (cidx == gidx)
            {
                addToGrouptoolStripMenuItem.Enabled = true;

                // The submenu is rebuilt on each opening from the current group list, so it always
                // offers the groups as they are now.
                addToGrouptoolStripMenuItem.DropDownItems.Clear();
                foreach (ListViewItem item in GroupsListBox.Items)
                {
                    addToGrouptoolStripMenuItem.DropDownItems.Add(item.Text);
                }
            }
            else
            {
                addToGrouptoolStripMenuItem.Enabled = false;
            }
            // For example, with the group column at 2, cells selected only in column 5 enable
            // Edit. Mixing columns 4 and 5 gives -2 and disables it. Details also needs exactly
            // one selected cell.
            editPropertyToolStripMenuItem.Enabled = cidx > gidx && cidx >= 0;
            detailsToolStripMenuItem.Enabled = cidx > gidx && cidx >= 0 && SelectionDataGrid.SelectedCells.Count == 1;

        }

        private void addToGrouptoolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked submenu text is used as the group key; only selected cells in the group
            // column have their row assigned.
            if (theBuilding.groupList.ContainsKey(e.ClickedItem.Text))
            {
                Group g = theBuilding.groupList[e.ClickedItem.Text];
                int gColidx = SelectionDataGrid.Columns[BRIVIRENLogger.getString("display_Group")].Index;

                foreach (DataGridViewCell c in SelectionDataGrid.SelectedCells)
                {
                    if (c.ColumnIndex == gColidx)
                    {
                        AssignGroupToRow(g, SelectionDataGrid.Rows[c.RowIndex], gColidx);
                    }
                }
            }
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one cell allowed to be selected

            if( SelectionDataGrid.SelectedCells.Count != 1)
            {
                return;
            }

            int rowIndex = SelectionDataGrid.SelectedCells[0].RowIndex;
            int colIndex = SelectionDataGrid.SelectedCells[0].ColumnIndex;
            // The cell Tag holds the property and the row Tag holds the TypeElement; both are set
            // wherever the grid is filled.
            property ppty = (property)SelectionDataGrid.Rows[rowIndex].Cells[colIndex].Tag;
            TypeElement te = (TypeElement)SelectionDataGrid.Rows[rowIndex].Tag;

            string ptyName = SelectionDataGrid.Columns[colIndex].HeaderText;

            // The cell's tooltip is HTML-encoded and then split on commas into list items, since
            // HtmlEncode leaves commas unchanged.
            string pptyDetails = "<b>" + BRIVIRENLogger.getString("properties_values_Caption") + "</b>" + "<ul>" + htmlList(System.Net.WebUtility.HtmlEncode(SelectionDataGrid.Rows[rowIndex].Cells[colIndex].ToolTipText)) + "</ul>";
            string addDetails = System.Net.WebUtility.HtmlEncode(SelectionDataGrid.Rows[rowIndex].Cells[0].ToolTipText + SelectionDataGrid.Rows[rowIndex].Cells[1].ToolTipText) + "<br><br>";
            // When the combined tooltip of cells 0 and 1 has a colon after its first character,
            // the text before it becomes a bold caption and the rest a comma-split list.
            if (addDetails.IndexOf(':') > 0)
            {
                addDetails = "<b>" + addDetails.Substring(0, addDetails.IndexOf(':')) + "</b>" + "<ul>" + htmlList(addDetails.Substring(addDetails.IndexOf(":")+1)) + "</ul>";
            }
            pptyDetails += addDetails;

            // Only a property whose value equals the localized "varied" marker gets the extra list
            // of every value in allValues.
            if (ppty.value == BRIVIRENLogger.getString("display_varied"))
            {
                pptyDetails += "<b>" + BRIVIRENLogger.getString("properties_varied_Caption") + "</b>" + "<ul>";
                foreach(string s in ppty.allValues)
                {
                    pptyDetails += "<li>" + System.Net.WebUtility.HtmlEncode(s) + "</li>";
                }
                pptyDetails += "</ul>";
            }


            PropertiesForm pform = new PropertiesForm(BRIVIRENLogger.getString("properties_Varied", ptyName), "", pptyDetails);
            pform.mainWindow = this;
            pform.ShowDialog();
            pform.Dispose();

        }

        /// <summary>
        /// Replaces each comma with a list-item break and wraps the result. For example, "a,b"
        /// becomes "&lt;li&gt;a&lt;/li&gt;&lt;li&gt;b&lt;/li&gt;" and an empty string becomes
        /// "&lt;li&gt;&lt;/li&gt;".
        /// </summary>
        private string htmlList(string s)
        {

            string result = s;
            while(result.IndexOf(',') >= 0)
            {
                result = result.Substring(0, result.IndexOf(',')) + "</li><li>" + result.Substring(result.IndexOf(',') + 1);
            }

            return "<li>" + result + "</li>";
        }

        private void enableDisableAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the analysis tab by removing it or adding it back; TabPages.Add appends it
            // as the last tab.
            if(tabControl1.TabPages.Contains(tabAnalysis))
            {
                tabControl1.TabPages.Remove(tabAnalysis);
            }
            else
            {
                tabControl1.TabPages.Add(tabAnalysis);
            }

        }

        private void fakeSectionListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check state is flipped and copied into fakeDebug in one assignment.
            fakeDebug = fakeSectionListToolStripMenuItem.Checked = !fakeSectionListToolStripMenuItem.Checked;
        }

        private void hierarchyViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripHierarchyButton_Click(sender, e);
        }

        private void traceUpdateGuidsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The option follows the item's Checked state, and the log level switches between
            // TRACE when tracing is on and ERROR when it is off.
            theBuilding.optionsTraceUpdateGuids = traceUpdateGuidsToolStripMenuItem.Checked;
            if (theBuilding.optionsTraceUpdateGuids)
            {
                BRIVIRENLogger.logLevel = BRIVIRENLogger.logLevels.TRACE;
            }
            else
            {
                BRIVIRENLogger.logLevel = BRIVIRENLogger.logLevels.ERROR;
            }
        }


        private void emailLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BRIVIRENLogger.emailLogFile();
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void forceSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the window to a fixed 960 by 540 size.
            this.Height = 540;
            this.Width = 960;
        }

        private void categorySuggestionsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checks every element-list item tagged with the suggested category. Items already
            // checked for other categories are left checked.
            Category category = categorySuggestions[categorySuggestionsListBox.SelectedIndex].category;
            foreach(ListViewItem item in ElementsListBox.Items)
            {
                if(category == item.Tag as Category)
                {
                    item.Checked = true;
                }
            }
        }

        private void MaterialSuggestionsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the suggested leaf triggers materialsTreeView_AfterSelect, which loads
            // that material's elements.
            materialsTreeView.SelectedNode = materialSuggestions[MaterialSuggestionsListBox.SelectedIndex].grandChild;
        }

        /// <summary>
        /// The DataSource is bound before the list is filled. Each group node without matrices
        /// gives an EMPTYGROUP entry, and each matrix that is neither saved nor notes gives an
        /// UNSAVEDMATRIX entry. The tree is read as prefix nodes holding group nodes holding matrix
        /// nodes tagged with their Matrix.
        /// </summary>
        private void updatePropertySuggestions()
        {
            propertySuggestions.Clear();
            PropertySuggestionsListBox.DataSource = propertySuggestions;

            foreach (TreeNode prefixNode in GroupTreeView.Nodes)
            {
                foreach (TreeNode groupNode in prefixNode.Nodes)
                {
                    if (groupNode.Nodes.Count == 0 )
                    {
                        propertySuggestions.Add(new EmptyGroupSuggestion(groupNode.ToString(), groupNode, EmptyGroupSuggestion.EMPTYGROUP));
                    }
                    else
                    {
                        foreach (TreeNode matrixNode in groupNode.Nodes)
                        {
                            Matrix m = matrixNode.Tag as Matrix;
                            if(!m.saved && !m.isNotes)
                                propertySuggestions.Add(new EmptyGroupSuggestion(m.Name, matrixNode, EmptyGroupSuggestion.UNSAVEDMATRIX));
                        }
                    }
                }
            }

        }

        private void PropertySuggestionsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a suggestion selects its group or matrix node in the group tree.
            GroupTreeView.SelectedNode = propertySuggestions[PropertySuggestionsListBox.SelectedIndex].groupTreeNode;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolStripProjectType_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only on explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
