/*
 * Reads IFC step files into the probe's model and checks what the Building load chain makes of
 * them. It uses the sample model, found by climbing from the test run directory, and small step
 * files written to temporary files. The open helper follows the window's call order and hands the
 * handle from openModel to reloadModel. The read helper stops at the bare IfcModel for
 * attribute-level checks. Category and type lookups go through the loaded Building, so most
 * assertions depend on the data files folder and its key properties file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using MProbe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The model probe's IFC reader and the load chain on the sample model (004_MProbe/samples),
    /// with the data files beside the test runner ("Model Probe Data Files"). Needs MONO_IOMAP=all.
    /// </summary>
    public class MProbeIfcTests
    {
        /// <summary>
        /// Resolved once from the executable's folder. Both Building and IfcModel take it as their
        /// data directory, and the key properties file is read from it.
        /// </summary>
        static string dataDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Model Probe Data Files");

        static string samplePath()
        {
            // Starts at the run directory and climbs one level per pass until the sample exists.
            // At the root GetDirectoryName returns null and Path.Combine then throws, so an absent
            // sample ends the test with an exception instead of a loop.
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "004_MProbe", "samples", "Sample.ifc")))
                d = Path.GetDirectoryName(d.TrimEnd('/', '\\'));
            return Path.Combine(d, "004_MProbe", "samples", "Sample.ifc");
        }

        // the open sequence of the main window: open, language, key properties, reload
        static Building open(string file)
        {
            Building b = new Building(Path.GetFileName(file), dataDir, 0);
            // A zero handle is how openModel reports failure, so the assertion stops the chain
            // before the later calls run.
            int h = b.openModel(file);
            Assert.NotEqual(0, h);
            b.determineModelLanguage();
            b.loadKeyProperties(Path.Combine(dataDir, "KeyProperties.txt"));
            // Takes the same handle openModel returned, after the model language and key
            // properties have been set on the building.
            b.reloadModel(h);
            return b;
        }

        static string write(string data, string schema = "IFC2X3")
        {
            // GetTempFileName creates an empty file, which WriteAllText then replaces whole.
            string f = Path.GetTempFileName();
            // The header has two FILE_DESCRIPTION fields and seven FILE_NAME fields, which
            // getHeaderItem counts as one run. Index 3 is the time stamp, 5 the organization, 7
            // the originating system and 8 the unset authorization, as
            // LookupHeaderAndSchemaVersions asserts. The schema argument fills FILE_SCHEMA and
            // decides schemaVersion.
            File.WriteAllText(f, "ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\n"
                + "FILE_NAME('t.ifc','2026-01-02T03:04:05',('Author'),('Office'),'EDM','App - Exporter 1.2.3',$);\n"
                + "FILE_SCHEMA(('" + schema + "'));\nENDSEC;\nDATA;\n" + data + "\nENDSEC;\nEND-ISO-10303-21;\n");
            return f;
        }

        static IfcModel read(string data, string schema = "IFC2X3")
        {
            IfcModel m = new IfcModel();
            // Unlike open, no Building is made, so no language or key properties apply and the
            // test sees the parsed entities as they stand.
            Assert.NotEqual(0, m.openModel(write(data, schema), dataDir));
            return m;
        }

        static TypeElement type(Building b, string ifcClass, string name)
        {
            // First throws when no type has the name, so a lookup of a type the model lacks fails
            // the test at this line.
            return b.findCategoryByIfcName(ifcClass).typesList.First(t => t.name == name);
        }

        [Fact]
        public void CreateFromIfcPacksTheModelAndANewBuilding()
        {
            // createFromIfc returns the path of the package it writes.
            string pkg = new ModelProbe().createFromIfc(samplePath());

            Assert.True(File.Exists(pkg));
            using (ZipFile zip = ZipFile.Read(pkg))
            {
                Assert.NotNull(zip["Sample.ifc"]);
                MemoryStream xml = new MemoryStream();
                zip["BuildingProbeInfo.xml"].Extract(xml);
                // Extract leaves the stream at its end and the deserializer reads from the current
                // position, so the stream is rewound first.
                xml.Position = 0;
                Building b = (Building)new XmlSerializer(typeof(Building)).Deserialize(xml);
                Assert.Equal("Sample.ifc", b.modelFileName);
                // A fresh package records the model file name but no categories; those appear only
                // once the model is opened.
                Assert.Empty(b.categoryList);
            }
        }

        [Fact]
        public void OpeningTheSampleLoadsCategoriesTypesPropertiesAndLinks()
        {
            Building b = open(samplePath());

            // The exporter version is derived from the header's exporter string; the building test
            // below shows 16.2 giving 2016.
            Assert.Equal(Building.modelCreator.Revit, b.Creator);
            Assert.Equal(0, b.modelLanguage);
            Assert.Equal(2016, b.checkExporterVersion(false));
            // Every type's back-reference must be the category whose list holds it, checked across
            // all seven categories.
            Assert.Equal(7, b.categoryList.Count);
            foreach (Category c in b.categoryList)
                Assert.All(c.typesList, t => Assert.Same(c, t.getCategory()));

            // the wall type keeps its standard-case walls, merged in by name
            TypeElement ext = type(b, "IfcWallType", "Basic Wall:Exterior - Brick on CMU");
            // The type element comes first, followed by the two standard-case walls.
            Assert.Equal(new[] { "IfcWallType", "IfcWallStandardCase", "IfcWallStandardCase" }, ext.elements.Select(e => e.classname));
            Assert.Equal("04 21 13.A1", ext.getProperty("Keynote").value);
            Assert.Equal("B2010", ext.getProperty("Assembly Code").value);
            // Set properties are named "Name[Set]" with a leading Pset_ dropped, so
            // Pset_BuildingCommon yields "Occupancy[BuildingCommon]" in the building test. Values
            // keep their step form: ".T." for a boolean, and "280. mm" for a length with its unit
            // appended.
            Assert.Equal("Architect's standard brick veneer", ext.getProperty("Type Comments[Identity Data]").value);
            Assert.Equal("280. mm", ext.getProperty("Width[Construction]").value);
            Assert.Equal(".T.", ext.getProperty("IsExternal[WallCommon]").value);
            Assert.Equal("Masonry - Brick", ext.getProperty("Material 1.1").value);
            Assert.Equal("Masonry - Concrete Masonry Units", ext.getProperty("Material 1.2").value);
            Assert.Equal("B2010", ext.getProperty("Uniformat Classification").value);
            Assert.Equal("Exterior Walls", ext.getProperty("Uniformat Classification Title").value);
            // allValues keeps one length per wall, in element order, because the two walls differ.
            Assert.Equal(new[] { "6000. mm", "4500. mm" }, ext.getProperty("Length[Dimensions]").allValues);
            // each wall once, though the type lists it and it is merged in as well
            Assert.Equal(new[] { "397201", "397202" }, ext.usedByTag);
            // The same two walls counted by GlobalId.
            Assert.Equal(2, ext.usedByGuid.Count);

            // a door style: its attribute, its lining and panel definitions, its instances' sets
            TypeElement door = type(b, "IfcDoorStyle", "Single-Flush:0915 x 2134mm");
            // Style attributes and lining and panel properties carry bare names, while the
            // instance set property keeps its "[DoorCommon]" suffix.
            Assert.Equal(".SINGLE_SWING_LEFT.", door.getProperty("OperationType").value);
            Assert.Equal("25. mm", door.getProperty("LiningDepth").value);
            Assert.Equal(".SWINGING.", door.getProperty("PanelOperation").value);
            Assert.Equal("20 MIN", door.getProperty("FireRating[DoorCommon]").value);
            Assert.Equal(new[] { "398120", "398121" }, door.usedByTag);

            // an untagged slab gives no tag
            TypeElement slab = type(b, "IfcSlabType", "Floor:Generic 200mm");
            Assert.Empty(slab.usedByTag);
            Assert.Equal("200. mm", slab.getProperty("Thickness[Dimensions]").value);

            // the curtain wall aggregates its panel and mullion
            TypeElement cw = type(b, "IfcCurtainWallType", "Curtain Wall:Storefront");
            // getChildren gives the aggregated part types in this order: panel first, then
            // mullion.
            Assert.Equal(new[] { "System Panel:Glazed", "Rectangular Mullion:50 x 150mm" }, cw.getChildren().Select(t => t.name));
        }

        [Fact]
        public void ModelPropertiesOfTheSample()
        {
            Building b = open(samplePath());

            // Each assertion looks for one exact element, so attribute order, quoting and the
            // self-closing form must all match. Accented letters are expected as real characters.
            string p = b.getModelProperties();

            Assert.Contains("<Property Name=\"ApplicationFullName\" Value=\"Autodesk Revit 2016 (ENU)\"/>", p);
            Assert.Contains("<Property Name=\"LongName\" Value=\"Sample Project\"/>", p);
            Assert.Contains("<Property Name=\"Time Stamp\" Value=\"2026-12-13T10:00:00\"/>", p);
            Assert.Contains("<Property Name=\"Address\" Value=\"12 rue de l'\u00C9glise\"/>", p);
            Assert.Contains("<Property Name=\"Town\" Value=\"Montr\u00E9al\"/>", p);
            Assert.Contains("<Property Name=\"LandTitleNumber\" Value=\"LT-1234\"/>", p);
            Assert.Contains("<Property Name=\"Name\" Value=\"Sample Building\"/>", p);
            Assert.Contains("<Property Name=\"Name\" Value=\"Atelier Sample\"/>", p);
        }

        [Fact]
        public void BuildingPropertiesExporterVersionAndLooseAggregations()
        {
            // a building with a property set; a curtain wall with a railing (no category) and an
            // untyped curtain wall over a typed panel
            string f = write("#1=IFCPROPERTYSINGLEVALUE('Occupancy',$,IFCLABEL('Office'),$);\n"
                + "#2=IFCPROPERTYSET('1aaaaaaaaaaaaaaaaaaaa1',$,'Pset_BuildingCommon',$,(#1));\n"
                + "#3=IFCBUILDING('1aaaaaaaaaaaaaaaaaaaa2',$,'B',$,$,$,$,$,.ELEMENT.,$,$,$);\n"
                + "#4=IFCRELDEFINESBYPROPERTIES('1aaaaaaaaaaaaaaaaaaaa3',$,$,$,(#3),#2);\n"
                + "#5=IFCCURTAINWALLTYPE('1aaaaaaaaaaaaaaaaaaaa4',$,'CW',$,$,$,$,$,$,.NOTDEFINED.);\n"
                + "#6=IFCCURTAINWALL('1aaaaaaaaaaaaaaaaaaaa5',$,'CW:1',$,$,$,$,'1');\n"
                + "#7=IFCRELDEFINESBYTYPE('1aaaaaaaaaaaaaaaaaaaa6',$,$,$,(#6),#5);\n"
                + "#8=IFCRAILING('1aaaaaaaaaaaaaaaaaaaa7',$,'R',$,$,$,$,'2',$);\n"
                + "#9=IFCPLATETYPE('1aaaaaaaaaaaaaaaaaaaa8',$,'Panel',$,$,$,$,$,$,.CURTAIN_PANEL.);\n"
                + "#10=IFCPLATE('1aaaaaaaaaaaaaaaaaaaa9',$,'Panel:1',$,$,$,$,'3');\n"
                + "#11=IFCRELDEFINESBYTYPE('1aaaaaaaaaaaaaaaaaaab1',$,$,$,(#10),#9);\n"
                + "#12=IFCCURTAINWALL('1aaaaaaaaaaaaaaaaaaab2',$,'CW:2',$,$,$,$,'4');\n"
                + "#13=IFCRELAGGREGATES('1aaaaaaaaaaaaaaaaaaab3',$,$,$,#6,(#8,#10));\n"
                + "#14=IFCRELAGGREGATES('1aaaaaaaaaaaaaaaaaaab4',$,$,$,#12,(#10));");
            // Swaps the originating system and exporter fields of the written header, so
            // checkExporterVersion reads "16.2" from the exporter string and returns 2016.
            File.WriteAllText(f, File.ReadAllText(f).Replace("'EDM','App - Exporter 1.2.3'", "'Revit','IFC - Exporter 16.2'"));

            Building b = open(f);

            // The expected text includes newlines and indentation: the building's Name is followed
            // directly by its set property, and the group closes right after.
            Assert.Contains("      <Property Name=\"Name\" Value=\"B\"/>\n      <Property Name=\"Occupancy[BuildingCommon]\" Value=\"Office\"/>\n   </Group>", b.getModelProperties());
            Assert.Equal(2016, b.checkExporterVersion(false));
            // #13 puts a railing, which has no category, and a typed panel under the typed curtain
            // wall; #14 puts the same panel under an untyped wall. Only the panel becomes a child
            // and only CW a parent; the railing and the untyped wall add no type links.
            Assert.Equal(new[] { "Panel" }, type(b, "IfcCurtainWallType", "CW").getChildren().Select(t => t.name));
            Assert.Equal(new[] { "CW" }, type(b, "IfcPlateType", "Panel").getParents().Select(t => t.name));
        }

        [Fact]
        public void UpdateFromTheSameModelComparesEachTypeOnce()
        {
            Building old = open(samplePath());
            type(old, "IfcWallType", "Basic Wall:Exterior - Brick on CMU").getProperty("Keynote").setUserValue("04 22 00.A1");
            Building b = open(samplePath());
            Category walls = b.findCategoryByIfcName("IfcWallType");

            // Rebuilds the wall category's types and properties on the new building before
            // comparing it with the old building's category.
            walls.FindTypes(b);
            walls.FindProperties(b, false);
            walls.updateFromOldCategory(b.model, old.findCategoryByIfcName("IfcWallType"), b);

            Assert.All(walls.typesList, t => Assert.Same(walls, t.getCategory()));
            // Exactly one conflict carries the user value set on the old building, although the
            // type's element list holds three elements. The type names match, so none is listed as
            // removed.
            Conflict c = Assert.Single(b.conflictsList);
            Assert.Equal("04 22 00.A1", c.userValue);
            Assert.Empty(walls.removedTypes);
        }

        [Fact]
        public void MeasuresKeepWholeNumbersAndExponents()
        {
            string f = write("#1=IFCSIUNIT(*,.LENGTHUNIT.,.MILLI.,.METRE.);\n"
                + "#2=IFCPROPERTYSINGLEVALUE('Trimmed',$,IFCLENGTHMEASURE(2.500),$);\n"
                + "#3=IFCPROPERTYSINGLEVALUE('Count',$,IFCCOUNTMEASURE(2500),$);\n"
                + "#4=IFCPROPERTYSINGLEVALUE('Far',$,IFCLENGTHMEASURE(1.0E+10),$);\n"
                + "#5=IFCPROPERTYSET('1aaaaaaaaaaaaaaaaaaaa1',$,'Sizes',$,(#2,#3,#4));\n"
                + "#6=IFCWALLTYPE('1aaaaaaaaaaaaaaaaaaaa2',$,'Wall A',$,$,(#5),$,$,$,.STANDARD.);");

            TypeElement t = type(open(f), "IfcWallType", "Wall A");

            // With a millimetre SI unit, lengths get " mm". 2.500 loses its trailing zeros as
            // "2.5"; a count measure of 2500 stays whole and gets no unit.
            Assert.Equal("2.5 mm", t.getProperty("Trimmed[Sizes]").value);
            Assert.Equal("2500", t.getProperty("Count[Sizes]").value);
            // An exponent form stays as written, with the unit appended.
            Assert.Equal("1.0E+10 mm", t.getProperty("Far[Sizes]").value);
        }

        [Fact]
        public void StringsTypedValuesAndEnumerations()
        {
            // The organization name mixes doubled quotes with step escape sequences, and the
            // description holds a doubled backslash. The last line starts with a step comment that
            // the reader must pass over to reach #6.
            IfcModel m = read("#1=IFCORGANIZATION($,'l''\\X2\\00C9\\X0\\cole d''\\X\\E9t\\S\\i','back\\\\slash',$,$);\n"
                + "#2=IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.);\n"
                + "#3=IFCPROPERTYSINGLEVALUE('Label',$,IFCLABEL('2 HR'),$);\n"
                + "#4=IFCPROPERTYSINGLEVALUE('Flag',$,IFCBOOLEAN(.T.),$);\n"
                + "#5=IFCPROPERTYSINGLEVALUE('Depth',$,IFCPOSITIVELENGTHMEASURE(-1.5E-3),$);\n"
                + "/* a comment */ #6=IFCDOORLININGPROPERTIES('1aaaaaaaaaaaaaaaaaaaa1',$,'L',$,25.,$,$,$,$,$,$,$,$,$,$);");

            IfcElement o = m.findInstances("IfcOrganization")[0];
            Assert.Equal("l'\u00C9cole d'\u00E9t\u00E9", o.getAttributeAsString("Name"));
            // A doubled backslash in a step string reads back as one.
            Assert.Equal("back\\slash", o.getAttributeAsString("Description"));
            IfcElement u = m.findInstances("IfcSIUnit")[0];
            Assert.Equal("*", u.getAttributeAsString("Dimensions"));
            Assert.Equal(".LENGTHUNIT.", u.getAttributeAsString("UnitType"));
            // A derived '*', an enumeration with its dots, and an unset '$' all come back as the
            // raw token.
            Assert.Equal("$", u.getAttributeAsString("Prefix"));

            IfcElement[] p = m.findInstances("IfcPropertySingleValue");
            // Typed values give only their inner text, without the type wrapper.
            Assert.Equal(new[] { "2 HR", ".T.", "-1.5E-3" }, p.Select(e => e.getAttributeAsString("NominalValue")));
            // A label and a boolean give "."; only a measure gives its upper-case type name.
            Assert.Equal(new[] { ".", ".", "IFCPOSITIVELENGTHMEASURE" }, p.Select(e => e.getAttributeTypeForMeasure("NominalValue")));

            // an untyped number takes its measure type from the schema
            IfcElement lining = m.findInstances("IfcDoorLiningProperties")[0];
            Assert.Equal("25.", lining.getAttributeAsString("LiningDepth"));
            // 25. has no type wrapper, so its type comes from the attribute's declaration; the
            // unset LiningThickness gives ".".
            Assert.Equal("IFCPOSITIVELENGTHMEASURE", lining.getAttributeTypeForMeasure("LiningDepth"));
            Assert.Equal(".", lining.getAttributeTypeForMeasure("LiningThickness"));
            // The parameter list starts at LiningDepth and leaves out ShapeAspectStyle.
            Assert.Equal("LiningDepth", lining.getParameterList(m)[0]);
            Assert.DoesNotContain("ShapeAspectStyle", lining.getParameterList(m));
        }

        [Fact]
        public void ListsReferencesAndMissingAttributes()
        {
            IfcModel m = read("#1=IFCPOSTALADDRESS($,$,$,$,('Line 1','Line 2'),$,'Town',$,$,$);\n"
                + "#2=IFCPERSON($,'Doe','Jane',$,$,$,$,$);\n#3=IFCORGANIZATION($,'Org',$,$,$);\n"
                + "#4=IFCPERSONANDORGANIZATION(#2,#3,$);\n#5=IFCAPPLICATION(#3,'1','App','A');\n"
                + "#6=IFCCARTESIANPOINT((0.,0.,0.));");

            IfcElement a = m.findInstances("IfcPostalAddress")[0];
            // A list attribute gives its items in file order.
            Assert.Equal(new[] { "Line 1", "Line 2" }, a.getAttributeAsList("AddressLines"));
            IfcElement pao = m.findInstances("IfcPersonAndOrganization")[0];
            Assert.Equal("Org", pao.getAttributeAsElement("TheOrganization").getAttributeAsString("Name"));
            // As a string, a reference reads back as the reference itself, "#3", not as the entity
            // it points to.
            Assert.Equal("#3", m.findInstances("IfcApplication")[0].getAttributeAsString("ApplicationDeveloper"));

            // unset, and attributes the entity does not have
            Assert.Null(pao.getAttributeAsElement("Roles"));
            // The unset list gives an empty array, not null.
            Assert.Empty(pao.getAttributeAsArray("Roles"));
            IfcElement person = pao.getAttributeAsElement("ThePerson");
            // IfcPerson has no Name attribute; an attribute the entity lacks reads as "$", like an
            // unset one.
            Assert.Equal("$", person.getAttributeAsString("Name"));
            Assert.Null(person.getAttributeAsElement("Description"));
            Assert.Empty(person.getAttributeAsArray("HasProperties"));
            Assert.Empty(a.getAttributeAsList("PostalBox"));
            Assert.Equal(".", person.getAttributeTypeForMeasure("PredefinedType"));
            // The same "$" rule applies to a point, which has no Name either.
            Assert.Equal("$", m.findInstances("IfcCartesianPoint")[0].getAttributeAsString("Name"));
            // The person has no property sets and is no type, so both lookups return empty
            // collections rather than null.
            Assert.Empty(m.propertiesFor(person));
            Assert.Empty(m.whereTypeUsed(person));
        }

        [Fact]
        public void LookupHeaderAndSchemaVersions()
        {
            IfcModel m = read("#1=IFCWALL('1aaaaaaaaaaaaaaaaaaaa1',$,'W',$,$,$,$,'T1');\n"
                + "#2=IFCWALLSTANDARDCASE('1aaaaaaaaaaaaaaaaaaaa2',$,'S',$,$,$,$,'T2');");

            // Class names match regardless of case.
            Assert.Single(m.findInstances("IFCWALL"));
            IfcElement s = Assert.Single(m.findInstances("ifcwallstandardcase"));
            // classname keeps the schema's mixed case, whatever case the file uses.
            Assert.Equal("IfcWallStandardCase", s.classname);
            Assert.Equal("1aaaaaaaaaaaaaaaaaaaa2", s.globalID);
            // IsInstanceOf follows the supertype chain, so a standard-case wall counts as an
            // IFCWALL.
            Assert.True(s.IsInstanceOf("IFCWALL"));
            Assert.False(s.IsInstanceOf("IfcPropertySet"));
            Assert.Empty(m.findInstances("IfcBeam"));
            // FILE_SCHEMA 'IFC2X3' gives 2 here; 'IFC4' gives 4 below.
            Assert.Equal(2, m.schemaVersion);
            Assert.Equal("2026-01-02T03:04:05", m.getHeaderItem(3, 0));
            Assert.Equal("App - Exporter 1.2.3", m.getHeaderItem(7, 0));
            Assert.Equal("Office", m.getHeaderItem(5, 0));
            // The unset authorization field gives an empty string, not "$".
            Assert.Equal("", m.getHeaderItem(8, 0));

            // IFC4: other positions, and ItemReference under its IFC4 name
            IfcModel m4 = read("#1=IFCDOOR('1aaaaaaaaaaaaaaaaaaaa1',$,'D',$,$,$,$,'T',2100.,900.,.DOOR.,.SINGLE_SWING_LEFT.,$);\n"
                + "#2=IFCCLASSIFICATIONREFERENCE($,'B2010','Exterior Walls',$,$,$);", "IFC4");
            Assert.Equal(4, m4.schemaVersion);
            // Under IFC4 the door's predefined type comes after the height and width in the
            // attribute order.
            Assert.Equal(".DOOR.", m4.findInstances("IfcDoor")[0].getAttributeAsString("PredefinedType"));
            Assert.Equal("B2010", m4.findInstances("IfcClassificationReference")[0].getAttributeAsString("ItemReference"));

            // an unreadable file opens nothing
            IfcModel bad = new IfcModel();
            // The broken line makes openModel return 0 and leave the handle at 0.
            Assert.Equal(0, bad.openModel(write("#1=IFCWALL('x',$;"), dataDir));
            Assert.Equal(0, bad.model);
            // Closing resets the handle to 0, after which lookups give an empty array.
            m4.closeModel();
            Assert.Equal(0, m4.model);
            Assert.Empty(m4.findInstances("IfcDoor"));
        }
    }
}
