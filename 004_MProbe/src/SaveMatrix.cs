using System;
using System.Drawing;
using System.Windows.Forms;

namespace MProbe
{
    /// <summary>
    /// Names and saves a matrix without sending it to the document, with its section and notes.
    /// A new matrix saved this way is notes.
    /// </summary>
    public partial class SaveMatrix : Form
    {
        private Group theGroup;
        private Matrix theMatrix;
        private Building theBuilding;
        private string matrixName;
        private SectionList Sections;
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;

        /// <summary>
        /// matrixName is the name of the saved matrix being saved again, or "" for a new one, which
        /// is offered defaultName.
        /// </summary>
        public SaveMatrix(string matrixName, string defaultName, Group g, Matrix m, Building b)
        {
            InitializeComponent();
            this.matrixName = matrixName;
            theGroup = g;
            theMatrix = m;
            theBuilding = b;
            nameTextBox.Text = matrixName.Length > 0 ? matrixName : defaultName;
            notesBox.Rtf = theMatrix.RTFNotes;
            Sections = new SectionList(theBuilding.getCodenum());
            Sections.setDDL(sectionListcomboBox, theMatrix.section.Length > 0 ? theMatrix.section : "none", theMatrix.section);
        }

        public string getMatrixName()
        {
            return nameTextBox.Text;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (sectionListcomboBox.SelectedIndex < 0) // no section selected
            {
                MessageBox.Show(BRIVIRENLogger.getString("matrix_nosection"));
                return;
            }
            // Saving over another matrix of the group needs a Yes.
            if (nameTextBox.Text != matrixName && theGroup.findMatrix(nameTextBox.Text) != null
                && MessageBox.Show(BRIVIRENLogger.getString("matrix_exists"), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            theMatrix.section = Sections.items[sectionListcomboBox.SelectedIndex].number;
            theMatrix.sectionTitle = Sections.items[sectionListcomboBox.SelectedIndex].title;
            theMatrix.RTFNotes = notesBox.Rtf;
            // A table or a paragraph with its template keeps its kind; anything else saved here,
            // a new matrix included, is notes, which Update All does not send to the document.
            if (!theMatrix.isTable && theMatrix.rtfParaTemplate.Length == 0)
                theMatrix.isNotes = true;
            DialogResult = DialogResult.OK;
        }

        private void SaveMatrix_Shown(object sender, EventArgs e)
        {
            Rectangle bounds = DesktopBounds;
            FormWindowState state = WindowState;
            // mainWindow must be set before the form is shown or closed.
            if (mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref state))
            {
                windowRestorer = new WindowRestorer(this, bounds, state);
            }
        }

        private void SaveMatrix_FormClosing(object sender, FormClosingEventArgs e)
        {
            mainWindow.setWindowDefaults(this, GetType().ToString());
        }
    }
}
