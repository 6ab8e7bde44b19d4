#define codemf
#define codeuf
#define newSpreadsheetLight
#define codeuflast

using System;
using System.Xml.Schema;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Security.Cryptography;
using CalcEngine;
using System.Net.NetworkInformation;

#if codemf
using MasterFormatNameSpace;
#endif
#if codeuflast
using UniFormatNameSpace;
using UniFormatCodeNameSpace;
#elif codeuf
using UniFormatNameSpace;
#endif

namespace MProbe
{
	public partial class MProbeMainWindow : Form
	{
		static public string fileMasterFormat = "KeynoteMasterFormat2012.txt";
		static public string fileUniFormat = "KeynoteUniFormat2010.txt";
		static public string fileMaterialAbbreviations = "MaterialAbbreviations.txt";
		static public string fileMaterialGroups = "MaterialGroups.txt";
		static public string fileOmniClassTaxonomy = "OmniClassTaxonomy.txt";
		static public string fileProhibitedProperties = "ProhibitedEditProperties.txt";
		static public string fileUniformatMap = "UniformatClassificationswithMap.txt";
		static public string fileUniFormatIndex = "UniFormatIndex.txt";
		static public string fileKeyProperties = "KeyProperties.txt";
		static public string fileHelp = "ModelProbe.chm";

		// Grid columns: the type name, the guid (hidden), and in the groups grid the group
		private static int nameCol = 0;
		private static int guidCol = 1;
		private static int groupCol = 2;

		static string filesDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Model Probe Data Files";
		static public bool fakeDebug = false;
		static public bool lastCodemf = true;

		public void UpdateModel(string filename)
		{
			using (new BRIVIRENWaitCursor())
			{
				using (ZipFile zip1 = ZipFile.Read(theFileName))
				{

					ZipEntry e = zip1[theBuilding.modelFileName];

					zip1.RemoveEntry(e);
					zip1.AddFile(filename, "");
					zip1.Save();
				}
				Building oldBuilding = theBuilding;
				foreach (Category catego in oldBuilding.categoryList)
				{
					catego.FindProperties(oldBuilding, oldBuilding.optionCommonPropertiesOnly);
				}
				theBuilding = new Building(Path.GetFileName(filename), filesDir, codenum);
				theBuilding.copyOptions(oldBuilding);
				int openRes = theBuilding.openModel(filename);
				if (openRes != 0)
				{
					theBuilding.determineModelLanguage();
					theBuilding.loadKeyProperties(CreatorModified(fileKeyProperties));

					theBuilding.checkExporterVersion();
					theBuilding.reloadModel(openRes);                             // find categories
				}
				// port categories from oldModel
				foreach (Category oldCatego in oldBuilding.categoryList)
				{
					if (oldCatego.propertiesFound())
					{
						var newCatego = theBuilding.findCategoryByIfcName(oldCatego.myIfcName);
						if (newCatego != null)
						{
							newCatego.FindTypes(theBuilding);                                       // find components
							newCatego.FindProperties(theBuilding, theBuilding.optionCommonPropertiesOnly);   // gather Property Sets
							newCatego.updateFromOldCategory(theBuilding.model, oldCatego, theBuilding);
						}
					}
				}
				// Port Groups from old Model
				foreach (KeyValuePair<string, Group> oldGrp in oldBuilding.groupList)
				{
					Group oldGroup = oldGrp.Value;
					Group newGrp = new Group(theBuilding, oldGrp.Key);

					foreach (string guid in oldGroup.guids)
					{
						TypeElement wide = newGrp.getTypeElementWide(guid);
						if (wide != null)
						{
							newGrp.addTypeElement(wide);
							wide.belongsToGroup = newGrp.name;
						}
					}
					foreach (Matrix oldMatrix in oldGroup.matrixList)
					{
						Matrix newMatrix = oldMatrix.clone(false);
						newGrp.matrixList.Add(newMatrix);
						foreach (string guid in newGrp.guids)
						{
							newMatrix.guids.Add(guid);
						}
						newMatrix.columns = oldMatrix.columns;
					};

					newGrp.associateWithCategory = oldGroup.associateWithCategory;
					foreach (KeyValuePair<string, string> pair in oldGroup.Formulas)
					{
						newGrp.Formulas.Add(pair.Key, pair.Value);
					}
					if (newGrp.guids.Count > 0)
					{
						theBuilding.groupList.Add(oldGrp.Key, newGrp);
					}
				}
				theBuilding.setAggregations();

				theBuilding.setDirty(true);
				if (theBuilding.optionAutoSaveModel)
				{
					toolStripUpdateAllButton1_Click(null, null);
					if (theBuilding.isdirty())
					{
						saveToolStripMenuItem_Click(null, null);
					}
				}
				resetDisplay();
			}
		}

		public void htmlView(string filename, int view)
		{
			switch (view)
			{
				case 0:                  // PropView
					theBuilding.writeHTMLView(filename);
					break;

				case 1:                  // Objects view
					if ((this.Visible == false) && (ElementsTreeView.Nodes.Count == 0))
					{
						buildElementsTreeView();
					}
					theBuilding.writeHTMLTree(filename, ElementsTreeView, 4);
					break;

				case 2:                   // MaterialsView
					if (materialsTreeView.Nodes.Count == 0)
					{
						loadMaterialsView();
					}
					theBuilding.writeHTMLTree(filename, materialsTreeView, 5);
					break;

				case 3:					// status
					theBuilding.getStatusHTML(filename);
					break;

				default:
					break;
			}
		}
		public string htmlStringView(int view)
		{
			if (view == 3)
			{
				return theBuilding.getStatusHTMLString();
			}
			return "";
		}
		private void AssemblyCodeButton_Click(object sender, EventArgs e)
		{
			int MAXELEMENTS = 7;
			AnalysisDataGrid.Rows.Clear();
			AnalysisDataGrid.ColumnCount = MAXELEMENTS;
			foreach (Category cat in theBuilding.categoryList)
			{
				if (cat.typesCount == 0)
				{
					cat.FindTypes(theBuilding);
				}
				if (cat.typesCount > 0)
				{
					cat.FindProperties(theBuilding, false);
					foreach (TypeElement t in cat.typesList)
					{
						String[] row = new String[MAXELEMENTS];
						String keynote = String.Empty;
						if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Keynote")))
						{
							keynote = t.propertylist[theBuilding.KeyPropertyValue("Keynote")].getValue();
						}

						String ac = String.Empty;
						if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("Assembly Code")))
						{
							ac = t.propertylist[theBuilding.KeyPropertyValue("Assembly Code")].getValue();
						}
						String ocn = String.Empty;
						if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("OmniClass Number")))
						{
							ocn = t.propertylist[theBuilding.KeyPropertyValue("OmniClass Number")].getValue();
						}
						String oct = String.Empty;
						if (t.propertylist.ContainsKey(theBuilding.KeyPropertyValue("OmniClass Title")))
						{
							oct = t.propertylist[theBuilding.KeyPropertyValue("OmniClass Title")].getValue();
						}
						String matstuff = String.Empty;
						if (t.propertylist.ContainsKey("Material"))
						{
							matstuff = t.propertylist["Material"].getValue();
						}
						else                                                        // add all property values containing Material
						{
							foreach (var pair in t.propertylist)
							{
								if (pair.Key.IndexOf("Material") > -1)
								{
									matstuff += " " + pair.Value.getValue();
								}
							}
						}

						row[0] = cat.getDisplayText("EN");
						row[1] = t.name;
						row[2] = keynote;
						row[3] = ac;
						row[4] = ocn;
						row[5] = oct;
						row[6] = matstuff;

						AnalysisDataGrid.Rows.Add(row);
					}
					// set column Headings 
					AnalysisDataGrid.Columns[0].HeaderText = "Category";
					AnalysisDataGrid.Columns[1].HeaderText = "Type";
					AnalysisDataGrid.Columns[2].HeaderText = theBuilding.KeyPropertyValue("Keynote");
					AnalysisDataGrid.Columns[3].HeaderText = "UniCode";
					AnalysisDataGrid.Columns[4].HeaderText = "OmniClass#";
					AnalysisDataGrid.Columns[5].HeaderText = "OmniClass Title";
					AnalysisDataGrid.Columns[6].HeaderText = "Material";
				}
			}
		}

		private void AssignKeynotes_Click(object sender, EventArgs e)
		{
			Dictionary<string, string> uni = new Dictionary<string, string>();
			Dictionary<string, string> mater = new Dictionary<string, string>();
			try
			{
				using (StreamReader theReader1 = new StreamReader(CreatorModified(fileUniformatMap)))
				{
					string Line;
					while ((Line = theReader1.ReadLine()) != null)
					{
						var UniFormatMap = Line.Split('\t');
						if (UniFormatMap.Length > 2) uni.Add(UniFormatMap[0], UniFormatMap[2] + '\t' + (UniFormatMap.Length > 3 ? UniFormatMap[3] : ""));
					}
				}
			}
			catch (System.Exception ex)
			{
				// error processing code

				MessageBox.Show("Unable to get Uniformat Classifications Map. Error is: " + ex.ToString());
				return;
			}
			try
			{
				using (StreamReader theReader = new StreamReader(CreatorModified(fileMaterialAbbreviations)))
				{
					string Line;
					while ((Line = theReader.ReadLine()) != null)
					{
						var MaterialAbbrev = Line.Split(':');
						if (MaterialAbbrev.Length > 1) mater.Add(MaterialAbbrev[0], MaterialAbbrev[1]);
					}
				}

			}
			catch (System.Exception ex)
			{
				// error processing code

				MessageBox.Show("Unable to get Material Abbreviations. Error is: " + ex.ToString());
				return;
			}

			// Only the Assembly Codes analysis fills the code and material columns read below.
			if (AnalysisDataGrid.ColumnCount < 7) return;
			foreach (DataGridViewRow ll in AnalysisDataGrid.Rows)
			{
				string uniformat = (string)ll.Cells[3].Value;                         // UniFormat Code Value
				string material = (string)ll.Cells[6].Value;                          // Material Value
				if (uniformat.Length > 0)
				{
					if (uni.ContainsKey(uniformat))
					{
						var tokens = uni[uniformat].Split('\t');
						if (tokens[0].Length > 0)
						{
							if (tokens[0].IndexOf(",") > 0)
							{
								var keyCodes = tokens[0].Trim('"').Split(',');
								var keyMaterialTypes = tokens[1].Trim('"').Split(',');
								var materialList = material.Trim('~').ToLower().Split(' ');
								String newValue = "";
								for (var i = 0; i < keyMaterialTypes.Length; i++)
								{
									if (materialList.Contains(keyMaterialTypes[i]))
									{
										newValue = newValue + (newValue.Length > 0 ? "," : "") + keyCodes[i];
									}
									else if (mater.ContainsKey(keyMaterialTypes[i]))
									{
										foreach (var agg in mater[keyMaterialTypes[i]].Split(','))
										{
											if (materialList.Contains(agg))
											{
												newValue = newValue + (newValue.Length > 0 ? "," : "") + keyCodes[i];
												break;
											}
										}
									}
									else
									{
										newValue = newValue + (newValue.Length > 0 ? "," : "") + keyCodes[i];
									}
								}
								ll.Cells[2].Value = newValue.Length > 0 ? newValue : tokens[0];
							}
							else
							{
								ll.Cells[2].Value = tokens[0];
							}
						}
						else
						{
							ll.Cells[2].Value = "Insufficient Identification";
						}
					}
					else
					{
						ll.Cells[2].Value = "not found";
					}
				}
			}
		}

		private void ChildrenButton_Click(object sender, EventArgs e)
		{
			int MAXELEMENTS = 4;
			AnalysisDataGrid.Rows.Clear();
			AnalysisDataGrid.ColumnCount = MAXELEMENTS;
			AnalysisDataGrid.Columns[0].HeaderText = "Category";
			AnalysisDataGrid.Columns[1].HeaderText = "Type";
			AnalysisDataGrid.Columns[2].HeaderText = "Child Category";
			AnalysisDataGrid.Columns[3].HeaderText = "Child Type";
			foreach (Category cat in theBuilding.categoryList)
			{
				foreach (TypeElement t in cat.typesList)
				{
					if (!t.hasParent())
					{
						String[] row = new String[MAXELEMENTS];
						row[0] = cat.getDisplayText("EN");
						row[1] = t.name;
						if (t.hasChildren())
						{
							foreach (var child in t.getChildren())
							{
								row[2] = child.elements[0].classname;
								row[3] = child.name;
								AnalysisDataGrid.Rows.Add(row);
								row[0] = "";
								row[1] = "";
							}
						}
						if (row[0].Length > 0)
						{
							AnalysisDataGrid.Rows.Add(row);
						}
					}
				}
			}
		}

		private void UnsavedMatrixButton_Click(object sender, EventArgs e)
		{
			int MAXELEMENTS = 5;
			int col = 0;
			AnalysisDataGrid.Rows.Clear();
			AnalysisDataGrid.ColumnCount = MAXELEMENTS;
			AnalysisDataGrid.Columns[col++].HeaderText = "Group";
			AnalysisDataGrid.Columns[col++].HeaderText = "Matrix";
			AnalysisDataGrid.Columns[col++].HeaderText = "Section";
			AnalysisDataGrid.Columns[col++].HeaderText = "hasChanges";
			AnalysisDataGrid.Columns[col++].HeaderText = "Saved";

			foreach (var group in theBuilding.groupList)
			{
				foreach (Matrix m in group.Value.matrixList)
				{
					String[] row = new String[MAXELEMENTS];
					col = 0;
					row[col++] = group.Key;
					row[col++] = m.Name;
					row[col++] = m.section;
					row[col++] = m.hasChanges(group.Value).ToString();
					row[col++] = m.saved.ToString();

					AnalysisDataGrid.Rows.Add(row);
				}
			}
		}

		private void MaterialsList_Click(object sender, EventArgs e)
		{
			int MAXELEMENTS = 4;
			int col = 0;
			AnalysisDataGrid.Rows.Clear();
			AnalysisDataGrid.ColumnCount = MAXELEMENTS;
			AnalysisDataGrid.Columns[col++].HeaderText = "Category";
			AnalysisDataGrid.Columns[col++].HeaderText = "Type Element";
			AnalysisDataGrid.Columns[col++].HeaderText = "Property";
			AnalysisDataGrid.Columns[col++].HeaderText = "Value";
			foreach (Category cat in theBuilding.categoryList)
			{
				foreach (TypeElement t in cat.typesList)
				{
					foreach (KeyValuePair<string, property> pair in t.propertylist)
					{
						if (pair.Key.ToLower().IndexOf("material") >= 0)
						{
							String[] row = new String[MAXELEMENTS];
							col = 0;
							row[col++] = cat.getDisplayText(Building.language);
							row[col++] = t.name;
							row[col++] = pair.Key;
							row[col++] = pair.Value.getValue();
							AnalysisDataGrid.Rows.Add(row);
						}
					}
				}
			}
		}
		private static int windowsDPI = 96;
	}
}
