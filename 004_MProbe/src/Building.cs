/*
 * Loads an IFC building model and builds a browsable catalogue of it: IfcModel opens the file, and
 * categories read from an XML element list collect the model's type elements. Groups, key-property
 * translations and report output are layered on top. The usual order is openModel, then
 * reloadModel with the returned handle. reloadModel fills the categories if they are empty,
 * reloads their types, reattaches the groups, links parent and child types through
 * IfcRelAggregates, and sorts everything. Later calls read the same shared state: categoryList,
 * groupList, modelLanguage and the static language. These calls write the collapsible HTML trees,
 * the status report and the model-properties text.
 */
namespace MProbe
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
	using System.Windows.Forms;
	using System.Xml;


	/// <summary>
	/// Owns one opened model and everything derived from it. Nearly every method except the
	/// constructors, the option copy and the accessors reads theModel or the model property, so
	/// openModel has to run first.
	/// </summary>
	public class Building
	{
		/// <summary>
		/// Filled by MakeElementListFromXML and kept sorted by sortModel; every lookup below is a
		/// linear scan in list order.
		/// </summary>
		public List<Category> categoryList;
		public string modelFileName;
		public string modelName;
		/// <summary>
		/// Assigned only in openModel, so it stays null until a model has been opened.
		/// </summary>
		private IfcModel theModel;
		public List<Conflict> conflictsList = new List<Conflict>();
		/// <summary>
		/// The keys are the names the status report lists for groups that have no matrices.
		/// </summary>
		public SerializableDictionary<string,Group> groupList;
		
		/// <summary>
		/// Static, so it is shared by every Building. Each constructor overwrites it with the
		/// current UI culture's two-letter code in upper case, for example "FR". "EN" is kept only
		/// until the first constructor runs.
		/// </summary>
		public static string language = "EN";
		/// <summary>
		/// Read through isdirty and changed only through setDirty; nothing else in this class sets
		/// it.
		/// </summary>
		private bool dirty;
		
		// make these globals to the program
		public bool optionMultiElement;
        public bool optionCommonPropertiesOnly;
        public bool optionFilterGroups = true;
        public bool optionDisplayKeyCode = true;
        public bool optionDisplayAssemblyCode = true;
        public bool optionDisplayOmniCode;
        public bool optionDisplayMaterials = true;
        public bool optionDisplayMaterialOnlyInView = true;
		public int optionMappingScope = 1;
        public bool optionAutoAssignGroups = true;
        public bool optionAutoAssignGroupsByType;
        public bool optionsAutoAssignOverwrite;
        public bool optionsAutoAddSections = true;
		public bool optionsTraceUpdateGuids;
		public bool optionsAssignSubComponents = true;
        public bool optionAutoSaveModel = true;
        public bool optionMasterFormat = true;
		public bool optionCommerical = true;

		/// <summary>
		/// Not read or written by any method in this class.
		/// </summary>
		public bool displayRefreshNeeded;
		/// <summary>
		/// The values are explicit, so Unknown is also what an unset Creator field holds.
		/// </summary>
		public enum modelCreator {Unknown = 0, Revit = 1, Archicad = 2};

		/// <summary>
		/// Set only by determineModelLanguage. It stays Unknown for models whose applications name
		/// neither Revit nor ArchiCAD.
		/// </summary>
		public modelCreator Creator;
		/// <summary>
		/// Used as an index into the two-element arrays in keyProperties, so it must be 0 or 1.
		/// determineModelLanguage and verifyRevitLanguage set it.
		/// </summary>
		public int modelLanguage;
        public int nextMatrixID;

		/// <summary>
		/// Handed to SectionList when the status report checks section numbers.
		/// </summary>
		private int codenum;
		/// <summary>
		/// Subdirectory of filesDir that holds the IFC element-list XML files.
		/// </summary>
		public  static string IFCelemtsdirpfx = "\\IFC";

		/// <summary>
		/// Maps a key-property name to two translated names. Entry 0 and entry 1 are chosen by
		/// modelLanguage.
		/// </summary>
		private Dictionary<string,string[]> keyProperties  = new Dictionary<string,string[]>();
		/// <summary>
		/// Defaults to a folder beside the executable; the constructors taking a dir argument
		/// replace it. The HTML writers and MakeElementListFromXML use it.
		/// </summary>
		private string filesDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model Probe Data Files";

		/// <summary>
		/// The four constructors differ only in which of file name, data directory and code number
		/// they set. All of them reset the static language.
		/// </summary>
		public Building()
		{
			categoryList = new List<Category>();
			modelFileName = "";
			modelName    = "";
			language     = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
			groupList     = new SerializableDictionary<string, Group>();
			codenum = 0;
		}

		/// <summary>
		/// Same as the default constructor but records the code number later used for the section
		/// list.
		/// </summary>
		public Building(int cn)
		{
			categoryList = new List<Category>();
			modelFileName = "";
			modelName = "";
			language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
			groupList = new SerializableDictionary<string, Group>();
			codenum = cn;
		}

		/// <summary>
		/// Also redirects filesDir, which changes where the element lists and the HTML images and
		/// script are looked up.
		/// </summary>
		public Building(string dir, int cn)
		{
			categoryList = new List<Category>();
			modelFileName = "";
			modelName = "";
			language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
			groupList = new SerializableDictionary<string,Group>();
			filesDir = dir;
			codenum = cn;
		}


		/// <summary>
		/// Records the model file name but does not open it; openModel still has to be called.
		/// </summary>
		public Building(string filename, string dir, int cn)
		{
			categoryList = new List<Category>();
			modelFileName = filename;
			modelName = "";
			language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
			groupList = new SerializableDictionary<string,Group>();
			filesDir = dir;
			codenum = cn;
		}

		/// <summary>
		/// Null until openModel has run.
		/// </summary>
		public IfcModel model
		{
			get{return theModel;}
		}

		
		public bool isdirty()
		{
			return dirty;
		}

        public void setDirty(bool value)
		{
			dirty = value;
		}

		public int getCodenum()
		{
			return codenum;
		}

		public void setCodenum( int cn)
		{
			codenum = cn;
		}

		/// <summary>
		/// Copies every option field plus nextMatrixID from b. It copies no model, categories,
		/// groups, code number, data directory or language, so the target keeps its own model data.
		/// </summary>
		public void copyOptions(Building b)
		{
			optionMultiElement = b.optionMultiElement;
			optionCommonPropertiesOnly = b.optionCommonPropertiesOnly;
			optionFilterGroups = b.optionFilterGroups;
			optionDisplayKeyCode = b.optionDisplayKeyCode;
			optionDisplayAssemblyCode = b.optionDisplayAssemblyCode;
            optionDisplayOmniCode = b.optionDisplayOmniCode;
			optionDisplayMaterials = b.optionDisplayMaterials;
			optionDisplayMaterialOnlyInView = b.optionDisplayMaterialOnlyInView;
			optionAutoSaveModel = b.optionAutoSaveModel;
			optionMappingScope = b.optionMappingScope;
			optionAutoAssignGroups = b.optionAutoAssignGroups;
            optionAutoAssignGroupsByType = b.optionAutoAssignGroupsByType;
            optionsAutoAssignOverwrite = b.optionsAutoAssignOverwrite;
			optionsAutoAddSections = b.optionsAutoAddSections;
			optionMasterFormat = b.optionMasterFormat;
			optionsTraceUpdateGuids = b.optionsTraceUpdateGuids;
			optionsAssignSubComponents = b.optionsAssignSubComponents;
			optionCommerical = b.optionCommerical;
			nextMatrixID = b.nextMatrixID;
		}

        /// <summary>
        /// Always replaces theModel with a fresh IfcModel before opening, even when the open then
        /// fails. The data directory passed is the one beside the executable, not filesDir. A
        /// returned handle of 0 means failure: the message is shown, and the 0 is still returned so
        /// callers can skip reloadModel.
        /// </summary>
        public int openModel(string fn)
		{

            theModel = new IfcModel();
            string idirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model Probe Data Files";

            int model = theModel.openModel(fn, idirectory);

            if (model == 0)
			{
				MessageBox.Show(BRIVIRENLogger.getString("building_cantopen") + " " +  fn);
                return model;
			}
			else
			{
                return model;
			}
		}

		/// <summary>
		/// Convenience form that always shows the warning and discards the detected version.
		/// </summary>
		public void checkExporterVersion()
		{
			checkExporterVersion(true);
		}


        /// <summary>
        /// Reads header items 6 and 7 to decide whether an old exporter wrote the file, and returns
        /// a version year or 0. Only application names containing "revit" or "express data manager"
        /// in any case are checked; any other writer never counts as old. The identifier must have
        /// more than three space-separated words, with "Exporter" as the third, or the file counts
        /// as old.
        /// </summary>
        public int checkExporterVersion(bool showWarning)
		{
            // Stays 0 when no model is open, the writer is not checked, or the major number maps
            // to no year.
            int revitVer = 0;
			if (theModel.model != 0)
			{
				string appname = theModel.getHeaderItem(6, 0);
				string eId     = theModel.getHeaderItem(7, 0);
				bool isold = false;

				if(appname.ToLower().IndexOf("revit") >= 0 || appname.ToLower().IndexOf("express data manager") >= 0)
				{
					string[] parts = eId.Split(' ');
					if (parts.Length > 3)
					{
						if (parts[2] == "Exporter")
						{
                            // The version is dot-separated, for example "2.17.0" gives major 2,
                            // minor 17, release 0. A part that does not parse or is missing becomes
                            // -1; build is read only when a fourth part exists.
                            string[] verparts = parts[3].Split('.');
                            int major;
                            int minor;
                            int release;
                            int build = -1;
                            if (!int.TryParse(verparts[0],out major)) major = -1;
                            if (verparts.Length < 2 || !int.TryParse(verparts[1],out minor)) minor = -1;
                            if (verparts.Length < 3 || !int.TryParse(verparts[2], out release)) release = -1;
                            if (verparts.Length > 3 && !int.TryParse(verparts[3],out build)) build = -1;

                            // Worked cases: "2.16.x" is old, while "2.17.x" and "3.10.x" are not.
                            // Major 15 is never old. Major 2014 is old and returns 2013, and 2015
                            // returns 2015.
                            switch (major)
                            {
                                case 2: isold = minor < 17;
                                    break;
                                case 3: isold = minor < 10;
                                    break;
                                case 15: isold = false;
                                    break;
                                case 2014: isold = true;
                                    revitVer = 2013;
                                    break;
                                case 2015: isold = false;
                                    revitVer = 2015;
                                    break;
                                default:
                                    // Default branch, for example: major 16 is not old and returns
                                    // 2016; major 14 is old and returns 2014. An unparsed major of
                                    // -1 is old and leaves the result at 0.
                                    isold = (major > 2000 && major < 2013) || major < 15;
                                    if (major >= 0) revitVer = major + 2000;
                                    break;

                            }
						}
						else
						{
							isold = true;
						}
					}
					else
					{
						isold = true;
					}
				}
				// The single & evaluates both flags, but the result is the same as &&. The warning
				// appears only when the file is old and the caller asked for it.
				if(isold & showWarning)
				{
					 MessageBox.Show(BRIVIRENLogger.getString("mainwindow_oldRevitExporter"));
				}
			}
            return revitVer;
		}

		/// <summary>
		/// m is the handle returned by openModel, and 0 makes the whole call a no-op. The steps are
		/// ordered so that units are known before types reload, groups point at this instance, and
		/// aggregation links exist before reloadTypesLink runs.
		/// </summary>
		public void reloadModel(int m)
		{
			if(m != 0)
			{
				TypeElement.setUnits( theModel);

				// Only the first load reads the XML list, because that method appends categories.
				// It also runs FindTypes and sortModel itself.
				if (categoryList.Count == 0)
				{
					MakeElementListFromXML();
				}

				foreach( Category c in categoryList)
				{
					c.reloadTypes( theModel);
				}

				// Groups may have been created against another Building, so each one is pointed
				// back at this instance before types are linked.
				foreach(KeyValuePair<string, Group> g in groupList)
                {
                    g.Value.resetBuilding(this);
                }

				loadFullModel();

				setAggregations();

				// load the properties after the aggregation has been established
				foreach( Category c in categoryList)
				{
					c.reloadTypesLink();
				}
				sortModel();
			}
		}
		/// <summary>
		/// Scans every IFCApplication entry, and a later entry overrides an earlier one. For Revit,
		/// "(fra)" in the full name picks language 1 and anything else picks 0. verifyRevitLanguage
		/// can then overrule that choice. Applications that are neither Revit nor ArchiCAD leave
		/// Creator and modelLanguage as they were.
		/// </summary>
		public void determineModelLanguage()
		{
				IfcElement[] app = ( model.findInstances("IFCApplication"));
				foreach (IfcElement a in app)
				{
					string appName = a.getAttributeAsString("ApplicationFullName");
					if (appName.ToLower().IndexOf("revit") >= 0)
					{
						Creator = modelCreator.Revit;
						modelLanguage = appName.ToLower().IndexOf("(fra)") >= 0 ? 1 : 0;
						verifyRevitLanguage();
					}
					else if (appName.ToLower().IndexOf("archicad") >= 0)
					{
						Creator = modelCreator.Archicad;
					}
				}
		}
		/// <summary>
		/// Streams the element-list XML. A Category element starts a new Category, and the Display
		/// and Param elements that follow attach to the most recent one. The schema-4 list is used
		/// for IFC4 models. A missing file shows a message and returns with the list unchanged.
		/// </summary>
		public void MakeElementListFromXML()
		{
			string filename = filesDir + IFCelemtsdirpfx + "\\IfcElementsList.xml";

			// Requires an opened model, because schemaVersion is read from theModel.
			if ( theModel.schemaVersion == 4 )
			{
				filename = filesDir + IFCelemtsdirpfx + "\\IfcElementsList4.xml";
			}

			if(! File.Exists(filename))
			{
                MessageBox.Show(BRIVIRENLogger.getString("mainwindow_missingfile", filename, ""));
				return;
			}
			XmlTextReader reader = new XmlTextReader(filename);
			// With no resolver, the reader fetches no external DTD or entity the file might
			// reference.
			reader.XmlResolver = null;
			Category category = null;
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element: // The node is an element.
						if (reader.Name == "Category")
						{
							// Defaults apply when an attribute is absent: Expected "Y", Suppress
							// "N", empty class name.
							string classname = "";
							string ex        = "Y";
							string sup       = "N";
							
							while (reader.MoveToNextAttribute()) // Read the attributes.
							{
								if (reader.Name == "ifcClass") classname = reader.Value;
								else if (reader.Name == "Expected") ex = reader.Value;
								else if (reader.Name == "Suppress") sup = reader.Value;

                            } // while (reader.MoveToNextAttribute())
							// These checks only warn. The category is still created and added even
							// when it is a duplicate or its flags are invalid.
							foreach( Category c in categoryList)
							{
								if (c.myIfcName == classname)
								{
									MessageBox.Show("Duplicate IFCClass " + classname + " in " + filename);
								}
							}
							if ( ex != "Y" && ex != "N")
							{
								MessageBox.Show("Incorrent value for Expected in " + classname);
							}
							if ( sup != "Y" && sup != "N")
							{
								MessageBox.Show("Incorrent value for Suppress in " + classname);
							}
							if ( sup == "Y" && ex == "Y")
							{
								MessageBox.Show("Conflict betwwen Expected & Suppress in " + classname);
							}
							// The display name is derived from the class name, for example
							// "IfcCurtainWallType" becomes "Curtain Wall".
							category = new Category(classname, unCamelCase(classname), ex, sup);
							categoryList.Add( category);
						}
						else if (reader.Name == "Display")
						{
							string lang = "";
							string dtext = "";
							while (reader.MoveToNextAttribute()) // Read the attributes.
							{
								if (reader.Name == "Lang") lang = reader.Value;
								else if (reader.Name == "Text") dtext = reader.Value;
							}

							// A Display element missing either Lang or Text is ignored.
							if (lang != "" && dtext != "")
							{
								category.addDisplayText(lang, dtext);
							}
						}
						else if (reader.Name == "Param")
						{
							while (reader.MoveToNextAttribute()) // Read the attributes.
							{
								if (reader.Name == "Attrib") 
								{
									category.addAttribute(reader.Value);
								}
							}
						}
						break;
					
					case XmlNodeType.EndElement:
						break;
				} // switch (reader.NodeType)
			} // while (reader.Read())

			reader.Close();

			// Types are searched only after the whole file is read, so every category exists
			// before any FindTypes call runs.
			foreach(Category c in categoryList)
						{
							c.FindTypes( this);
						}

			sortModel();

		}

		/// <summary>
		/// Relies on the default comparer, so Category and TypeElement must be comparable; both the
		/// category list and each type list are reordered in place.
		/// </summary>
		private void sortModel()
		{
			categoryList.Sort();
			foreach( Category c in categoryList)
			{
				c.typesList.Sort();
			}
		}

		/// <summary>
		/// The first property set named "Other" or "Autre" decides the language, 0 or 1
		/// respectively. If neither occurs, the value chosen from the application name is kept.
		/// </summary>
		private void verifyRevitLanguage()
		{
			// this routine verifies the language of the model.
			// it will notice if the Revit language was set to French Canadian
			// since French Canadian is a complete copy of English except for language strings,
			// and Revit does not have a way to say this is NOT French (built-in Revit templates aren't marked as such)
			// so we will assume that a file containing this Property Set is English.

			IfcElement[] pset = ( model.findInstances("IFCPROPERTYSET"));
			foreach(IfcElement p in pset)
			{
				if(p.getAttributeAsString("Name") == "Other")
				{
					modelLanguage = 0;
					return;
				}
				if(p.getAttributeAsString("Name") == "Autre")
				{
					modelLanguage = 1;
					return;
				}
			}
			return;
		}
		/// <summary>
		/// Each tab-separated line with at least three columns adds column 1 as the key and columns
		/// 2 and 3 as translations 0 and 1. For example "A\tB\tC" stores A -&gt; {B, C}. Shorter
		/// lines are skipped and extra columns ignored. A key already present makes Dictionary.Add
		/// throw, which includes loading the same file twice.
		/// </summary>
		public void loadKeyProperties(string name)
		{
			using (StreamReader sr = new StreamReader( name ))
			{
				String line;
				// Read lines from the file until the end of
				// the file is reached.
				while ((line = sr.ReadLine()) != null)
				{
					string[] parts = line.Split('\t');
					if (parts.Length > 2)
					{
						string[] entry = new string[2];
						entry[0] = parts[1];
						entry[1] = parts[2];
						keyProperties.Add(parts[0], entry);
					}
				}
			}
		}

		/// <summary>
		/// Translates a key-property name into the model's language and falls back to the name
		/// itself. With A -&gt; {B, C} and modelLanguage 1 it returns "C". It returns "A" when the
		/// stored translation is empty or A is not a key.
		/// </summary>
		public string KeyPropertyValue(string name)
		{
			if (keyProperties.ContainsKey(name))
			{
				if(keyProperties[name][modelLanguage].Length > 0)
				{
					return keyProperties[name][modelLanguage];
				}
				else
				{
					return name;
				}
			}
			else
			{
				return name;
			}
		}
        /// <summary>
        /// Reverse lookup: true when name equals any stored translation in the current language,
        /// checked across all entries. The length test guards a modelLanguage outside the array.
        /// </summary>
        public bool isKeyProperty(string name)
        {
            foreach (KeyValuePair<string, string[]> k in keyProperties)
            {
                if (modelLanguage < k.Value.Length && k.Value[modelLanguage] == name)
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Only categories whose properties were not found yet are revisited. FindTypes runs before
		/// FindProperties so that elements discovered late are included, and the common-properties
		/// option is honoured.
		/// </summary>
		private void loadFullModel()
		{
			foreach( Category c in categoryList)
			{
				// some elements like CurtainWallMullions never appear in a model directly
				// they were only inferred as existing by their being part of a CurtainWall
				// so we have to come back and go look for them
               if ( !c.propertiesFound())
				{
					c.FindTypes( this);
					// recheck for properties (we don't want to wipe the ones just set!)
                    c.FindProperties(this, optionCommonPropertiesOnly);

				} 
			}
		}

		/// <summary>
		/// For each IfcRelAggregates, the parent's TypeElement is found by global id. Then every
		/// child that resolves to a TypeElement records that parent, and the parent receives the
		/// collected children in one call.
		/// </summary>
		public void setAggregations()
		{
			//  link the TypeElements in the aggregation
			IfcElement[] rAgg = theModel.findInstances( "IfcRelAggregates");
			foreach(IfcElement ra in rAgg)
			{
				IfcElement ro  = ra.getAttributeAsElement("RelatingObject");
				IfcElement[] ros = ra.getAttributeAsArray("RelatedObjects");

				// The parent class may be stored under its own name or its Type or Style name, so
				// the looser lookup is used; a relation whose parent has no category or no type
				// element is skipped.
				Category cat = findCategoryByIfcNameOrTypeName( ro.classname);
				if(cat != null)
				{
					TypeElement rot = cat.getTypeElementUsedBy( ro.globalID);
					if (rot == null) continue;
					List<TypeElement> typs = new List<TypeElement>();
					foreach( IfcElement var in ros)
					{
							// The null-conditional yields null when the child's class has no
							// category, and that child is then skipped like one with no type
							// element.
							TypeElement vte = findCategoryByIfcNameOrTypeName(var.classname)?.getTypeElementUsedBy( var.globalID);
							// Parts with no category or no type element in it are left out of
							// the child list.
							if(vte != null)
							{
								typs.Add(vte);
								int added = vte.addParent(rot);			// establish the parent relationship
								if( added > 1)
								{
									added ++;							// a place to hang a break point
								}
							}
					}
					int addedChildren = rot.addChildren( typs);			// establish the children relationship at the same time
					if( addedChildren != typs.Count)
					{
						addedChildren ++;
					}
				}
			}
		}
		/// <summary>
		/// Exact match on the IFC class name only. It returns the first match in list order, or
		/// null.
		/// </summary>
		public Category findCategoryByIfcName(string ifcname)
		{
			foreach( Category c in categoryList)
			{
				if( c.myIfcName == ifcname)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Three full passes: the exact name, then the name plus "Type", then the name plus
		/// "Style". For "IfcWall", a category "IfcWall" anywhere in the list wins over
		/// "IfcWallType", which wins over "IfcWallStyle". It returns null when none match.
		/// </summary>
		public Category findCategoryByIfcNameOrTypeName(string ifcname)
		{
			String typename;

			foreach( Category c in categoryList)
			{
				if( c.myIfcName == ifcname)
				{
					return c;
				}
			}
			typename = ifcname + "Type";
			foreach( Category c in categoryList)
			{
				if( c.myIfcName == typename)
				{
					return c;
				}
			}
			typename = ifcname + "Style";
			foreach( Category c in categoryList)
			{
				if( c.myIfcName == typename)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Writes a standalone page whose collapsible tree runs category, then type, then property.
		/// Each row is an anchor with id "xx"+n followed by a div with id "x"+n. toggleDiv('x'+n,
		/// ...) shows or hides the div, and setimg rewrites the html of "#x"+"x"+n, the anchor,
		/// with the row's icon strip. The file is created or overwritten.
		/// </summary>
		public void writeHTMLView(string filename)
		{
			using (FileStream fh = File.Create(filename))
			{
				string filesUrlPath = filesDir;
				filesUrlPath = filesUrlPath.Replace('\\','/');


				using (StreamWriter sw = new StreamWriter(fh))
				{
					sw.WriteLine("<html><head>");
					sw.WriteLine("<script type=\"text/javascript\" src=\"file:///" + filesUrlPath + "\\jquery.js\"></script>");
					sw.WriteLine("<script type=\"text/javascript\">");


					string img0 = "<img src=\"file:///" + filesUrlPath + "/pnode.gif\" border=\"0\"/>";
					string img1 = "<img src=\"file:///" + filesUrlPath + "/mnode.gif\" border=\"0\"/>";
					string img2 = "<img src=\"file:///" + filesUrlPath + "/xnode.gif\" border=\"0\"/>";
					string img3 = "<img src=\"file:///" + filesUrlPath + "/vnode.gif\" border=\"0\"/>";
					string img4 = "<img src=\"file:///" + filesUrlPath + "/plnode.gif\" border=\"0\"/>";
					string img5 = "<img src=\"file:///" + filesUrlPath + "/mlnode.gif\" border=\"0\"/>";
					string img6 = "<img src=\"file:///" + filesUrlPath + "/vlnode.gif\" border=\"0\"/>";
					string img7 = "<img src=\"file:///" + filesUrlPath + "/bnode.gif\" border=\"0\"/>";
					string img8 = "<img src=\"file:///" + filesUrlPath + "/building.png\" border=\"0\"/>";

					// The icon numbers passed in are codes for getimg below: 2 to 7 and 10 are
					// images, 8 and 9 are the same image, and 0, 1 or any other value are blank.
					sw.WriteLine("function toggleDiv(divId, icon1, icon2, icon3)");
					sw.WriteLine("{");
					sw.WriteLine("\t$(\"#\"+divId).toggle();");
					sw.WriteLine("\tsetimg(divId, icon1, icon2, icon3);");
					sw.WriteLine("}");

					sw.WriteLine("function setimg(divId, icon1, icon2, icon3)");
					sw.WriteLine("{\tvar h = \"\";");
					sw.WriteLine("\tvar inc = 0;");
					// When the div is visible, inc is 1 and the last slot above 1 is drawn one
					// code higher, for example 2 as 3 or 4 as 5. A row whose third slot is above 1
					// is always drawn as given.
					sw.WriteLine("\tif ($(\"#\"+divId).css('display') != 'none')");
					sw.WriteLine("\t\t{inc = 1;}");
					sw.WriteLine("\tif (icon3 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2).concat(getimg(icon3)));}");
					sw.WriteLine("\telse if (icon2 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2+inc));}");
					sw.WriteLine("\telse");
					sw.WriteLine("\t\t{h = getimg(icon1 + inc);}");
					sw.WriteLine("\t$(\"#x\"+divId).html(h);");
					sw.WriteLine("}");

					sw.WriteLine("function makimg(icon1, icon2, icon3)");
					sw.WriteLine("{");
					sw.WriteLine("    return getimg(icon1).concat(getimg(icon2).concat(getimg(icon3)));");
					sw.WriteLine("}");


					sw.WriteLine("function getimg(icon)");
					sw.WriteLine("{");
					sw.WriteLine("\tif (icon == 0)");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("\telse if (icon == 1)");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("\telse if (icon == 2)");
					sw.WriteLine("\t\t{return '" + img0 + "';}");
					sw.WriteLine("\telse if (icon == 3)");
					sw.WriteLine("\t\t{return '" + img1 + "';}");
					sw.WriteLine("\telse if (icon == 4)");
					sw.WriteLine("\t\t{return '" + img4 + "';}");
					sw.WriteLine("\telse if (icon == 5)");
					sw.WriteLine("\t\t{return '" + img5 + "';}");
					sw.WriteLine("\telse if (icon == 6)");
					sw.WriteLine("\t\t{return '" + img3 + "';}");
					sw.WriteLine("\telse if (icon == 7)");
					sw.WriteLine("\t\t{return '" + img6 + "';}");
					sw.WriteLine("\telse if (icon == 8 || icon == 9)");
					sw.WriteLine("\t\t{return '" + img2 + "';}");
					sw.WriteLine("\telse if (icon == 10)");
					sw.WriteLine("\t\t{return '" + img7 + "';}");
					sw.WriteLine("\telse ");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("}");

					sw.WriteLine("</script>");
					sw.WriteLine("<style type=\"text/css\">");
					sw.WriteLine(".collapsable {display: none;}");
					sw.WriteLine("</style>");
					sw.WriteLine("</head><body style=\"line-height:20%;\">");

					// n must grow after every id it hands out so that each div/anchor pair is
					// unique across the page.
					int n = 0;
					int m = 0;              // counts number of categories written
					sw.WriteLine(img8 + "<br>");
					foreach (Category c in categoryList)
					{
						m++;
						if (c.typesCount > 0)
						{
							// m counts every category, including skipped empty ones, so "4" marks
							// only the category last in the whole list and "2" marks the others.
							string flag1 = m == categoryList.Count ? "4" : "2";
							string colorSpan = "<span style=\"color:" + property.htmlcolor(c.getCategoryColor(true)) + "\">";
							sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\" href=\"javascript:toggleDiv('x" + n.ToString() +"'," + flag1 + ",0,0);\"/>" + timg("x" + n.ToString(), flag1, "0", "0") + "</a> " + colorSpan + htmlText(c.getDisplayText(language)) + "</span><br>");
							sw.WriteLine("<div class=\"collapsable\" id=x" + n.ToString() +">");
							n++;

							int j = 0;

							foreach (TypeElement t in c.typesList)
							{
								j++;

								// The second and third slots encode whether the row's category and
								// type are last in their lists. They use 10 versus 6 for a last
								// versus non-last category, and 4 versus 2 for the type.
								string flag2 = m == categoryList.Count ? "10" : "6" ;
								string flag3 = j == c.typesList.Count ? "4" : "2" ;
								if (t.propertylist.Count > 0)
								{
									colorSpan = "<span style=\"color:" + property.htmlcolor(t.getTypeElementColor(true)) + "\">";
									sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\" href=\"javascript:toggleDiv('x" + n.ToString() +"', " + flag2 + "," + flag3 + ",0);\">" + timg("x" + n.ToString(), flag2, flag3, "0") +"</a> " + colorSpan + htmlText(t.name) + "</span><br>");
									sw.WriteLine("<div class=\"collapsable\" id=x" + n.ToString() +">");
									n++;
									int o= 0;
									// first write the ones that cameFromHost
									foreach( KeyValuePair<string,property> p in t.propertylist)
									{
										o++;

										string flag4 = flag2 ;
										string flag5 = j == c.typesList.Count ? "10" : "6" ;
										// The property rows use three filled slots, so setimg
										// never changes them. Code 7 marks the last property and 8
										// the others.
										string flag6 = o == t.propertylist.Count ? "7" : "8";

										sw.WriteLine("<div id=x" + n.ToString() +">");
										colorSpan = "<span style=\"color:" + property.htmlcolor(p.Value.getColor()) + "\">";
										sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + timg("x" + n.ToString(), flag4, flag5, flag6) +"<a/> " + colorSpan + htmlText(p.Key) +"  =  " + htmlText(p.Value.value) + "</span><br>");
										sw.WriteLine("</div>");
										n++;
									}
									// then, to ones that were deleted
									foreach( KeyValuePair<string,property> p in t.deletedPropertyList)
									{
										sw.WriteLine("<div id=x" + n.ToString() +">");
										sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + timg("x" + n.ToString(), flag2, flag3, "8") +"</a><span style=\"color:red\">" + htmlText(p.Key) +"  =  " + htmlText(p.Value.value) + "</span><br>");
										sw.WriteLine("</div>");
										n++;
									}

									sw.WriteLine("</div>");
								}
								else
								{
									sw.WriteLine("<div id=x" + n.ToString() +">");
									// A type without properties gets a plain, non-toggling row
									// with code 8 in the first slot.
									sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + timg("x" + n.ToString(), "8", "0", "0") +"</a>" + htmlText(t.name) + "<br>");
									sw.WriteLine("</div>");
									n++;
								}
							}
							sw.WriteLine("</div>");
						}
					}
					sw.WriteLine("</body></html>");
				}

			}
		}
		/// <summary>
		/// Emits a placeholder image whose onload calls setimg, so each row's icon strip is drawn
		/// by script once the page loads.
		/// </summary>
		private string timg( string n, string i1, string i2, string i3)
		{
			string filesUrlPath = filesDir;
			filesUrlPath = filesUrlPath.Replace('\\','/');

			return "<img src=\"file:///" + filesUrlPath + "/bnode.gif\" border=\"0\" onload=\"setimg('" + n
				+ "'," + i1 + "," + i2 + "," + i3 +");\"/>";
		}
// finds the category the an element belongs to
public Category FindCategory(TypeElement it)
{
    // Returns the first category whose type list holds an entry equal by == to it, or null.
    foreach (Category c in categoryList)
    {
        foreach (TypeElement t in c.typesList)
        {
            if (t == it) {return c;}
        }
    }
    return null;
}
// finds the category the a given the text
public Category FindCategory(string displayText)
{
    // Matches against display text in the current static language, so the same text can find
    // different categories after a language change.
    foreach (Category c in categoryList)
    {
        if (c.getDisplayText(language) == displayText) { return c; }
    }
    return null;
}
		/// <summary>
		/// Same page scaffolding as writeHTMLView, but with five icon slots and a body taken from
		/// the given TreeView. depth 5 treats leaves as materials, and any other depth treats them
		/// as groups. With no nodes, a localized message names "groups" when depth is 4 and
		/// "materials" otherwise.
		/// </summary>
		public void writeHTMLTree(string fn, TreeView tree, int depth)
		{
			using (FileStream fh = File.Create(fn))
			{
				string filesUrlPath = filesDir;
				filesUrlPath = filesUrlPath.Replace('\\','/');

				using (StreamWriter sw = new StreamWriter(fh))
				{
					sw.WriteLine("<html><head>");
					sw.WriteLine("<script type=\"text/javascript\" src=\"file:///" + filesUrlPath + "\\jquery.js\"></script>");
					sw.WriteLine("<script type=\"text/javascript\">");


					string img0 = "<img src=\"file:///" + filesUrlPath + "/pnode.gif\" border=\"0\"/>";
					string img1 = "<img src=\"file:///" + filesUrlPath + "/mnode.gif\" border=\"0\"/>";
					string img2 = "<img src=\"file:///" + filesUrlPath + "/xnode.gif\" border=\"0\"/>";
					string img3 = "<img src=\"file:///" + filesUrlPath + "/vnode.gif\" border=\"0\"/>";
					string img4 = "<img src=\"file:///" + filesUrlPath + "/plnode.gif\" border=\"0\"/>";
					string img5 = "<img src=\"file:///" + filesUrlPath + "/mlnode.gif\" border=\"0\"/>";
					string img6 = "<img src=\"file:///" + filesUrlPath + "/vlnode.gif\" border=\"0\"/>";
					string img7 = "<img src=\"file:///" + filesUrlPath + "/bnode.gif\" border=\"0\"/>";
					string img8 = "<img src=\"file:///" + filesUrlPath + "/building.png\" border=\"0\"/>";

					sw.WriteLine("function toggleDiv(divId, icon1, icon2, icon3, icon4, icon5)");
					sw.WriteLine("{");
					sw.WriteLine("\t$(\"#\"+divId).toggle();");
					sw.WriteLine("\tsetimg(divId, icon1, icon2, icon3, icon4, icon5);");
					sw.WriteLine("}");

					sw.WriteLine("function setimg(divId, icon1, icon2, icon3, icon4, icon5)");
					sw.WriteLine("{\tvar h = \"\";");
					sw.WriteLine("\tvar inc = 0;");
					sw.WriteLine("\tif ($(\"#\"+divId).css('display') != 'none')");
					sw.WriteLine("\t\t{inc = 1;}");
					// As in the three-slot version, the rightmost slot above 1 gets +1 while its
					// div is visible, and a filled fifth slot is never changed.
					sw.WriteLine("\tif (icon5 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2).concat(getimg(icon3).concat(getimg(icon4).concat(getimg(icon5)))));}");
					sw.WriteLine("\telse if (icon4 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2).concat(getimg(icon3).concat(getimg(icon4+inc))));}");
					sw.WriteLine("\telse if (icon3 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2).concat(getimg(icon3+inc)));}");
					sw.WriteLine("\telse if (icon2 > 1)");
					sw.WriteLine("\t\t{h = getimg(icon1).concat(getimg(icon2+inc));}");
					sw.WriteLine("\telse");
					sw.WriteLine("\t\t{h = getimg(icon1 + inc);}");
					sw.WriteLine("\t$(\"#x\"+divId).html(h);");
					sw.WriteLine("}");

					sw.WriteLine("function makimg(icon1, icon2, icon3, icon4, icon5)");
					sw.WriteLine("{");
					sw.WriteLine("    return getimg(icon1).concat(getimg(icon2).concat(getimg(icon3).concat(getimg(icon4).concat(getimg(icon5)))));");
					sw.WriteLine("}");


					sw.WriteLine("function getimg(icon)");
					sw.WriteLine("{");
					sw.WriteLine("\tif (icon == 0)");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("\telse if (icon == 1)");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("\telse if (icon == 2)");
					sw.WriteLine("\t\t{return '" + img0 + "';}");
					sw.WriteLine("\telse if (icon == 3)");
					sw.WriteLine("\t\t{return '" + img1 + "';}");
					sw.WriteLine("\telse if (icon == 4)");
					sw.WriteLine("\t\t{return '" + img4 + "';}");
					sw.WriteLine("\telse if (icon == 5)");
					sw.WriteLine("\t\t{return '" + img5 + "';}");
					sw.WriteLine("\telse if (icon == 6)");
					sw.WriteLine("\t\t{return '" + img3 + "';}");
					sw.WriteLine("\telse if (icon == 7)");
					sw.WriteLine("\t\t{return '" + img6 + "';}");
					sw.WriteLine("\telse if (icon == 8 || icon == 9)");
					sw.WriteLine("\t\t{return '" + img2 + "';}");
					sw.WriteLine("\telse if (icon == 10)");
					sw.WriteLine("\t\t{return '" + img7 + "';}");
					sw.WriteLine("\telse ");
					sw.WriteLine("\t\t{return \"\";}");
					sw.WriteLine("}");

					sw.WriteLine("</script>");
					sw.WriteLine("<style type=\"text/css\">");
					sw.WriteLine(".collapsable {display: none;}");
					sw.WriteLine("</style>");
					sw.WriteLine("</head><body style=\"line-height:20%;\">");

					int n = 0;

					sw.WriteLine(img8 + "<br>");

					// Stack of icon codes for ancestor levels: 6 while an ancestor has later
					// siblings, 10 when it was the last. It is pushed before descending and popped
					// after.
					List<int> outerIcons = new List<int>();

					if(tree.Nodes.Count > 0)
					{
						writeHTMLNodes(sw, tree.Nodes, outerIcons, ref n, depth);
					}
					else
					{
						sw.WriteLine( BRIVIRENLogger.getString("NoHTMLTree", depth == 4 ? "groups": "materials"));
					}
					sw.WriteLine("</body></html>");
				}

			}
		}
		/// <summary>
		/// Recursive walk that writes one toggling row per node and then either its child nodes or,
		/// at a leaf, the type elements taken from the node tags. n is passed by ref so ids stay
		/// unique across the recursion.
		/// </summary>
		private void writeHTMLNodes(StreamWriter sw, TreeNodeCollection nodes, List<int> outerIcons, ref int n, int depth)
		{
			int m = 0;
			foreach(TreeNode t in nodes)
			{
				m++;

				string flag1 = m == nodes.Count ? "4" : "2";
				string colorSpan = "<span style=\"color:" + property.htmlcolor(t.ForeColor) + "\">";
				// For a second node of three under a last-of-its-level parent, outerIcons [10] and
				// flag1 2 give "10,2,0,0,0".
				string iconlist = makeIconList(outerIcons, int.Parse(flag1));
				sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\" href=\"javascript:toggleDiv('x" + n.ToString() +"'," + iconlist + ");\"/>" + tximg("x" + n.ToString(), iconlist) + "</a> " + colorSpan + htmlText(t.Text) + "</span><br>");
				sw.WriteLine("<div class=\"collapsable\" id=x" + n.ToString() +">");
				n++;

				outerIcons.Add(m == nodes.Count ? 10 : 6);
				if (t.Nodes.Count > 0)
				{
					writeHTMLNodes(sw,t.Nodes, outerIcons, ref n, depth);
				}
				else 
				{
					// With depth 5 the leaf's Tag must hold a List<TypeElement>; otherwise the
					// leaf's parent Tag must hold a Group. Any other Tag type throws on the cast.
					if (depth == 5)
					{
					// material ... typeElements are in the tag
						WriteHTMLmaterialTypes(sw,(List<TypeElement>)t.Tag, outerIcons, ref n);
					}
					else
					{
					// group .... getting the Group
						WriteHTMLGroups(sw,(Group) t.Parent.Tag, outerIcons, ref n);
					}
				}
				// The pop has to balance the push above, or later siblings would inherit this
				// node's ancestor code.
				outerIcons.RemoveAt(outerIcons.Count-1);
				sw.WriteLine("</div>");

			}
		}
		/// <summary>
		/// A group leaf lists the group's type elements exactly as a material leaf lists its own.
		/// </summary>
		private void WriteHTMLGroups(StreamWriter sw, Group g,  List<int> outerIcons, ref int n)
		{
			List<TypeElement> tl = g.getTypeElementList();
			WriteHTMLmaterialTypes( sw, tl, outerIcons, ref n);
		}
		/// <summary>
		/// Writes each type element as a toggling row with its properties below it, or as a plain
		/// row when it has none. The icon strings come from outerIcons with the type's own code
		/// appended.
		/// </summary>
		private void WriteHTMLmaterialTypes(StreamWriter sw, List<TypeElement> teList, List<int> outerIcons, ref int n)
		{
			int j = 0;
			foreach(TypeElement t in teList)
			{
				j++;
				string flag2 = makeIconList(outerIcons, j == teList.Count ? 4 : 2);
				if (t.propertylist.Count > 0)
				{
					string colorSpan = "<span style=\"color:" + property.htmlcolor(t.getTypeElementColor(true)) + "\">";
					sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\" href=\"javascript:toggleDiv('x" + n.ToString() +"', " + flag2 + ");\">" + tximg("x" + n.ToString(), flag2) +"</a> " + colorSpan + htmlText(t.name) + "</span><br>");
					sw.WriteLine("<div class=\"collapsable\" id=x" + n.ToString() +">");
					n++;
					int l= 0;
					outerIcons.Add(j == teList.Count ? 10 : 6);
					// first write the ones that cameFromHost
					foreach( KeyValuePair<string,property> p in t.propertylist)
					{
						l++;

						// The property row's code is 7 for the last property and 8 for the others,
						// placed after the type level's 10 or 6.
						flag2 = makeIconList(outerIcons, l == t.propertylist.Count ? 7 : 8);

						sw.WriteLine("<div id=x" + n.ToString() +">");
						colorSpan = "<span style=\"color:" + property.htmlcolor(p.Value.getColor()) + "\">";
						sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + tximg("x" + n.ToString(), flag2) +"<a/> " + colorSpan + htmlText(p.Key) +"  =  " + htmlText(p.Value.value) + "</span><br>");
						sw.WriteLine("</div>");
						n++;
					}
					// then, to ones that were deleted
					foreach( KeyValuePair<string,property> p in t.deletedPropertyList)
					{
						sw.WriteLine("<div id=x" + n.ToString() +">");
						sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + tximg("x" + n.ToString(), flag2) + "</a><span style=\"color:red\">" + htmlText(p.Key) +"  =  " + htmlText(p.Value.value) + "</span><br>");
						sw.WriteLine("</div>");
						n++;
					}

					sw.WriteLine("</div>");
					outerIcons.RemoveAt(outerIcons.Count-1);	// remove the type level node
				}
				else
				{
					sw.WriteLine("<div id=x" + n.ToString() +">");
					sw.WriteLine("<a id = \"xx" + n.ToString() +"\" style=\"text-decoration: none\">" + tximg("x" + n.ToString(), flag2) +"</a>" + htmlText(t.name) + "<br>");
					sw.WriteLine("</div>");
					n++;
				}
			}
		}
		/// <summary>
		/// Joins the ancestor codes and newIcon with commas and pads with zeros to five values, for
		/// example [6,10] with 4 gives "6,10,4,0,0". With five or more ancestors no zeros are added
		/// and the list is longer than five.
		/// </summary>
		private string makeIconList(List<int> outerIcons, int newIcon)
		{
			string result = "";
			for(int i= 0; i < outerIcons.Count; i++)
			{
				result += outerIcons[i] + ",";
			}
			result += newIcon + ",";
			for(int i = outerIcons.Count+1; i < 5; i++)
			{
				result += "0,";
			}
			// Drops the trailing comma that every appended value leaves.
			result = result.Substring(0, result.Length -1);
			return result;
		}
		private string tximg( string n, string icons)
		{
			string filesUrlPath = filesDir;
			filesUrlPath = filesUrlPath.Replace('\\','/');

			return "<img src=\"file:///" + filesUrlPath + "/bnode.gif\" border=\"0\" onload=\"setimg('" + n
				+ "'," + icons + ");\"/>";
		}

		/// <summary>
		/// Encodes characters such as &lt; and &amp; so model names and values cannot break the
		/// generated markup.
		/// </summary>
		private static string htmlText(string s)
		{
			return System.Net.WebUtility.HtmlEncode(s);
		}


		
		/// <summary>
		/// Strips a leading "Ifc", then a trailing "Style", then a trailing "Type", and inserts a
		/// space before every later capital. For example "IfcWallStandardCase" becomes "Wall
		/// Standard Case". The loop walks backwards so an insertion never shifts the indices still
		/// to be checked, and index 0 never gets a space.
		/// </summary>
		private string unCamelCase(string s)
		{

			if(s.StartsWith("Ifc"))
			{
				s = s.Substring(3);
			}
			if( s.EndsWith("Style"))
			{
				s = s.Substring(0, s.Length-5);
			}
			if( s.EndsWith("Type"))
			{
				s = s.Substring(0, s.Length-4);
			}
			for(int i= s.Length-1; i > 0; i--)
			{
				if(Char.IsUpper(s[i])) 
				{
					s = s.Insert(i, " ");
				}
			}

			return s;

		}
		/// <summary>
		/// Builds an XML-style text of Application, Project, Site, Building and Organization groups
		/// from the matching instances. Each group is written even when no instance exists. It
		/// returns an empty string when no model handle is open.
		/// </summary>
		public string getModelProperties()
		{
		if ( model.model != 0)
			{
				string modelPpty = "<Model>\n";

				/*
				 * write the Application group
				 */

				IfcElement[] app = ( model.findInstances("IFCApplication"));

				modelPpty += "   <Group Name=\"Application\">\n";

				foreach (IfcElement a in app)
				{
					modelPpty += getModelProperty("ApplicationDeveloper", a);

					modelPpty += getModelProperty( "Version", a);

					modelPpty += getModelProperty("ApplicationFullName", a);

				}

				modelPpty += "   </Group>\n";

				/*
				 * Write the project group
				 */

				modelPpty += "   <Group Name=\"Project\">\n";

				app = ( model.findInstances("IFCProject"));
				foreach (IfcElement p in app)
				{

					modelPpty += getModelProperty("LongName", p);

					modelPpty += getModelProperty("Phase", p);

					// Header item 3 is written as the "Time Stamp" property once per project
					// instance.
					string ts = theModel.getHeaderItem(3, 0);
					modelPpty += ("      <Property Name=\"" + "Time Stamp" + "\" Value=\"" + ts + "\"/>\n");

					modelPpty += addProperties(p);
				}
				modelPpty += "   </Group>\n";

				/*
				 * write the site group
				 */

				modelPpty += "   <Group Name=\"Site\">\n";

				app = ( model.findInstances("IFCSITE"));
				foreach (IfcElement s in app)
				{
					modelPpty += getModelProperty("Name", s);

					modelPpty += getModelProperty("Description", s);

					modelPpty += getModelProperty("LandTitleNumber", s);

					IfcElement siteAdr = s.getAttributeAsElement("SiteAddress");
					if (siteAdr != null)
					{
						// Each address line becomes its own "Address" property, in the order the
						// list returns them.
						foreach(string line in siteAdr.getAttributeAsList("AddressLines"))
						{
							modelPpty += getModelProperty("Address", line);
						}
						modelPpty += getModelProperty("PostalBox", siteAdr);
						modelPpty += getModelProperty("Town", siteAdr);			
						modelPpty += getModelProperty("Region", siteAdr);
						modelPpty += getModelProperty("PostalCode", siteAdr);	
						modelPpty += getModelProperty("Country", siteAdr);
					}
					modelPpty += addProperties(s);
				}
				modelPpty += "   </Group>\n";

				/*
				 * write the building group
				 */

				modelPpty += "   <Group Name=\"Building\">\n";

				app = ( model.findInstances("IFCBuilding"));
				foreach (IfcElement b in app)
				{
					modelPpty += getModelProperty("Name", b);

					modelPpty += getModelProperty("Description", b);

					IfcElement bldAdr = b.getAttributeAsElement("BuildingAddress");
					if (bldAdr != null)
					{
						foreach(string line in bldAdr.getAttributeAsList("AddressLines"))
						{
							modelPpty += getModelProperty("Address", line);
						}
						modelPpty += getModelProperty("PostalBox", bldAdr);

						modelPpty += getModelProperty("Town", bldAdr);			
						modelPpty += getModelProperty("Region", bldAdr);	
						modelPpty += getModelProperty("PostalCode", bldAdr);	
						modelPpty += getModelProperty("Country", bldAdr);
					}
					modelPpty += addProperties(b);

				}

				modelPpty += "   </Group>\n";

				/*
				 * write the organization group
				 */

				modelPpty += "   <Group Name=\"Organization\">\n";

				app = ( model.findInstances("IfcPersonAndOrganization"));
				foreach (IfcElement pao in app)
				{
					// Organization fields are written before person fields, both under the same
					// property names.
					IfcElement p = pao.getAttributeAsElement("ThePerson");
					IfcElement o = pao.getAttributeAsElement("TheOrganization");
					// for now we will simply support the data as a concatination of Person and Organization
					// format may change when we get a model that has multiple people and organizations
					if (o != null)
					{
						modelPpty += getModelProperty("Name", o);

						modelPpty += getModelProperty("Description", o);
					}
					if (p != null)
					{
						modelPpty += getModelProperty("Name", p);

						modelPpty += getModelProperty("Description", p);
					}
				}
				modelPpty += "   </Group>\n";




				modelPpty += "</Model>";
				return modelPpty;
			}
			return "";		// no model, not an error

		}
		/// <summary>
		/// "$" is the STEP file notation for an unset attribute, so such attributes produce no line
		/// at all.
		/// </summary>
		private string getModelProperty(string pptyName, IfcElement e)
		{
			string value = e.getAttributeAsString(pptyName);
			if (value != "$")
			{
				return ("      <Property Name=\"" + pptyName + "\" Value=\"" + value + "\"/>\n");
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Unlike the element form, this overload writes the value whatever it is.
		/// </summary>
		private string getModelProperty(string pptyName, string value)
		{
			return ("      <Property Name=\"" + pptyName + "\" Value=\"" + value + "\"/>\n");
		}

		/// <summary>
		/// Every property of the element's property sets and classifications except the key
		/// properties "Keynote" and "Keynote Title", in the model's language, is passed to
		/// getModelProperty.
		/// </summary>
		private string addProperties(IfcElement e)
		{
			string props = "";
			TypeElement thisElement = new TypeElement( e, false, true);
			thisElement.addProperties( this);


			foreach( KeyValuePair<string,property> p in thisElement.propertylist)
			{
				if (p.Key != KeyPropertyValue("Keynote") && p.Key != KeyPropertyValue("Keynote Title"))
				{
					props += getModelProperty( p.Key, p.Value.getValue());
				}
			}
			return props;
		}
		/// <summary>
		/// Returns the first group, in dictionary enumeration order, that reports holding t, or
		/// null.
		/// </summary>
		public Group findGroupByTypeElement( TypeElement t)
		{
            foreach (KeyValuePair < string, Group > g in groupList)
			{
                if (g.Value.isTypeElementInGroup(t))
				{
                    return g.Value;
				}
			}
			return null;
		}

		
		/// <summary>
		/// True as soon as any matrix in any group is unsaved. Notes matrices count here, although
		/// the status report leaves them out.
		/// </summary>
		public bool sectionsNeedSaving()
		{
			foreach ( KeyValuePair<string,Group> g in groupList)
			{
				foreach( Matrix m in g.Value.matrixList)
				{
					if(! m.saved)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Overwrites or creates the file with the report text.
		/// </summary>
		public void getStatusHTML(string filename)
		{
			string html = getStatusHTMLString();
			using (StreamWriter sw = new StreamWriter(filename))
			{
				sw.Write(html);
			}
		}
		/// <summary>
		/// Builds six report sections. Each has a localized heading followed by either an OK line
		/// or a red error with a list: user-defined property changes, ungrouped types per category,
		/// groups without matrices, unsaved non-notes matrices, project sections absent from the
		/// section list, and listed sections used by no group.
		/// </summary>
		public string getStatusHTMLString()
		{
			string html = "<html><head>\n";

			html += "</head>\n<body>\n";

			string h1 = "<h3>";
			string h2 = "</h3>\n";

		// Project has Changes
			bool changes = false;
			foreach ( Category cat in categoryList)
			{
				foreach( TypeElement t  in cat.typesList)
				{
					foreach( KeyValuePair<string, property> p in t.propertylist)
					{
						if ( p.Value.state == property.propertyState.userdefined)
						{
							changes = true;
							// The break leaves only the property loop; the scan continues, but
							// changes can no longer turn false.
							break;
						}
					}
				}
			}
			html += h1 + BRIVIRENLogger.getString("statusChangesHeader") + h2;
			if (changes)
			{
				html += "<p><font color=\"red\">" + BRIVIRENLogger.getString("statusChangesError") + "</font></p>\n";
			}
			else
			{
				html +=  "<p>" + BRIVIRENLogger.getString("statusChangesOK") + "</p>\n";
			}

		// Categories not in a Group
			string cnig = "";
			foreach ( Category cat in categoryList)
			{
				string ungroupedTypes = "";
				foreach( TypeElement t  in cat.typesList)
				{
					// A type with an empty belongsToGroup counts as ungrouped, and its category
					// appears with those types nested under it.
					if ( t.belongsToGroup.Length == 0)
					{
						ungroupedTypes += "<li>" + htmlText(t.name) + "</li>\n";
					}
				}
				if ( ungroupedTypes.Length > 0)
				{
					cnig += "<li>" + htmlText(cat.getDisplayText(language)) + "</li>\n";
					cnig += "<ul>" + ungroupedTypes + "</ul>\n";
				}
			}
			html += h1 + BRIVIRENLogger.getString("statusUngroupHeader") + h2;
			if (cnig.Length > 0)
			{
				html +=  "<p><font color=\"red\">" + BRIVIRENLogger.getString("statusUngroupError") + "</font></p>\n";
				html += "<ul>" + cnig + "</ul>\n";
			}
			else
			{
				html += "<p>" + BRIVIRENLogger.getString("statusUngroupOK") + "</p>\n";
			}

		// Uncompleted Groups
			List<string> uncompletedGroups = new List<string>();
			foreach ( KeyValuePair<string,Group> g in groupList)
			{
				if (g.Value.matrixList.Count == 0)
				{
					uncompletedGroups.Add(g.Key);
				}
			}
			uncompletedGroups.Sort();
			html += writeHTMLErrorList("statusUncompleteHeader", "statusUncompleteOK", "statusUncompleteError", uncompletedGroups);

		// Unsaved Matrices
			List<string> unsavedMatricies = new List<string>();
			foreach ( KeyValuePair<string,Group> g in groupList)
			{
				foreach( Matrix m in g.Value.matrixList)
				{
					if (!m.saved && !m.isNotes)
					{
						unsavedMatricies.Add(m.Name);
					}
				}
			}
			unsavedMatricies.Sort();
			html += writeHTMLErrorList("statusUnsavedMatrixHeader", "statusUnsavedMatrixOK", "statusUnsavedMatrixError", unsavedMatricies);

		// Sections not in Project
			Dictionary<string,string> secsInProject = new Dictionary<string,string>();
			foreach ( KeyValuePair<string,Group> g in groupList)
			{
				foreach( Matrix m in g.Value.matrixList)
				{
					// Keyed by section number, so the first title seen for a number is the one
					// kept.
					if(!secsInProject.ContainsKey(m.section))
					{
						secsInProject.Add( m.section, m.sectionTitle);
					}
				}
			}
			SectionList sl = new SectionList( codenum);
			List<String> missingSections = new List<string>();
			foreach (KeyValuePair<string,string> s in secsInProject)
			{
				// The lookup uses "number title", so a section whose number exists with a
				// different title is still reported as missing.
				if(! sl.contains( s.Key + " " + s.Value))
				{
					missingSections.Add( s.Key + " " + s.Value);
				}
			}
			missingSections.Sort();
			html += writeHTMLErrorList("statusMissingsectionsHeader", "statusMissingsectionsOK", "statusMissingsectionsError", missingSections);
			
		// Sections in the section list not in Groups
			missingSections.Clear();
			foreach (SectionItem s in sl.items)
			{
				// Numbers shorter than two characters and those starting with 00, 01 or 02 are
				// never reported as disconnected.
				if(s.number.Length > 1 && s.number.Substring(0,2) != "00" && s.number.Substring(0,2) != "01" && s.number.Substring(0,2) != "02" 
										&& ! s.isContainedIn( secsInProject))
				{
					missingSections.Add( s.number + " " + s.title);
				}
			}
			missingSections.Sort();
			html += writeHTMLErrorList("statusDisconnectHeader", "statusDisconnectOK", "statusDisconnectError", missingSections);

			html += "</body></html>";
			return html;
		}

		/// <summary>
		/// Shared layout for a report section: localized heading, then the localized OK text for an
		/// empty list, or the red error text and an HTML-encoded bullet per entry.
		/// </summary>
		private string writeHTMLErrorList( string header, string ok, string error, List<string> errorList)
		{
			string h1 = "<h3>";
			string h2 = "</h3>\n";
			
			string result = h1 + BRIVIRENLogger.getString(header) + h2;
			if (errorList.Count > 0)
			{
				result += "<p><font color=\"red\">" + BRIVIRENLogger.getString(error) + "</font></p>\n";
				result += "<ul>\n";
				foreach( string e in errorList)
				{
					result += "<li>" + htmlText(e) + "</li>\n";
				}
				result += "</ul>\n";
			}
			else
			{
				result +=  "<p>" + BRIVIRENLogger.getString(ok) + "</p>\n";
			}
			return result;
		}

		/// <summary>
		/// Closes the model but leaves theModel assigned, so later calls reach a closed model
		/// rather than null.
		/// </summary>
		public void killBuilding()
		{
			theModel.closeModel();
		}
	}
}
