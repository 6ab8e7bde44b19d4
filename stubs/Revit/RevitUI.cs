// Stand-in for the Revit API's user-interface part (Autodesk.Revit.UI in RevitAPIUI.dll and
// Autodesk.Revit.Attributes), because Revit is a host program that can't be had here. Only the
// members the add-ins' start classes call, plus what a host needs to start them: the ribbon keeps
// the button data it was given, and the command data is built from a document.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual, ReadOnly }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class TransactionAttribute : System.Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed, Succeeded, Cancelled }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; private set; }
    }

    public class UIApplication
    {
        /// <summary>activeUIDocument is null when no document is open.</summary>
        public UIApplication(UIDocument activeUIDocument) { ActiveUIDocument = activeUIDocument; }
        public UIDocument ActiveUIDocument { get; private set; }
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; private set; }
    }

    public class RibbonItemData
    {
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string Name { get; private set; }
        public string Text { get; private set; }
        public string AssemblyName { get; private set; }
        public string ClassName { get; private set; }
    }

    public class RibbonItem
    {
    }

    public class RibbonPanel
    {
        /// <summary>The host's view of the panel: the data of every item added.</summary>
        public readonly List<RibbonItemData> Items = new List<RibbonItemData>();

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            Items.Add(itemData);
            return new RibbonItem();
        }
    }

    public class UIControlledApplication
    {
        /// <summary>The host's view of the ribbon: every panel created.</summary>
        public readonly List<RibbonPanel> Panels = new List<RibbonPanel>();

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            RibbonPanel panel = new RibbonPanel();
            Panels.Add(panel);
            return panel;
        }
    }
}
