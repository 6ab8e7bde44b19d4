/*
 * Gives read access to the entity instances of an IFC model through a small built-in schema of the
 * entities the probe asks about. IfcEntity.table builds, once per schema version, a table of
 * IfcEntity objects from text lines. Each entity is made after its supertype, so its attribute
 * list starts with the inherited attributes and each attribute's index is its position in the STEP
 * argument list. An IfcElement holds its IfcEntity, its argument values and its IfcModel. Every
 * attribute read turns the name into an index with IfcEntity.indexOf and takes the value at that
 * index; it then renders the value as text, follows a reference through IfcModel.getInstance, or
 * looks up its measure type. A name the entity lacks, or an index beyond the arguments, reads as
 * an unset value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MProbe
{
    /// <summary>
    /// One entity instance of an IfcModel. Attributes are asked for by their schema name; an
    /// attribute the entity does not have reads as "$", null or empty, never as an error. Only
    /// globalID and classname are saved with the Building (TypeElement.elements); the live
    /// instances are swapped in again by Category.reloadTypes.
    /// </summary>
    public class IfcElement
    {
        /// <summary>
        /// Set by the constructor from the first argument of IfcRoot subtypes only; it stays "" for
        /// entities outside IfcRoot, such as IfcPostalAddress, whose supertype chain ends at
        /// IfcAddress.
        /// </summary>
        public string globalID = "";
        /// <summary>
        /// The CamelCase name as the schema table writes it ("IfcDoor"), not the upper-case form
        /// that IsA compares.
        /// </summary>
        public string classname = "";

        /// <summary>
        /// Used only by asElement, to turn a reference number into an instance.
        /// </summary>
        private IfcModel theModel;
        /// <summary>
        /// Null in an instance made by the default constructor; get and IsInstanceOf test for that,
        /// so such an instance reads every attribute as unset.
        /// </summary>
        private IfcEntity entity;
        /// <summary>
        /// The STEP arguments by position, matching entity.attributes index for index; an item is a
        /// string, a StepValue or a nested List&lt;object&gt;.
        /// </summary>
        private List<object> args;

        // default constructor - used by the XmlSerializer
        public IfcElement() { }

        /// <summary>
        /// The argument list is kept by reference, so get sees the caller's list itself.
        /// </summary>
        internal IfcElement(IfcModel m, IfcEntity e, List<object> a)
        {
            theModel = m;
            entity = e;
            args = a;
            classname = e.name;
            // IsA needs the upper-case name, hence "IFCROOT"; GlobalId is IfcRoot's first
            // attribute, so a[0] holds it when it is a plain string.
            if (e.IsA("IFCROOT") && a.Count > 0 && a[0] is string)
                globalID = (string)a[0];
        }

        /// <summary>
        /// Is-a test through the schema's supertypes, name compared without case.
        /// </summary>
        public bool IsInstanceOf(string entityName)
        {
            // IsInstanceOf("IfcBuildingElement") on an IfcWallStandardCase walks
            // IfcWallStandardCase, IfcWall and IfcBuildingElement, and returns true; it returns
            // false when there is no entity.
            return entity != null && entity.IsA(entityName.ToUpper());
        }

        /// <summary>
        /// The value as text: strings decoded, enumerations and booleans with their dots
        /// (".T."), numbers as written, typed values (IFCLABEL('x')) as their inner value, lists
        /// joined with ", ", references as "#id"; "$" when unset or unknown.
        /// </summary>
        public string getAttributeAsString(string attrName)
        {
            // For IFCLABEL('Door A'), get returns a typed StepValue and asString recurses into its
            // inner value; for a name the entity lacks, get returns null and the result is "$".
            return asString(get(attrName));
        }

        /// <summary>
        /// The referenced instance, or null.
        /// </summary>
        public IfcElement getAttributeAsElement(string attrName)
        {
            // A value that is not a reference, such as a string or a number, also gives null.
            return asElement(get(attrName));
        }

        /// <summary>
        /// The referenced instances of a list or set attribute; empty when unset or unknown.
        /// </summary>
        public IfcElement[] getAttributeAsArray(string attrName)
        {
            List<IfcElement> l = new List<IfcElement>();
            List<object> items = get(attrName) as List<object>;
            if (items != null)
            {
                foreach (object o in items)
                {
                    // Items for which asElement gives null (not a reference, or getInstance found
                    // nothing) are dropped, so the array can be shorter than the STEP list.
                    IfcElement e = asElement(o);
                    if (e != null)
                        l.Add(e);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// The items of a list attribute as text (AddressLines); empty when unset or unknown.
        /// </summary>
        public IEnumerable<string> getAttributeAsList(string attrName)
        {
            List<string> l = new List<string>();
            List<object> items = get(attrName) as List<object>;
            if (items != null)
            {
                // Every item is kept, so an unset item shows as "$" and the count matches the STEP
                // list.
                foreach (object o in items)
                    l.Add(asString(o));
            }
            return l;
        }

        /// <summary>
        /// The upper-case measure type of the value ("IFCLENGTHMEASURE"): the type keyword of a
        /// typed value, or the schema type of a plain number attribute. "." when the value is no
        /// measure.
        /// </summary>
        public string getAttributeTypeForMeasure(string attrName)
        {
            string type = null;
            object v = get(attrName);
            StepValue sv = v as StepValue;
            // A typed value gives its own keyword. A plain number gives the declared schema type:
            // IfcDoor's OverallHeight carries P, so typeOf gives "IFCPOSITIVELENGTHMEASURE". An
            // untyped number attribute such as IfcStairFlight's NumberOfTreads gives null and ends
            // as ".".
            if (sv != null && sv.kind == StepValue.kinds.typed)
                type = sv.text;
            else if (sv != null && sv.kind == StepValue.kinds.number && entity != null)
                type = entity.typeOf(attrName);
            // The suffix test also turns away "#" and every non-measure keyword such as IFCLABEL.
            if (type != null && type.EndsWith("MEASURE"))
                return type;
            return ".";
        }

        /// <summary>
        /// The names of the entity's own explicit attributes below IfcRoot that hold values (not
        /// references), for property set definitions such as IfcDoorLiningProperties.
        /// </summary>
        public List<string> getParameterList(IfcModel model)
        {
            List<string> l = new List<string>();
            if (entity != null)
            {
                foreach (IfcEntity.attribute a in entity.attributes)
                {
                    // Any attribute whose owner is not IfcRoot passes, so inherited ones count
                    // too. For IfcDoor the list is ObjectType, Tag, OverallHeight and
                    // OverallWidth, while references like ObjectPlacement are left out. An untyped
                    // attribute has a null type and so passes the "#" test.
                    if (a.owner != "IfcRoot" && a.type != "#")
                        l.Add(a.name);
                }
            }
            return l;
        }

        private object get(string attrName)
        {
            // indexOf matches name or alias without case; the index fits args because supertype
            // attributes come first in the list.
            int i = (entity == null) ? -1 : entity.indexOf(attrName);
            // A missing entity, an unknown name, missing arguments or a shorter argument list all
            // read as unset (null).
            if (i < 0 || args == null || i >= args.Count)
                return null;
            return args[i];
        }

        private IfcElement asElement(object o)
        {
            StepValue v = o as StepValue;
            // The #id number goes to the owning model's getInstance; any other kind of value is no
            // reference.
            if (v != null && v.kind == StepValue.kinds.reference)
                return theModel.getInstance(v.reference);
            return null;
        }

        private static string asString(object o)
        {
            // Null is the unset case from get and prints as STEP's "$".
            if (o == null)
                return "$";
            if (o is string)
                return (string)o;
            // Nested lists recurse, so ((1,2),(3)) of plain numbers prints as "1, 2, 3".
            List<object> l = o as List<object>;
            if (l != null)
            {
                List<string> parts = new List<string>();
                foreach (object i in l)
                    parts.Add(asString(i));
                return string.Join(", ", parts.ToArray());
            }
            StepValue v = (StepValue)o;
            // Typed values unwrap, so IFCLABEL('x') prints as its inner value; enumerations,
            // booleans, numbers and references print their own text.
            if (v.kind == StepValue.kinds.typed)
                return asString(v.inner);
            return v.text;
        }
    }

    /// <summary>
    /// The schema entities the probe asks about: CamelCase name, supertype, and explicit
    /// attributes in STEP order. An attribute may carry its type (a measure type, or "#" for a
    /// reference) and a second name ("Identification/ItemReference").
    /// </summary>
    internal class IfcEntity
    {
        /// <summary>
        /// One explicit attribute. type is the text after '=' in the table (a measure type name or
        /// "#"), null when none is given. alias is the name after '/'. owner is the entity whose
        /// line declared it and stays the same in subtypes.
        /// </summary>
        internal class attribute
        {
            public string name;
            public string alias;
            public string type;
            public string owner;
        }

        public string name;
        /// <summary>
        /// Null for a root entity; IsA walks this chain.
        /// </summary>
        public IfcEntity super;
        public List<attribute> attributes = new List<attribute>();
        /// <summary>
        /// Cached upper-case name, so IsA compares without converting on each step.
        /// </summary>
        private string upper;

        public IfcEntity(string n, IfcEntity s)
        {
            name = n;
            upper = n.ToUpper();
            super = s;
            // Inherited attributes go first and are the same objects as the supertype's, so
            // indexes follow STEP argument order; make then appends the entity's own.
            if (s != null)
                attributes.AddRange(s.attributes);
        }

        /// <summary>
        /// Takes an upper-case name only; a mixed-case argument never matches.
        /// </summary>
        public bool IsA(string upperName)
        {
            for (IfcEntity e = this; e != null; e = e.super)
            {
                if (e.upper == upperName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first attribute whose name or alias matches without case. In IFC4's
        /// IfcClassificationReference, "ItemReference" finds Identification at index 1, the same
        /// position IFC2x3's ItemReference has.
        /// </summary>
        public int indexOf(string attrName)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (string.Equals(attributes[i].name, attrName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(attributes[i].alias, attrName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public string typeOf(string attrName)
        {
            int i = indexOf(attrName);
            // Upper-cased to compare with STEP keywords; null for an unknown or untyped attribute.
            return (i < 0 || attributes[i].type == null) ? null : attributes[i].type.ToUpper();
        }

        /// <summary>
        /// Appended to an attribute name to give it a type, as in
        /// "OverallHeight=IfcPositiveLengthMeasure".
        /// </summary>
        private const string P = "=IfcPositiveLengthMeasure";
        private const string L = "=IfcLengthMeasure";
        private const string R = "=IfcNormalisedRatioMeasure";

        // entity:supertype:attributes, IFC2x3
        private static readonly string[] ifc2x3 = {
            "IfcRoot::GlobalId,OwnerHistory=#,Name,Description",
            "IfcObjectDefinition:IfcRoot:",
            "IfcObject:IfcObjectDefinition:ObjectType",
            "IfcProduct:IfcObject:ObjectPlacement=#,Representation=#",
            "IfcElement:IfcProduct:Tag",
            "IfcBuildingElement:IfcElement:",
            "IfcSpatialStructureElement:IfcProduct:LongName,CompositionType",
            "IfcSite:IfcSpatialStructureElement:RefLatitude,RefLongitude,RefElevation,LandTitleNumber,SiteAddress=#",
            "IfcBuilding:IfcSpatialStructureElement:ElevationOfRefHeight,ElevationOfTerrain,BuildingAddress=#",
            "IfcBuildingStorey:IfcSpatialStructureElement:Elevation",
            "IfcSpace:IfcSpatialStructureElement:InteriorOrExteriorSpace,ElevationWithFlooring",
            "IfcProject:IfcObject:LongName,Phase,RepresentationContexts=#,UnitsInContext=#",
            "IfcTypeObject:IfcObjectDefinition:ApplicableOccurrence,HasPropertySets=#",
            "IfcTypeProduct:IfcTypeObject:RepresentationMaps=#,Tag",
            "IfcElementType:IfcTypeProduct:ElementType",
            "IfcBuildingElementType:IfcElementType:",
            "IfcWallType:IfcBuildingElementType:PredefinedType",
            "IfcSlabType:IfcBuildingElementType:PredefinedType",
            "IfcCurtainWallType:IfcBuildingElementType:PredefinedType",
            "IfcPlateType:IfcBuildingElementType:PredefinedType",
            "IfcMemberType:IfcBuildingElementType:PredefinedType",
            "IfcBeamType:IfcBuildingElementType:PredefinedType",
            "IfcColumnType:IfcBuildingElementType:PredefinedType",
            "IfcCoveringType:IfcBuildingElementType:PredefinedType",
            "IfcRailingType:IfcBuildingElementType:PredefinedType",
            "IfcStairFlightType:IfcBuildingElementType:PredefinedType",
            "IfcBuildingElementProxyType:IfcBuildingElementType:PredefinedType",
            "IfcFurnishingElementType:IfcElementType:",
            "IfcFurnitureType:IfcFurnishingElementType:AssemblyPlace",
            "IfcDoorStyle:IfcTypeProduct:OperationType,ConstructionType,ParameterTakesPrecedence,Sizeable",
            "IfcWindowStyle:IfcTypeProduct:ConstructionType,OperationType,ParameterTakesPrecedence,Sizeable",
            "IfcWall:IfcBuildingElement:",
            "IfcWallStandardCase:IfcWall:",
            "IfcCurtainWall:IfcBuildingElement:",
            "IfcPlate:IfcBuildingElement:",
            "IfcMember:IfcBuildingElement:",
            "IfcBeam:IfcBuildingElement:",
            "IfcColumn:IfcBuildingElement:",
            "IfcSlab:IfcBuildingElement:PredefinedType",
            "IfcCovering:IfcBuildingElement:PredefinedType",
            "IfcRailing:IfcBuildingElement:PredefinedType",
            "IfcRoof:IfcBuildingElement:ShapeType",
            "IfcStair:IfcBuildingElement:ShapeType",
            "IfcRamp:IfcBuildingElement:ShapeType",
            "IfcStairFlight:IfcBuildingElement:NumberOfRiser,NumberOfTreads,RiserHeight" + P + ",TreadLength" + P,
            "IfcDoor:IfcBuildingElement:OverallHeight" + P + ",OverallWidth" + P,
            "IfcWindow:IfcBuildingElement:OverallHeight" + P + ",OverallWidth" + P,
            "IfcBuildingElementProxy:IfcBuildingElement:CompositionType",
            "IfcFurnishingElement:IfcElement:",
            "IfcRelationship:IfcRoot:",
            "IfcRelAggregates:IfcRelationship:RelatingObject=#,RelatedObjects=#",
            "IfcRelDefinesByProperties:IfcRelationship:RelatedObjects=#,RelatingPropertyDefinition=#",
            "IfcRelDefinesByType:IfcRelationship:RelatedObjects=#,RelatingType=#",
            "IfcRelAssociatesMaterial:IfcRelationship:RelatedObjects=#,RelatingMaterial=#",
            "IfcRelAssociatesClassification:IfcRelationship:RelatedObjects=#,RelatingClassification=#",
            "IfcRelContainedInSpatialStructure:IfcRelationship:RelatedElements=#,RelatingStructure=#",
            "IfcPropertyDefinition:IfcRoot:",
            "IfcPropertySetDefinition:IfcPropertyDefinition:",
            "IfcPropertySet:IfcPropertySetDefinition:HasProperties=#",
            "IfcElementQuantity:IfcPropertySetDefinition:MethodOfMeasurement,Quantities=#",
            "IfcDoorLiningProperties:IfcPropertySetDefinition:LiningDepth" + P + ",LiningThickness" + P + ",ThresholdDepth" + P
                + ",ThresholdThickness" + P + ",TransomThickness" + P + ",TransomOffset" + L + ",LiningOffset" + L
                + ",ThresholdOffset" + L + ",CasingThickness" + P + ",CasingDepth" + P + ",ShapeAspectStyle=#",
            "IfcDoorPanelProperties:IfcPropertySetDefinition:PanelDepth" + P + ",PanelOperation,PanelWidth" + R + ",PanelPosition,ShapeAspectStyle=#",
            "IfcWindowLiningProperties:IfcPropertySetDefinition:LiningDepth" + P + ",LiningThickness" + P + ",TransomThickness" + P
                + ",MullionThickness" + P + ",FirstTransomOffset" + R + ",SecondTransomOffset" + R + ",FirstMullionOffset" + R
                + ",SecondMullionOffset" + R + ",ShapeAspectStyle=#",
            "IfcWindowPanelProperties:IfcPropertySetDefinition:OperationType,PanelPosition,FrameDepth" + P + ",FrameThickness" + P + ",ShapeAspectStyle=#",
            "IfcProperty::Name,Description",
            "IfcSimpleProperty:IfcProperty:",
            "IfcPropertySingleValue:IfcSimpleProperty:NominalValue,Unit=#",
            "IfcPropertyEnumeratedValue:IfcSimpleProperty:EnumerationValues,EnumerationReference=#",
            "IfcPropertyBoundedValue:IfcSimpleProperty:UpperBoundValue,LowerBoundValue,Unit=#",
            "IfcPropertyListValue:IfcSimpleProperty:ListValues,Unit=#",
            "IfcComplexProperty:IfcProperty:UsageName,HasProperties=#",
            "IfcApplication::ApplicationDeveloper=#,Version,ApplicationFullName,ApplicationIdentifier",
            "IfcPerson::Id/Identification,FamilyName,GivenName,MiddleNames,PrefixTitles,SuffixTitles,Roles=#,Addresses=#",
            "IfcOrganization::Id/Identification,Name,Description,Roles=#,Addresses=#",
            "IfcPersonAndOrganization::ThePerson=#,TheOrganization=#,Roles=#",
            "IfcAddress::Purpose,Description,UserDefinedPurpose",
            "IfcPostalAddress:IfcAddress:InternalLocation,AddressLines,PostalBox,Town,Region,PostalCode,Country",
            "IfcNamedUnit::Dimensions=#,UnitType",
            "IfcSIUnit:IfcNamedUnit:Prefix,Name",
            "IfcConversionBasedUnit:IfcNamedUnit:Name,ConversionFactor=#",
            "IfcMaterial::Name",
            "IfcMaterialLayer::Material=#,LayerThickness" + P + ",IsVentilated",
            "IfcMaterialLayerSet::MaterialLayers=#,LayerSetName",
            "IfcMaterialLayerSetUsage::ForLayerSet=#,LayerSetDirection,DirectionSense,OffsetFromReferenceLine" + L,
            "IfcMaterialList::Materials=#",
            "IfcClassification::Source,Edition,EditionDate=#,Name",
            "IfcClassificationReference::Location,ItemReference,Name,ReferencedSource=#",
        };

        // IFC4 entries that differ from IFC2x3 (or are new); they replace the IFC2x3 entries
        private static readonly string[] ifc4 = {
            "IfcWall:IfcBuildingElement:PredefinedType",
            "IfcCurtainWall:IfcBuildingElement:PredefinedType",
            "IfcPlate:IfcBuildingElement:PredefinedType",
            "IfcMember:IfcBuildingElement:PredefinedType",
            "IfcBeam:IfcBuildingElement:PredefinedType",
            "IfcColumn:IfcBuildingElement:PredefinedType",
            "IfcRoof:IfcBuildingElement:PredefinedType",
            "IfcStair:IfcBuildingElement:PredefinedType",
            "IfcRamp:IfcBuildingElement:PredefinedType",
            "IfcStairFlight:IfcBuildingElement:NumberOfRisers,NumberOfTreads,RiserHeight" + P + ",TreadLength" + P + ",PredefinedType",
            "IfcBuildingElementProxy:IfcBuildingElement:PredefinedType",
            "IfcDoor:IfcBuildingElement:OverallHeight" + P + ",OverallWidth" + P + ",PredefinedType,OperationType,UserDefinedOperationType",
            "IfcWindow:IfcBuildingElement:OverallHeight" + P + ",OverallWidth" + P + ",PredefinedType,PartitioningType,UserDefinedPartitioningType",
            "IfcFurniture:IfcFurnishingElement:PredefinedType",
            "IfcDoorType:IfcBuildingElementType:PredefinedType,OperationType,ParameterTakesPrecedence,UserDefinedOperationType",
            "IfcWindowType:IfcBuildingElementType:PredefinedType,PartitioningType,ParameterTakesPrecedence,UserDefinedPartitioningType",
            "IfcRoofType:IfcBuildingElementType:PredefinedType",
            "IfcStairType:IfcBuildingElementType:PredefinedType",
            "IfcRampType:IfcBuildingElementType:PredefinedType",
            "IfcFurnitureType:IfcFurnishingElementType:AssemblyPlace,PredefinedType",
            "IfcPreDefinedPropertySet:IfcPropertySetDefinition:",
            "IfcDoorLiningProperties:IfcPreDefinedPropertySet:LiningDepth" + P + ",LiningThickness" + P + ",ThresholdDepth" + P
                + ",ThresholdThickness" + P + ",TransomThickness" + P + ",TransomOffset" + L + ",LiningOffset" + L
                + ",ThresholdOffset" + L + ",CasingThickness" + P + ",CasingDepth" + P + ",ShapeAspectStyle=#"
                + ",LiningToPanelOffsetX" + L + ",LiningToPanelOffsetY" + L,
            "IfcDoorPanelProperties:IfcPreDefinedPropertySet:PanelDepth" + P + ",PanelOperation,PanelWidth" + R + ",PanelPosition,ShapeAspectStyle=#",
            "IfcWindowLiningProperties:IfcPreDefinedPropertySet:LiningDepth" + P + ",LiningThickness" + P + ",TransomThickness" + P
                + ",MullionThickness" + P + ",FirstTransomOffset" + R + ",SecondTransomOffset" + R + ",FirstMullionOffset" + R
                + ",SecondMullionOffset" + R + ",ShapeAspectStyle=#,LiningOffset" + L + ",LiningToPanelOffsetX" + L + ",LiningToPanelOffsetY" + L,
            "IfcWindowPanelProperties:IfcPreDefinedPropertySet:OperationType,PanelPosition,FrameDepth" + P + ",FrameThickness" + P + ",ShapeAspectStyle=#",
            "IfcPropertyBoundedValue:IfcSimpleProperty:UpperBoundValue,LowerBoundValue,Unit=#,SetPointValue",
            "IfcMaterial::Name,Description,Category",
            "IfcMaterialLayer::Material=#,LayerThickness=IfcNonNegativeLengthMeasure,IsVentilated,Name,Description,Category,Priority",
            "IfcMaterialLayerSet::MaterialLayers=#,LayerSetName,Description",
            "IfcMaterialLayerSetUsage::ForLayerSet=#,LayerSetDirection,DirectionSense,OffsetFromReferenceLine" + L + ",ReferenceExtent" + P,
            "IfcClassification::Source,Edition,EditionDate,Name,Description,Location,ReferenceTokens",
            "IfcClassificationReference::Location,Identification/ItemReference,Name,ReferencedSource=#,Description,Sort",
        };

        /// <summary>
        /// Built tables keyed 2 or 4, each made on first request and then reused.
        /// </summary>
        private static Dictionary<int, Dictionary<string, IfcEntity>> tables = new Dictionary<int, Dictionary<string, IfcEntity>>();

        /// <summary>
        /// The entities of a schema version, keyed by upper-case name. IFC4 takes the IFC2x3
        /// table with the IFC4 entries replacing or adding theirs.
        /// </summary>
        public static Dictionary<string, IfcEntity> table(int schemaVersion)
        {
            // Every version other than 4 gets the IFC2x3 table; 3, for example, maps to key 2.
            int key = (schemaVersion == 4) ? 4 : 2;
            if (!tables.ContainsKey(key))
            {
                Dictionary<string, string> lines = new Dictionary<string, string>();
                List<string> order = new List<string>();
                // For IFC4 the IFC4 lines come after the IFC2x3 ones, so a name found in both
                // keeps the later line.
                foreach (string line in (key == 4) ? concat(ifc2x3, ifc4) : ifc2x3)
                {
                    string n = line.Substring(0, line.IndexOf(':'));
                    // order keeps the first position of each name, so a replaced entity stays
                    // where IFC2x3 put it and IFC4-only entities follow at the end.
                    if (!lines.ContainsKey(n))
                        order.Add(n);
                    lines[n] = line;
                }
                Dictionary<string, IfcEntity> t = new Dictionary<string, IfcEntity>();
                // make builds supertypes on demand, so order need not list a supertype first:
                // IFC4's IfcDoorLiningProperties names IfcPreDefinedPropertySet, which is added
                // near the end.
                foreach (string n in order)
                    make(n, lines, t);
                tables[key] = t;
            }
            return tables[key];
        }

        private static string[] concat(string[] a, string[] b)
        {
            string[] c = new string[a.Length + b.Length];
            a.CopyTo(c, 0);
            b.CopyTo(c, a.Length);
            return c;
        }

        // makes an entity after its supertype
        private static IfcEntity make(string n, Dictionary<string, string> lines, Dictionary<string, IfcEntity> t)
        {
            IfcEntity e;
            // An entity already built, for example as another's supertype, is returned as is, so
            // each exists once and its subtypes share it.
            if (t.TryGetValue(n.ToUpper(), out e))
                return e;
            // parts[1] is the supertype name, empty for a root such as IfcProperty; parts[2] holds
            // the attributes.
            string[] parts = lines[n].Split(':');
            e = new IfcEntity(n, parts[1].Length > 0 ? make(parts[1], lines, t) : null);
            // RemoveEmptyEntries lets an entry end in ':' with no attributes, as IFC2x3's IfcWall
            // does.
            foreach (string a in parts[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                attribute at = new attribute();
                // "Id/Identification" gives name Id and alias Identification;
                // "LayerThickness=IfcNonNegativeLengthMeasure" gives that type and no alias.
                string[] nt = a.Split('=');
                string[] names = nt[0].Split('/');
                at.name = names[0];
                at.alias = (names.Length > 1) ? names[1] : null;
                at.type = (nt.Length > 1) ? nt[1] : null;
                // The declaring entity; getParameterList uses it to leave out IfcRoot's
                // attributes.
                at.owner = n;
                e.attributes.Add(at);
            }
            // Added only once its attributes are complete; keys are upper case, the form callers
            // of table look up.
            t.Add(n.ToUpper(), e);
            return e;
        }
    }
}
