/*
 * Shows a browser for the editions of a specification master listed in an Access database, opened
 * once through the shared OleDb connection theMDB. startDB loads the revisions into the edition
 * combo box, and each edition selection builds an Update whose divisions, packages, sections and
 * index words feed the contents tree, the index list and the right-hand panels. Four panels share
 * one area and selectPage shows one at a time. Each page shown is pushed onto viewStack so the
 * back button can replay it. Section pages list history, related sections, notes and standards,
 * and can open or copy the section's RTF file. The registry supplies the installed year and the
 * local document folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Collections;

namespace NMSContents
{
    public partial class NMSContents : Form
    {
        /// <summary>
        /// One connection shared by the whole program; getFromDB runs every query on it, so startDB
        /// must have opened it before any query is issued.
        /// </summary>
        static public OleDbConnection theMDB = new OleDbConnection();

        /// <summary>
        /// Holds the edition currently selected; rebuilt from the chosen Revision on every edition
        /// change and read by every page builder. It is null until the first edition is selected.
        /// </summary>
        private Update theUpdate;
        /// <summary>
        /// Bound as the edition combo box's DataSource, so its order is the order of the combo box
        /// items: index 0 is the first row returned, the one with the highest [Order].
        /// </summary>
        private BindingList<Revision> revisionsList = new BindingList<Revision>();
        /// <summary>
        /// Navigation history; its top is the page now shown. Entries are the Package, Division,
        /// SearchList or Section shown, or the string pushed for the home page.
        /// </summary>
        Stack<object> viewStack = new Stack<object>();
        
        /// <summary>
        /// True while startDB binds and resets the edition combo box, so
        /// revisionsComboBox_SelectedIndexChanged does not build an Update from a half-bound list.
        /// </summary>
        private bool buildingRevisions = false;
        /// <summary>
        /// Set by the language combo box: index 0 means English, any other index French. Every
        /// label, title and file choice below reads it.
        /// </summary>
        static public bool english = true;
        /// <summary>
        /// When true, Division 00 and Division 01 appear as separate entries in the tree and on the
        /// home page; when false, the combined "Division 00-01" entry is shown in both places
        /// instead.
        /// </summary>
        static public Boolean Split0And1 = true;
        /// <summary>
        /// Shown modally by the constructor before the database is opened.
        /// </summary>
        CopyrightDialog cd;
        /// <summary>
        /// The three open options are seeded into OpenSectionOptionsDialog and overwritten from it
        /// when it returns OK; once rememberOpenOptions is true the dialog is no longer shown.
        /// </summary>
        bool rememberOpenOptions = false;
        bool openOpenOption = true;
        bool copyOpenOption = false;
        /// <summary>
        /// Target folder for copies made by doSectionOpen when the copy option is set.
        /// </summary>
        string projectDirectory = "";

        /// <summary>
        /// True while a grid is being filled, so homeDataGridView_SelectionChanged ignores the
        /// selection changes caused by adding rows.
        /// </summary>
        private bool buildingPage = false;
        /// <summary>
        /// Suppresses searchDataGridView_SelectionChanged while displaySearchListLeft refills the
        /// result grid.
        /// </summary>
        private bool doingSearch = false;

        /// <summary>
        /// Filled as a side effect of the registry lookup in getLatestInstalledNMSVersion(string);
        /// startDB reads latestNMSUpdate after that lookup to pick the edition.
        /// </summary>
        int latestNMSYear = 0;
        int latestNMSUpdate = 0;
        /// <summary>
        /// Holds the folder value read from the registry under the latest installed year.
        /// </summary>
        string latestNMSFolder = "";

        public NMSContents()
        {
            InitializeComponent();

            cd = new CopyrightDialog();
            cd.StartPosition = FormStartPosition.CenterScreen;
            cd.ShowDialog();

            startDB();
        }

        /// <summary>
        /// Opens the database, fills the edition list, then chooses the edition to show first: the
        /// first in the list when the program has no arguments or nothing is installed, otherwise
        /// the edition matching the registry.
        /// </summary>
        private void startDB()
        {
            try
            {
                // The database is looked for first under the common application data folder, then
                // beside the executable.
                string UserPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Innovative Technology\NMSProbe.MDB");
                if (!File.Exists(UserPath))
                {
                    UserPath = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "NMSProbe.MDB");
                    if (!File.Exists(UserPath))
                    {
                        // Only a message is shown here; the open below is still attempted with the
                        // last path tried, and a failure there is reported by the catch block,
                        // which stops startup.
                        MessageBox.Show("Unable to find the mdb file");
                    }
                }

                Console.WriteLine("Opening: " + UserPath);
                // Uses the Jet OLE DB 4.0 provider; the path is quoted in the connection string so
                // spaces in it are allowed.
                theMDB = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + UserPath + "'");
                theMDB.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show("Database not found: " + e.ToString());
                return;
            }

            // Binding a DataSource and setting SelectedIndex both raise SelectedIndexChanged; the
            // flag keeps those events from building an edition until the list is complete.
            buildingRevisions = true;
            // Descending [Order] puts the newest edition at index 0, which the fallback selections
            // below rely on.
            OleDbDataReader reader = getFromDB("select * from revisions order by [Order] DESC");
            revisionsList.Clear();
            while (reader.Read())
            {
                Revision r = new Revision(reader);
                // Revisions without data are skipped, so they never appear in the combo box and
                // never count in its indexes.
                if (r.hasData)
                    revisionsList.Add(r);
            }
            reader.Close();
            // DisplayMember shows the English title; languageComboBox_SelectedIndexChanged
            // switches it to Ftitle. ValueMember binds to BRIVIRENNum, the value matched against
            // the registry update number below.
            revisionsComboBox.ComboBox.DataSource = revisionsList;
            revisionsComboBox.ComboBox.DisplayMember = "Etitle";
            revisionsComboBox.ComboBox.ValueMember = "BRIVIRENNum";

            languageComboBox.SelectedIndex = 0;
            // Leaves nothing selected so the explicit selection made after buildingRevisions is
            // cleared raises the event and builds the first Update.
            revisionsComboBox.SelectedIndex = -1;
            buildingRevisions = false;

            // If it is the CD version, then just show the most recent, as the Probe won't be
            // installed.
            if (System.Environment.GetCommandLineArgs().Length == 1)
            {
                this.revisionsComboBox.SelectedIndex = 0;  // The most recent version
                return;
            }

            // Started with arguments, so get the latest installed version from the registry.
            string currentRegistryVersion = getLatestInstalledNMSVersion();

            // getLatestInstalledNMSVersion returns "0" when neither product has a year key with
            // values in the registry.
            if (currentRegistryVersion == "0") // Nothing there? Show the most recent version
            {
                this.revisionsComboBox.SelectedIndex = 0;
                return;
            }
           
            // latestNMSUpdate was filled as a side effect of the registry lookup above. When no
            // revision has that BRIVIRENNum, index 0, the most recent edition, is selected.
            if (latestNMSUpdate > 0)  // THe NMSUpdate version from the registry takes precedence
            {
                // Defaults to 0, the newest edition, when no revision's BRIVIRENNum equals the
                // update number; for example an update number of 363 selects the revision whose
                // BRIVIRENNum is "363".
                int selIndex = 0;
                for (int i = 0; i < revisionsList.Count; i++)
                {
                     if(revisionsList[i].BRIVIRENNum == latestNMSUpdate.ToString())
                     {
                         selIndex = i;
                         break;
                     }
                }
                this.revisionsComboBox.SelectedIndex = selIndex;
                return;   
            }
            
            // Search for the version id from the registry
            for (int i = 0; i < revisionsList.Count; i++)
            {
                // A match at position 0 does not count; the year is expected after a leading word
                // of the title, the same word findWordSectionFile reads. If no title matches,
                // the selection stays at -1 and no edition is loaded.
                if (revisionsList[i].Etitle.IndexOf(currentRegistryVersion) > 0)
                {
                    this.revisionsComboBox.SelectedIndex = i;
                    return;
                }
            }
            
        }

        /// <summary>
        /// Runs a query on the shared connection and hands back an open reader; the caller must
        /// Close it, as startDB does.
        /// </summary>
        public static OleDbDataReader getFromDB(string cmd)
        {
            OleDbCommand selectCommand = new OleDbCommand(cmd, NMSContents.theMDB);
            return selectCommand.ExecuteReader();
        }


        /// <summary>
        /// Rebuilds everything for the newly selected edition: clears the grids, search box and
        /// history, creates the Update, then rebuilds the tree, home page and index list.
        /// </summary>
        private void revisionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!buildingRevisions)
            {
                divDataGridView.Rows.Clear();
                homeDataGridView.Rows.Clear();
                searchDataGridView.Rows.Clear();
                searchTextBox.Text = "";
                this.tabControl1.SelectedIndex = 0;
                // Must come before buildContentsTree and displayHomePage, which both read
                // theUpdate.
                theUpdate = new Update(this.revisionsComboBox.SelectedItem as Revision);
                // Clearing the history before displayHomePage matters: with a home-page entry left
                // on top, displayHomePage would return without rebuilding for the new edition.
                viewStack.Clear();
                backButton.Enabled = false;

                buildContentsTree();
                displayHomePage();

                if (theUpdate != null)
                {
                    indexListView.Items.Clear();
                    // Each index word becomes one list item whose Tag keeps the list of section
                    // ids; indexListView_Click resolves those ids against theUpdate.sections.
                    foreach (KeyValuePair<string, List<string>> kv in english ? theUpdate.eIndexWords : theUpdate.fIndexWords)
                    {
                        ListViewItem newItem = new ListViewItem(kv.Key);
                        newItem.Tag = kv.Value;
                        indexListView.Items.Add(newItem);
                    }

                }
            }
        }


        /// <summary>
        /// Builds the contents tree with a fixed layout of groups, subgroups and division keys,
        /// then the packages of the edition. Each key named here must exist in theUpdate.divisions.
        /// Group nodes keep a null Tag, which the click handler treats as a request for the home
        /// page.
        /// </summary>
        private void buildContentsTree()
        {
            contentsTreeView.Nodes.Clear();
            TreeNode rootNode;

            rootNode = new TreeNode(english ? "Contents" : "Contenu");
            contentsTreeView.Nodes.Add(rootNode);

            TreeNode grp = new TreeNode(english ? "Procurement and Contracting Requirements Group" : "GROUPE DOCUMENTS SUR LES APPROVISIONNEMENTS ET LES CONTRATS");
            grp.Tag = null;
            rootNode.Nodes.Add(grp);
            // With Split0And1 false the same combined division is added under both this group and
            // the General Requirements subgroup below.
            if (Split0And1)
            {
                grp.Nodes.Add(buildDivisionSubtree("Division 00"));
            }
            else
            {
                grp.Nodes.Add(buildDivisionSubtree("Division 00-01"));
            }

            grp = new TreeNode(english ? "Specification Group" : "GROUPE DEVIS ");
            grp.Tag = null;
            TreeNode subgrp = new TreeNode(english ? "General Requirements Subgroup" : "SOUS-GROUPE EXIGENCES GÉNÉRALES ");
            subgrp.Tag = null;
            grp.Nodes.Add(subgrp);
            if (Split0And1)
            {
                subgrp.Nodes.Add(buildDivisionSubtree("Division 01"));
            }
            else
            {
                subgrp.Nodes.Add(buildDivisionSubtree("Division 00-01"));
            }

            subgrp = new TreeNode(english ? "Facility Construction Subgroup" : "SOUS-GROUPE CONSTRUCTION D'INSTALLATIONS ");
            subgrp.Tag = null;
            grp.Nodes.Add(subgrp);
            subgrp.Nodes.Add(buildDivisionSubtree("Division 02"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 03"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 04"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 05"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 06"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 07"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 08"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 09"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 10"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 11"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 12"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 13"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 14"));

            subgrp = new TreeNode(english ? "Facility Services Subgroup" : "SOUS-GROUPE SERVICES RELATIFS AUX INSTALLATIONS");
            subgrp.Tag = null;
            grp.Nodes.Add(subgrp);
            subgrp.Nodes.Add(buildDivisionSubtree("Division 21"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 22"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 23"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 25"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 26"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 27"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 28"));

            subgrp = new TreeNode(english ? "Site and Infrastructure Subgroup" : "SOUS-GROUPE TERRAIN ET INFRASTRUCTURES");
            subgrp.Tag = null;
            grp.Nodes.Add(subgrp);
            subgrp.Nodes.Add(buildDivisionSubtree("Division 31"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 32"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 33"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 34VAR"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 34ENG"));
            subgrp.Nodes.Add(buildDivisionSubtree("Division 35"));

            subgrp = new TreeNode(english ? "Process Equipment Subgroup" : "SOUS-GROUPE ÉQUIPEMENT INDUSTRIEL");
            subgrp.Tag = null;
            grp.Nodes.Add(subgrp);
            subgrp.Nodes.Add(buildDivisionSubtree("Division 42-44"));
            // The Specification group is attached only after all its subgroups are filled.
            rootNode.Nodes.Add(grp);

            grp = new TreeNode(english ? "UniFormat Group" : "GROUPE UNIFORMAT");
            subgrp.Tag = null;
            rootNode.Nodes.Add(grp);
            grp.Nodes.Add(buildDivisionSubtree("Part PBARC"));
            grp.Nodes.Add(buildDivisionSubtree("Part PBENG"));


            // Packages come from the edition itself, so their number and order follow
            // theUpdate.packages rather than a fixed list.
            grp = new TreeNode(english ? "Packages" : "ENSEMBLES DES SECTIONS");
            grp.Tag = null;
            foreach (KeyValuePair<string, Package> kv in theUpdate.packages)
            {
                grp.Nodes.Add(buildPackageSubtree(kv.Key));
            }
            rootNode.Nodes.Add(grp);

             rootNode.Expand();
        }

        /// <summary>
        /// Returns a division node tagged with its Division, holding one child per member section
        /// tagged with its Section, in the order of the members collection. Example: key "Division
        /// 03" gives a node titled with the division's name and title joined by " - ".
        /// </summary>
        TreeNode buildDivisionSubtree(string d)
        {

            TreeNode divNode = new TreeNode(theUpdate.divisions[d].name + " - " + theUpdate.divisions[d].Title);
            divNode.Tag = theUpdate.divisions[d];

            foreach (KeyValuePair<string, Section> kv in theUpdate.divisions[d].members)
            {
                TreeNode sectionNode = new TreeNode(kv.Key + " " + kv.Value.Title);
                sectionNode.Tag = kv.Value;
                divNode.Nodes.Add(sectionNode);
            }
            return divNode;   
        }

        /// <summary>
        /// A package node lists its member divisions first, each as a full division subtree, then
        /// its loose sections; clicking any of these nodes is dispatched by the Tag type.
        /// </summary>
        TreeNode buildPackageSubtree(string pname)
        {

            TreeNode pNode = new TreeNode(theUpdate.packages[pname].Title);
            pNode.Tag = theUpdate.packages[pname];

            foreach (KeyValuePair<string, Division> kv in theUpdate.packages[pname].divisionMembers)
            {
                pNode.Nodes.Add(buildDivisionSubtree(kv.Key));
            }

            foreach (KeyValuePair<string, Section> kv in theUpdate.packages[pname].members)
            {
                TreeNode sectionNode = new TreeNode(kv.Key + " " + kv.Value.Title);
                sectionNode.Tag = kv.Value;
                pNode.Nodes.Add(sectionNode);
            }
            return pNode;
        }

       

        /// <summary>
        /// Switches language and resets the views, as an edition change does, but keeps the same
        /// Update, so only the display text changes.
        /// </summary>
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (languageComboBox.SelectedIndex == 0)
                english = true;
            else
                english = false;
           

            divDataGridView.Rows.Clear();
            homeDataGridView.Rows.Clear();
            searchDataGridView.Rows.Clear();
            searchTextBox.Text = "";
            this.tabControl1.SelectedIndex = 0;
            // Changes the text shown for each edition in the combo box without rebinding the list
            // or changing the selection.
            this.revisionsComboBox.ComboBox.DisplayMember = english ? "Etitle" : "Ftitle";
            indexListView.Items.Clear();
            if (theUpdate != null)
            {
                foreach (KeyValuePair<string, List<string>> kv in english ? theUpdate.eIndexWords : theUpdate.fIndexWords)
                {
                    ListViewItem newItem = new ListViewItem(kv.Key);
                    newItem.Tag = kv.Value;
                    indexListView.Items.Add(newItem);
                }

            }

            // The history is cleared before displayHomePage so the home page is rebuilt in the new
            // language instead of being skipped.
            viewStack.Clear();
            backButton.Enabled = false;

            // The tree and home page are rebuilt in the new language, as an edition change does.
            if (theUpdate != null)
            {
                buildContentsTree();
                displayHomePage();
            }
        }

        /// <summary>
        /// Dispatches on the node's Tag type: null for group and root nodes, otherwise the Package,
        /// Division or Section set by the tree builders.
        /// </summary>
        private void contentsTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                displayHomePage();
            }
            else if (e.Node.Tag is Package)
            {
                displayPackagePage(e.Node.Tag as Package);
            }
            else if (e.Node.Tag is Division)
            {
                displayDivisionPage(e.Node.Tag as Division);

            }
            else if (e.Node.Tag is Section)
            {
                displaySectionPage(e.Node.Tag as Section);
            }

            else
                displayErrorPage(e.Node.Tag);
        }

        /// <summary>
        /// Exactly one of the four panels is visible after each call; the panels share the right
        /// side of the split container.
        /// </summary>
        enum showPage { HOME, LIST, SECTION, NRC };
        void selectPage(showPage p)
        {
            this.homePanel.Visible = p == showPage.HOME;
            this.listPanel.Visible = p == showPage.LIST;
            this.sectionPanel.Visible = p == showPage.SECTION;
            this.NRCPanel.Visible = p == showPage.NRC;
        }
        /// <summary>
        /// Produces the count suffix for home-page rows; for example 3 gives " (3 updated)" in
        /// English, and 0 or less gives an empty string.
        /// </summary>
        private string revCount(int n)
        {
            if (n > 0)
            {
                return " ("  + n.ToString() +  (english ? " updated)" : " Sections à jour)");
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Adds one home-page row. A string gives a plain, untagged row, used for headings and,
        /// when empty, for spacer lines; a Division or Package gives a tagged row that navigates
        /// when selected, blue when it has updated sections.
        /// </summary>
        private void homeDataGridViewAdd(object o, System.Drawing.FontStyle fs)
        {
            String name = "";
            Object tag = null;
            Color rowColor = Color.Black;
            // The style is combined with the grid font's own style, so Bold makes headings and
            // Underline makes the clickable entries.
            Font theFont = new Font(homeDataGridView.Font, (homeDataGridView.Font.Style | fs));
             
            if (o is string)
                name = o as string;
            else if (o is Division)
            {
                name = (o as Division).name + " - " + (o as Division).Title + revCount((o as Division).updated);
                tag = o;
                rowColor = (o as Division).updated > 0 ? Color.Blue : Color.Black;
            }
            else if (o is Package)
            {
                name = (o as Package).Title + revCount((o as Package).updated);
                tag = o;
                rowColor = (o as Package).updated > 0 ? Color.Blue : Color.Black;
            }
            else
                name = "Unknown";

           // Rows.Add returns the index of the new row, used below to style that row only.
           int rownum = homeDataGridView.Rows.Add(new object[] { name }); 

            homeDataGridView.Rows[rownum].Cells[0].Style.Font = theFont;
            homeDataGridView.Rows[rownum].Cells[0].Style.ForeColor = rowColor;   
            homeDataGridView.Rows[rownum].Cells[0].Style.SelectionForeColor = rowColor;   

            // homeDataGridView_SelectionChanged reads this Tag; untagged heading and spacer rows
            // do nothing when selected.
            homeDataGridView.Rows[rownum].Tag  = tag;

        }
        /// <summary>
        /// Rebuilds the fixed home page for the current edition and pushes the marker string,
        /// unless the home page is already on top of the history. Every division key used here must
        /// exist in theUpdate.divisions.
        /// </summary>
        void displayHomePage()
        {
            // Don't revisit the home page unless we need to, else we get an annoying repetitive
            // back/forward navigation in the backbutton stack
            if ((viewStack.Count > 0) && (viewStack.Peek() is string))
                return;

            homeDataGridView.SuspendLayout();
            selectPage(showPage.HOME);
            updateLabel.Text = (english ? "NMS List of Contents " : "Table des matières du DDN ") + revisionsComboBox.Text;
            // Set after the panel switch and before the rows are cleared, so the selection changes
            // raised by the refill do not navigate away.
            buildingPage = true;
            homeDataGridView.Rows.Clear();

            homeDataGridViewAdd(english ? "PROCUREMENT AND CONTRACTING REQUIREMENTS GROUP" : "GROUPE DOCUMENTS SUR LES APPROVISIONNEMENTS ET LES CONTRATS ", System.Drawing.FontStyle.Bold);
            if (Split0And1)
            {
                homeDataGridViewAdd(theUpdate.divisions["Division 00"], System.Drawing.FontStyle.Underline);
            }
            else
            {
                homeDataGridViewAdd(theUpdate.divisions["Division 00-01"], System.Drawing.FontStyle.Underline);
            }
            // An empty string gives a blank, untagged spacer row between groups.
            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "SPECIFICATION GROUP" : "GROUPE DEVIS", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(english ? "GENERAL REQUIREMENTS SUBGROUP" : "SOUS-GROUPE EXIGENCES GÉNÉRALES ", System.Drawing.FontStyle.Bold);
            if (Split0And1)
            {
                homeDataGridViewAdd(theUpdate.divisions["Division 01"], System.Drawing.FontStyle.Underline);
            }
            else
            {
                homeDataGridViewAdd(theUpdate.divisions["Division 00-01"], System.Drawing.FontStyle.Underline);
            }

                homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "FACILITY CONSTRUCTION SUBGROUP" : "SOUS-GROUPE CONSTRUCTION D'INSTALLATIONS", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(theUpdate.divisions["Division 02"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 03"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 04"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 05"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 06"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 07"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 08"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 09"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 10"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 11"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 12"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 13"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 14"], System.Drawing.FontStyle.Underline);

            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "FACILITY SERVICES SUBGROUP" : "SOUS-GROUPE SERVICES RELATIFS AUX INSTALLATIONS", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(theUpdate.divisions["Division 21"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 22"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 23"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 25"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 26"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 27"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 28"], System.Drawing.FontStyle.Underline);

            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "SITE AND INFRASTRUCTURE SUBGROUP" : "SOUS-GROUPE TERRAIN ET INFRASTRUCTURES", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(theUpdate.divisions["Division 31"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 32"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 33"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 34VAR"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 34ENG"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Division 35"], System.Drawing.FontStyle.Underline);

            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "PROCESS EQUIPMENT SUBGROUP" : "SOUS-GROUPE ÉQUIPEMENT INDUSTRIEL", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(theUpdate.divisions["Division 42-44"], System.Drawing.FontStyle.Underline);

            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "UNIFORMAT GROUP" : "GROUPE UNIFORMAT", System.Drawing.FontStyle.Bold);
            homeDataGridViewAdd(theUpdate.divisions["Part PBARC"], System.Drawing.FontStyle.Underline);
            homeDataGridViewAdd(theUpdate.divisions["Part PBENG"], System.Drawing.FontStyle.Underline);

           
            homeDataGridViewAdd("", System.Drawing.FontStyle.Regular);
            homeDataGridViewAdd(english ? "PACKAGES" : "ENSEMBLES DES SECTIONS", System.Drawing.FontStyle.Bold);
             foreach (KeyValuePair<string, Package> kv in theUpdate.packages)
            {
                homeDataGridViewAdd(theUpdate.packages[kv.Key], System.Drawing.FontStyle.Underline);

            }

             buildingPage = false;
            homeDataGridView.ResumeLayout();
            // Pushed last, once the page is complete; the pushed value is a string, which is what
            // marks home-page entries in the history.
            viewPush("home Page");
        }
        /// <summary>
        /// Shows the notice text in English or French in the read-only rich text box, replacing its
        /// whole content.
        /// </summary>
        void displayNRCPage()
        {
            selectPage(showPage.NRC);

            if (english)
            {
                NRCRichTextBox.Text = @"NMS: © Her Majesty the Queen in Right of Canada, represented by National Research Council of Canada (NRC), 2011-2018.  No part of this material may be used or reproduced in any manner other than its intended use by licensed subscribers / end-users without prior written permission from NRC.  ‘End-Users intended use’ means may reproduce NMS sections for use in preparing office-specific master specification sections and for producing their project specifications as derivative work. Any other usage is restricted under international Copyright laws.  " +
                 "\n\nDISCLAIMER: NMS is supplied \"as is\". NRC disclaims any warranties, expressed, implied, or statutory, of any kind or nature with respect to NMS, including without limitation any warranty of merchantability or fitness for a particular purpose. NRC shall not be liable in any event for any damages, whether direct or indirect, special or general, consequential or incidental, arising from the use of NMS. NRC does: (1) not assume any legal liability or responsibility for the accuracy, completeness, or usefulness of NMS, (2) not warrant that NMS is error-free or that any errors will be corrected.";
            }
            else
            {
                NRCRichTextBox.Text = @"DDN : © Sa Majesté la Reine du chef du Canada, représentée par CNRC, 2011-2018. Aucune partie de la présente publication ne peut être utilisée ou reproduite, par quelque procédé que ce soit, sous réserve de l’usage prévu pour les abonnés licenciés ou les utilisateurs finals, sans autorisation  écrite préalable du Conseil national de recherches du Canada (CNRC). Le terme « usage prévu pour les utilisateurs finals » signifie que les utilisateurs finals peuvent reproduire des sections du DDN en vue de préparer des devis maîtres de bureau et de produire les prescriptions de leurs projets à titre de travaux dérivés. Tout autre usage est restreint en vertu des lois internationales sur les droits d’auteur. " +
                "\n\nDÉNÉGATION DE RESPONSABILITÉ: Le DDN est fourni « tel quel ». Le CNRC n’offre aucune garantie explicite, implicite ou légale, de quelque nature ou de quelque type que ce soit relativement au DDN, y compris, sans restriction, toute garantie de qualité marchande ou d’utilité du produit à une fin particulière. Le CNRC ne peut en aucun cas être tenu responsable de dommages directs ou indirects, spéciaux ou généraux, corrélatifs ou connexes, découlant de l’utilisation du DDN. Le CNRC : 1) n’assume aucune responsabilité légale ou autre concernant l’exactitude, l’intégralité ou l’utilité du DDN; 2) ne garantit pas que le DDN est exempt d’erreurs ou que les erreurs, quelles qu’elles soient, seront corrigées.";
            }
        }
        /// <summary>
        /// Adds one row of section number, updated marker and title to the list grid, tagging it
        /// with the object for click handling. A Package has no number, so its first cell stays
        /// empty; an unknown object gets "Unknown" in the updated column.
        /// </summary>
        private void divDataGridViewAdd(object o, System.Drawing.FontStyle fs)
        {
            String section = "";
            String updated = "";
            String name = "";
            Object tag = null;
            Color rowColor = Color.Black;
            // The base font is taken from homeDataGridView, not from divDataGridView.
            Font theFont = new Font(homeDataGridView.Font, (homeDataGridView.Font.Style | fs));
             
            if (o is string)
            {
                name = o as string;
            }
            else if (o is Division)
            {
                section = (o as Division).name;
                name = (o as Division).Title;
                updated = (((o as Division).updated > 0) ? (english ? "updated" : "à jour")  : "");
                tag = o;
            }
            else if (o is Package)
            {
                name = (o as Package).Title;
                updated = (((o as Package).updated > 0) ? (english ? "updated" : "à jour")  : "");
                tag = o;
            }
            else if (o is Section)
            {
                name = (o as Section).Title;
                section = (o as Section).formattedSection;
                updated = (((o as Section).updated) ? (english ? "updated" : "à jour")  : "");
                tag = o;
            }
            else
                updated = "Unknown";

            int rownum = divDataGridView.Rows.Add(new object[] { section,  updated, name }); 

            // Colour follows the updated text, so any non-empty marker, including "Unknown", turns
            // the row blue.
            rowColor = updated.Length > 0 ? Color.Blue : Color.Black;

            divDataGridView.Rows[rownum].Cells[0].Style.Font = theFont;
            divDataGridView.Rows[rownum].Cells[2].Style.Font = theFont;

            divDataGridView.Rows[rownum].Cells[0].Style.ForeColor = rowColor;   
            divDataGridView.Rows[rownum].Cells[0].Style.SelectionForeColor = rowColor;  

            divDataGridView.Rows[rownum].Cells[1].Style.ForeColor = rowColor;   
            divDataGridView.Rows[rownum].Cells[1].Style.SelectionForeColor = rowColor;  

            divDataGridView.Rows[rownum].Cells[2].Style.ForeColor = rowColor;   
            divDataGridView.Rows[rownum].Cells[2].Style.SelectionForeColor = rowColor;   

            divDataGridView.Rows[rownum].Tag  = tag;
        }
        /// <summary>
        /// Lists a package's divisions, then its sections, on the list panel and pushes the package
        /// onto the history.
        /// </summary>
        void displayPackagePage(Package p)
        {
            buildingPage = true;
            selectPage(showPage.LIST);
            divLabel.Text = p.Title;
            divDataGridView.Rows.Clear();
            divDataGridView.SuspendLayout();
            viewPush(p);
            foreach (KeyValuePair<string, Division> kv in p.divisionMembers)
            {
                divDataGridViewAdd(kv.Value, System.Drawing.FontStyle.Underline);
            }
            foreach (KeyValuePair<string, Section> kv in p.members)
            {
                divDataGridViewAdd(kv.Value, System.Drawing.FontStyle.Underline);
            }
            // With nothing selected, the first click on a row is a selection change that the click
            // handlers can act on.
            divDataGridView.ClearSelection();
            buildingPage = false;
            divDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Lists a division's sections, showing a progress bar while rows are added. The bar's
        /// Maximum is the member count and the value runs from 0 to Count - 1, since pos is
        /// incremented after use; for 40 sections the last value is 39.
        /// </summary>
        void displayDivisionPage(Division d)
        {
            selectPage(showPage.LIST);
           
            divLabel.Text = d.name + " - " + d.Title;
            divDataGridView.Rows.Clear();
            viewPush(d);
            buildingPage = true;
            this.loadingProgressBar.Visible = true;
            this.loadingProgressBar.Maximum = d.members.Count;
           
            int pos = 0;
            foreach (KeyValuePair<string, Section> de in d.members)
            {
                divDataGridViewAdd(de.Value, System.Drawing.FontStyle.Underline);
                loadingProgressBar.Value = pos++;
            }
            
            divDataGridView.ClearSelection();
            buildingPage = false;
            this.loadingProgressBar.Visible = false;
        }

        /// <summary>
        /// Shows a search or index result list on the list panel with the search term as its
        /// heading, and pushes it so the back button can return to it.
        /// </summary>
        void displaySearchListPage(SearchList sl)
        {
            selectPage(showPage.LIST);
            divLabel.Text = sl.searchTerm;
            buildingPage = true;
            divDataGridView.Rows.Clear();
            viewPush(sl);
            foreach (Section s in sl.sections)
            {
                divDataGridViewAdd(s, System.Drawing.FontStyle.Underline);
            }
            divDataGridView.ClearSelection();
            buildingPage = false;
        }

        /// <summary>
        /// Maps a BRIVIRENNum to the edition title in the current language, falling back to the
        /// number itself when no revision in the list matches; for example an unknown "205" is
        /// shown as "205".
        /// </summary>
        string getRevisionName(string briviren)
        {
            foreach(Revision rev in revisionsList)
            {
                if(rev.brivirenNum == briviren)
                    return english ? rev.Etitle : rev.Ftitle;
            }
            return briviren;
        }

        /// <summary>
        /// Spaces out raw section numbers by length: "033000" becomes "03 30 00", "03300013"
        /// becomes "03 30 00.13", and a 5-character or any other length string is returned
        /// unchanged.
        /// </summary>
        string formatRawSection(string section)
        {
            if (section.Length == 5)
            {
                return section;
            }

             if (section.Length == 6)
            {
                return section.Substring(0, 2) + " " + section.Substring(2, 2) + " " + section.Substring(4, 2);
            }

             if (section.Length == 8)
            {
                return section.Substring(0, 2) + " " + section.Substring(2, 2) + " " + section.Substring(4, 2) + "." + section.Substring(6, 2);
            }

             return section;

        }

        /// <summary>
        /// Fills the section panel with four blocks, each under a bold heading row: history,
        /// related sections, notes and standards. Rows tagged with a SectionReference or Standard
        /// act when selected; heading and plain rows are untagged.
        /// </summary>
        void displaySectionPage(Section s)
        {
            selectPage(showPage.SECTION);
            sectionLabel.Text = s.formattedSection + " - " + s.Title;
            sectionDataGridView.Rows.Clear();

            // The open button is enabled only when an RTF file for this section exists locally;
            // the found path travels in the button's Tag to OpenSectionButton_Click.
            string wFile = findWordSectionFile(s);
            if (wFile.Length == 0)
            {
                OpenSectionButton.Enabled = false;
            }
            else
            {
                OpenSectionButton.Enabled = true;
                this.OpenSectionButton.Tag = wFile;
            }

            // Pushed before the rows are added, so selecting a related section below pushes that
            // section on top of this one.
            viewPush(s);
            int rownum = sectionDataGridView.Rows.Add(new object[] { english ? "History: " : "Histoire:" }); 
            sectionDataGridView.Rows[rownum].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
            foreach (History h in s.HistoryList)
            {

                // Each history line names the update, the section number at that time and the
                // revision it was revised in, with both numbers turned into titles by
                // getRevisionName.
                String hfield = getRevisionName(h.update) + "  section " + formatRawSection(h.section) + (english ? "  (revised: " : "  (modifié: ") + getRevisionName(h.revision) + ")" ;
                string action;

                // Action codes: "N" is new, "D" is deleted, and any other non-empty code is shown
                // as a number change.
                if (h.action != "")
                {
                    if (h.action == "N")
                    {
                        action = (!english) ? "nouveau" : "New";
                    }
                    else if (h.action == "D")
                    {
                        action = (!english) ? "supprimé" : "Deleted";
                    }
                    else
                    {
                        action = (!english) ? "numéro modifié" : "Number changed";
                    }

                }
                else
                {
                    // With no action code, the entry counts as a revision only when its update and
                    // revision are the same edition; otherwise the remark is left blank.
                    if (h.update == h.revision)
                    {
                        action = (!english) ? "modifié" : "Revised";
                    }
                    else
                    {
                        action = "";
                    }
                }
             
               
                hfield = hfield  + (english ? "  remarks: " : "  remarques: ") + action;
                sectionDataGridView.Rows.Add(new object[] { hfield });
            }

            rownum = sectionDataGridView.Rows.Add(new object[] { english ? "Related sections: " : "Sections connexes: " });
            sectionDataGridView.Rows[rownum].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
            // Related sections are newline-separated keys; keys missing from theUpdate.sections,
            // including empty lines, are dropped.
            string[] parseField = s.refs.Split(new char[] { '\n' });
            foreach (string reference in parseField)
            {
                // Ensure the format is correct and that the reference exists.
                if (theUpdate.sections.ContainsKey(reference))
                {
                    rownum = sectionDataGridView.Rows.Add(new object[] { reference + "  " + theUpdate.sections[reference].Title });
                    // Make each tag an object - i.e. http:// or just a custom object. But here we want our own 
                    // definition of how the user mouse clicks are interpreted, so custom it is.
                    sectionDataGridView.Rows[rownum].Tag = new SectionReference(reference);
                }
            }

            rownum = sectionDataGridView.Rows.Add(new object[] { english ? "Notes: " : "Notes: " });
            sectionDataGridView.Rows[rownum].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
            // The notes text is cut at each marker and empty pieces are dropped, so each remaining
            // piece becomes one row without its marker.
            string[] seps = new string[] { "SPEC NOTE:" , "REDACTEUR"};
            parseField = s.Notes.Split(seps, StringSplitOptions.RemoveEmptyEntries);
            foreach (string reference in parseField)
            {
                rownum = sectionDataGridView.Rows.Add(new object[] { reference});
                // A piece is coloured by its leading keyword after trimming: description blue,
                // support dark red, environmental green; other pieces stay in the default colour.
                if (reference.Trim().IndexOf(english ? "DESCRIPTION:" : "OBJET:") == 0)
                {
                    sectionDataGridView.Rows[rownum].DefaultCellStyle.ForeColor = Color.Blue;
                }
                if (reference.Trim().IndexOf(english ? "SUPPORT:" : "VALIDATION:") == 0)
                {
                    sectionDataGridView.Rows[rownum].DefaultCellStyle.ForeColor = Color.DarkRed;
                }

                if (reference.Trim().IndexOf(english ? "ENVIRONMENTAL:" : "PROTECTION DE L'ENVIRONMENT:") == 0)
                {
                    sectionDataGridView.Rows[rownum].DefaultCellStyle.ForeColor = Color.Green;
                }

            
            }

            rownum = sectionDataGridView.Rows.Add(new object[] { english ? "Standards: " : "Norme:" });
            sectionDataGridView.Rows[rownum].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);

            // OK, each row is currently a reference standard - extract from the rows:
            // The standard reference as published
            // Extra - used here - not used in NMS-EDit: The catalog entry (internet) to look at
            // The description
            string[] stdRows = s.stds.Split(new char[] { '\n' });
            // Each non-empty line is tab-separated into reference, id and description; missing
            // fields become empty strings. For example "CSA A23.1\t\tConcrete" gives an empty id,
            // so selecting that row opens nothing.
            foreach (string reference in stdRows)
            {
                string[] stdFields = reference.Split(new char[] { '\t' });
                if (reference.Length > 0)
                {
                    string stdRef = stdFields[0];
                    string stdID = stdFields.Length > 1 ? stdFields[1] : "";
                    string stdDesc = stdFields.Length > 2 ? stdFields[2] : "";

                    rownum = sectionDataGridView.Rows.Add(new object[] { stdRef + "   " + stdDesc });
                    // The Standard tag keeps the id used by sectionDataGridView_SelectionChanged
                    // to open the catalogue page.
                    sectionDataGridView.Rows[rownum].Tag = new Standard(stdRef, stdID, stdDesc);

                }
            }

        }

        private void displayErrorPage(object o)
        {

        }

        /// <summary>
        /// Navigates when the user selects a tagged home row, unless the page is being rebuilt;
        /// heading and spacer rows carry no tag and are ignored.
        /// </summary>
        private void homeDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!this.buildingPage && !this.buildingPage && (homeDataGridView.SelectedRows.Count > 0))
            {
                Object o = homeDataGridView.SelectedRows[0].Tag;
                if (o is Division)
                {
                    displayDivisionPage(o as Division);
                }
                else if (o is Package)
                {
                    displayPackagePage(o as Package);
                }

            }
        }

        private void divDataGridView_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selecting a related-section row shows that section; selecting a standard with an id
        /// opens a catalogue address for that id through the shell's default handler. Heading rows
        /// and other untagged rows do nothing.
        /// </summary>
        private void sectionDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (sectionDataGridView.SelectedRows.Count > 0)
            {
                Object o = sectionDataGridView.SelectedRows[0].Tag;

                if (o is SectionReference)
                {
                    if (theUpdate.sections.ContainsKey((o as SectionReference).section))
                    {
                        displaySectionPage(theUpdate.sections[(o as SectionReference).section]);
                    }
                }

                else if (o is Standard)
                {
                    // Standards without an id are shown but not opened.
                    if ((o as Standard).id.Length > 0)
                    {
                        System.Diagnostics.Process.Start("http://www.techstreet.com/cgi-bin/joint.cgi/lansato/cgi-bin/detail?product_id=" + (o as Standard).id);
                    }
                }
            }
        }

        /// <summary>
        /// Jumps the index list to the first item whose text begins with the typed text,
        /// upper-cased, scrolling it to the top and selecting it; with no match the list is left as
        /// it was.
        /// </summary>
        private void indexSearchTextBox_TextChanged(object sender, EventArgs e)
        {
            ListViewItem lvi = indexListView.FindItemWithText(indexSearchTextBox.Text.ToUpper());
            if ( lvi != null)
            {
                indexListView.TopItem = lvi;
                lvi.Selected = true;
            }
        }

        private void indexSearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns the selected index word into a SearchList of the sections it names, dropping ids
        /// not in the current edition, then shows it.
        /// </summary>
        private void indexListView_Click(object sender, EventArgs e)
        {
            if (indexListView.SelectedItems.Count == 0)
                return;
            SearchList sl = new SearchList(indexListView.SelectedItems[0].Text);
            if (indexListView.SelectedItems.Count > 0)
            {
                // The Tag was set to the word's List<string> of section ids when the index list
                // was filled.
                foreach (string secid in indexListView.SelectedItems[0].Tag as List<string>)
                {
                    if (theUpdate.sections.ContainsKey(secid))
                    {
                        sl.sections.Add(theUpdate.sections[secid]);
                    }
                }
            }
            showSearchList(sl);
        }

        /// <summary>
        /// A single hit goes straight to the section page; zero or several hits are shown as a
        /// list, so an empty list gives a page with only its heading.
        /// </summary>
        void showSearchList(SearchList sl)
        {
            if (sl.sections.Count == 1)
            {
                displaySectionPage(sl.sections[0]);
                return;
            }
            displaySearchListPage(sl);
        }


        /// <summary>
        /// Enter in the index box acts as a click on the selected word.
        /// </summary>
        private void indexSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (indexListView.SelectedItems.Count > 0)
                {
                    indexListView_Click(null, null);
                }

                // SuppressKeyPress stops the Enter key from also reaching the text box.
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter runs a full-text search over the current edition.
        /// </summary>
        private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                searchFor(this.searchTextBox.Text);
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Collects every section whose title or notes contain the text, compared upper-cased so
        /// case is ignored. Text of one character or less is ignored, so "a" searches nothing.
        /// </summary>
        private void searchFor(string what)
        {
            string sfU = what.ToUpper();
            if (what.Length > 1)
            {
                SearchList sl = new SearchList(what);
                foreach (KeyValuePair<string, Section> ss in theUpdate.sections)
                {
                    if ((ss.Value.Title.ToUpper().IndexOf(sfU) >= 0) || (ss.Value.Notes.ToUpper().IndexOf(sfU) >= 0))
                    {
                        sl.sections.Add(ss.Value);
                    }
                }
                displaySearchListLeft(sl);
            }
        }

        /// <summary>
        /// Fills the left-hand result grid with number and title per hit, each row tagged with its
        /// Section; this grid is separate from the list panel and is not pushed onto the history.
        /// </summary>
        void displaySearchListLeft(SearchList sl)
        {
            doingSearch = true;
            searchDataGridView.Rows.Clear();
            foreach (Section s in sl.sections)
            {
                int rownum = searchDataGridView.Rows.Add(new object[] { s.formattedSection, s.Title });
                searchDataGridView.Rows[rownum].Tag = s;
            }
            // No row stays selected, so clicking the first hit raises SelectionChanged.
            searchDataGridView.ClearSelection();
            doingSearch = false;
        }

        /// <summary>
        /// Selecting a result shows that section, except while the grid is being filled.
        /// </summary>
        private void searchDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!doingSearch  && (searchDataGridView.SelectedRows.Count > 0))
            {
                displaySectionPage(searchDataGridView.SelectedRows[0].Tag as Section);
            }
        }

       

        /// <summary>
        /// The top of the history is the page now shown, so it is dropped first and the entry below
        /// it is taken; displaying that entry pushes it again. For example [home, Division 03,
        /// Section] goes back to Division 03, leaving [home, Division 03].
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            // The button is only enabled when the history has more than one entry, so both pops
            // have something to take.
            viewStack.Pop();
            Object o = viewStack.Pop();
            if (o is Package)
            {
                displayPackagePage(o as Package);
            }

            else if (o is Division)
            {
                displayDivisionPage(o as Division);
            }

            else if (o is SearchList)
            {
                displaySearchListPage(o as SearchList);
            }

            else if (o is Section)
            {
                displaySectionPage(o as Section);
            }

            else if (o is string)
            {
                displayHomePage();
            }
        }


        /// <summary>
        /// Each page display calls this; the back button needs at least two entries, the current
        /// page and one to return to.
        /// </summary>
        void viewPush(object o)
        {
            viewStack.Push(o);
            backButton.Enabled = (viewStack.Count > 1);
        }


        /// <summary>
        /// Returns the larger installed year found for the two products as text, preferring the
        /// first product on a tie; for example 2012 and 2013 give "2013", and nothing installed
        /// gives "0".
        /// </summary>
        string getLatestInstalledNMSVersion()
        {
             int yearProf = getLatestInstalledNMSVersion("NMS-Edit Professional");
             int yearSpecEdit = getLatestInstalledNMSVersion("SpecEdit");

             int outVal = 0;
            // Both lookups run before this comparison, so the registry side effects of the second
            // lookup replace those of the first whenever it finds a year.
            if(yearSpecEdit > yearProf)
            {
                outVal = yearSpecEdit;
            }
            else
            {
                outVal = yearProf;
            }
            
            return outVal.ToString();
        }

        /// <summary>
        /// Returns the highest numeric subkey name under the product's installation-folders key in
        /// the current user hive, or 0 when the key is absent or holds no year with values. As side
        /// effects it records the year, the update number and the folder stored under that year.
        /// </summary>
        int getLatestInstalledNMSVersion(string product)
        {
            int latestRegistryNMSVersion = 0;

        
            // Read from the current user hive, as we are unlikely to be running as Administrator
            RegistryKey rk = Registry.CurrentUser;
            string subKey = "SOFTWARE\\Innovative Technology\\" + product + "\\Installation Folders";
            rk = rk.OpenSubKey(subKey);

            if (rk != null)
            {
                // Each subkey name is expected to be a year such as "2012".
                string[] theVersions = rk.GetSubKeyNames();
                foreach (string s in theVersions)
                {

                    // Year keys with no values are skipped, so an empty leftover key never counts
                    // as installed.
                    using (RegistryKey sk = rk.OpenSubKey(s))
                        if (sk.GetValueNames().Length == 0)
                            continue;

                    // Convert.ToInt16 throws for a name that is not a number within the 16-bit
                    // range.
                    int ver = Convert.ToInt16(s);
                    if (ver > latestRegistryNMSVersion)
                    {
                        latestRegistryNMSVersion = ver;
                        // latestNMSYear is updated only when this product's maximum rises, so it
                        // ends up as this call's highest year.
                        latestNMSYear = latestRegistryNMSVersion;
                    }

                }
            }

            // There is also a special key with the name of the latest offical update
            if (latestRegistryNMSVersion > 0)
            {
                // rk is non-null here, since a year above 0 can only come from the loop above.
                RegistryKey rkNMSUpdate = rk.OpenSubKey(latestRegistryNMSVersion.ToString());

                // Name holds an update number that is later compared with Revision.BRIVIRENNum. A
                // missing or non-numeric value leaves latestNMSUpdate unchanged.
                string nmsUp = rkNMSUpdate.GetValue("Name") as string;
                int nmsUpNum;
                if ((nmsUp != null) && (Int32.TryParse(nmsUp, out nmsUpNum)))
                {
                    latestNMSUpdate = nmsUpNum;
                }

                // The installation folder (which in this case indicates one of DataInstall, DataUpdate or a patch one)
                string nmsF = rkNMSUpdate.GetValue("Professional") as string;

                // A missing value leaves the folder recorded by an earlier call unchanged.
                if (nmsF != null)
                    latestNMSFolder = nmsF;
                rkNMSUpdate.Close();
            }
            if (rk != null)
                rk.Close();

            return latestRegistryNMSVersion;
        }

     

       

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A single click is acted on only after a timer one tick shorter than the system
        /// double-click time; the click's event arguments are kept in the timer's Tag for
        /// dTimer_Tick.
        /// </summary>
        private void divDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // If a double-click arrives before the timer fires, CellDoubleClick stops it, so the
            // single-click action does not run as well.
            dTimer.Interval = System.Windows.Forms.SystemInformation.DoubleClickTime - 1;
            dTimer.Tag = e;
            dTimer.Start();

        }

        /// <summary>
        /// Double-clicking a division or package opens its list as a single click would, while
        /// double-clicking a section opens its RTF file directly instead of the section page.
        /// </summary>
        private void divDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dTimer.Stop();
            if (e.RowIndex >= 0)
            {
                Object o = divDataGridView.Rows[e.RowIndex].Tag;
                if (o is Division)
                {
                    displayDivisionPage(o as Division);
                }
                else if (o is Package)
                {
                    displayPackagePage(o as Package);
                }

                else if (o is Section)
                {
                    // An empty path means no local file was found for this section in the current
                    // language.
                    string wFile = findWordSectionFile(o as Section);
                    if (wFile.Length > 0)
                    {
                        doSectionOpen(wFile);
                    }
                    else
                    {
                        MessageBox.Show("Section " + (o as Section).formattedSection + " Update " + theUpdate.theRevision.Title + " is not available on this comoputer");
                    }
                }


            }
        }

        /// <summary>
        /// Runs the single-click action from the click saved in the timer's Tag; header clicks,
        /// with a row index of -1, do nothing.
        /// </summary>
        private void dTimer_Tick(object sender, EventArgs et)
        {
            dTimer.Stop();
            DataGridViewCellEventArgs e = (DataGridViewCellEventArgs)dTimer.Tag;
             if (e.RowIndex >= 0)
            {
                Object o = divDataGridView.Rows[e.RowIndex].Tag;
                if (o is Division)
                {
                    displayDivisionPage(o as Division);
                }
                else if (o is Package)
                {
                    displayPackagePage(o as Package);
                }

                else if (o is Section)
                {
                    displaySectionPage(o as Section);
                }
            }
        }

        /// <summary>
        /// Builds the expected local RTF path for a section and returns it if the file exists,
        /// otherwise an empty string. The year is the second space-separated word of the edition's
        /// English title, and the base folder comes from that year's registry key or a default
        /// public documents folder.
        /// </summary>
        string findWordSectionFile(Section sect)
        {

            // The word installation folders look like : project = theUpdate.theRevision.BRIVIRENNum = "614";
            // Something like :
            // update="2012 363" word folder = "NMS2012" // format is "year+update
            // updatew="2011 206"  word folder = "NMS12D" // format is "version"+"D" 

            string year = theUpdate.theRevision.Etitle.Split(new char[] { ' ' })[1];
            string wfolder = "";
            string letter = "";
            string letterSubfolder = "";
            // The raw section number becomes the file name; numbers longer than six characters get
            // an underscore after the sixth, so "03300013" becomes "033000_13".
            string tryFile = sect.section;

            // Insert at 6 needs at least six characters, which the length test guarantees.
            if (tryFile.Length > 6)
                tryFile = tryFile.Insert(6, "_");

            if (english)
            {
                // Registry.GetValue returns the default folder when the value is absent, but null
                // when the year key itself does not exist.
                wfolder = Registry.GetValue(@"HKEY_CURRENT_USER\Software\BRIVIREN\NMS-Edit Professional\Installation Folders\" + year, @"WordEnglish", "C:\\Users\\Public\\Documents\\NMS" + year) as string;
                letter = "E";
                letterSubfolder = "ES";
            }
            else
            {
                wfolder = Registry.GetValue(@"HKEY_CURRENT_USER\Software\BRIVIREN\NMS-Edit Professional\Installation Folders\" + year, @"WordFrench", "C:\\Users\\Public\\Documents\\DDN" + year) as string;
                letter = "F";
                letterSubfolder = "FD";
            }

            // No registry key for this year means no local folder, so no file can be opened.
            if (wfolder == null)
                return "";



            // OK - we have a prospective folder. Now which division to we pick?
            foreach (KeyValuePair<string, Division> kv in theUpdate.divisions)
            {
                // Picks the first division that contains the section, mapping a few ids to their
                // folder names; a match on "00-13" is passed over and the search continues. For
                // example, English, year 2012 and id "03" give folder E03 and file ES followed by
                // the section number and ".rtf".
                if (sect.isInDivision(kv.Value.key, kv.Key))
                {
                    string div = kv.Value.id;

                  // this is not in the Division list but it is specific to our needs 
                    if (div == "00*01")
                        div = "01";
                    else if (div == "340000ENG")
                        div = "34ENG";
                    else if (div == "340000VAR")
                        div = "34VAR";
                    else if (div == "42*44")
                        div = "42-44";

                    // Sections 00-13 are skipped, keep looking in the other divisions
                    if (div != "00-13")
                    {
                        // If no division matches, wfolder is still the base folder, and
                        // File.Exists returns false for a directory, so an empty string is
                        // returned.
                        wfolder = Path.Combine(wfolder, letter + div, letterSubfolder + tryFile + ".rtf");

                        break;
                    }
                }
            }

            // Only an existing file is returned, so callers can test the result by its length.
            if (File.Exists(wfolder))
            {
                return wfolder;
            }
            else
            {
                return "";
            }
        }

        private void OpenSectionButton_Click(object sender, EventArgs e)
        {
            // Tag holds the path found by findWordSectionFile when the section page was shown.
            // It is null if never set, which doSectionOpen ignores.
            doSectionOpen(this.OpenSectionButton.Tag as string);
        }

        /// <summary>
        /// Opens or copies a section file according to the open options, asking for them first
        /// unless they were remembered. A null path does nothing, and cancelling the dialog stops
        /// without copying or opening.
        /// </summary>
        private void doSectionOpen(String what)
        {
            if (what != null)
            {
                if (!rememberOpenOptions)
                {

                    // The dialog starts from the current options, so earlier choices appear as
                    // defaults.
                    OpenSectionOptionsDialog oso = new OpenSectionOptionsDialog();
                    oso.remember = rememberOpenOptions;
                    oso.copy = copyOpenOption;
                    oso.open = openOpenOption;
                    oso.folder = projectDirectory;
                    if (oso.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        rememberOpenOptions = oso.remember;
                        copyOpenOption = oso.copy;
                        openOpenOption = oso.open;
                        projectDirectory = oso.folder;
                    }
                    else
                    {
                        // Cancel keeps the previous options and aborts this open.
                        return;
                    }

                }

                string fname = "";

                // The copy keeps the source file name and goes into projectDirectory; the copy is
                // opened afterwards in place of the original.
                if (copyOpenOption)
                {
                    bool copyOK = true;
                    fname = Path.Combine(projectDirectory, Path.GetFileName(what));
                    if (File.Exists(fname))
                    {
                        if (System.Windows.Forms.MessageBox.Show(english ? "File exists. Replace it?" : "Le fichier existe. Le remplacer? ", "",
                            System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // for some reason, File.Copy(what,fname, true) (which is the over write option) fails - so just delete
                            // and then copy as normal.
                            File.Delete(fname);
                        }
                        else
                        {
                            // Declining the replacement skips the copy, but fname still names the
                            // existing file in the project folder, which is opened below if the
                            // open option is set.
                            copyOK = false;
                        }
                    }
                    if (copyOK)
                    {
                        File.Copy(what, fname);
                    }

                }
                else
                {
                    fname = what;
                }

                if (openOpenOption)
                {
                    // Process.Start on a file path opens it with the application associated with
                    // its extension.
                    System.Diagnostics.Process.Start(fname);
                }
            }
        }
    }
}
