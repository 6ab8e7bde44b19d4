/*
 * Handles editing, automatic grouping and keynote assignment for the type elements shown in
 * SelectionDataGrid, along with resize and small menu handlers of the main window. Double-clicks
 * and the edit button both go to EditSelectionDataGrid, which picks an editor dialog by property
 * kind and writes each answer back through UpdateSelectionValue to the TypeElement, its property
 * list, the grid cells and its group membership. Bulk tools walk theBuilding.categoryList:
 * grouping rows that share visible column values, mapping assembly codes to keynotes through
 * lookup files, building groups and mainline sections from those keynotes, and exporting
 * user-defined property changes as tab-separated lines. Changes mark theBuilding dirty and go
 * through theBuilding.groupList, which later display refreshes read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.IO;
using System.Security.Permissions;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace MProbe
{
    public partial class MProbeMainWindow : Form
    {
        /// <summary>
        /// Fits the properties list into the top panel of splitContainer3, below propertiesLabel,
        /// and stretches its first column to match.
        /// </summary>
        void PropertiesListBox_Resize(object sender, EventArgs e)
        {
            Graphics g = this.CreateGraphics();
            int dpi_x = (int)(g.DpiX);
            int dpi_y = (int)(g.DpiY);
            g.Dispose();
            // Width and height are the panel size less the list's own margins, and the height also
            // less the label, so the list never runs under the label.
            this.PropertiesListBox.Width = this.splitContainer3.Panel1.Width - this.PropertiesListBox.Margin.Left - this.PropertiesListBox.Margin.Right;
            this.PropertiesListBox.Height = this.splitContainer3.Panel1.Height - this.PropertiesListBox.Margin.Top - this.PropertiesListBox.Margin.Bottom - this.propertiesLabel.Height;
            // The first column gets the list width less 24 pixels, as conflictDataGridView_Resize
            // allows for a scrollbar, but never less than 50: a 60-pixel list gives 36, which is
            // raised to 50.
            if (this.PropertiesListBox.Columns.Count > 0)
                this.PropertiesListBox.Columns[0].Width = Math.Max(50, this.PropertiesListBox.Width - 24);
        }

        /// <summary>
        /// Same first-column rule as the properties list: width less 24, with a floor of 50 pixels,
        /// applied only once a column exists.
        /// </summary>
        void MatrixPropertiesCheckedListBox_Resize(object sender, EventArgs e)
        {
            if (this.MatrixPropertiesCheckedListBox.Columns.Count > 0)
                this.MatrixPropertiesCheckedListBox.Columns[0].Width = Math.Max(50, this.MatrixPropertiesCheckedListBox.Width - 24);
        }

        /// <summary>
        /// Same first-column rule for the groups list; a list with no columns yet is left alone.
        /// </summary>
        void GroupsListBox_Resize(object sender, EventArgs e)
        {
            if (this.GroupsListBox.Columns.Count > 0)
                this.GroupsListBox.Columns[0].Width = Math.Max(50, this.GroupsListBox.Width - 24);
        }

        /// <summary>
        /// Puts every row with no group into a group shared with all rows whose visible property
        /// columns from index 3 onward hold the same values. Rows are sorted by that value
        /// signature, a row whose signature matches the previous row joins that row's group, and a
        /// new group is created when the signature changes. The type element, grid cell and
        /// GroupsListBox are updated for each new member.
        /// </summary>
        private void toolStripAutoGroupTable_Click(object sender, EventArgs e)
        {
            // A group cell showing this display text counts as having no group, the same as an
            // empty cell.
            string undefinedStr = BRIVIRENLogger.getString("display_unassigned");
            string[] columns = new string[SelectionDataGrid.RowCount];
            string[] groups = new string[SelectionDataGrid.RowCount];
            int[] rowOrder = new int[SelectionDataGrid.RowCount];
            int i, j;
            int grpnum = 0;
            // Builds one signature per row by joining the visible cells from column 3 on, each
            // preceded by "~", so hidden columns never split rows apart; rowOrder keeps the
            // original row index as the arrays are reordered.
            for (i = 0; i < SelectionDataGrid.RowCount; i++)
            {
                DataGridViewRow row = SelectionDataGrid.Rows[i];
                string colstr = "";
                for (j = 3; j < SelectionDataGrid.ColumnCount; j++)
                {
                    if (SelectionDataGrid.Columns[j].Visible)
                        colstr += "~" + row.Cells[j].Value?.ToString();
                }
                columns[i] = colstr;
                // Column 1 holds the group name and column 2 the type code read later; a null cell
                // becomes an empty string.
                string g = row.Cells[1].Value?.ToString() ?? "";
                groups[i] = g == undefinedStr ? "" : row.Cells[1].Value?.ToString() ?? "";
                rowOrder[i] = i;
            }
            // Exchange sort with three parallel arrays swapped together: signatures end up
            // ascending, and for equal signatures the group names descend, so a row that already
            // has a group comes before blank rows with that signature and the blanks join it.
            // Example: ("~A","Walls"), ("~A",""), ("~B","") leaves row two in Walls and gives row
            // three a new group.
            for (i = 0; i < rowOrder.Length; i++ )
            {
                for (j = i + 1; j < rowOrder.Length; j++)
                {
                    if ((String.Compare(columns[i],columns[j]) > 0)
                        || (String.Compare(columns[i], columns[j]) == 0 && String.Compare(groups[i],groups[j]) < 0))
                    {// sort in descending order - non-blanks will come to top, so they will be the guide
                        string strtemp = columns[i];
                        columns[i] = columns[j];
                        columns[j] = strtemp;
                        strtemp = groups[i];
                        groups[i] = groups[j];
                        groups[j] = strtemp;
                        int btemp = rowOrder[i];
                        rowOrder[i] = rowOrder[j];
                        rowOrder[j] = btemp;
                    }
                }
            }
            // Scratch group used only to look up type elements by their code; it is never added to
            // theBuilding.groupList.
            Group gtemp = new Group(theBuilding, "temp");
            for (i = 0; i < rowOrder.Length; i++)
            {
                if(groups[i].Length==0)
                {// empty group name - need to create a group
                    if(i==0 || String.Compare(columns[i],columns[i-1])!=0)
                    {// first one or not same as previous: need new group
                        // The new group is named after the row's own type, as "category text: type
                        // name", found through the type code in column 2.
                        string tempCode = (string)SelectionDataGrid.Rows[rowOrder[i]].Cells[2].Value;
                        TypeElement tempTe = gtemp.getTypeElement(tempCode);
                        Category tempCat = theBuilding.FindCategory(tempTe);
                        string catname = tempCat.getDisplayText(Building.language) + ": " + tempTe.name;
                        // If the name is taken, a counter suffix is tried until a free key turns
                        // up: "Walls: Basic" becomes "Walls: Basic-1", then "Walls: Basic-2".
                        string testname = catname;
                        int cntname = 0;
                        while (theBuilding.groupList.ContainsKey(testname))
                        {
                            cntname++;
                            testname = catname + "-" + cntname.ToString();
                        }
                        // The group is registered in groupList, tied to the type's category and
                        // given this type, and the grid cell and groups list show its name at
                        // once.
                        Group newGroup = new Group(theBuilding, testname);
                        newGroup.associateWithCategory = tempCat.ToString();
                        theBuilding.groupList.Add(testname, newGroup);
                        newGroup.addTypeElement(tempTe);
                        tempTe.belongsToGroup = testname;
                        SelectionDataGrid.Rows[rowOrder[i]].Cells[1].Value = testname;
                        GroupsListBox.Items.Add(testname);
                        // Storing the name here lets the next row with the same signature find
                        // this group through groups[i - 1].
                        groups[i] = testname;
                    }
                    else if(i>0 && String.Compare(columns[i],columns[i-1])==0)
                    {
                        // The previous row's group name must be a key in groupList, either from a
                        // pre-existing assignment or from a group made a step earlier.
                        Group theGroup = theBuilding.groupList[groups[i - 1]];
                        string tempCode = (string)SelectionDataGrid.Rows[rowOrder[i]].Cells[2].Value;
                        TypeElement tempTe = gtemp.getTypeElement(tempCode);
                        theGroup.addTypeElement(tempTe);
                        tempTe.belongsToGroup = groups[i-1];
                        SelectionDataGrid.Rows[rowOrder[i]].Cells[1].Value = groups[i - 1];
                        groups[i] = groups[i - 1];
                    }
                }
            }
            // Marks the model changed and refreshes toolbar state and the element list so the new
            // groups appear.
            theBuilding.setDirty(true);
            checkToolstrip();
            updateElementListBox();
        }

        /// <summary>
        /// Switching tabs changes which toolbar actions apply, so their state is recomputed.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            checkToolstrip();
        }

        /// <summary>
        /// Shows the about box as a modal dialog, giving it a reference back to this window.
        /// </summary>
        private void aboutModelProbeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MProbeAboutBox theBox = new MProbeAboutBox())
            {
                theBox.mainWindow = this;
                theBox.ShowDialog();
                theBox.Dispose();
            }
        }

        /// <summary>
        /// Loads the names of properties that may not be edited, one per line of the file, on first
        /// use only; later calls reuse the set while it is non-empty.
        /// </summary>
        void LoadProhibitedEditProperties()
        {
            if (prohibitedEditProperties.Count == 0)
            {
                // CreatorModified turns the base file name into the path actually read; the same
                // helper picks every lookup file in this class.
                using (StreamReader sr = new StreamReader(CreatorModified(fileProhibitedProperties)))
                {
                    string s;
                    while ((s = sr.ReadLine()) != null)
                    {
                        prohibitedEditProperties.Add(s);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first grid column whose header text equals the name, or -1 when
        /// no header matches.
        /// </summary>
        int findSelectionColumn(string colname)
        {
            for (int j = 0; j < SelectionDataGrid.Columns.Count; j++)
            {
                if (SelectionDataGrid.Columns[j].HeaderText == colname)
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// Double-clicking edits only the clicked cell, so no other rows are passed.
        /// </summary>
        private void SelectionDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditSelectionDataGrid(e.RowIndex, null, e.ColumnIndex);
        }

        /// <summary>
        /// Edits one property column for the top row and applies the same answer to every row in
        /// otherrows. Edit rules are checked first, then an editor dialog is chosen: a yes/no
        /// choice for boolean values, a code tree for paired code-and-title properties, a list of
        /// groups for the group column, or free text otherwise. On OK each answer goes through
        /// UpdateSelectionValue.
        /// </summary>
        void EditSelectionDataGrid(int toprow, List<int> otherrows, int col)
        {
            // Header clicks give a row index of -1, and column 0 is never editable.
            if (col <= 0 || toprow < 0)
                return;
            // Each property cell keeps its property object in Tag and each row keeps its
            // TypeElement in Tag; property2 is filled in only for paired properties.
            property theProperty = (property)SelectionDataGrid.Rows[toprow].Cells[col].Tag, property2 = null;
            int col1 = 0, col2 = 0;
            TypeElement te = (TypeElement)SelectionDataGrid.Rows[toprow].Tag;
            string propertyname = SelectionDataGrid.Columns[col].HeaderText;
            string property2name="";
            bool boolProp = false;
            // The checks below run only when the cell's Tag holds a property.
            if (theProperty != null)
            {
                // An undefined or varied cell has no value of its own, so the kind is taken from
                // the whole column: any row holding a measure marks this property as a measure,
                // and any row holding .T. or .F. makes the edit boolean.
                if (theProperty.value == BRIVIRENLogger.getString("display_undefined") || theProperty.value == BRIVIRENLogger.getString("display_varied"))
                {
                    foreach (DataGridViewRow row in SelectionDataGrid.Rows)
                    {
                        property tmpProp = (property)row.Cells[col].Tag;
                        if (tmpProp.isMeasure == true)
                            theProperty.isMeasure = true;
                        if (tmpProp.value == ".T." || tmpProp.value == ".F.")
                            boolProp = true;
                    }
                }
                else if (theProperty.value == ".T." || theProperty.value == ".F.")
                    boolProp = true;
                // Columns below index 3 hold fixed fields and are refused here.
                if (col < 3)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_columnNotAllowed"));
                    return;
                }
                // A type with no instances in usedByTag has nothing to apply an edit to.
                if (te.usedByTag.Count <= 0)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_noInstances"));
                    return;
                }
                // Measured values are refused; otherwise the edit must pass the prohibited-name
                // list and, for varied values, a confirmation that all rows will receive one
                // value.
                if (theProperty.isMeasure == true)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_noMeasures"));
                    return;
                }
                else
                {
                    // The list is loaded on demand so the file is read only when an edit is first
                    // tried.
                    LoadProhibitedEditProperties();
                    if (prohibitedEditProperties.Contains(propertyname))
                    {
                        MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_prohibitedProperty"));
                        return;
                    }
                    
                    // Answering anything but Yes leaves the varied values unchanged.
                    if (theProperty.value == BRIVIRENLogger.getString("display_varied"))
                    {
                        if (MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_varied"), BRIVIRENLogger.getString("warning"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    }
                }
            }
            // The dialog is titled with the column header; edres stays Cancel unless a branch
            // below shows the dialog and the user presses OK.
            PropertyEditor thePropertyEditor = new PropertyEditor(propertyname);
            thePropertyEditor.mainWindow = this;
            string propertyanswer = "", property2answer = "";
            DialogResult edres = DialogResult.Cancel;
            // The literals .T. and .F. stand for true and false, so the editor offers just those
            // two choices.
            if (boolProp)
            {// if we decide to make this more generic (e.g. integers, floats), need a few extra pieces here
                col1 = col;
                thePropertyEditor.setBool(theProperty.value);
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                    propertyanswer = thePropertyEditor.getBool();
            }
            else if (propertyname == theBuilding.KeyPropertyValue("Assembly Code") || propertyname == theBuilding.KeyPropertyValue("Assembly Description"))
            {
                // Editing either Assembly Code or Assembly Description edits both: the name is set
                // to the code column, both columns are found by header, and the code and its
                // description come from the chosen tree node.
                propertyname = theBuilding.KeyPropertyValue("Assembly Code");
                property2name = theBuilding.KeyPropertyValue("Assembly Description");
                col1 = findSelectionColumn(propertyname);
                col2 = findSelectionColumn(property2name);
                theProperty = (property)SelectionDataGrid.Rows[toprow].Cells[col1].Tag;
                property2 = (property)SelectionDataGrid.Rows[toprow].Cells[col2].Tag;
                // The tree is built from the mapping file with the current code preselected; the
                // same pattern is used for the OmniClass and keynote trees.
                thePropertyEditor.setTreeByIndex(CreatorModified(fileUniformatMap), 0, 4, 5, theProperty.getValue());
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                {
                    propertyanswer = thePropertyEditor.getTreeKey();
                    property2answer = thePropertyEditor.getTreeValue();
                }
            }
            
            else if (propertyname == theBuilding.KeyPropertyValue("OmniClass Number") || propertyname == theBuilding.KeyPropertyValue("OmniClass Title"))
            {
                // OmniClass Number and Title form another pair, filled from the taxonomy file with
                // the number as key and the title as value.
                propertyname = theBuilding.KeyPropertyValue("OmniClass Number");
                property2name = theBuilding.KeyPropertyValue("OmniClass Title");
                col1 = findSelectionColumn(propertyname);
                col2 = findSelectionColumn(property2name);
                theProperty = (property)SelectionDataGrid.Rows[toprow].Cells[col1].Tag;
                property2 = (property)SelectionDataGrid.Rows[toprow].Cells[col2].Tag;
                thePropertyEditor.setTreeByIndex(CreatorModified(fileOmniClassTaxonomy), 0, 1, 2, theProperty.getValue());
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                {
                    propertyanswer = thePropertyEditor.getTreeKey();
                    property2answer = thePropertyEditor.getTreeValue();
                }
            }
            else if (propertyname == theBuilding.KeyPropertyValue("Keynote") || propertyname == theBuilding.KeyPropertyValue("Keynote Title"))
            {
                // Keynote and Keynote Title form a pair too, with the tree read from the
                // MasterFormat or UniFormat file to match the project format option.
                propertyname = theBuilding.KeyPropertyValue("Keynote");
                property2name = theBuilding.KeyPropertyValue("Keynote Title");
                col1 = findSelectionColumn(propertyname);
                col2 = findSelectionColumn(property2name);
                theProperty = (property)SelectionDataGrid.Rows[toprow].Cells[col1].Tag;
                property2 = (property)SelectionDataGrid.Rows[toprow].Cells[col2].Tag;
                // setTreeByParent is used here instead of the index form used for the other two
                // pairs.
                if (theBuilding.optionMasterFormat == true)
                    thePropertyEditor.setTreeByParent(CreatorModified(fileMasterFormat), 0, 1, 2, theProperty.getValue());
                else
                    thePropertyEditor.setTreeByParent(CreatorModified(fileUniFormat), 0, 1, 2, theProperty.getValue());
                thePropertyEditor.setSectionQuestion(theBuilding);
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                {
                    // Keynote answers are read with ':' passed as the separator for key and value.
                    propertyanswer = thePropertyEditor.getTreeKey(':');
                    property2answer = thePropertyEditor.getTreeValue(':');
                    if(thePropertyEditor.getSectionQuestion())// add to mainline if that option is checked
                    {
                        // The chosen keynote alone is offered to the mainline as a one-item
                        // section list, together with codenum.
                        SectionList mainline = new SectionList();
                        mainline.items.Add(new SectionItem(propertyanswer,property2answer));
                        mainline.suggest(codenum);
                        // Auto-save runs only with that option on and only when the model has
                        // unsaved changes.
                        if(theBuilding.optionAutoSaveModel==true && theBuilding.isdirty()==true)
                            saveToolStripMenuItem_Click(null, null);
                    }
                }
            }
            else if (col == groupCol)
            {
                // The group column offers every existing group name, with the name shown in the
                // cell preselected.
                col1 = col;
                List<string> grpList = new List<string>();
                foreach (KeyValuePair<string, Group> kv in theBuilding.groupList)
                    grpList.Add(kv.Key);
                // FormattedValue is read so the preselection matches the text the user sees in the
                // cell.
                string curStr = SelectionDataGrid.Rows[toprow].Cells[col].FormattedValue.ToString();
                thePropertyEditor.setList(grpList, curStr);
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                    propertyanswer = thePropertyEditor.getListValue();
            }
            else if (col != nameCol && col != guidCol)
            {
                // All other columns except name and GUID get a free-text editor with the current
                // value.
                col1 = col;
                thePropertyEditor.setString(theProperty.getValue());
                if ((edres = thePropertyEditor.ShowDialog()) == DialogResult.OK)
                    propertyanswer = thePropertyEditor.getString();
            }
            // The top row is updated first; a paired property writes its second column only when
            // col2 was set above.
            if (edres == DialogResult.OK)
            {
                UpdateSelectionValue(te, theProperty, propertyname, propertyanswer, toprow, col1);
                if (col2 > 0)
                    UpdateSelectionValue(te, property2, property2name, property2answer, toprow, col2);
                // Every other selected row gets the same answer, reading its own TypeElement and
                // property from the row and cell tags.
                if (otherrows != null)
                {
                    foreach (int rownum in otherrows)
                    {
                        te = (TypeElement)SelectionDataGrid.Rows[rownum].Tag;
                        UpdateSelectionValue(te, (property)SelectionDataGrid.Rows[rownum].Cells[col1].Tag, propertyname, propertyanswer, rownum, col1);
                        if (col2 > 0)
                            UpdateSelectionValue(te, (property)SelectionDataGrid.Rows[rownum].Cells[col2].Tag, property2name, property2answer, rownum, col2);
                    }
                }
            }
            // A group change alters the group display, so the view is rebuilt.
            if (col1 == groupCol)
                resetDisplay();
            // Property names containing "material", in any case, may affect the materials view, so
            // it is reloaded.
            if (propertyname.ToLower().IndexOf("material") >= 0 || property2name.ToLower().IndexOf("material") >= 0)
                loadMaterialsView();
            thePropertyEditor.Dispose();
        }

        /// <summary>
        /// Writes one answer to one grid cell. Property columns above groupCol store the answer as
        /// the property's user value, add the property to the type if its list lacks that name,
        /// refresh cell text and colour, and mark every matrix in the type's group unsaved. The
        /// group column moves the type from its old group into the group named by the answer.
        /// </summary>
        void UpdateSelectionValue(TypeElement t, property p, string pname, string ans, int row, int col)
        {
            // Columns below groupCol are neither property nor group columns and are left
            // unchanged.
            if (col > groupCol)
            {
                p.setUserValue(ans);
                // Adding the property lets a value shown for the type but not yet in its own list
                // persist under the column's name.
                if (t.propertylist.ContainsKey(pname) == false)
                    t.propertylist.Add(pname, p);
                // getValue and getColor give the displayed value and colour after the user value
                // is set, so the cell matches the stored property.
                SelectionDataGrid.Rows[row].Cells[col].Value = p.getValue();
                SelectionDataGrid.Rows[row].Cells[col].Style.ForeColor = p.getColor();
                // Matrices of the type's group were built from old values and are flagged unsaved;
                // a type with no group has none to flag.
                Group grp = theBuilding.findGroupByTypeElement(t);
                if (grp != null)
                {
                    foreach (Matrix m in grp.matrixList)
                        m.saved = false;
                }
                setTheBuildingDirty(true);
            }
            // The answer must be a key in groupList; an empty belongsToGroup means the type had no
            // group to leave.
            if (col == groupCol)
            {
                if (t.belongsToGroup.Length != 0)
                    theBuilding.groupList[t.belongsToGroup].removeTypeElement(t);
                t.belongsToGroup = ans;
                theBuilding.groupList[ans].addTypeElement(t);
                SelectionDataGrid.Rows[row].Cells[col].Value = ans;
            }
        }

        /// <summary>
        /// Writes every user-defined property of every type to a tab-separated text file in the
        /// format of the model's creator. Revit and Archicad each have a line writer; for any other
        /// creator the file is created but nothing is written.
        /// </summary>
        private void exportChangesToRevitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file name defaults to the project name with a .txt extension.
            saveFileDialog1.FileName = Path.ChangeExtension(theProject, ".txt");
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files|*.*";
            saveFileDialog1.FilterIndex = 0;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (new BRIVIRENWaitCursor())
                {
                    // File.OpenWrite does not truncate an existing file, so the old file is
                    // deleted first to keep a shorter export from leaving stale text at its end.
                    if (File.Exists(saveFileDialog1.FileName))
                        File.Delete(saveFileDialog1.FileName);
                    using (StreamWriter sw = new StreamWriter(File.OpenWrite(saveFileDialog1.FileName)))
                    foreach (Category c in theBuilding.categoryList)
                    {
                        foreach (TypeElement t in c.typesList)
                        {
                            foreach (KeyValuePair<string, property> kv in t.propertylist)
                            {
                                // Only properties the user edited are exported, and each type goes
                                // through the creator's line writer.
                                if (kv.Value.state == property.propertyState.userdefined)
                                {
                                    if (theBuilding.Creator == Building.modelCreator.Revit)
                                        exportRevitLine(sw, t, kv.Key, kv.Value);
                                    else if (theBuilding.Creator == Building.modelCreator.Archicad)
                                        exportArchiCadLine(sw, t, kv.Key, kv.Value);
                                }
                            }
                        }
                    }
                }
            }
            saveFileDialog1.Dispose();
        }
        /// <summary>
        /// Writes one line per instance ID in usedByTag: ID, property name, original value and user
        /// value, separated by tabs.
        /// </summary>
        void exportRevitLine(StreamWriter sw, TypeElement te, string name, property p)
        {
            if (name != theBuilding.KeyPropertyValue("Assembly Description") && name != theBuilding.KeyPropertyValue("Keynote Title"))
            {// need to filter out secondary properties that Revit creates for each edited property
                // Everything from the first '[' on is dropped from the name, so "Fire Rating[2]"
                // is written as "Fire Rating".
                string export_name = name;
                if (export_name.IndexOf('[') >= 0)
                    export_name = export_name.Substring(0, export_name.IndexOf('['));
                foreach(string id in te.usedByTag)
                    sw.WriteLine(id + '\t' + export_name + '\t' + p.value + '\t' + p.uservalue);
            }
        }

        /// <summary>
        /// Writes Archicad lines: attribute properties go once per element, keyed by the element's
        /// global ID, and other properties go once per instance ID in usedByTag, with the paired
        /// title appended for codes.
        /// </summary>
        void exportArchiCadLine(StreamWriter sw, TypeElement te, string name, property p)
        {
            string export_name = name;
            // Attributes are written for each IfcElement in te.elements rather than for the
            // usedByTag IDs.
            if (p.isAttribute)
            {
                foreach (IfcElement ifce in te.elements)
                    sw.WriteLine(ifce.globalID + '\t' + export_name + '\t' + p.value + '\t' + p.uservalue);
            }
            else if (name != theBuilding.KeyPropertyValue("Assembly Description") && name != theBuilding.KeyPropertyValue("Keynote Title"))
            {// need to filter out secondary properties that Revit creates for each edited property
                // For an Assembly Code or Keynote line the type's current description or title is
                // added in braces after the user value, as in "B2010{Exterior Walls}"; other
                // properties get nothing added.
                string export2_name = "";
                if (name == theBuilding.KeyPropertyValue("Assembly Code"))
                    export2_name = "{" + te.getProperty(theBuilding.KeyPropertyValue("Assembly Description")).getValue() + "}";
                else if (name == theBuilding.KeyPropertyValue("Keynote"))
                    export2_name = "{" + te.getProperty(theBuilding.KeyPropertyValue("Keynote Title")).getValue() + "}";
                foreach (string id in te.usedByTag)
                    sw.WriteLine(id + '\t' + export_name + '\t' + p.value + '\t' + p.uservalue + export2_name);
            }
        }

        /// <summary>
        /// Edits a multi-cell selection in one pass, as long as every selected cell lies in the
        /// same column.
        /// </summary>
        private void toolStripEditButton_Click(object sender, EventArgs e)
        {
            if (this.SelectionDataGrid.SelectedCells.Count == 0)
                return;
            List<int> rowlist = new List<int>();
            // The first cell in SelectedCells gives the row shown in the editor and the column;
            // the rows of the others are collected as further targets.
            int toprow = this.SelectionDataGrid.SelectedCells[0].RowIndex;
            int col = this.SelectionDataGrid.SelectedCells[0].ColumnIndex;
            // Any cell outside that column cancels the whole edit with a message.
            for(int i=1; i<this.SelectionDataGrid.SelectedCells.Count; i++)
            {
                if(this.SelectionDataGrid.SelectedCells[i].ColumnIndex != col)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_edit_oneColumn"));
                    return;
                }
                rowlist.Add(this.SelectionDataGrid.SelectedCells[i].RowIndex);
            }
            EditSelectionDataGrid(toprow, rowlist, col);
        }

        /// <summary>
        /// Opens the modal properties form for the current building.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PropertiesForm thePropertiesForm = new PropertiesForm(theBuilding);
            thePropertiesForm.mainWindow = this;
            thePropertiesForm.ShowDialog();
            thePropertiesForm.Dispose();
        }

        /// <summary>
        /// The toolbar button always asks for options before assigning keynotes.
        /// </summary>
        private void toolStripKeyCodeButton_Click(object sender, EventArgs e)
        {
            autoAssignSections(1);
        }

        /// <summary>
        /// Assigns keynotes to type elements from their assembly codes. A dialog value of 0 skips
        /// the options dialog; any other value shows it and cancelling stops everything. With
        /// mapping on, three lookup files are read and each type's code is mapped to a keynote and
        /// title; afterwards keynotes may be copied to sub-components, groups formed and sections
        /// suggested, depending on building options.
        /// </summary>
        public void autoAssignSections(int dialog)
        {
            if (dialog != 0)
            {
                MapUtoMFormatOptions thedlg = new MapUtoMFormatOptions(theBuilding);
                thedlg.mainWindow = this;
                if (thedlg.ShowDialog() == DialogResult.Cancel)
                {
                    thedlg.Dispose();
                    return;
                }
                thedlg.Dispose();
            }

            // The keynote and title property names come from the building's key property table, as
            // do the assembly code names used below.
            string fieldName = theBuilding.KeyPropertyValue("Keynote");
            string titlefield = theBuilding.KeyPropertyValue("Keynote Title");
            // The format abbreviation becomes part of automatic group names, such as "MF 04 20
            // 00".
            string formatabbrev = theBuilding.optionMasterFormat ? "MF" : "UF";
            // optionMappingScope 0 turns mapping off, 1 fills only empty keynotes, and 2 also
            // overwrites or clears existing ones.
            if (theBuilding.optionMappingScope > 0)
            {
                Dictionary<string, string> keyCodeDict = new Dictionary<string, string>();
                Dictionary<string, string> usKeyDict = new Dictionary<string, string>();
                Dictionary<string, string> abbrevDict = new Dictionary<string, string>();
                Dictionary<string, string> sectionDict = new Dictionary<string, string>();
                try
                {
                    // Each mapping row is split on tabs: column 0 is the assembly code, column 1
                    // the UniFormat key, and columns 2 and 3 the MasterFormat keys and their
                    // material types, kept together as one tab-joined value.
                    using (StreamReader sr = new StreamReader(CreatorModified(fileUniformatMap)))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] tokens = line.Split('\t');
                            // A mapping row needs four columns, since tokens[3] is read.
                            // Dictionary.Add throws on a duplicate code, which aborts loading with
                            // the missing-file message.
                            if (tokens.Length > 3)
                            {
                                usKeyDict.Add(tokens[0], tokens[1]);
                                keyCodeDict.Add(tokens[0], tokens[2] + "\t" + tokens[3]);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile",fileUniformatMap,exc.ToString()));
                    return;
                }
                try
                {
                    // Each abbreviation line is "name:alternatives", with the alternatives
                    // separated by commas; a duplicate name throws and aborts with the
                    // missing-file message.
                    using (StreamReader sr = new StreamReader(CreatorModified(fileMaterialAbbreviations)))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // A line without ':' is skipped.
                            string[] tokens = line.Split(':');
                            if (tokens.Length > 1)
                                abbrevDict.Add(tokens[0], tokens[1]);
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile", fileMaterialAbbreviations, exc.ToString()));
                    return;
                }
                // The section file maps a keynote to its title, tab-separated, from the file
                // matching the project format; duplicate keys also abort the load.
                string formatfile = (theBuilding.optionMasterFormat) ? CreatorModified(fileMasterFormat) : CreatorModified(fileUniFormat);
                try
                {
                    using (StreamReader sr = new StreamReader(formatfile))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] tokens = line.Split('\t');
                            if (tokens.Length > 1)
                                sectionDict.Add(tokens[0], tokens[1]);
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile", formatfile, exc.ToString()));
                    return;
                }

                // Every type of every category is visited; a type with an empty property list is
                // filled from its category first so property lookups find entries.
                foreach (Category c in theBuilding.categoryList)
                {
                    foreach (TypeElement t in c.typesList)
                    {// get list of matched components
                        if (t.propertylist.Count == 0)
                            c.FindProperties(theBuilding, theBuilding.optionCommonPropertiesOnly);  // fill in a fake property list, so it doesn't come up empty
                        // The assembly code is taken from "Assembly Code", and when that is empty,
                        // from "Assembly Code2".
                        string usformatNum = t.getProperty(theBuilding.KeyPropertyValue("Assembly Code")).getValue();
                        if (usformatNum.Length == 0)
                            usformatNum = t.getProperty(theBuilding.KeyPropertyValue("Assembly Code2")).getValue();
                        // Material words plus "commercial" or "residential" form the text that key
                        // material types are matched against, so a key can be chosen by project
                        // use as well as by material.
                        string mappingString = t.getMaterialsAsString() + (theBuilding.optionCommerical ? " commercial" : " residential");
                        if (usformatNum.Length > 0)
                        {
                            // Assembly codes missing from the mapping file leave the type
                            // unchanged.
                            if (keyCodeDict.ContainsKey(usformatNum))
                            {
                                property prop1 = t.getProperty(fieldName);
                                // A type with a keynote is skipped unless scope 2 allows replacing
                                // it.
                                if (prop1.getValue().Length == 0 || theBuilding.optionMappingScope == 2)// no key there yet, or one key there already and will be removing it
                                {
                                    // MasterFormat gives two tokens, keys and material types;
                                    // UniFormat gives one token, the UniFormat key.
                                    string[] tokens;
                                    if (theBuilding.optionMasterFormat == true)
                                        tokens = keyCodeDict[usformatNum].Split('\t');
                                    else
                                        tokens = usKeyDict[usformatNum].Split('\t');
                                    // An empty key either leaves the type alone or, with scope 2,
                                    // clears its keynote.
                                    if (tokens[0].Length > 0)
                                    {
                                        // A comma list holds several candidate keys, each paired
                                        // by position with a material type, so the material list
                                        // must not be longer than the key list.
                                        if (tokens[0].IndexOf(',') > 0)
                                        {
                                            string[] keyCodes = tokens[0].Trim('"').Split(',');
                                            trimAll(ref keyCodes);
                                            // A UniFormat key has no material list, so the full list is kept.
                                            string[] keyMaterialTypes = tokens.Length > 1 ? tokens[1].Trim('"').Split(',') : new string[0];
                                            trimAll(ref keyMaterialTypes);
                                            // The material text is lowercased and split on spaces,
                                            // so a material type matches only as a whole lowercase
                                            // word.
                                            List<string> materialList = new List<string>(mappingString.ToLower().Split(' '));
                                            string matAbbrevFits = "";
                                            // A key is kept when its material appears directly or
                                            // through any alternative from the abbreviation file.
                                            // Example: keys "04 20 00, 03 30 00" with types
                                            // "masonry, concrete" and materials "concrete slab"
                                            // keep only "03 30 00".
                                            for (int i = 0; i < keyMaterialTypes.Length; i++)
                                            {
                                                if (materialList.Contains(keyMaterialTypes[i]))
                                                    matAbbrevFits += (matAbbrevFits.Length > 0 ? "," : "") + keyCodes[i].Trim();
                                                else if (abbrevDict.ContainsKey(keyMaterialTypes[i]))
                                                {
                                                    string[] alternativeMaterialTypes = abbrevDict[keyMaterialTypes[i]].Split(',');
                                                    foreach (string al in alternativeMaterialTypes)
                                                    {
                                                        if (materialList.Contains(al))
                                                        {
                                                            matAbbrevFits += (matAbbrevFits.Length > 0 ? "," : "") + keyCodes[i].Trim();
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // When no material matches, the whole original key
                                            // list is stored unchanged.
                                            prop1.setUserValue(matAbbrevFits.Length > 0 ? matAbbrevFits : tokens[0]);
                                            string title2value = "";
                                            // The title is looked up with the final keynote string
                                            // as the key; a keynote without an entry gets an empty
                                            // title.
                                            if (sectionDict.ContainsKey(prop1.getValue()))
                                                title2value = sectionDict[prop1.getValue()];
                                            // A keynote property missing from the type's list is
                                            // added under the Keynote name; the title is added as
                                            // a new property or has its user value replaced.
                                            if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote")) == false)
                                                t.propertylist.Add(theBuilding.KeyPropertyValue("Keynote"), prop1);
                                            if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote Title")) == false)
                                                t.propertylist.Add(theBuilding.KeyPropertyValue("Keynote Title"), new property(title2value, "", property.propertyState.added, false));
                                            else
                                                t.propertylist[theBuilding.KeyPropertyValue("Keynote Title")].setUserValue(title2value);
                                            theBuilding.setDirty(true);
                                            theBuilding.displayRefreshNeeded = true;
                                        }
                                        else
                                        {
                                            // A single key is trimmed and stored, then the title
                                            // is set the same way as for a comma list.
                                            prop1.setUserValue(tokens[0].Trim());
                                            string title2value = "";
                                            if (sectionDict.ContainsKey(prop1.getValue()))
                                                title2value = sectionDict[prop1.getValue()];

                                            if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote")) == false)
                                                t.propertylist.Add(theBuilding.KeyPropertyValue("Keynote"), prop1);
                                            if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote Title")) == false)
                                                t.propertylist.Add(theBuilding.KeyPropertyValue("Keynote Title"), new property(title2value, "", property.propertyState.added, false));
                                            else
                                                t.propertylist[theBuilding.KeyPropertyValue("Keynote Title")].setUserValue(title2value);
                                            theBuilding.setDirty(true);
                                            theBuilding.displayRefreshNeeded = true;
                                        }
                                    }
                                    else if (prop1.getValue().Length > 0 && theBuilding.optionMappingScope == 2)// only wipe out preexisting if mapping scope is set to include overwrites
                                    {
                                        prop1.setUserValue("");
                                    }
                                }
                            }
                        }
                        else
                        {// key code is empty because could not find any identifier
                            // No assembly code means there is nothing to map, but scope 2 still
                            // clears a keynote that does not look valid for the format.
                            property prop1 = t.getProperty(fieldName);
                            if (prop1.getValue().Length != 0 && theBuilding.optionMappingScope == 2)// one key there already and will be removing it if it's bogus
                            {
                                string kc = prop1.getValue();
                                // For MasterFormat the spaces are removed and the rest must parse
                                // as a whole number: "04 20 00" becomes "042000" and is kept,
                                // while "Brick" is cleared.
                                if (theBuilding.optionMasterFormat)
                                {// try to remove periods or dashes before checking for numeric
                                    kc = kc.Replace(" ", "");
                                    long kcLong;
                                    if (!long.TryParse(kc, out kcLong))
                                        prop1.setUserValue("");
                                }
                                else
                                {
                                    // For UniFormat the first character must be a capital letter A
                                    // to G, so "B2010" is kept and "X100" cleared.
                                    if (kc[0] < 'A' || kc[0] > 'G')
                                        prop1.setUserValue("");
                                }
                            }
                        }
                    }// typeelements
                }// categories
            }
            else// we're not doing mapping, but may want to add empty properties to cover all element types of the same category
            {
                // With mapping off, types still get property lists filled from their category so
                // later steps can read them.
                foreach (Category c in theBuilding.categoryList)
                {
                    foreach (TypeElement t in c.typesList)
                    {
                        if (t.propertylist.Count == 0)
                            c.FindProperties(theBuilding, theBuilding.optionCommonPropertiesOnly);  // fill in a fake property list, so it doesn't come up empty
                    }
                }
            }
            // Types with children copy their keynote and title to every child, creating added
            // properties or replacing the child's user values; a parent with an empty keynote
            // passes nothing down.
            if (theBuilding.optionsAssignSubComponents == true)
            {
                foreach (Category c in theBuilding.categoryList)
                {
                    foreach(TypeElement te in c.typesList)
                    {
                        if(te.hasChildren())
                        {
                            // A missing title property on the parent passes an empty title.
                            property prop1 = te.getProperty(theBuilding.KeyPropertyValue("Keynote"));
                            if (prop1 != null)
                            {
                                if (prop1.getValue().Length > 0)
                                {
                                    string prop1value = prop1.getValue();
                                    string prop2value = "";
                                    property prop2 = te.getProperty(theBuilding.KeyPropertyValue("Keynote Title"));
                                    if(prop2!=null)
                                    {
                                        prop2value = prop2.getValue();
                                    }
                                    // prop1 and prop2 are reused for each child's own properties
                                    // once the parent's values are stored in prop1value and
                                    // prop2value.
                                    foreach (TypeElement t1 in te.getChildren())
                                    {
                                        prop1 = t1.getProperty(theBuilding.KeyPropertyValue("Keynote"));
                                        if(prop1 == null)
                                        {
                                            prop1 = new property(prop1value, "", property.propertyState.added, false);
                                            t1.propertylist.Add(theBuilding.KeyPropertyValue("Keynote"), prop1);
                                        }
                                        else
                                        {
                                            prop1.setUserValue(prop1value);
                                        }
                                        prop2 = t1.getProperty(theBuilding.KeyPropertyValue("Keynote Title"));
                                        if (prop2 == null)
                                        {
                                            prop2 = new property(prop2value, "", property.propertyState.added, false);
                                            t1.propertylist.Add(theBuilding.KeyPropertyValue("Keynote Title"), prop2);
                                        }
                                        else
                                        {
                                            prop2.setUserValue(prop2value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Group assignment and section suggestion both read the keynotes set above, so they
            // must run after mapping.
            if (theBuilding.optionAutoAssignGroups == true)
                autoAssignGroupsByKeynote(fieldName, formatabbrev);
            if (theBuilding.optionsAutoAddSections == true)
                suggestSectionsToMainline(fieldName, titlefield);
            // The refresh flag is set by the mapping and grouping steps; only the view of the
            // visible tab is rebuilt, and the flag is cleared first.
            if (theBuilding.displayRefreshNeeded)
            {
                theBuilding.displayRefreshNeeded = false;
                if(tabControl1.SelectedTab == tabGroups)
                    resetDisplay();
                else if (tabControl1.SelectedTab == tabProperties)
                    rebuildGroupTree();
                checkToolstrip();
            }
        }

        /// <summary>
        /// Trims whitespace from each entry in place; the array itself is changed, so the reference
        /// could also be passed by value.
        /// </summary>
        void trimAll(ref string[] lst)
        {
            for (int s = 0; s < lst.Length; s++)
                lst[s] = lst[s].Trim();
        }

        /// <summary>
        /// Places each type that has a single keynote into a group named from that keynote,
        /// creating the group when needed. With group by type on, the category text comes first:
        /// category "Walls", MasterFormat and keynote "04 20 00" give "Walls MF 04 20 00",
        /// otherwise "MF 04 20 00".
        /// </summary>
        void autoAssignGroupsByKeynote(string fieldName, string formatabbrev)
        {
            foreach (Category c in theBuilding.categoryList)
            {
                foreach (TypeElement t in c.typesList)
                {
                    // Comma lists hold several keys and are not grouped.
                    string keycode = t.getProperty(fieldName).getValue();
                    if (keycode.Length > 0 && keycode.IndexOf(',') < 0)
                    {
                        string groupname = "";
                        if (theBuilding.optionAutoAssignGroupsByType == true)
                            groupname = c.getDisplayText(Building.language) + " ";
                        groupname = groupname + formatabbrev + " " + keycode;
                        // A type already in a group moves only when the overwrite option is on,
                        // and nothing happens if it is already in the target group.
                        if (t.belongsToGroup == "" || theBuilding.optionsAutoAssignOverwrite == true)
                        {
                            if (t.belongsToGroup != groupname)
                            {
                                // The type leaves its old group, and that group is deleted from
                                // groupList once its guids list is empty.
                                if (t.belongsToGroup != "")
                                {
                                    Group curGroup = theBuilding.groupList[t.belongsToGroup];
                                    curGroup.removeTypeElement(t);
                                    if (curGroup.guids.Count == 0)
                                        theBuilding.groupList.Remove(t.belongsToGroup);
                                    t.belongsToGroup = "";
                                }
                                Group newGroup;
                                if (theBuilding.groupList.ContainsKey(groupname))
                                    newGroup = theBuilding.groupList[groupname];
                                else
                                {
                                    newGroup = new Group(theBuilding, groupname);
                                    theBuilding.groupList.Add(groupname, newGroup);
                                }
                                newGroup.addTypeElement(t);
                                // Only a type with no parent ties the group to its category, so
                                // child types do not change the group's category.
                                if (t.hasParent() == false)
                                    newGroup.associateWithCategory = c.ToString();
                                t.belongsToGroup = groupname;
                                theBuilding.displayRefreshNeeded = true;
                                theBuilding.setDirty(true);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects each distinct single keynote across all types, paired with the title of the
        /// first type found with it, and offers the list to the mainline with the building's code
        /// number.
        /// </summary>
        void suggestSectionsToMainline(string fieldName, string titlefield)
        {
            // The list starts empty on each call, so only keynotes found in this pass are
            // suggested.
            SectionList mainline = new SectionList();
            foreach (Category c in theBuilding.categoryList)
            {
                foreach (TypeElement t in c.typesList)
                {
                    string keycode = t.getProperty(fieldName).getValue();
                    if (keycode.Length > 0 && keycode.IndexOf(',') < 0)
                    {
                        // contains checks keys already added, so later types with the same keynote
                        // add nothing.
                        if (!mainline.contains(keycode))
                            mainline.items.Add(new SectionItem(keycode, t.getProperty(titlefield).getValue()));
                    }
                }
            }
            mainline.suggest(theBuilding.getCodenum());
        }

        /// <summary>
        /// Switches the project between UniFormat and MasterFormat, updating the keynote button's
        /// tooltip and lastCodemf to match.
        /// </summary>
        private void toolStripProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index matching neither format changes no option, and only the toolbar refresh
            // below runs.
            switch (toolStripProjectType.SelectedIndex)
            {
                case (int)formatType.UniFormat:
                    // The model is marked changed only when the format actually changes;
                    // reselecting the same format leaves it clean.
                    if (theBuilding.optionMasterFormat == true)
                        theBuilding.setDirty(true);
                    theBuilding.optionMasterFormat = false;
                    toolStripKeyCodeButton.ToolTipText = BRIVIRENLogger.getString("mainwindow_assignkeynote_UF");
                    lastCodemf = false;
                    break;
                case (int)formatType.MasterFormat:
                    if (theBuilding.optionMasterFormat == false)
                        theBuilding.setDirty(true);
                    theBuilding.optionMasterFormat = true;
                    toolStripKeyCodeButton.ToolTipText = BRIVIRENLogger.getString("mainwindow_assignkeynote_MF");
                    lastCodemf = true;
                    break;
            }
            checkToolstrip();
        }

        private void toolStripUpdateAllButton1_Click(object sender, EventArgs e)
        {
            this.toolStripMenuUpdateAll_Click(sender, e);
        }

        /// <summary>
        /// Flips the toolbar button and keeps the menu item checked the same way, then redraws in
        /// the chosen view.
        /// </summary>
        private void toolStripHierarchyButton_Click(object sender, EventArgs e)
        {// Hierarchy View of Properties
            this.hierarchyViewToolStripMenuItem.Checked = this.toolStripHierarchyButton.Checked = !this.toolStripHierarchyButton.Checked;
            this.resetDisplay();
        }

        /// <summary>
        /// Scales every column in proportion so their widths together fill the grid less a
        /// scrollbar.
        /// </summary>
        private void conflictDataGridView_Resize(object sender, EventArgs e)
        {
            int totwidth = 0;
            foreach (DataGridViewColumn col in this.conflictDataGridView.Columns)
                totwidth += col.Width;
            // Example: columns of 100 and 300 pixels in a 224-pixel grid give 200 available, so
            // they become 50 and 150.
            int availWidth = this.conflictDataGridView.Width - 24;// subtract width of scrollbar
            // Multiplying before dividing keeps integer precision; the remainder is truncated, so
            // the sum can fall a few pixels short.
            foreach (DataGridViewColumn col in this.conflictDataGridView.Columns)
                col.Width = col.Width * availWidth / totwidth;
        }
    }
}
