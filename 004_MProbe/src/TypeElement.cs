using MProbe;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

namespace MProbe
{
   #region SerializableList
   /// <summary>
   /// Reads and writes the list as &lt;item&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt; entries,
   /// with each value written by a plain XmlSerializer for TValue.
   /// </summary>
   [XmlRoot("list")]
   public class SerializableList<TValue>
       : List<TValue>, IXmlSerializable
   {
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // The empty flag has to be taken before Read() moves past the start tag. An empty
            // <list/> has no end tag to consume, so the method returns early.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }
            // Each pass consumes exactly one <item><value>..</value></item>, and MoveToContent
            // skips whitespace so the loop sees the next <item> or the closing </list>.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item"); // Start of <item>
                reader.ReadStartElement("value");  
     	        TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                Add(value);
                reader.ReadEndElement();
                reader.MoveToContent(); // Moves to <item> or </list>
            }
            reader.ReadEndElement(); // end of </list>
        }
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // Writes only the items; the enclosing list element is written by whoever serializes
            // this object.
            foreach (TValue value in this)
            {
                writer.WriteStartElement("item"); // Start of <item>
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement(); // End of <value>
                writer.WriteEndElement(); // End of <item>
            }
        }
   }
   #endregion SerializableList


   #region TypeElement
   // represents both an IFC instance and an IFC Type value in the same category (e.g. IfcWallStandardCase and IfcWallTypeCommon)
   // may also wrap an IfcDerived instance - isDerived==true, noSave==true

   public class TypeElement : IComparable<TypeElement>
   {
      #region fields

      // string forms of the IFC type name and instance name
      public string myName;

      // indicates whether this TypeElement is derived from embedded PropertySet data (current model only)
      public bool isDerived = false;

      // BRIVIREN category to which this TypeElement belongs
      Category category;

      // the element comprising this TypeElement (can contain more than one element)
      public List<IfcElement> elements = new List<IfcElement>();

      // the list of properties and values applying to this TypeElement
      public SerializableDictionary<string, property> propertylist = new SerializableDictionary<string, property>();

      // list of properties present in the loaded model that are no longer required by the taxonomy
      public SerializableDictionary<string, property> deletedPropertyList = new SerializableDictionary<string, property>();

      // the tags and globalIDs of all instances using this TypeElement (these identify instances which are source FM items)
      public SerializableList<string> usedByTag = new SerializableList<string>();
      public SerializableList<string> usedByGuid = new SerializableList<string>();

      // if this TypeElement belongs to a group of TypeElements derived from a taxonomy category with multiple mappings
      // names the group to which this TypeElement belongs
      public string belongsToGroup = "";

      // generic TypeElements float inside parent TypeElements (of the same category) which represent specific instances of that generic type
      List<TypeElement> childOf = new List<TypeElement>();
      List<TypeElement> children = new List<TypeElement>();

      #endregion

      // default constructor - used by the XmlSerializer
      public TypeElement() { }

      #region constructors
      /// <summary>
      /// The name is taken from the first element only. Elements merged in later do not change it.
      /// </summary>
      public TypeElement(IfcElement e, bool removeTag)
      {
         elements.Add(e);
         myName = cleanName(e.getAttributeAsString("Name"), removeTag);
      }

		/// <summary>
		/// pseudo marks an IfcDerived wrapper, which addProperties handles through its own branch.
		/// </summary>
		public TypeElement(IfcElement e, bool removeTag, bool pseudo)
		{
			elements.Add(e);
			myName = cleanName(e.getAttributeAsString("Name"), removeTag);
         isDerived = pseudo;
		}
		#endregion

		public string name
      {
         get { return myName; }
      }
      public void addAttributeProperty(string attribute)
      {
         if (elements.Count > 0)
         {
            // Attribute values are read from the first element only. A null result means the
            // attribute was unset ("$") or could not be read.
            property a = AddMeasureProperty(elements[0], attribute);
            if (a != null) a.isAttribute = true;
         }
      }
      /// <summary>
      /// When tag is true, strips a trailing ":number" suffix, for example "Basic
      /// Wall:Generic:12345" becomes "Basic Wall:Generic".
      /// </summary>
      private string cleanName(string n, bool tag)
      {
         string tn = n;
         if (tag)
         {
            // A colon at position 0, a non-numeric suffix, or one outside the int range leaves the
            // name unchanged.
            if (tn.IndexOf(":") > 0)
            {
               int x = tn.LastIndexOf(":");
               int j = 0;
               if (int.TryParse(tn.Substring(x + 1), out j))
               {
                  tn = tn.Substring(0, x);
               }
            }
         }
         return tn;
      }
      public void setCategory(Category c)
      {
         category = c;
      }
      public Category getCategory() { return category; }
      #region add properties
      /// <summary>
      /// Collects properties from every element in this TypeElement. AddUniqueProperty folds values
      /// that differ between elements into the varied marker. Units must already be set by
      /// setUnits, or measures get no unit suffix.
      /// </summary>
      public void addProperties(Building theBuilding)
      {
         foreach (IfcElement ifce in elements)
         {
            if (ifce.IsInstanceOf("IfcWallStandardCase"))
            {
               // only an IfcDerived will have embedded property sets attached
               foreach (IfcElement e in theBuilding.model.propertiesFor(ifce))
               {
                  handlePropertySet(e, theBuilding.model, theBuilding);
               }
               // only an IfcDerived configured to be an IfcWallStandardCase should have material set for the moment
               List<IfcElement> materialUsage = theBuilding.model.materialsFor(ifce);
               string Tag = ifce.getAttributeAsString("Tag");
               // A wall that its Revit wall type already lists among the type's users is listed once.
               if (!usedByGuid.Contains(ifce.globalID))
               {
                  usedByGuid.Add(ifce.globalID);
                  if (Tag.Length > 0 && Tag != "$") usedByTag.Add(Tag);
               }
               // Each IfcMaterialLayerSetUsage takes the next layer set number. A bare IfcMaterial
               // is recorded as layer ".0" of the current number, for example "Material 2.0" after
               // one layer set.
               int layerSet = 1;  //as a wall may have more than one layerset in Revit 2012 
               foreach (IfcElement m in materialUsage)
               {
                  if (m.IsInstanceOf("IfcMaterialLayerSetUsage"))
                  {
                     handleifcMaterialLayerSetUsage(m, layerSet++);
                  }
                  else if (m.IsInstanceOf("IfcMaterial"))
                  {
                     AddUniqueProperty("Material " + layerSet.ToString() + ".0", m.getAttributeAsString("Name"), false);
                  }
               }
            }
            else
            {
               if (this.isDerived)
               {  // this section must handle IfcDerived instances in a fashion similar to IfcWallStandardCase and other wall types
                  //   it handles all their attributes including embedded properties that do not correspond to search parameters

                  string Tag = ifce.getAttributeAsString("Tag");
                  usedByGuid.Add(ifce.globalID);
                  if (Tag.Length > 0 && Tag != "$") usedByTag.Add(Tag);

                  foreach (IfcElement e in theBuilding.model.propertiesFor(ifce))
                  {
                     handlePropertySet(e, theBuilding.model, theBuilding);
                  }
                  // only an IfcDerived configured to be a material system should have classifications at the moment
                  foreach (IfcElement c in theBuilding.model.classificationsFor(ifce))
                  {
                     handleClassification(c);
                  }

               }
               else
               {  // handle real wall instances here and in IfcType

                  // An IfcType carries its own property sets directly, so both the set itself and
                  // HasPropertySets are read before the instances that use the type.
                  handlePropertySet(ifce, theBuilding.model, theBuilding);
                  handlePropertySetDefinition(ifce, theBuilding.model, theBuilding);


                  // Tags and GUIDs come from the instances using the type, not from the type
                  // itself.
                  foreach (IfcElement w in theBuilding.model.whereTypeUsed(ifce))
                  {
                     usedByGuid.Add(w.globalID);
                     string Tag = w.getAttributeAsString("Tag");
                     if (Tag.Length > 0 && Tag != "$") usedByTag.Add(Tag);

                     foreach (IfcElement e in theBuilding.model.propertiesFor(w))
                     {
                        handlePropertySet(e, theBuilding.model, theBuilding);
                     }
                     // only an IfcDerived configured to be a material system will have classifications at the moment
                     foreach (IfcElement c in theBuilding.model.classificationsFor(w))
                     {
                        handleClassification(c);
                     }
                  }
               }
            }
            // This ensures the keynote key properties always exist, with an empty value when the
            // model has none, so later lookups and user entry find them.
            if (!propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote")))
               AddUniqueProperty(theBuilding.KeyPropertyValue("Keynote"), "", false);
            if (!propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote Title")))
               AddUniqueProperty(theBuilding.KeyPropertyValue("Keynote Title"), "", false);
         }
      }
      private void handleClassification(IfcElement e)
      {
         // The relationship name becomes the property key, for example a role "Uniformat" gives
         // "Uniformat" = item reference and "Uniformat Title" = classification name.
         string rltgRole = e.getAttributeAsString("Name");
         IfcElement rltgClassification = e.getAttributeAsElement("RelatingClassification");
         string ItemReference = rltgClassification.getAttributeAsString("ItemReference");
         string Name = rltgClassification.getAttributeAsString("Name");

         AddUniqueProperty(rltgRole, ItemReference, false);
         AddUniqueProperty(rltgRole + " Title", Name, false);
      }
      private void handlePropertySet(IfcElement ps, IfcModel model, Building theBuilding)
      {
         // adds key/value pairs for an IfcPropertySet
         IfcElement[] properties = ps.getAttributeAsArray("HasProperties");
         // The set name becomes a bracketed suffix. "Pset_WallCommon" gives "[WallCommon]", and
         // "Dimensions" gives "[Dimensions]". The prefix test is case-insensitive.
         string psetName = ps.getAttributeAsString("Name");
         // IfcRelDefines.Name will already have had brackets added around it if from a Revit model, but not from a Bentley BIM
         if (psetName.ToUpper().IndexOf("PSET_") == 0)
         {
            psetName = "[" + psetName.Substring(5) + "]";
         }
         else
         {
            psetName = "[" + psetName + "]";
         }
         foreach (IfcElement p in properties)
         {
            string eName = p.getAttributeAsString("Name");
            // Key properties keep their bare name, so the same key matches whichever property set
            // it came from. All other properties are qualified by the set name, as in
            // "Width[Dimensions]".
            if (theBuilding.isKeyProperty(eName))
            {
               AddMeasureProperty(p, "NominalValue", eName);
            }
            else
            {
               AddMeasureProperty(p, "NominalValue", eName + psetName);
            }
         }

      }
      private void handleifcMaterialLayerSetUsage(IfcElement lsu, int LayersetNum)
      {
         IfcElement ls = lsu.getAttributeAsElement("ForLayerSet");
         IfcElement[] layers = ls.getAttributeAsArray("MaterialLayers");
         // Layers are numbered from 1 in model order, giving keys such as "Material 1.1",
         // "Material 1.2".
         int layerNum = 1;
         foreach (IfcElement l in layers)
         {
            IfcElement m = l.getAttributeAsElement("Material");
            AddUniqueProperty("Material " + LayersetNum.ToString() + "." + layerNum.ToString(),
               m.getAttributeAsString("Name"), false);
            layerNum++;
         }
      }
      // for properties not attached to an element - compares against and updates the global property list
      private property AddUniqueProperty(string key, string value, bool aMeasure)
      {
         if (propertylist.ContainsKey(key))
         {
            if (propertylist[key].value != value)
            {
               property np = propertylist[key];
               if (np.value != BRIVIRENLogger.getString("display_varied"))
               {
                  propertylist[key] = new property(BRIVIRENLogger.getString("display_varied"), "", property.propertyState.unchanged, aMeasure);
                  propertylist[key].allValues.Add(np.value);
               }
               // Later differing values are only appended to allValues, without duplicates.
               if ( ! propertylist[key].allValues.Contains(value)) propertylist[key].allValues.Add(value);
            }
         }
         else
         {
            propertylist.Add(key, new property(value, "", property.propertyState.unchanged, aMeasure));
         }
         return propertylist[key];
      }
      // for properties of a specific element in this TypeElement
      private property AddMeasureProperty(IfcElement e, string what)
      {
         return AddMeasureProperty(e, what, what);
      }
      /// <summary>
      /// Static, so unit suffixes are shared by all TypeElements and persist across models loaded
      /// in the same run. It is filled by setUnits.
      /// </summary>
      private static Dictionary<string, string> measurementAbbreviations = new Dictionary<string, string>();
      private property AddMeasureProperty(IfcElement e, string what, string label)
      {
         try
         {
            string value = e.getAttributeAsString(what);
            // "$" is the unset value in the model file, so no property is created and null is
            // returned.
            if (value != "$")
            {
               string m = e.getAttributeTypeForMeasure(what);
               if (m == ".")
               {	// not a measure
                  return AddUniqueProperty(label, value, false);
               }
               else
               {
                  // Trailing zeros after the decimal point are trimmed, but one digit after the
                  // point is always kept: "2.500" becomes "2.5", and "3.000" becomes "3.0". A
                  // number without a point or with an exponent ("2500", "1.0E+10") is left as is.
                  int x = (value.IndexOf('.') < 0 || value.ToUpper().IndexOf('E') >= 0) ? value.Length : value.IndexOf('.') + 1;
                  int y = value.Length - 1;
                  while ((y > x) && (value.Substring(y) == "0"))
                  {
                     value = value.Remove(y, 1);
                     y--;
                  }
                  // A positive measure type maps to its base type for unit lookup, for example
                  // "IFCPOSITIVELENGTHMEASURE" becomes "IFCLENGTHMEASURE". The length test guards
                  // the Substring.
                  if ((m.Length > 11) && (m.Substring(3, 8) == "POSITIVE"))
                  {
                     m = m.Remove(3, 8);
                  }
                  // Measures whose type has no registered unit keep the bare number.
                  if (measurementAbbreviations.ContainsKey(m))
                  {
                     value = value + measurementAbbreviations[m];
                  }
                  return AddUniqueProperty(label, value, true);
               }
            }
         }
         catch (Exception error)
         { MessageBox.Show("AddMeasureProperty: " + error.ToString()); }
         return null;
      }
      private void handlePropertySetDefinition(IfcElement e, IfcModel model, Building theBuilding)
      {
         // use this method for IfcType instances
         IfcElement[] psdefs = e.getAttributeAsArray("HasPropertySets");
         foreach (IfcElement pi in psdefs)
         {
            if (pi.IsInstanceOf("IfcPropertySet"))
            {
               handlePropertySet(pi, model, theBuilding);
            }
            else
            {
               // Property set definitions that are not IfcPropertySet are read attribute by
               // attribute from the model's parameter list.
               List<string> pl = pi.getParameterList(model);
               foreach (string on in pl)
               {
                  AddMeasureProperty(pi, on);
               }
            }
         }
      }
      // merges the elements already in this TypeElement with
      // the elements comprising TypeElement t
      public void mergeTypeElement(TypeElement t)
      {
         foreach (IfcElement e in t.elements)
         {
            this.elements.Add(e);
         }
      }
      public string getMaterialsAsString()
      {
         string mt = "";
         // A single "Material" key takes precedence. Otherwise all values whose key contains
         // "Material" are joined, each preceded by a space.
         if (propertylist.ContainsKey("Material"))
         {
            mt = propertylist["Material"].getValue();
         }
         else
         {
            //not an IfcWallStandardCase 
            foreach (KeyValuePair<string, property> e in propertylist)
            {
               int m = e.Key.IndexOf("Material");
               if (m > -1)
               {
                  mt += " " + e.Value.getValue();
               }
            }
         }
         return mt;
      }
      /// <summary>
      /// Builds the unit suffixes used by AddMeasureProperty. It must run before properties are
      /// added.
      /// </summary>
      public static void setUnits(IfcModel model)
      {
         // the IfcUnitEnum data type has been superseded and will be dropped in a future standard
         Dictionary<string, string> PrefixAbbreviation = new Dictionary<string, string>();
         PrefixAbbreviation.Add(".YOTA.", " Y");
         PrefixAbbreviation.Add(".ZETTA.", " Z");
         PrefixAbbreviation.Add(".EXA.", " E");
         PrefixAbbreviation.Add(".PETA.", " P");
         PrefixAbbreviation.Add(".TERA.", " T");
         PrefixAbbreviation.Add(".GIGA.", " G");
         PrefixAbbreviation.Add(".MEGA.", " M");
         PrefixAbbreviation.Add(".KILO.", " K");
         PrefixAbbreviation.Add(".HECTO.", " h");
         PrefixAbbreviation.Add(".DECA.", " da");
         PrefixAbbreviation.Add(".DECI.", " d");
         PrefixAbbreviation.Add(".CENTI.", " c");
         PrefixAbbreviation.Add(".MILLI.", " m");
         PrefixAbbreviation.Add(".MICRO.", " µ");
         PrefixAbbreviation.Add(".NANO.", " n");
         PrefixAbbreviation.Add(".PICO.", " p");
         PrefixAbbreviation.Add(".FEMTO.", " f");
         PrefixAbbreviation.Add(".ATTO.", " a");
         PrefixAbbreviation.Add(".ZEPTO.", " z");
         PrefixAbbreviation.Add(".YOCTO.", " y");
         Dictionary<string, string> NameAbbreviation = new Dictionary<string, string>();
         NameAbbreviation.Add(".AMPERE.", "A");
         NameAbbreviation.Add(".BECQUEREL.", "Bq");
         NameAbbreviation.Add(".CANDELA.", "cd");
         NameAbbreviation.Add(".COULOMB.", "C");
         NameAbbreviation.Add(".CUBIC_METRE.", "m³");
         NameAbbreviation.Add(".DEGREE_CELSIUS.", "°C");
         NameAbbreviation.Add(".FARAD.", "F");
         NameAbbreviation.Add(".GRAM.", "g");
         NameAbbreviation.Add(".GRAY.", "Gy");
         NameAbbreviation.Add(".HENRY.", "H");
         NameAbbreviation.Add(".HERTZ.", "Hz");
         NameAbbreviation.Add(".JOULE.", "J");
         NameAbbreviation.Add(".KELVIN.", "K");
         NameAbbreviation.Add(".LUMEN.", "lm");
         NameAbbreviation.Add(".LUX.", "lx");
         NameAbbreviation.Add(".METRE.", "m");
         NameAbbreviation.Add(".MOLE.", "mol");
         NameAbbreviation.Add(".NEWTON.", "N");
         NameAbbreviation.Add(".OHM.", " ohm");
         NameAbbreviation.Add(".PASCAL.", "Pa");
         NameAbbreviation.Add(".RADIAN.", "rad");
         NameAbbreviation.Add(".SECOND.", "s");
         NameAbbreviation.Add(".SIEMENS.", "S");
         NameAbbreviation.Add(".SIEVERT.", "Sv");
         NameAbbreviation.Add(".SQUARE_METRE.", "m²");
         NameAbbreviation.Add(".STERADIAN.", "sr");
         NameAbbreviation.Add(".TESLA.", "T");
         NameAbbreviation.Add(".VOLT.", "V");
         NameAbbreviation.Add(".WATT.", "W");
         NameAbbreviation.Add(".WEBER.", "Wb");
         NameAbbreviation.Add("DEGREE", "°");
         NameAbbreviation.Add("INCH", " in");
         NameAbbreviation.Add("FOOT", " ft");
         NameAbbreviation.Add("MILE", " mi");
         NameAbbreviation.Add("ACRE", " ac");
         NameAbbreviation.Add("LITRE", " L");
         NameAbbreviation.Add("PINT UK", " pt");
         NameAbbreviation.Add("PINT US", " pt");
         NameAbbreviation.Add("GALLON UK", " gal");
         NameAbbreviation.Add("GALLON US", " gal");
         NameAbbreviation.Add("OUNCE", " oz");
         NameAbbreviation.Add("POUND", " lb");

         foreach (IfcElement u in model.findInstances("IfcSIUnit")) // (never have IfcContextDependentUnits appeared)
         {
            // IfcSIUnit units override default configurations in IfcProject.IfcUnitAssignment
            string UnitType = u.getAttributeAsString("UnitType");
            string Prefix = u.getAttributeAsString("Prefix");
            string Name = u.getAttributeAsString("Name");
            // generate the attribute TYPE representation needed for measurement parameters
            UnitType = "IFC" + UnitType.Substring(1, UnitType.Length - 6) + "MEASURE";
            // Prefix strings carry a leading space, so ".MILLI." + ".METRE." gives " mm" appended
            // as "2.5 mm". An unknown prefix adds nothing.
            if (PrefixAbbreviation.ContainsKey(Prefix))
            {
               Prefix = PrefixAbbreviation[Prefix];
            }
            else
            {
               Prefix = "";
            }
            if (NameAbbreviation.ContainsKey(Name))
            {
               Name = NameAbbreviation[Name];
            }
            else
            {
               // An unknown SI unit name yields "?" so the value still shows that a unit exists.
               Name = "?";
            }
            // The first SI unit found for a measure type wins. Later ones are ignored.
            if (!measurementAbbreviations.ContainsKey(UnitType))
            {
               measurementAbbreviations.Add(UnitType, Prefix + Name);
            }
         }
         foreach (IfcElement u in model.findInstances("IfcConversionBasedUnit")) // only from Revit - never have multiple mappings from a single source unit to BIMVoc units
         {
            // this is an actual mapping from two alternate representations of the same unit
            // we must derive what the transformation rules are
            string UnitType = u.getAttributeAsString("UnitType");
            string Name = u.getAttributeAsString("Name");
            // generate the attribute TYPE representation needed for measurement parameters
            UnitType = "IFC" + UnitType.Substring(1, UnitType.Length - 6) + "MEASURE";
            // Unlike SI units, an unknown name is kept as written. Conversion-based units
            // overwrite any SI entry for the same measure type.
            if (NameAbbreviation.ContainsKey(Name))
            {
               Name = NameAbbreviation[Name];
            }
            if (!measurementAbbreviations.ContainsKey(UnitType))
            {
               measurementAbbreviations.Add(UnitType, Name);
            }
            else
            {
               measurementAbbreviations[UnitType] = Name;
            }
         }

      }  // end of method
      #endregion
      // compare another identical instance of this type element as it exists in a second model with this instance and
      // determine what the update mode is to convert this instance to that instance CHANGED/DELETED/ADDED
      // oldt is TypeElement present in OLD model
      public void updateProperties(TypeElement oldt, Category cat, Building bldg)
      {
         // Deleted entries are rebuilt on each comparison. Every property is first marked added,
         // so keys absent from the old model stay added and the loop below downgrades the rest.
         deletedPropertyList.Clear();
         updateProperties();
         foreach (KeyValuePair<string, property> e in oldt.propertylist)
         {
            if (propertylist.ContainsKey(e.Key))	// property in updated element
            {
               // The old value is always recorded. State is unchanged only when the value is
               // textually equal.
               propertylist[e.Key].oldvalue = e.Value.value;
               propertylist[e.Key].state = (propertylist[e.Key].value == propertylist[e.Key].oldvalue)
                                   ? property.propertyState.unchanged : property.propertyState.changed;
               if (bldg.optionsTraceUpdateGuids && (propertylist[e.Key].state == property.propertyState.changed))
               {
                  BRIVIRENLogger.log(BRIVIRENLogger.logLevels.TRACE,
                     "Property value changed: " + cat.getDisplayText("*") + " " + e.Key + " |" + propertylist[e.Key].oldvalue
                                                                                     + "|" + propertylist[e.Key].value + "|");
               }
               // A user-entered old value takes priority. If the new model now carries exactly
               // that value the property is unchanged; otherwise a conflict is recorded.
               if (oldt.propertylist[e.Key].state == property.propertyState.userdefined)
               {	// originally userdefined
                  if (propertylist[e.Key].value == oldt.propertylist[e.Key].uservalue)
                  {
                     propertylist[e.Key].state = property.propertyState.unchanged;
                  }
                  else
                  {
                     if ((e.Key == bldg.KeyPropertyValue("Assembly Description")) || (e.Key == bldg.KeyPropertyValue("Keynote Title")))
                     {  // if these keys now have a value it is overriding the old userdefined value
                        // An empty keynote or assembly description from the new model keeps the
                        // user's earlier entry and records no conflict.
                        if (propertylist[e.Key].value == "")
                        {  // propertylist is the property from the new model
                           // they have added a keynote to the element where before they had entered a warning message
                           propertylist[e.Key].value = oldt.propertylist[e.Key].uservalue;
                           continue;
                        }
                     }
                     Conflict cft = new Conflict(cat.getDisplayText(Building.language),
                                                 cat.myIfcName, name,
                                                 elements[0].globalID, e.Key,
                                                 propertylist[e.Key].oldvalue, propertylist[e.Key].value,
                                                 oldt.propertylist[e.Key].uservalue, oldt.propertylist[e.Key].state);
                     bldg.conflictsList.Add(cft);
                  }
               }
            }
            else
            {	// property deleted 
               // A key present only in the old model is kept in deletedPropertyList. If the user
               // had entered a value there, a conflict is also raised, with the model values shown
               // as undefined.
               deletedPropertyList.Add(e.Key, e.Value);
               if (e.Value.state == property.propertyState.userdefined)
               {
                  Conflict cft = new Conflict(cat.getDisplayText(Building.language),
                                               cat.myIfcName, name,
                                               elements[0].globalID, e.Key,
                                               BRIVIRENLogger.getString("display_undefined"), BRIVIRENLogger.getString("display_undefined"),
                                               oldt.propertylist[e.Key].uservalue, oldt.propertylist[e.Key].state);
                  bldg.conflictsList.Add(cft);
               }
            }
         }
         // log the identity of added properties (i.e. for which no value was previously set)
         if (bldg.optionsTraceUpdateGuids)
         {
            foreach (KeyValuePair<string, property> e in propertylist)
            {
               if (propertylist[e.Key].state == property.propertyState.added)
               {
                  BRIVIRENLogger.log(BRIVIRENLogger.logLevels.TRACE, "Property value added: " + cat.getDisplayText("*") + " " + e.Key + " |" + propertylist[e.Key].value + "|");
               }
            }
         }
      }
      //  changes the properties to reflect the fact that an element has been updated as a new element
      //  so previous properties are unimportant - sets all properties to the value as an addition
      //  by default
      public void updateProperties()
      {
         foreach (KeyValuePair<string, property> e in propertylist)
         {
            e.Value.state = property.propertyState.added;
         }
      }
      //  returns true if any property in a TypeElement has been updated (added/deleted/changed/user
      public bool hasChangedProperties()
      {
         foreach (KeyValuePair<string, property> e in propertylist)
         {
            if (e.Value.state != property.propertyState.unchanged) return true;
         }
         // Deleted properties also count as a change even when every remaining property is
         // unchanged.
         return (deletedPropertyList.Count > 0);
      }
      #region getProperty
      public property getProperty(string name)
      {
         // Missing names return a new empty property that is not stored in the list.
         return (propertylist.ContainsKey(name)) ? propertylist[name] : new property();
      }
      /// <summary>
      /// The missing property is stored whatever addToList is.
      /// </summary>
      public property getProperty(string name, bool addToList)
      {
         if (propertylist.ContainsKey(name)) return propertylist[name];
         property p = new property();
         propertylist.Add(name, p);
         return p;
      }
      public property getExtendedProperty(string fullname)
      {
         // "Category:Property" searches children by category display text in the current language.
         // Only the first child with that text is tried. A name without ':' searches this element
         // only.
         string[] fn = fullname.Split(":"[0]);
         if (fn.Length > 1)
         {  // search by category and name - first find the matching category
            foreach (TypeElement te in children)
            {
               if (te.category.getDisplayText(Building.language) == fn[0])
               {
                  return getExtendedProperty(fn[1], te.category);
               }
            }
            return new property();
         }
         return getProperty(fullname);
      }
      /// <summary>
      /// Returns null when nothing matches, unlike getProperty, which returns an empty property. A
      /// null cat matches this element only, not the children.
      /// </summary>
      public property getExtendedProperty(string name, Category cat)
      {
         if ((getCategory() == cat) || (cat == null))
         {
            if (propertylist.ContainsKey(name)) return propertylist[name];
         }
         foreach (TypeElement e in children)
         {
            if ((e.getCategory() == cat) && e.propertylist.ContainsKey(name)) return e.propertylist[name];
         }
         return null;
      }
      #endregion
      public int getPropertyInstanceCount(string name)
      {
         if (propertylist.ContainsKey(name))
         {
            // The count is of tagged instances, so instances without a Tag are not counted.
            return usedByTag.Count;
         }
         else return 0;
      }
      public property.propertyState getPropertyState(string name)
      {
         return (propertylist.ContainsKey(name)) ? propertylist[name].state : property.propertyState.unchanged;
      }

      /// <summary>
      /// Elements match when they have the same keys and equal values. "Type Mark" must exist in
      /// both but its value may differ.
      /// </summary>
      public bool matchesElement(TypeElement t)
      {
         // compares number of properties
         if (propertylist.Count != t.propertylist.Count) return false;
         // compares names and values
         foreach (KeyValuePair<string, property> kvp in this.propertylist)
         {
            if (kvp.Key != "Type Mark")   // don't check value of Type Mark
            {
               if (t.propertylist.ContainsKey(kvp.Key))
               {
                  if (kvp.Value.value != t.propertylist[kvp.Key].value) return false;
               }
               else return false;
            }
            else if (!t.propertylist.ContainsKey(kvp.Key)) return false;
         }
         return true;
      }
      /// <summary>
      /// Parents are not de-duplicated by value, only by reference.
      /// </summary>
      public int addParent(TypeElement t)
      {
         if (!childOf.Contains(t))
         {
            childOf.Add(t);
         }
         return childOf.Count;
      }
      public int addChildren(List<TypeElement> l)
      {
         foreach (TypeElement c in l)
         {
            if (!children.Contains(c))
            {
               children.Add(c);
            }
         }
         return children.Count;
      }
      public bool hasParent()
      {
         return (childOf.Count > 0);
      }
      public bool hasChildren()
      {
         return (children.Count > 0);
      }
      public List<TypeElement> getChildren()
      {
         return children;
      }
      public List<TypeElement> getParents()
      {
         return childOf;
      }
      // returns any guid for an element in this TypeElement
      public string getAGuid()
      {
         if (elements.Count > 0) return elements[0].globalID;
         return "";
      }
      public Color getTypeElementColor(bool checkChildren)
      {
         // Starts from the unchanged colour and composites every property's state colour. With
         // checkChildren, child properties are composited too.
         Color compcolor = property.stateColors[(int)property.propertyState.unchanged];
         foreach (KeyValuePair<string, property> e in this.propertylist)
         {
            compcolor = property.getCompositeColor(compcolor, e.Value.getColor());
         }
         if (checkChildren && this.hasChildren())
         {
            foreach (TypeElement c in this.getChildren())
            {
               foreach (KeyValuePair<string, property> e in c.propertylist)
               {
                  compcolor = property.getCompositeColor(compcolor, e.Value.getColor());
               }
            }
         }
         return compcolor;
      }
      // Compare implementation allows sorting on myName using the default comparer
      public int CompareTo(TypeElement compareType)
      {
         // A null value means that this object is greater.
         if (compareType == null)
            return 1;
         else
            return this.myName.CompareTo(compareType.myName);
      }
   }
   #endregion
   #region DELEGATES
   public delegate void CloseFormDelegate(int codenum);

   public delegate void CommitFileDelegate(int codenum);

   public delegate void HelloWorldItemDelegate(string item);

   public delegate void InsertOrReplaceDelegate(int codenum, string sectionNumber, int tableOrPara, int id, string text, string name);

   public delegate void SaveFileDelegate(int codenum);

   public delegate void SuggestSectionsDelegate(int codenum, string sections);

   public delegate void getSectionsDelegate(int codenum, out string sections);
   #endregion
}
