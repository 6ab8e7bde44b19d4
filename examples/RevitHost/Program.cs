// Example Revit host: does Revit's part for the importer add-ins, and no more. It loads the add-in
// named by the manifest that 007 writes, calls its OnStartup, builds a small model in memory
// (the Revit stand-in under stubs/Revit), runs the command of the button the add-in put on the
// ribbon, and when the form closes prints every parameter value, so a run shows what changed.
// It writes its own sample change file, changes.txt, beside this program.
// Usage: RevitHost 001|002 [--play]
//   001: RalnoNex.dll, RalnoNex.RalnoNexAddPanel (Revit 2012-2014)
//   002: RalnoNex15.dll, RalnoNex15.RalnoNexAddPanel15 (Revit 2015+)
//   --play: answers the dialogs the way a user would (picks changes.txt, Select all, Apply, Done),
//           for a run with nobody at the screen, e.g. under xvfb-run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    static class Program
    {
        static readonly List<Tuple<Element, Parameter>> all = new List<Tuple<Element, Parameter>>();
        static readonly HashSet<Form> answered = new HashSet<Form>();
        static string changes;

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0 || (args[0] != "001" && args[0] != "002"))
            {
                Console.Error.WriteLine("usage: RevitHost 001|002 [--play]");
                return 1;
            }
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            changes = Path.Combine(dir, "changes.txt");
            // Mono's file dialog opens in the Desktop folder and shows an error box where there is none.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            File.WriteAllText(changes, String.Join("\n", new[] {
                "30\tComments\t\tChecked by QA",
                "30\tMark\tW1\tW1",
                "30\tRoom Bounding\t.T.\t.F.",
                "30\tWidth\t200\t250",
                "30\tArea\t12.5\t20",
                "30\tBase Constraint\tLevel 1\tLevel 2",
                "30\tHeight\t3000\t3200",
                "31\tPanels\t1\t2",
                "31\tFire Exit\t.F.\t.T.",
                "20\tElevation\t0\tground",
                "99\tComments\told\tnew",
                "31\tComments\tthree fields only" }) + "\n");

            // Revit reads the manifest, loads the assembly and starts its application class.
            bool v15 = args[0] == "002";
            Assembly addin = Assembly.LoadFrom(Path.Combine(dir, v15 ? "RalnoNex15.dll" : "RalnoNex.dll"));
            IExternalApplication app = (IExternalApplication)addin.CreateInstance(v15 ? "RalnoNex15.RalnoNexAddPanel15" : "RalnoNex.RalnoNexAddPanel");
            UIControlledApplication ribbon = new UIControlledApplication();
            Console.WriteLine("OnStartup: " + app.OnStartup(ribbon));
            PushButtonData button = (PushButtonData)ribbon.Panels[0].Items[0];
            Console.WriteLine("Button \"" + button.Text + "\" runs " + button.ClassName + " in " + Path.GetFileName(button.AssemblyName));

            Document doc = BuildModel();
            Print("Model before:");

            // The user presses the button: Revit makes the command and runs it on the active document.
            if (args.Length > 1 && args[1] == "--play")
            {
                Timer t = new Timer();
                t.Interval = 500;
                t.Tick += delegate { Play(); };
                t.Start();
            }
            else Console.WriteLine("Pick " + changes + " in the file dialog.");
            IExternalCommand cmd = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
            string message = "";
            Result r = cmd.Execute(new ExternalCommandData(new UIApplication(new UIDocument(doc))), ref message, new ElementSet());
            Console.WriteLine("Execute: " + r + (message == "" ? "" : " (" + message + ")"));

            Print("Model after:");
            app.OnShutdown(ribbon);
            return r == Result.Succeeded ? 0 : 1;
        }

        /// <summary>
        /// One wall type, a level, a wall of that type and a door without a type, with string,
        /// integer, Yes/No, double, read-only and element-id parameters.
        /// </summary>
        static Document BuildModel()
        {
            Document doc = new Document();
            Element wallType = new Element(doc, 10, "Basic Wall 200", "Walls", -1);
            Add(wallType, "Width", StorageType.Double, ParameterType.Invalid, false, 200.0);
            Add(wallType, "Type Mark", StorageType.String, ParameterType.Invalid, false, "BW1");
            Element level = new Element(doc, 20, "Level 1", "Levels", -1);
            Add(level, "Elevation", StorageType.Double, ParameterType.Invalid, false, 0.0);
            Element wall = new Element(doc, 30, "Wall 1", "Walls", 10);
            Add(wall, "Comments", StorageType.String, ParameterType.Invalid, false, "");
            Add(wall, "Mark", StorageType.String, ParameterType.Invalid, false, "W1");
            Add(wall, "Room Bounding", StorageType.Integer, ParameterType.YesNo, false, 1);
            Add(wall, "Area", StorageType.Double, ParameterType.Invalid, true, 12.5);
            Add(wall, "Base Constraint", StorageType.ElementId, ParameterType.Invalid, false, new ElementId(20));
            Element door = new Element(doc, 31, "Door 1", "Doors", -1);
            Add(door, "Panels", StorageType.Integer, ParameterType.Invalid, false, 1);
            Add(door, "Fire Exit", StorageType.Integer, ParameterType.YesNo, false, 0);
            Add(door, "Comments", StorageType.String, ParameterType.Invalid, false, "");
            return doc;
        }

        static void Add(Element e, string name, StorageType st, ParameterType pt, bool readOnly, object value)
        {
            all.Add(Tuple.Create(e, e.AddParameter(name, st, pt, readOnly, value)));
        }

        static void Print(string title)
        {
            Console.WriteLine(title);
            foreach (Tuple<Element, Parameter> ep in all)
            {
                Parameter p = ep.Item2;
                string v = p.StorageType == StorageType.Double ? p.AsValueString()
                    : p.StorageType == StorageType.String ? "\"" + p.AsString() + "\""
                    : p.StorageType == StorageType.ElementId ? "element " + p.AsElementId().IntegerValue
                    : p.Definition.ParameterType == ParameterType.YesNo ? (p.AsInteger() == 0 ? "No" : "Yes")
                    : p.AsInteger().ToString();
                Console.WriteLine("  {0,-15} {1,-16} = {2}{3}", ep.Item1.Name, p.Definition.Name, v, p.IsReadOnly ? " (read-only)" : "");
            }
        }

        /// <summary>
        /// --play: on each timer tick, answers an open dialog once: the file dialog gets changes.txt;
        /// the import form gets Select all, Apply, its rows printed, then Done.
        /// </summary>
        static void Play()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !answered.Add(f)) continue;
                Control[] matrix = f.Controls.Find("theMatrix", true);
                if (matrix.Length > 0)
                {
                    Click(f, "allbutton");
                    Click(f, "applyButton");
                    Console.WriteLine("Rows of \"" + f.Text + "\" after Apply (id, parameter, new value: note):");
                    foreach (ListViewItem li in ((ListView)matrix[0]).Items)
                        Console.WriteLine("  {0,-4} {1,-16} {2,-14}: {3}", li.SubItems[2].Text, li.SubItems[3].Text, li.SubItems[5].Text, li.SubItems[6].Text);
                    Click(f, "doneButton");
                }
                else
                {
                    // Mono's file dialog: the editable combo box is the file name box.
                    List<Control> controls = new List<Control>();
                    Collect(f, controls);
                    ComboBox name = (ComboBox)controls.First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = changes;
                    ((Button)controls.First(c => c is Button && c.Text.Replace("&", "") == "Open")).PerformClick();
                }
            }
        }

        static void Click(Form f, string name)
        {
            ((Button)f.Controls.Find(name, true)[0]).PerformClick();
        }

        static void Collect(Control c, List<Control> into)
        {
            foreach (Control k in c.Controls)
            {
                into.Add(k);
                Collect(k, into);
            }
        }
    }
}
