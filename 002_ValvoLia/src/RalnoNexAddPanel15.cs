using System;
using System.Reflection;

using Autodesk.Revit.UI;
using RalnoNex;

namespace RalnoNex15
{
    /// <summary>
    /// The application the manifest names for Revit 2015 and later. It puts a ribbon panel with one
    /// button that runs BRIVIRENImporter15.
    /// </summary>
    public class RalnoNexAddPanel15 : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            RibbonPanel panel = application.CreateRibbonPanel("BRIVIREN");
            panel.AddItem(new PushButtonData("BRIVIRENImporter", BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.DLG_NAME),
                Assembly.GetExecutingAssembly().Location, "RalnoNex15.BRIVIRENImporter15"));
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
