using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MProbe
{
    /// <summary>
    /// Edits one property value. The caller picks the editor with one of the set methods (yes/no,
    /// a tree read from a tab-separated file, a list, or free text) and reads the answer with the
    /// matching get method after OK.
    /// </summary>
    public partial class PropertyEditor : Form
    {
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;
        private bool sectionQuestion;
        // the tree's node when the dialog closed: Mono's tree view can move its selection back
        // while the closed dialog is hidden
        private TreeNode chosenNode;

        public PropertyEditor(string propertyName)
        {
            InitializeComponent();
            propertyNameLabel.Text = propertyName;
        }

        public void setBool(string value)
        {
            boolCheckBox.Text = propertyNameLabel.Text;
            boolCheckBox.Checked = (value == ".T.");
            showEditor(boolCheckBox, false);
        }

        public string getBool()
        {
            return boolCheckBox.Checked ? ".T." : ".F.";
        }

        /// <summary>
        /// Builds the tree from the rows of a tab-separated file whose levelCol holds the row's
        /// depth, 1 for the top. A row goes under the last row read one level up, so parents come
        /// before their children. Rows too short for the three columns are skipped.
        /// </summary>
        public void setTreeByIndex(string file, int keyCol, int valueCol, int levelCol, string current)
        {
            List<TreeNode> lastAtLevel = new List<TreeNode>();
            valueTreeView.BeginUpdate();
            using (StreamReader sr = new StreamReader(file))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cols = line.Split('\t');
                    if (cols.Length <= Math.Max(keyCol, Math.Max(valueCol, levelCol)))
                        continue;
                    int level;
                    if (!int.TryParse(cols[levelCol].Trim(), out level) || level < 1)
                        level = 1;
                    // A level deeper than one below the last row hangs under that row.
                    if (level > lastAtLevel.Count + 1)
                        level = lastAtLevel.Count + 1;
                    TreeNode node = newTreeNode(cols[keyCol], cols[valueCol]);
                    if (level == 1)
                        valueTreeView.Nodes.Add(node);
                    else
                        lastAtLevel[level - 2].Nodes.Add(node);
                    lastAtLevel.RemoveRange(level - 1, lastAtLevel.Count - level + 1);
                    lastAtLevel.Add(node);
                }
            }
            valueTreeView.EndUpdate();
            selectTreeKey(current);
            showEditor(valueTreeView, true);
        }

        /// <summary>
        /// Builds the tree from the rows of a tab-separated file whose parentCol holds the key of
        /// the parent row. A row whose parent is empty or not in the file is a root; the first row
        /// of a key wins.
        /// </summary>
        public void setTreeByParent(string file, int keyCol, int valueCol, int parentCol, string current)
        {
            Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
            List<KeyValuePair<TreeNode, string>> parents = new List<KeyValuePair<TreeNode, string>>();
            using (StreamReader sr = new StreamReader(file))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] cols = line.Split('\t');
                    if (cols.Length <= Math.Max(keyCol, valueCol) || nodes.ContainsKey(cols[keyCol]))
                        continue;
                    TreeNode node = newTreeNode(cols[keyCol], cols[valueCol]);
                    nodes.Add(cols[keyCol], node);
                    parents.Add(new KeyValuePair<TreeNode, string>(node, cols.Length > parentCol ? cols[parentCol].Trim() : ""));
                }
            }
            // Parents are linked after the whole file is read, since a child may come first.
            valueTreeView.BeginUpdate();
            foreach (KeyValuePair<TreeNode, string> kv in parents)
            {
                if (kv.Value.Length > 0 && nodes.ContainsKey(kv.Value) && nodes[kv.Value] != kv.Key)
                    nodes[kv.Value].Nodes.Add(kv.Key);
                else
                    valueTreeView.Nodes.Add(kv.Key);
            }
            valueTreeView.EndUpdate();
            selectTreeKey(current);
            showEditor(valueTreeView, true);
        }

        private TreeNode newTreeNode(string key, string value)
        {
            TreeNode node = new TreeNode(key + "  " + value);
            node.Name = key;
            node.Tag = value;
            return node;
        }

        private void selectTreeKey(string key)
        {
            if (key.Length == 0)
                return;
            TreeNode[] found = valueTreeView.Nodes.Find(key, true);
            if (found.Length > 0)
            {
                valueTreeView.SelectedNode = found[0];
                found[0].EnsureVisible();
            }
        }

        public string getTreeKey()
        {
            return chosenNode == null ? "" : chosenNode.Name;
        }

        public string getTreeValue()
        {
            return chosenNode == null ? "" : (string)chosenNode.Tag;
        }

        /// <summary>
        /// The key cut before the first stop character, for files whose keys carry a qualifier
        /// after it.
        /// </summary>
        public string getTreeKey(char stop)
        {
            string key = getTreeKey();
            return key.IndexOf(stop) >= 0 ? key.Substring(0, key.IndexOf(stop)) : key;
        }

        public string getTreeValue(char stop)
        {
            string value = getTreeValue();
            return value.IndexOf(stop) >= 0 ? value.Substring(0, value.IndexOf(stop)) : value;
        }

        /// <summary>
        /// Shows the question whether the chosen section also goes to the document's section list,
        /// answered by default as the building's option to add sections.
        /// </summary>
        public void setSectionQuestion(Building b)
        {
            sectionCheckBox.Checked = b.optionsAutoAddSections;
            sectionCheckBox.Visible = sectionQuestion = true;
        }

        public bool getSectionQuestion()
        {
            return sectionQuestion && sectionCheckBox.Checked;
        }

        public void setList(List<string> items, string current)
        {
            listComboBox.Items.AddRange(items.ToArray());
            listComboBox.SelectedIndex = items.IndexOf(current);
            // OK needs a choice from the list.
            OKButton.Enabled = listComboBox.SelectedIndex >= 0;
            showEditor(listComboBox, false);
        }

        public string getListValue()
        {
            return listComboBox.SelectedIndex >= 0 ? listComboBox.SelectedItem.ToString() : "";
        }

        public void setString(string value)
        {
            valueTextBox.Text = value;
            showEditor(valueTextBox, false);
        }

        public string getString()
        {
            return valueTextBox.Text;
        }

        private void showEditor(Control editor, bool tall)
        {
            foreach (Control c in editorPanel.Controls)
                c.Visible = (c == editor);
            // A tree needs room; the other editors are one line high.
            if (!tall)
                ClientSize = new Size(ClientSize.Width, 130);
            ActiveControl = editor;
        }

        private void listComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OKButton.Enabled = listComboBox.SelectedIndex >= 0;
        }

        private void valueTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-click on a leaf chooses it.
            if (e.Node.Nodes.Count == 0)
            {
                valueTreeView.SelectedNode = e.Node;
                DialogResult = DialogResult.OK;
            }
        }

        private void PropertyEditor_Shown(object sender, EventArgs e)
        {
            Rectangle bounds = DesktopBounds;
            FormWindowState state = WindowState;
            // mainWindow must be set before the form is shown or closed. Only a tree editor, the
            // one that can be resized usefully, restores its placement.
            if (valueTreeView.Visible && mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref state))
            {
                windowRestorer = new WindowRestorer(this, bounds, state);
            }
        }

        private void PropertyEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            chosenNode = valueTreeView.SelectedNode;
            if (valueTreeView.Visible)
                mainWindow.setWindowDefaults(this, GetType().ToString());
        }
    }
}
