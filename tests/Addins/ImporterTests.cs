/*
 * Drives the two importer forms against a small in-memory model that the constructor rebuilds for
 * each test, since xUnit makes a new instance per test. Open writes the given lines to a change
 * file and builds a form on it. The test then presses the form's buttons and checks two things:
 * the model's parameter values, and the text, colour and check state of each row the form lists.
 * Click, Rows, Tick and Note reach the form's controls by their names. The last theory starts each
 * ribbon application and runs its command with no open document.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace Tests.Addins
{
    // The importer add-ins on the Revit stand-in: the form as the command makes it (document and
    // change file), shown non-modally so the test can press its buttons. "001" is RalnoNex.ImportForm
    // (Revit 2012-2014), "002" is ValvoLia.ImportForm15 (Revit 2015+). Needs the X display.
    public class ImporterTests
    {
        Document doc;
        /// <summary>
        /// The parameters whose values the tests assert after an apply; they are read again from
        /// the same objects the form writes to.
        /// </summary>
        Parameter width, comments, mark, roomBounding, panels, fireExit;

        /// <summary>A wall type (10), a level (20), a wall of that type (30), a door without type (31).</summary>
        public ImporterTests()
        {
            doc = new Document();
            // Element ids are the first field of each change-file line; a typeId of -1 gives an
            // element no type.
            Element wallType = new Element(doc, 10, "Basic Wall 200", "Walls", -1);
            // Width lives only on the wall type. A Width row for the wall (30) can only be met
            // through its type id 10, and the rows then name the type.
            width = wallType.AddParameter("Width", StorageType.Double, ParameterType.Invalid, false, 200.0);
            new Element(doc, 20, "Level 1", "Levels", -1);
            Element wall = new Element(doc, 30, "Wall 1", "Walls", 10);
            comments = wall.AddParameter("Comments", StorageType.String, ParameterType.Invalid, false, "");
            mark = wall.AddParameter("Mark", StorageType.String, ParameterType.Invalid, false, "W1");
            // Yes/No parameters are stored as 0/1 integers; Room Bounding starts at 1 and Fire
            // Exit at 0, which the .T./.F. test relies on.
            roomBounding = wall.AddParameter("Room Bounding", StorageType.Integer, ParameterType.YesNo, false, 1);
            // Read-only from the start, so a change line for Area gives the read-only note.
            wall.AddParameter("Area", StorageType.Double, ParameterType.Invalid, true, 12.5);
            // An ElementId value, which the form refuses to change.
            wall.AddParameter("Base Constraint", StorageType.ElementId, ParameterType.Invalid, false, new ElementId(20));
            Element door = new Element(doc, 31, "Door 1", "Doors", -1);
            panels = door.AddParameter("Panels", StorageType.Integer, ParameterType.Invalid, false, 1);
            fireExit = door.AddParameter("Fire Exit", StorageType.Integer, ParameterType.YesNo, false, 0);
        }

        Form Open(string addin, params string[] lines)
        {
            string file = Path.GetTempFileName();
            // Each line is element id, parameter name, old value and new value, joined by tabs; an
            // empty field such as the old Comments value is allowed.
            File.WriteAllText(file, string.Join("\n", lines) + "\n");
            Form f = addin == "001" ? (Form)new RalnoNex.ImportForm(doc, file) : new ValvoLia.ImportForm15(doc, file);
            // The file is deleted before the form is shown, so the form must have read it while it
            // was being constructed.
            File.Delete(file);
            // Show rather than ShowDialog, so the call returns and the test can go on pressing
            // buttons.
            f.Show();
            return f;
        }

        /// <summary>
        /// Controls.Find searches nested controls as well. It throws IndexOutOfRangeException when
        /// no control has the name.
        /// </summary>
        static void Click(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
        }

        static ListView.ListViewItemCollection Rows(Form f)
        {
            return ((ListView)f.Controls.Find("theMatrix", true)[0]).Items;
        }

        /// <summary>
        /// Raises ItemCheck as a click on the row's box does, and returns the state the form lets
        /// it take (Mono ignores the handler's veto when Checked is set from code).
        /// </summary>
        static CheckState Tick(Form f, int row)
        {
            // Asks to go from Unchecked to Checked. A handler that vetoes the change rewrites
            // NewValue, and that rewritten value is what the method returns.
            var e = new ItemCheckEventArgs(row, CheckState.Checked, CheckState.Unchecked);
            typeof(ListView).GetMethod("OnItemCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f.Controls.Find("theMatrix", true)[0], new object[] { e });
            return e.NewValue;
        }

        static string Note(ListViewItem row)
        {
            // Column 6 holds the row's status note, for example "Applied" or the reason a row was
            // rejected.
            return row.SubItems[6].Text;
        }

        void ImportChangeFile(string addin)
        {
            // Three changes: Comments from empty, Width from 200 to 250 (found on the type), and
            // Panels on the door from 1 to 2.
            using (Form f = Open(addin, "30\tComments\t\tChecked by QA", "30\tWidth\t200\t250", "31\tPanels\t1\t2"))
            {
                // allbutton checks every row; applyButton writes the checked rows into the model.
                Click(f, "allbutton");
                Click(f, "applyButton");
                Assert.Equal("Checked by QA", comments.AsString());
                // AsValueString prints the double with ToString, so the written 250.0 reads "250".
                Assert.Equal("250", width.AsValueString());
                Assert.Equal(2, panels.AsInteger());
                foreach (ListViewItem row in Rows(f))
                {
                    Assert.Equal("Applied", Note(row));
                    // A row that was applied is unchecked, so the next apply skips it.
                    Assert.False(row.Checked);
                }
                // The Width row was found on the wall's type and names it.
                Assert.Equal("Basic Wall 200", Rows(f)[1].Text);
            }
        }

        [Fact]
        public void ImportsChangeFileThroughImportForm()
        {
            ImportChangeFile("001");
        }

        [Fact]
        public void ImportsChangeFileThroughImportForm15()
        {
            ImportChangeFile("002");
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void RejectedRowsAreRedAndCannotBeChecked(string addin)
        {
            // Each line is rejected for its own reason: id 99 is not in the model, "abc" is no
            // number, Height is on neither the wall nor its type, Area is read-only, "two" and
            // "wide" are no numbers, "false" is not taken for a Yes/No, and Base Constraint holds
            // an element reference.
            using (Form f = Open(addin,
                "99\tComments\told\tnew",
                "abc\tComments\told\tnew",
                "30\tHeight\t3000\t3200",
                "30\tArea\t12.5\t20",
                "31\tPanels\t1\ttwo",
                "30\tWidth\t200\twide",
                "30\tRoom Bounding\t.T.\tfalse",
                "30\tBase Constraint\tLevel 1\tLevel 2"))
            {
                var rows = Rows(f);
                string[] notes = { "Element not found. ", "Element not found. ", "Parameter not found. ", "Parameter is read-only. ",
                    "Invalid value for this parameter. ", "Invalid value for this parameter. ", "Invalid value for this parameter. ",
                    "Element-reference parameters cannot be changed. " };
                // Rejected lines are still listed, one row each and in file order.
                Assert.Equal(notes.Length, rows.Count);
                for (int i = 0; i < notes.Length; i++)
                {
                    Assert.Equal(notes[i], Note(rows[i]));
                    Assert.Equal(Color.Red, rows[i].ForeColor);
                    // The form vetoes the tick on every red row.
                    Assert.Equal(CheckState.Unchecked, Tick(f, i));
                }
                // A parameter missing on the element and on its type is reported against the type.
                Assert.Equal("Basic Wall 200", rows[2].Text);
                Click(f, "allbutton");
                Click(f, "applyButton");
                // Even after "check all" and apply, the model keeps "" and 1, so no rejected row
                // is written.
                Assert.Equal("", comments.AsString());
                Assert.Equal(1, panels.AsInteger());
            }
        }

        /// <summary>The add-in's string table, whose FALSE and TRUE words a translation may change.</summary>
        static IDictionary Texts(string addin)
        {
            // Both forms' assemblies carry a type with this name; its private static field texts
            // maps an enum to the displayed words.
            Type strings = (addin == "001" ? typeof(RalnoNex.ImportForm) : typeof(ValvoLia.ImportForm15)).Assembly.GetType("RalnoNex.BRIVIRENStrings");
            return (IDictionary)strings.GetField("texts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Theory]
        [InlineData("001", "faux", "vrai")]
        [InlineData("002", "faux", "vrai")]
        public void YesNoTakesDotTDotFAndSameValueIsGray(string addin, string no, string yes)
        {
            IDictionary texts = Texts(addin);
            // The key enum is not referenced at compile time, so FALSE and TRUE are parsed from
            // the dictionary's first generic argument.
            object falseKey = Enum.Parse(texts.GetType().GetGenericArguments()[0], "FALSE"), trueKey = Enum.Parse(falseKey.GetType(), "TRUE");
            // Swapping in other words shows that the form displays the table's words. The finally
            // block puts "false" and "true" back, because the table is static and later tests
            // share it.
            texts[falseKey] = no;
            texts[trueKey] = yes;
            try
            {
                // Room Bounding is already 1 (.T.) and Mark is already W1, so rows 0 and 1 match
                // the model. Rows 2 and 3 apply, leaving Fire Exit at 1 and Room Bounding at 0,
                // which also shows that gray row 0 is never applied after row 3.
                using (Form f = Open(addin, "30\tRoom Bounding\t.F.\t.T.", "30\tMark\tW1\tW1", "31\tFire Exit\t.F.\t.T.", "30\tRoom Bounding\t.T.\t.F."))
                {
                    var rows = Rows(f);
                    foreach (int i in new[] { 0, 1 })
                    {
                        Assert.Equal("Same as model value.", Note(rows[i]));
                        Assert.Equal(Color.Gray, rows[i].ForeColor);
                    }
                    // Column 5 shows the new value, with .T. turned into the table's true word.
                    Assert.Equal(yes, rows[2].SubItems[5].Text);
                    Click(f, "allbutton");
                    Click(f, "applyButton");
                    Assert.Equal(1, fireExit.AsInteger());
                    Assert.Equal(0, roomBounding.AsInteger());
                    // Column 4 shows the translated false word after the apply, now that Room
                    // Bounding is 0.
                    Assert.Equal(no, rows[3].SubItems[4].Text);
                }
            }
            finally
            {
                texts[falseKey] = "false";
                texts[trueKey] = "true";
            }
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void ElementWithoutCategoryLoadsAndApplies(string addin)
        {
            // Element 40 has a null Category; its row must still load, with an empty category
            // column (column 1).
            new Element(doc, 40, "Group 1", null, -1).AddParameter("Comments", StorageType.String, ParameterType.Invalid, false, "");
            using (Form f = Open(addin, "40\tComments\t\tGrouped", "30\tMark\tW1\tW2"))
            {
                Assert.Equal("Group 1", Rows(f)[0].Text);
                Assert.Equal("", Rows(f)[0].SubItems[1].Text);
                Click(f, "allbutton");
                Click(f, "applyButton");
                Assert.Equal("Applied", Note(Rows(f)[0]));
                Assert.Equal("W2", mark.AsString());
            }
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void LinesWithoutExactlyFourFieldsAreSkipped(string addin)
        {
            // An empty line, a line with three fields and a line with five fields are dropped.
            // Only the Mark line becomes a row, and column 3 holds the parameter name.
            using (Form f = Open(addin, "", "30\tComments\tthree", "30\tComments\ta\tb\tfive", "30\tMark\tW1\tW2"))
            {
                Assert.Equal(1, Rows(f).Count);
                Assert.Equal("Mark", Rows(f)[0].SubItems[3].Text);
            }
        }

        [Theory]
        [InlineData("001")]
        [InlineData("002")]
        public void FailedRowIsKeptForTheNextApply(string addin)
        {
            using (Form f = Open(addin, "30\tComments\t\tChecked"))
            {
                ListViewItem row = Rows(f)[0];
                Click(f, "allbutton");
                // Locked after the form has loaded the row: the write throws
                // InvalidOperationException, and the form turns that into an "Error: " note.
                comments.IsReadOnly = true;
                Click(f, "applyButton");
                Assert.StartsWith("Error: ", Note(row));
                Assert.Equal(Color.Red, row.ForeColor);
                // The failed row stays checked, so the second apply retries it without a new
                // click.
                Assert.True(row.Checked);
                comments.IsReadOnly = false;
                Click(f, "applyButton");
                Assert.Equal("Applied", Note(row));
                Assert.Equal("Checked", comments.AsString());
            }
        }

        [Theory]
        [InlineData(typeof(RalnoNex.RalnoNexAddPanel), "RalnoNex.BRIVIRENImporter")]
        [InlineData(typeof(RalnoNex15.RalnoNexAddPanel15), "RalnoNex15.BRIVIRENImporter15")]
        public void StartupButtonRunsTheCommandWhichFailsWithoutDocument(Type appType, string command)
        {
            var ribbon = new UIControlledApplication();
            // The ribbon records its panels and their items, so the button that OnStartup added
            // can be read back.
            Assert.Equal(Result.Succeeded, ((IExternalApplication)Activator.CreateInstance(appType)).OnStartup(ribbon));
            var button = (PushButtonData)ribbon.Panels[0].Items[0];
            Assert.Equal(command, button.ClassName);
            // Loads the assembly named by the button and creates the class named by the button, as
            // a host would.
            var cmd = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
            string message = "";
            // A UIApplication with a null ActiveUIDocument means no open document. The command
            // must return Failed and fill in the message.
            Assert.Equal(Result.Failed, cmd.Execute(new ExternalCommandData(new UIApplication(null)), ref message, new ElementSet()));
            Assert.NotEqual("", message);
        }
    }
}
