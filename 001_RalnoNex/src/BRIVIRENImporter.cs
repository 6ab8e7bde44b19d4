using System;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RalnoNex
{
    /// <summary>
    /// The command behind the button and the manifest's Command entry: asks for the change file and
    /// shows ImportForm on the active document. Manual mode, because the form opens its own
    /// Transaction; the form is modal, because that Transaction is legal only while Execute runs.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BRIVIRENImporter : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref String message, ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            if (uidoc == null)
            {
                message = "No document is open.";
                return Result.Failed;
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Text Files (*.txt)|*.txt|All Files|*.*";
                if (dlg.ShowDialog() != DialogResult.OK) return Result.Cancelled;
                using (ImportForm f = new ImportForm(uidoc.Document, dlg.FileName)) f.ShowDialog();
            }
            return Result.Succeeded;
        }
    }
}
