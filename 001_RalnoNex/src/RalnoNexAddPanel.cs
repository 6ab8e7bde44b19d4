using System;
using System.Reflection;

using Autodesk.Revit.UI;

namespace RalnoNex
{
    /// <summary>
    /// The application the manifest names for Revit 2012-2014. It puts a ribbon panel with one
    /// button that runs BRIVIRENImporter.
    /// </summary>
    public class RalnoNexAddPanel : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            RibbonPanel panel = application.CreateRibbonPanel("BRIVIREN");
            panel.AddItem(new PushButtonData("BRIVIRENImporter", BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.DLG_NAME),
                Assembly.GetExecutingAssembly().Location, "RalnoNex.BRIVIRENImporter"));
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
