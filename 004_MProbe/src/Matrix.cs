using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace MProbe
{
   #region Matrix
   // a saved table, paragraph or notes object of a group: the chosen columns and elements, and
   // for a paragraph its RTF template with «field» placeholders
   public class Matrix : IComparable<Matrix>
   {
      #region fields
      public string Name = "";
      public int id;
      // section number (e.g. "04 20 00") and its title
      public string section = "";
      public string sectionTitle = "";
      public bool isTable;
      public bool isNotes;
      public bool saved;
      // the column names in display order; "~Type" is the type name column
      public List<string> columns = new List<string>();
      // the GUIDs of the elements, one row or paragraph each
      public List<string> guids = new List<string>();
      public string rtfParaTemplate = "";
      public string RTFNotes = "";
      // column or "=formula" name -> left out of the table
      public SerializableDictionary<string, bool> Omitted = new SerializableDictionary<string, bool>();
      #endregion

      // default constructor - used by the XmlSerializer
      public Matrix() { }

      public Matrix(string n, int i)
      {
         Name = n;
         id = i;
      }

      public Matrix clone()
      {
         return clone(true);
      }

      /// <summary>
      /// A copy; without full the columns and guids are left empty for the caller to fill.
      /// </summary>
      public Matrix clone(bool full)
      {
         Matrix m = (Matrix)MemberwiseClone();
         m.columns = full ? new List<string>(columns) : new List<string>();
         m.guids = full ? new List<string>(guids) : new List<string>();
         m.Omitted = new SerializableDictionary<string, bool>();
         foreach (KeyValuePair<string, bool> kv in Omitted) m.Omitted.Add(kv.Key, kv.Value);
         return m;
      }

      // Compare implementation allows sorting on Name using the default comparer
      public int CompareTo(Matrix compareMatrix)
      {
         // A null value means that this object is greater.
         if (compareMatrix == null)
            return 1;
         else
            return this.Name.CompareTo(compareMatrix.Name);
      }

      /// <summary>
      /// True when any element of the matrix has changed properties.
      /// </summary>
      public bool hasChanges(Group g)
      {
         foreach (string guid in guids)
         {
            TypeElement t = g.getTypeElement(guid);
            if (t != null && t.hasChangedProperties()) return true;
         }
         return false;
      }

      #region formatting
      /// <summary>
      /// Plain text: a header row, then one row per element, cells separated by tabs and rows
      /// ending in "\n". The columns come first, unless omitted, then each group formula that the
      /// table takes (Omitted["=name"] is false).
      /// </summary>
      public string getFormattedTable(Group g)
      {
         List<string> fields = new List<string>();
         foreach (string c in columns)
         {
            if (!(Omitted.ContainsKey(c) && Omitted[c])) fields.Add(c);
         }
         foreach (KeyValuePair<string, string> f in g.Formulas)
         {
            if (Omitted.ContainsKey("=" + f.Key) && !Omitted["=" + f.Key]) fields.Add("=" + f.Key);
         }
         StringBuilder sb = new StringBuilder();
         List<string> cells = new List<string>();
         foreach (string f in fields)
         {
            cells.Add(f[0] == '~' ? BRIVIRENLogger.getString("display_Type") : (f[0] == '=' ? f.Substring(1) : f));
         }
         sb.Append(string.Join("\t", cells.ToArray()) + "\n");
         foreach (string guid in guids)
         {
            TypeElement t = g.getTypeElement(guid);
            if (t == null) continue;
            cells.Clear();
            foreach (string f in fields) cells.Add(getFieldValue(f, t, g));
            sb.Append(string.Join("\t", cells.ToArray()) + "\n");
         }
         return sb.ToString();
      }

      public string getFormattedPara(Group g)
      {
         return getFormattedPara(rtfParaTemplate, g);
      }

      /// <summary>
      /// RTF text: the body of the template (from its first \pard to its closing brace) once per
      /// element, with each «field» filled with the element's value of that column, or for
      /// «=name» with the group formula of that name worked out for the element.
      /// </summary>
      public string getFormattedPara(string rtfTemplate, Group g)
      {
         if (rtfTemplate == null || rtfTemplate.Length == 0) return "";
         int start = rtfTemplate.IndexOf("\\pard");
         if (start < 0) start = 0;
         int end = rtfTemplate.LastIndexOf('}');
         if (end < start) end = rtfTemplate.Length;
         string body = rtfTemplate.Substring(start, end - start);
         StringBuilder sb = new StringBuilder(rtfTemplate.Substring(0, start));
         bool first = true;
         foreach (string guid in guids)
         {
            TypeElement t = g.getTypeElement(guid);
            if (t == null) continue;
            // each element's text starts a new paragraph
            if (!first && !sb.ToString().TrimEnd().EndsWith("\\par")) sb.Append("\\par\n");
            first = false;
            sb.Append(fieldPattern.Replace(body, delegate (Match mt)
            {
               return rtfEscape(getFieldValue(rtfUnescape(mt.Groups[1].Value), t, g));
            }));
         }
         sb.Append(rtfTemplate.Substring(end));
         return sb.ToString();
      }

      // « and » as they stand in the text or as RTF writes them
      private static Regex fieldPattern = new Regex(@"(?:«|\\'ab)(.*?)(?:»|\\'bb)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

      /// <summary>
      /// The value of a column for an element: the type name for "~" columns, the worked-out
      /// formula for "=name", otherwise the (extended) property's shown value.
      /// </summary>
      private string getFieldValue(string field, TypeElement t, Group g)
      {
         if (field.Length == 0) return "";
         if (field[0] == '~') return t.name;
         if (field[0] == '=')
         {
            string fname = field.Substring(1);
            if (!g.Formulas.ContainsKey(fname)) return "";
            CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();
            foreach (string item in columns)
            {
               if (calcEngine.Variables.ContainsKey(cleanName(item))) continue;
               if (item.IndexOf('~') == 0)
                  calcEngine.Variables.Add(cleanName(item), t.name);
               else calcEngine.Variables.Add(cleanName(item), cleanValueAndType(t.getExtendedProperty(item).getValue()));
            }
            try
            {
               return calcEngine.Evaluate(g.Formulas[fname]).ToString();
            }
            catch (Exception)
            {
               return "ERR";
            }
         }
         return t.getExtendedProperty(field).getValue();
      }

      private static string rtfUnescape(string s)
      {
         return Regex.Replace(s, @"\\'([0-9a-fA-F]{2})", delegate (Match mt)
         {
            return ((char)int.Parse(mt.Groups[1].Value, NumberStyles.HexNumber)).ToString();
         });
      }

      private static string rtfEscape(string s)
      {
         StringBuilder sb = new StringBuilder();
         foreach (char c in s)
         {
            if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
            else if (c > 255) sb.Append("\\u" + ((int)(short)c).ToString() + "?");
            else if (c > 127) sb.Append("\\'" + ((int)c).ToString("x2"));
            else sb.Append(c);
         }
         return sb.ToString();
      }
      #endregion

      #region formula variables
      /// <summary>
      /// The CalcEngine variable name of a column: every character that is not a letter or digit
      /// becomes '_', and a name starting with a digit gets a leading '_'. "Width[Dimensions]"
      /// gives "Width_Dimensions_", "~Type" gives "_Type".
      /// </summary>
      public string cleanName(string column)
      {
         StringBuilder sb = new StringBuilder();
         foreach (char c in column)
         {
            sb.Append(char.IsLetterOrDigit(c) ? c : '_');
         }
         if (sb.Length == 0 || char.IsDigit(sb[0])) sb.Insert(0, '_');
         return sb.ToString();
      }

      private static Regex measurePattern = new Regex(@"^\s*([-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?)\s*[^\d\s]{0,4}\s*$");

      /// <summary>
      /// A number when the value is one, with a short unit suffix left out ("2.5 mm" gives 2.5),
      /// otherwise the text itself.
      /// </summary>
      public object cleanValueAndType(string v)
      {
         Match mt = measurePattern.Match(v);
         double d;
         if (mt.Success && double.TryParse(mt.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            return d;
         return v;
      }
      #endregion
   }
   #endregion
}
