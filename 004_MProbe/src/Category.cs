using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CalcEngine;

namespace MProbe
{
    /// <summary>
    /// An object that can be specified in standard ways required by the IFC Validation process.  
    /// </summary>
    public class Category : IComparable<Category>
    {
        public bool myexpected = true;             //If false, instances are not expected in the model
        public string myIfcName;                   //The name of the associated IFC Entity
        public List<string> myattributes;          //The set of attributes that are expected for all instances and types in the category
        public List<string> removedTypes = new List<string>();
        /// <summary>
        /// Contains a dictionary of English, Construct, or whatever.  The Wall category, for example, would have
        /// "Wall", "Mur", or "Wand".  This allows the application to do multiple language translations
        /// without in any way modifiying lexical objects in the code.  When outputting a table, the system can
        /// simply request the version of the IfcName it needs by using the Building.language class object.
        /// </summary>
        public SerializableDictionary<string, string> mydisplayText;  //The string for display in the lexical presentation layer that corresponds to the IfcName
        public bool mysuppress;                    //If false, suppress the message about unexpected instances
        public List<TypeElement> typesList;        //The elements found in the IFC model with the same IfcName
        private bool isWall;

        /// <summary>
        /// Basic constructor for deserialization
        /// </summary>
        public Category()
        {
        }

        /// <summary>
        /// Constructor that is populated from an xml configuration file.
        /// </summary>
        /// <param name="ifcname">The IFC entity name, which is also the name of the folder (ID) that contains the xml definition file</param>
        /// <param name="defaultText">The default (English) lexical name of the category</param>
        /// <param name="expected">Whether the category is expected in the model or not (esp. for families)</param>
        public Category(string ifcname, string defaultText, string expected, string suppress)
        {
            mydisplayText = new SerializableDictionary<string, string>();
            myattributes = new List<string>();
            myIfcName = ifcname;
            mydisplayText.Add("*", defaultText);
            myexpected = expected == "Y";
            mysuppress = suppress == "Y";
            typesList = new List<TypeElement>();
            myattributes.Add("PredefinedType");
            myattributes.Add("ElementType");
            myattributes.Add("Description");
        }

        /// <summary>
        /// Readonly property to return the number of TypeElements in the category
        /// </summary>
        public int typesCount {
            get {return typesList.Count;}
        }

        /// <summary>
        /// ToString Override
        /// </summary>
        /// <returns>The category's name in the current output language</returns>
        public override string ToString()
        {
            return getDisplayText(Building.language);
        }

        /// <summary>
        /// Returns the language displayText from the category definition.
        /// </summary>
        /// <param name="lang">The language specified in the configuration file</param>
        public string getDisplayText(string lang)
        {
            if (mydisplayText.ContainsKey(lang))
                return mydisplayText[lang];
            // Falls back to the "*" default entry, which the full constructor always adds; a
            // deserialized category without it throws here.
            return mydisplayText["*"];
        }

        public void addDisplayText(string lang, string text)
        {
            // Add throws if the language is already present.
            mydisplayText.Add(lang, text);
        }

        /// <summary>
        /// Adds an attribute name in the order that they appear in the category xml configuration file.
        /// Since these names are in the Enlgish language, no lexical translations are needed
        /// </summary>
        /// <param name="name">An attribute name</param>
        public void addAttribute(string name)
        {
            myattributes.Add(name);
        }

        /// <summary>
        /// Load the TypeElement collection found in the Building's model
        /// </summary>
        /// <param name="b">The building that contains the model to be examined</param>
        public void FindTypes(Building b)
        {
            IfcModel m = b.model;
            IfcElement[] eleList;
            if (isWall)
                eleList = m.findInstances("IfcWallStandardCase");
            else
                eleList = m.findInstances(myIfcName);
            if (eleList.Length != 0)
            {
                if (!myexpected)
                {
                    BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, BRIVIRENLogger.getString("category_unexpectedinstance") + " " + myIfcName + ".  " + BRIVIRENLogger.getString("common_contactBRIVIREN"));  //Unexpected instance in the model
                }
                // The list is replaced, so types from an earlier call are dropped; the second wall
                // pass appends its standard-case walls to the types found in the first pass.
                if (!isWall) typesList = new List<TypeElement>(eleList.Length);
                for (int i = 0; i < eleList.Length; i++)
                {
                    TypeElement TE = new TypeElement(eleList[i], b.Creator == Building.modelCreator.Revit);
                    addTypeElement(b, TE);
                }
            }
            else if (!isWall) //try finding instance by stripping off Type.
            {
                // IndexOf greater than zero means "Type" is found after the start; for
                // "IfcDoorType" the base name becomes "IfcDoor" and its instances stand in for the
                // types.
                if (myIfcName.IndexOf("Type") > 0) //if it is a type
                {
                    string baseName = myIfcName.Remove(myIfcName.IndexOf("Type"));
                    eleList = m.findInstances(baseName);
                    // When the category is not expected and base instances exist, nothing is added
                    // and typesList keeps its previous contents; when none exist, an empty list
                    // replaces it.
                    if (!myexpected && eleList.Length > 0)
                    {
                        if (!mysuppress)
                        {
                            BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, BRIVIRENLogger.getString("category_unexpectedinstance") + " " + myIfcName + ".  " + BRIVIRENLogger.getString("common_contactBRIVIREN"));  //Unexpected instance in the model
                        }
                    }
                    else
                    {
                        typesList = new List<TypeElement>(eleList.Length);
                        for (int i = 0; i < eleList.Length; i++)
                        {
                            // The extra true marks the element as derived from instances, which
                            // reloadTypes later uses to strip "Type" again.
                            TypeElement TE = new TypeElement(eleList[i], b.Creator == Building.modelCreator.Revit, true);
                            addTypeElement(b, TE);
                        }
                    }
                }
            }
            // The IfcWallType pass runs a second time with isWall set, so standard-case walls are
            // also collected; isWall is cleared again, so a later call finds both again.
            if (!isWall && myIfcName == "IfcWallType")
            {
                isWall = true;
                FindTypes(b);
                isWall = false;
            }
        }

        /// <summary>
        /// Adds a given TypeElement if it does not already exist in the model
        /// </summary>
        private void addTypeElement(Building b, TypeElement te)
        {
            // Merging by name happens only for Revit models; for any other creator every element
            // is added, even one whose name repeats.
            foreach (TypeElement t in typesList)
                if (b.Creator == Building.modelCreator.Revit)
                {
                    if (t.name == te.name)
                    {
                        t.mergeTypeElement(te);
                        return;
                    }
                }

            te.setCategory(this);
            typesList.Add(te);
        }

        /// <summary>
        /// Finds the property names, that are common to all TypeElements in this category, or all TypeElements
        /// </summary>
        /// <param name="commonPropertiesOnly">True=only find names of properties that apply to every TypeElement
        ///                                    False=find all names of all attributes that apply to any TypElement</param>
        /// <returns>String list of the entire set of common property names that apply to the Category</returns>
        public List<string> FindProperties(Building theBuilding, bool commonPropertiesOnly)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            IfcModel im = theBuilding.model;
            List<string> finallist = new List<string>();
            try
            {
                foreach (TypeElement te in typesList)
                {
                    // Attribute and model properties are loaded only once, for a type with an
                    // empty property list, so repeat calls only count names.
                    if (te.propertylist.Count == 0)
                    {
                        foreach (string s in myattributes)
                        {
                            te.addAttributeProperty(s);
                        }
                        te.addProperties(theBuilding);
                    }
                    foreach (KeyValuePair<string, property> kvp in te.propertylist)
                    {
                        if (dict.ContainsKey(kvp.Key))
                            dict[kvp.Key]++;
                        else
                            dict.Add(kvp.Key, 1);
                    }
                }

                foreach (KeyValuePair<string, int> itm in dict)
                {
                    if (commonPropertiesOnly)
                    {
                        // With commonPropertiesOnly, a name counts only if every type has it;
                        // three types of which two carry "FireRating" leave that name out.
                        if (itm.Value == typesCount) //only add to list if all applicable typeelements have this entity
                            finallist.Add(itm.Key);
                    }
                    else
                        finallist.Add(itm.Key);

                }
            }
            catch (Exception e)
            {
                // Any failure shows a message box and returns whatever names were gathered so far,
                // which may be an empty list.
                MessageBox.Show("FindProperties: " + e.ToString());
            }
            return finallist;
        }

        /// <summary>
        /// Returns attribtues associated with subotypes
        /// </summary>
        /// <returns>String list of grouig properties</returns>
        public List<string> FindSubObjectProperties(Building b)
        {
            List<string> names = new List<string>();
            foreach (TypeElement t in typesList)
            {
              foreach(TypeElement t2 in t.getChildren())
              {
                foreach (KeyValuePair<string, property> kvp in t2.propertylist)
                {
                    string propertyName = kvp.Key;
                    if (!names.Contains(propertyName))
                    {
                        names.Add(propertyName);
                    }
                }
              }
            }
            return names;
        }

        /// <summary>
        /// Reload the TypeElement collection found in the Building's model for a previously saved but promoted type
        /// </summary>
        /// <param name="model">The model to be examined</param>
        public void reloadTypes(IfcModel model)
        {
            if (typesList.Count > 0)
            {
                // Derived types were built from base instances, so the lookup must use the same
                // base name; the first type's flag decides this for the whole list.
                string testIfcName =  (typesList[0].isDerived) ? myIfcName.Remove(myIfcName.IndexOf("Type")) : myIfcName;
                IfcElement[] instList = model.findInstances(testIfcName);
                SerializableDictionary<string, IfcElement> dict = new SerializableDictionary<string, IfcElement>();
                // Dictionary.Add throws on a repeated globalID, so a model with duplicate GUIDs
                // stops the reload here.
                foreach (IfcElement ie in instList)
                    dict.Add(ie.globalID, ie);
                // Walls also take instances of IfcWallStandardCase, matching the second pass in
                // FindTypes.
                if (testIfcName == "IfcWallType")
                {
                    foreach (IfcElement ie in model.findInstances("IfcWallStandardCase"))
                        dict.Add(ie.globalID, ie);
                }
                foreach (TypeElement te in typesList)
                {
                    te.setCategory(this);
                    for (int i = 0; i < te.elements.Count; i++)
                    {
                        // Each saved element reference is swapped for the live element with the
                        // same GUID; a GUID that is gone is logged and the stale element stays in
                        // the list.
                        if (dict.ContainsKey(te.elements[i].globalID))
                            te.elements[i] = dict[te.elements[i].globalID];
                        else
                            BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, BRIVIRENLogger.getString("category_unabletofindelement") + " (" + te.elements[i].globalID + ")." + BRIVIRENLogger.getString("common_contactBRIVIREN"));
                    }
                }
            }
        }

        public void reloadTypesLink()
        {
            if (typesList.Count>0)
            foreach (TypeElement te in typesList)
               te.setCategory(this);
        }

        /// <summary>
        /// Determines if any properties have been found yet.
        /// </summary>
        /// <returns>true if any properties have been found, false if none have been found yet</returns>
        public bool propertiesFound()
        {
            foreach (TypeElement te in typesList)
            {
                if (te.propertylist.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Updates a category with information from a previous version of that category that was read in by 
        /// the application.  Iterates through GUIDs looking for matches to allow more careful (and rapid)
        /// update of data that may or may not have changed internally to a given building element from the
        /// previous reading.
        /// </summary>
        /// <param name="model">The IfcModel that contains the current building element data</param>
        /// <param name="oldCat">The previous version of the current category that was read into the application</param>
        /// <param name="bldg">Pointer to the Building object</param>
        public void updateFromOldCategory(IfcModel model, Category oldCat, Building bldg)
        {
            // Maps each old element GUID to its old type, so each current element can find its
            // earlier reading.
            SerializableDictionary<string, TypeElement> dict = new SerializableDictionary<string, TypeElement>();

            foreach (TypeElement te in oldCat.typesList)
            {
                foreach (IfcElement i in te.elements)
                {
                    // Add throws if two old elements share a GUID.
                    dict.Add(i.globalID, te);
                }
            }
            foreach (TypeElement te in typesList)
            {
                // A type is compared once, with the old type of its first matched element; a
                // type none of whose elements match is marked added.
                TypeElement oldte = null;
                for (int i = 0; i < te.elements.Count; i++)
                {
                    if (dict.ContainsKey(te.elements[i].globalID))
                    {
                        if (oldte == null) oldte = dict[te.elements[i].globalID];
                        // Matched GUIDs are removed, so only elements absent from the current
                        // reading remain afterwards.
                        dict.Remove(te.elements[i].globalID);
                    }
                    else
                    {
                        if (bldg.optionsTraceUpdateGuids)
                        {
                            BRIVIRENLogger.log(BRIVIRENLogger.logLevels.TRACE, "New GUID:     " + mydisplayText["*"] + " " + myIfcName + " " + te.elements[i].globalID);
                        }
                    }
                }
                if (oldte != null) te.updateProperties(oldte, this, bldg); else te.updateProperties();
            }
            // Whatever is left in the dictionary was removed from the model; a type loses one name
            // entry per missing element, so names may repeat.
            removedTypes = new List<string>();
            foreach (KeyValuePair<string, TypeElement> i in dict)
            {
                TypeElement deleted = i.Value;
                removedTypes.Add(deleted.name);
                if (bldg.optionsTraceUpdateGuids)
                {
                    BRIVIRENLogger.log(BRIVIRENLogger.logLevels.TRACE, "Removed GUID: " + mydisplayText["*"] + " " + myIfcName + " " + i.Key);
                }
            }
        }


        /// <summary>
        /// Retrieves a TypeElement based on one of its GUID's
        /// </summary>
        /// <param name="g">GUID to search for</param>
        public TypeElement getTypeElementByGuid(string g)
        {
            foreach (TypeElement te in typesList)
            {
                foreach (IfcElement e in te.elements)
                {
                    if (e.globalID == g)
                        return te;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if any TypeElement in the category has changed (something weaker than 'property.hasChangedProperties()'
        /// would be 'TypeElement.hasChanges()' which only looks at included properties)
        /// </summary>
        public bool hasChanges()
        {
            foreach (TypeElement te in typesList)
                if (te.hasChangedProperties())
                    return true;
            if (removedTypes.Count>0)
                return true;
            return false;
        }
        /// <summary>
        /// With hierarchy true, only types without a parent are checked; removed types count either
        /// way.
        /// </summary>
        public bool hasChanges(bool hierarchy)
        {
            foreach (TypeElement te in typesList)
                if (!hierarchy || !te.hasParent())  //add to output if we didn't care, or we did and this only includes parents
                    if (te.hasChangedProperties())
                        return true;
            if (removedTypes.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// True when any type has an empty group name, meaning it has not been assigned to a group
        /// yet.
        /// </summary>
        public bool needsAttention()
        {
            foreach (TypeElement te in typesList)
                if (te.belongsToGroup.Length == 0)
                    return true;

            return false;
        }

        public bool needsAttention(bool hierarchy)
        {
            foreach (TypeElement te in typesList)
                if (!hierarchy || !te.hasParent())  //add to output if we didn't care, or we did and this only includes parents
                    if (te.belongsToGroup.Length == 0)
                        return true;

            return false;
        }


        /// <summary>
        /// Folds one named property from every type into a single composite; an empty category
        /// gives a new blank property.
        /// </summary>
        public property getCompositeProperty(string name)
        {
            property p = new property();
            foreach (TypeElement te in typesList)
            {
                p.CompositeProperty(te.getProperty(name));
            }
            return p;
        }
        

        /// <summary>
        /// Starts from the first state colour and folds in each property's colour; children are
        /// included only when asked.
        /// </summary>
        public Color getCategoryColor(bool checkChildren)
        {
            Color ret = property.stateColors[(int)property.propertyState.unchanged];
            foreach (TypeElement te in typesList)
            {
                foreach (KeyValuePair<string, property> kvp in te.propertylist)
                {
                    ret = property.getCompositeColor(ret, kvp.Value.getColor());
                }
                if (checkChildren && te.hasChildren())
                {
                    foreach (TypeElement te2 in te.getChildren())
                    {
                        foreach (KeyValuePair<string, property> kvp in te2.propertylist)
                        {
                            ret = property.getCompositeColor(ret, kvp.Value.getColor());
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Starts from unchanged, which is also the result for an empty category.
        /// </summary>
        public property.propertyState getPropertyState(string name)
        {
            property.propertyState state = property.propertyState.unchanged;
            foreach (TypeElement te in typesList)
            {
                state = property.getCompositeState(state, te.getPropertyState(name));
            }
            return state;
        }

            
        /// <summary>
        /// Counts types having at least one instance of the property, not the number of instances.
        /// </summary>
        public int propertyCount(string name)
        {
            int c = 0;
            foreach (TypeElement te in typesList)
                if (te.getPropertyInstanceCount(name) > 0)
                    c++;
            return c;
        }

        /// <summary>
        /// Counts only child types, one per child having the property.
        /// </summary>
        public int subPropertyCount(string name)
        {
            int c = 0;
            foreach (TypeElement te in typesList)
                if (te.hasChildren())
                {
                    foreach (TypeElement te2 in te.getChildren()){
                        if (te2.getPropertyInstanceCount(name) > 0)
                            c++;}}
            return c;
        }

        public TypeElement getTypeElementUsedBy(string guid)
        {
            foreach (TypeElement te in typesList)
                foreach (string g in te.usedByGuid)
                    if (g == guid)
                        return te;
            return null;
        }

        /// <summary>
        /// With hierarchy, only top-level types are counted, as in parentTypesCount.
        /// </summary>
        public int getTypesCount(bool hierarchy)
        {
            if (!hierarchy)
                return typesCount;
            int ret = 0;
            foreach (TypeElement te in typesList)
                if (!te.hasParent())
                    ret++;

            return ret;
        }

        public int parentTypesCount {
            get
            {
                int ret = 0;
                foreach (TypeElement te in typesList)
                    if (!te.hasParent())
                        ret++;
                return ret;
            }
        }

        /// <summary>
        /// Orders by the default display text, not the current language, so sort order does not
        /// change with Building.language.
        /// </summary>
        public int CompareTo(Category compareCat)
        {
            // A null value means that this object is greater.
            if (compareCat == null)
            {
                return 1;
            }
            else
                return this.mydisplayText["*"].CompareTo(compareCat.mydisplayText["*"]);                
        }

    }  //end class
}
