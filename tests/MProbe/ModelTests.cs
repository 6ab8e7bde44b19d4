/*
 * Checks the model layer by building a small walls fixture and reading it back through XML,
 * property colours and composites, group lookups, a matrix's tab table and RTF paragraph, and the
 * host's section callbacks. Each test starts from its own wallsBuilding() result, so no edits leak
 * from one test into the next. The round-trip test must relink groups and categories after
 * deserialising before it can compare object identity. The two callback tests set static
 * ModelProbe delegates and clear them in finally, so later tests never see them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using MProbe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the model probe's model layer carries: the package's XML of a Building, property
    /// states and composites, groups, a matrix's table and paragraph, and the host's section list.
    /// </summary>
    public class MProbeModelTests
    {
        // A building as the probe holds it after grouping and writing a paragraph: walls with two
        // types (one user-edited, one element used by an instance), a group of both, a matrix and a
        // conflict.
        static Building wallsBuilding()
        {
            Building b = new Building();
            Category walls = new Category("IfcWallType", "Walls", "Y", "N");
            b.categoryList.Add(walls);
            walls.typesList.Add(wallType(walls, "Basic Wall:Brick", "G-BRICK", "2.5 m", "04 21 13"));
            walls.typesList.Add(wallType(walls, "Basic Wall:Partition", "G-PART", "1.5 m", "09 21 16"));
            // An instance guid, not a type guid; the group test expects getTypeElement to miss it
            // and getTypeElementWide to reach the brick type through it.
            walls.typesList[0].usedByGuid.Add("I-BRICK-1");
            // Only the value shown changes: the round-trip test expects "2h" with state
            // userdefined, and this is the fixture's only user edit.
            walls.typesList[0].propertylist["FireRating"].setUserValue("2h");

            Group g = new Group(b, "Walls: Basic");
            g.associateWithCategory = "Walls";
            foreach (TypeElement t in walls.typesList)
            {
                // The group's guids filled here are copied into the matrix below, which is why the
                // table has one row per type.
                g.addTypeElement(t);
                t.belongsToGroup = g.name;
            }
            // Formulas are evaluated per type on the numeric part of Width: 2.5 m gives 5 and 1.5
            // m gives 3 in the table and paragraph tests.
            g.Formulas.Add("Double", "Width * 2");
            Matrix m = new Matrix("Walls: Basic Paragraph 1", 2);
            m.section = "04 21 13";
            m.sectionTitle = "Brick Masonry";
            m.columns.AddRange(new string[] { "~Type", "Width" });
            m.guids.AddRange(g.guids);
            // A leading "=" marks a formula column in Omitted and in template fields; false keeps
            // the Double column shown.
            m.Omitted.Add("=Double", false);
            g.matrixList.Add(m);
            b.groupList.Add(g.name, g);
            b.conflictsList.Add(new Conflict("Walls", "IfcWallType", "Basic Wall:Brick", "G-BRICK", "FireRating", "1h", "1h", "2h", property.propertyState.userdefined));
            return b;
        }

        /// <summary>
        /// Each type gets one IfcElement whose globalID is what getAGuid returns. Only Width is
        /// built with isMeasure true (fourth argument).
        /// </summary>
        static TypeElement wallType(Category c, string name, string guid, string width, string keynote)
        {
            TypeElement t = new TypeElement();
            t.myName = name;
            t.elements.Add(new IfcElement { globalID = guid });
            t.propertylist.Add("Width", new property(width, "", property.propertyState.unchanged, true));
            t.propertylist.Add("FireRating", new property("1h", "", property.propertyState.unchanged, false));
            t.propertylist.Add("Keynote", new property(keynote, "", property.propertyState.unchanged, false));
            t.setCategory(c);
            return t;
        }

        [Fact]
        public void BuildingComesBackFromThePackageXml()
        {
            XmlSerializer xs = new XmlSerializer(typeof(Building));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, wallsBuilding());
            Building b = (Building)xs.Deserialize(new StringReader(sw.ToString()));
            // XML does not carry these back-links: without resetBuilding and reloadTypesLink, the
            // Assert.Same on the group's first type could not hold.
            foreach (KeyValuePair<string, Group> g in b.groupList) g.Value.resetBuilding(b);
            foreach (Category c in b.categoryList) c.reloadTypesLink();

            // The display text is the category's display name "Walls", not its IFC name.
            Assert.Equal("Walls", b.categoryList[0].getDisplayText("*"));
            TypeElement brick = b.categoryList[0].typesList[0];
            Assert.Equal("Basic Wall:Brick", brick.name);
            Assert.Equal("G-BRICK", brick.getAGuid());
            Assert.Equal("I-BRICK-1", brick.usedByGuid[0]);
            Assert.Equal("2h", brick.getProperty("FireRating").getValue());
            Assert.Equal(property.propertyState.userdefined, brick.getProperty("FireRating").state);
            Assert.True(brick.getProperty("Width").isMeasure);

            Group grp = b.groupList["Walls: Basic"];
            Assert.Equal(2, grp.getTypeElementList().Count);
            Assert.Same(brick, grp.getTypeElementList()[0]);
            Assert.Equal("Width * 2", grp.Formulas["Double"]);
            Matrix m = grp.findMatrix("Walls: Basic Paragraph 1");
            Assert.Equal(2, m.id);
            Assert.Equal("Brick Masonry", m.sectionTitle);
            Assert.Equal(new List<string> { "~Type", "Width" }, m.columns);
            Assert.False(m.Omitted["=Double"]);
            Assert.Equal(property.propertyState.userdefined, b.conflictsList[0].oldstate);
            Assert.Equal("2h", b.conflictsList[0].userValue);
        }

        [Fact]
        public void UserValueWinsAndStatesRankByColour()
        {
            property p = new property();
            // A default property reads as the empty string.
            Assert.Equal("", p.getValue());
            p = new property("1h", "", property.propertyState.changed, false);
            // Colours are indexed by state: changed maps to stateColors[1].
            Assert.Equal(property.stateColors[1], p.getColor());
            p.setUserValue("2h");
            Assert.Equal("2h", p.getValue());
            // The model value is kept beside the user value; getValue returns the user's one.
            Assert.Equal("1h", p.value);
            Assert.Equal(property.stateColors[(int)property.propertyState.userdefined], p.getColor());

            // a colour that is no state colour (an unset header colour) gives way to any state
            Color unchanged = property.stateColors[0];
            // Color.Empty is no state colour, so the composite takes the state colour.
            Assert.Equal(unchanged, property.getCompositeColor(Color.Empty, unchanged));
            // Userdefined outranks unchanged, so the user-edited colour wins.
            Assert.Equal(p.getColor(), property.getCompositeColor(p.getColor(), unchanged));
            // Color.Empty has zero red, green and blue, so it formats as black.
            Assert.Equal("#000000", property.htmlcolor(Color.Empty));
        }

        [Fact]
        public void CompositeOfDifferingValuesIsVariedWithEveryValue()
        {
            Building b = wallsBuilding();
            Category walls = b.categoryList[0];

            // The two widths differ (2.5 m and 1.5 m), so the value is the localised "varied"
            // text, allValues keeps each value in type order, and getValueHelp joins them with
            // commas.
            property width = walls.getCompositeProperty("Width");
            Assert.Equal(BRIVIRENLogger.getString("display_varied"), width.getValue());
            Assert.Equal(new List<string> { "2.5 m", "1.5 m" }, width.allValues);
            Assert.Equal("2.5 m,1.5 m", width.getValueHelp());

            // With both widths at 2.5 m, the composite shows the common value.
            walls.typesList[1].propertylist["Width"].value = "2.5 m";
            Assert.Equal("2.5 m", walls.getCompositeProperty("Width").getValue());
            // the worst state of the types stands for the category
            Assert.Equal(property.propertyState.userdefined, walls.getPropertyState("FireRating"));
            Assert.Equal(property.propertyState.unchanged, walls.getPropertyState("Width"));
        }

        [Fact]
        public void GroupFindsItsTypesAndTheirSections()
        {
            Building b = wallsBuilding();
            Group g = b.groupList["Walls: Basic"];
            g.guids.Add("GONE");   // a type no longer in the model

            // "GONE" matches no type, so the list still holds only the two real types.
            Assert.Equal(2, g.getTypeElementList().Count);
            Assert.Null(g.getTypeElement("I-BRICK-1"));
            Assert.Same(b.categoryList[0].typesList[0], g.getTypeElementWide("I-BRICK-1"));
            Assert.True(g.isCategoryInGroupAsParent(b.categoryList[0]));
            // Sections come from each type's Keynote in type order; "09 21 16" exists only as the
            // partition's keynote.
            Assert.Equal(new List<string> { "04 21 13", "09 21 16" }, g.findAllSections());
            // The fixture's only edit is the brick's user-set FireRating, and the matrix sees it
            // through the group as well.
            Assert.True(g.hasChanges());
            Assert.True(g.matrixList[0].hasChanges(g));
        }

        [Fact]
        public void MatrixTableHasAHeaderAndARowPerElement()
        {
            Building b = wallsBuilding();
            Group g = b.groupList["Walls: Basic"];
            Matrix m = g.matrixList[0];

            // Cells are tab-separated and each row ends in a newline. The "=Double" column's
            // heading drops the "=", and its numbers go through ToString so the expected text
            // follows the current culture.
            Assert.Equal(BRIVIRENLogger.getString("display_Type") + "\tWidth\tDouble\n"
                + "Basic Wall:Brick\t2.5 m\t" + 5.0.ToString() + "\n"
                + "Basic Wall:Partition\t1.5 m\t" + 3.0.ToString() + "\n", m.getFormattedTable(g));

            // Omitting both Width and Double leaves only the type-name column.
            m.Omitted["=Double"] = true;
            m.Omitted.Add("Width", true);
            Assert.Equal(BRIVIRENLogger.getString("display_Type") + "\nBasic Wall:Brick\nBasic Wall:Partition\n", m.getFormattedTable(g));
        }

        [Fact]
        public void ParagraphRepeatsTheTemplatePerElementWithFieldsAndFormulas()
        {
            Building b = wallsBuilding();
            Group g = b.groupList["Walls: Basic"];
            Matrix m = g.matrixList[0];
            // Fields sit between the RTF hex escapes \'ab and \'bb. The text from ".1" to \par
            // repeats once per element, and the font table and closing brace appear once.
            m.rtfParaTemplate = "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\pard\\f0 .1\\tab \\'abWidth\\'bb wide \\'ab~Type\\'bb (\\'ab=Double\\'bb)\\par\n}";

            string para = m.getFormattedPara(g);
            Assert.StartsWith("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\pard", para);
            Assert.Contains(".1\\tab 2.5 m wide Basic Wall:Brick (" + 5.0.ToString() + ")\\par", para);
            Assert.Contains(".1\\tab 1.5 m wide Basic Wall:Partition (" + 3.0.ToString() + ")\\par", para);
            Assert.EndsWith("}", para);

            // a formula that cannot be worked out shows as ERR; text values are RTF-escaped
            g.Formulas["Double"] = "Width * Height";
            // Height is no property, so Double cannot be worked out. The braces in "{1}" must come
            // out as \{ and \} to keep the RTF valid.
            b.categoryList[0].typesList[0].propertylist["Width"].value = "{1}";
            Assert.Contains(".1\\tab \\{1\\} wide Basic Wall:Brick (ERR)", m.getFormattedPara(g));
        }

        [Fact]
        public void StatusReportChecksSectionsAgainstTheHostList()
        {
            getSectionsDelegate asked = null;
            int askedFor = -1;
            // This stands in for the host: it records the code number asked for and returns
            // tab-separated "number title" lines with mixed \r\n and \n endings, both of which
            // must parse.
            asked = delegate (int codenum, out string sections)
            {
                askedFor = codenum;
                sections = "04 21 13\tBrick Masonry\r\n09 21 16\tGypsum Board Assemblies\n";
            };
            ModelProbe.getSectionsCallback = asked;
            try
            {
                Building b = wallsBuilding();
                b.setCodenum(7);
                string html = b.getStatusHTMLString();
                // The status report asks the host with the code number set on the building.
                Assert.Equal(7, askedFor);
                // the matrix's "04 21 13 Brick Masonry" is in the host's list; 09 21 16 is used by
                // no matrix
                Assert.Contains(BRIVIRENLogger.getString("statusMissingsectionsOK"), html);
                // A host section that no matrix uses is listed by number and title.
                Assert.Contains("<li>09 21 16 Gypsum Board Assemblies</li>", html);

                SectionList sl = new SectionList(7);
                Assert.True(sl.contains("09 21 16"));
                // contains matches whole section numbers only, not prefixes.
                Assert.False(sl.contains("09 21"));
                ComboBox cb = new ComboBox();
                // The combo lists "number title" entries in host order. With an empty third
                // argument it selects the second argument's entry (index 1); a non-empty third
                // argument is selected instead.
                sl.setDDL(cb, "09 21 16", "");
                Assert.Equal("04 21 13 Brick Masonry", cb.Items[0]);
                Assert.Equal(1, cb.SelectedIndex);
                sl.setDDL(cb, "09 21 16", "04 21 13");
                Assert.Equal(0, cb.SelectedIndex);
            }
            finally
            {
                ModelProbe.getSectionsCallback = null;
            }
        }

        [Fact]
        public void SuggestedSectionsReachTheHostOneALine()
        {
            string got = null;
            int gotFor = -1;
            ModelProbe.suggestSectionsCallback = delegate (int codenum, string sections) { gotFor = codenum; got = sections; };
            try
            {
                SectionList mainline = new SectionList();
                mainline.items.Add(new SectionItem("04 21 13", "Brick Masonry"));
                mainline.items.Add(new SectionItem("B2010", "Exterior Walls"));
                // Each item is sent as number, tab and title plus a newline, in list order, along
                // with the code number.
                mainline.suggest(3);
                Assert.Equal(3, gotFor);
                Assert.Equal("04 21 13\tBrick Masonry\nB2010\tExterior Walls\n", got);
            }
            finally
            {
                ModelProbe.suggestSectionsCallback = null;
            }
        }

        [Fact]
        public void MissingStringGivesTheErrMarker()
        {
            // An unknown key gives "err:" plus the key; the extra arguments do not appear.
            Assert.Equal("err:no_such_string", BRIVIRENLogger.getString("no_such_string", "a", "b", "c"));
        }

        [Fact]
        public void UpdateKeepsEveryOption()
        {
            Building old = new Building();
            old.optionCommerical = false;
            old.optionsAssignSubComponents = false;
            old.nextMatrixID = 9;
            Building b = new Building();
            // copyOptions must carry both option flags and the matrix counter, so a rebuilt
            // building keeps the old settings and goes on numbering matrices from where the old
            // one stopped.
            b.copyOptions(old);
            Assert.False(b.optionCommerical);
            Assert.False(b.optionsAssignSubComponents);
            Assert.Equal(9, b.nextMatrixID);
        }
    }
}
