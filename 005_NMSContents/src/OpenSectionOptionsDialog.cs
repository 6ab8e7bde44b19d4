/*
 * Builds a small bilingual options dialog in code and moves values between its public fields and
 * its controls. Load copies the fields into the check boxes and the folder box, and OK's Click
 * copies them back before ShowDialog returns. One handler, fed by both the copy check box and the
 * folder text, keeps OK disabled while copying is ticked and the folder does not exist; the Browse
 * button fills the folder and ticks copying.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NMSContents
{
    /// <summary>
    /// Asks what to do with a section's document: open it, copy it into a project folder (chosen
    /// with a folder browser), and whether to remember the choice. The caller sets the fields
    /// before ShowDialog and reads them back after OK; Cancel leaves them as they were.
    /// </summary>
    public class OpenSectionOptionsDialog : Form
    {
        /// <summary>
        /// These public fields serve as input before ShowDialog and as output after it.
        /// </summary>
        public bool remember;
        public bool copy;
        public bool open;
        public string folder = "";

        private CheckBox openCheckBox;
        private CheckBox copyCheckBox;
        private TextBox folderTextBox;
        private Button browseButton;
        private CheckBox rememberCheckBox;
        private Button okButton;
        private Button cancelButton;

        public OpenSectionOptionsDialog()
        {
            // The language is read once here, so a later change to NMSContents.english does not
            // relabel an open dialog.
            bool en = NMSContents.english;
            openCheckBox = new CheckBox();
            copyCheckBox = new CheckBox();
            folderTextBox = new TextBox();
            browseButton = new Button();
            rememberCheckBox = new CheckBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            openCheckBox.Text = en ? "Open the section" : "Ouvrir la section";
            openCheckBox.Location = new Point(12, 12);
            openCheckBox.Size = new Size(360, 22);

            copyCheckBox.Text = en ? "Copy the section into the project folder:" : "Copier la section dans le dossier du projet :";
            copyCheckBox.Location = new Point(12, 40);
            copyCheckBox.Size = new Size(360, 22);
            // Toggling copying re-checks whether OK may be pressed.
            copyCheckBox.CheckedChanged += new EventHandler(this.copyCheckBox_CheckedChanged);

            folderTextBox.Location = new Point(30, 66);
            folderTextBox.Size = new Size(260, 20);
            // Routed to the same handler, so every keystroke in the folder box re-checks the
            // folder.
            folderTextBox.TextChanged += new EventHandler(this.copyCheckBox_CheckedChanged);

            browseButton.Text = en ? "Browse..." : "Parcourir...";
            browseButton.Location = new Point(297, 64);
            browseButton.Size = new Size(75, 24);
            browseButton.Click += new EventHandler(this.browseButton_Click);

            rememberCheckBox.Text = en ? "Remember this choice" : "Mémoriser ce choix";
            rememberCheckBox.Location = new Point(12, 98);
            rememberCheckBox.Size = new Size(360, 22);

            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(216, 132);
            okButton.Size = new Size(75, 25);
            // OK also has DialogResult.OK; its Click handler runs before ShowDialog returns, so
            // the fields are already filled when the caller reads them.
            okButton.Click += new EventHandler(this.okButton_Click);

            cancelButton.Text = en ? "Cancel" : "Annuler";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(297, 132);
            cancelButton.Size = new Size(75, 25);

            Text = en ? "Open section" : "Ouvrir la section";
            ClientSize = new Size(384, 169);
            Controls.AddRange(new Control[] { openCheckBox, copyCheckBox, folderTextBox, browseButton, rememberCheckBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The fields are read on Load rather than in the constructor, because the caller sets
            // them between construction and ShowDialog.
            Load += new EventHandler(this.OpenSectionOptionsDialog_Load);
            ResumeLayout(false);
        }

        private void OpenSectionOptionsDialog_Load(object sender, EventArgs e)
        {
            openCheckBox.Checked = open;
            copyCheckBox.Checked = copy;
            folderTextBox.Text = folder;
            rememberCheckBox.Checked = remember;
            // Called directly with nulls to set OK's initial state; the handler does not use its
            // arguments.
            copyCheckBox_CheckedChanged(null, null);
        }

        // A copy needs an existing folder, so OK waits for one while copying is ticked.
        private void copyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // For example, copy unticked leaves OK enabled whatever the text is; copy ticked with
            // an empty or mistyped folder fails Directory.Exists and disables OK until a real
            // folder is entered.
            okButton.Enabled = !copyCheckBox.Checked || Directory.Exists(folderTextBox.Text);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // The browser opens at the folder already typed, if any.
            fb.SelectedPath = folderTextBox.Text;
            if (fb.ShowDialog(this) == DialogResult.OK)
            {
                folderTextBox.Text = fb.SelectedPath;
                // Picking a folder implies copying; the text change and the tick both run the
                // enabling handler, so OK is re-enabled for the chosen folder.
                copyCheckBox.Checked = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            open = openCheckBox.Checked;
            copy = copyCheckBox.Checked;
            // The folder is stored as typed even when copying is unticked.
            folder = folderTextBox.Text;
            remember = rememberCheckBox.Checked;
        }
    }
}
