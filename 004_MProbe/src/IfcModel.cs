using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MProbe
{
    /// <summary>
    /// An IFC model read from an ISO 10303-21 (STEP) exchange file. The whole DATA section is
    /// parsed on open; the relationships the probe asks about (properties, materials,
    /// classifications, typing) are indexed once the file is read.
    /// </summary>
    public class IfcModel
    {
        private static int nextHandle = 0;
        private int handle = 0;
        private int schema = 0;
        private List<object> headerItems = new List<object>();
        private Dictionary<int, IfcElement> instances = new Dictionary<int, IfcElement>();
        private Dictionary<string, List<IfcElement>> byClass = new Dictionary<string, List<IfcElement>>();
        private Dictionary<string, IfcEntity> entities;

        private Dictionary<IfcElement, List<IfcElement>> properties = new Dictionary<IfcElement, List<IfcElement>>();
        private Dictionary<IfcElement, List<IfcElement>> materials = new Dictionary<IfcElement, List<IfcElement>>();
        private Dictionary<IfcElement, List<IfcElement>> classifications = new Dictionary<IfcElement, List<IfcElement>>();
        private Dictionary<IfcElement, List<IfcElement>> typeUsers = new Dictionary<IfcElement, List<IfcElement>>();

        public IfcModel()
        {
        }

        /// <summary>
        /// The handle of the open model, 0 when none is open.
        /// </summary>
        public int model
        {
            get { return handle; }
        }

        /// <summary>
        /// 4 for an IFC4 file, 2 for IFC2x3 (the digit after "IFC" in FILE_SCHEMA).
        /// </summary>
        public int schemaVersion
        {
            get { return schema; }
        }

        /// <summary>
        /// Reads the file and returns a non-zero handle, or 0 when the file cannot be read or
        /// parsed. The data folder holds no schema files here; the entity tables are built in.
        /// </summary>
        public int openModel(string ifcPath, string dataFilesDir)
        {
            closeModel();
            try
            {
                string text = File.ReadAllText(ifcPath, Encoding.GetEncoding(28591));
                StepReader r = new StepReader(text);
                r.expectKeyword("ISO-10303-21");
                r.expect(';');
                r.expectKeyword("HEADER");
                r.expect(';');
                string kw;
                while ((kw = r.readKeyword()) != "ENDSEC")
                {
                    List<object> args = r.readList();
                    r.expect(';');
                    // FILE_DESCRIPTION, FILE_NAME and FILE_SCHEMA are numbered flat, in file order
                    headerItems.AddRange(args);
                    if (kw == "FILE_SCHEMA" && args.Count > 0 && args[0] is List<object> && ((List<object>)args[0]).Count > 0)
                    {
                        string s = ((List<object>)args[0])[0].ToString().ToUpper();
                        schema = (s.StartsWith("IFC") && s.Length > 3 && char.IsDigit(s[3])) ? s[3] - '0' : 0;
                    }
                }
                r.expect(';');
                entities = new Dictionary<string, IfcEntity>(IfcEntity.table(schema));
                r.expectKeyword("DATA");
                r.expect(';');
                while (!r.atKeyword("ENDSEC"))
                {
                    r.expect('#');
                    int id = r.readInteger();
                    r.expect('=');
                    if (r.peek() == '(')
                    {
                        // complex (multi-entity) instances are not used by the probe
                        r.readList();
                        r.expect(';');
                        continue;
                    }
                    string name = r.readKeyword();
                    List<object> args = r.readList();
                    r.expect(';');
                    IfcEntity ent;
                    if (!entities.TryGetValue(name, out ent))
                    {
                        // an entity the probe never asks about: no attribute names, upper-case name
                        ent = new IfcEntity(name, null);
                        entities.Add(name, ent);
                    }
                    IfcElement e = new IfcElement(this, ent, args);
                    instances[id] = e;
                    List<IfcElement> l;
                    if (!byClass.TryGetValue(name, out l))
                    {
                        l = new List<IfcElement>();
                        byClass.Add(name, l);
                    }
                    l.Add(e);
                }
                buildRelations();
                handle = ++nextHandle;
            }
            catch (Exception)
            {
                // an unreadable file or a syntax error leaves no model open
                closeModel();
            }
            return handle;
        }

        public void closeModel()
        {
            handle = 0;
            schema = 0;
            headerItems.Clear();
            instances.Clear();
            byClass.Clear();
            properties.Clear();
            materials.Clear();
            classifications.Clear();
            typeUsers.Clear();
        }

        /// <summary>
        /// Header attributes numbered flat: 0-1 FILE_DESCRIPTION, 2-8 FILE_NAME (3 time stamp,
        /// 6 preprocessor version, 7 originating system), 9 FILE_SCHEMA. index picks the element
        /// of a list; "" when there is no such item.
        /// </summary>
        public string getHeaderItem(int item, int index)
        {
            if (item < 0 || item >= headerItems.Count)
                return "";
            object o = headerItems[item];
            if (o is List<object>)
            {
                List<object> l = (List<object>)o;
                if (index < 0 || index >= l.Count)
                    return "";
                o = l[index];
            }
            return (o is string) ? (string)o : "";
        }

        /// <summary>
        /// The instances of exactly this class (no subtypes), name compared without case, in file
        /// order. Never null.
        /// </summary>
        public IfcElement[] findInstances(string entityName)
        {
            List<IfcElement> l;
            if (byClass.TryGetValue(entityName.ToUpper(), out l))
                return l.ToArray();
            return new IfcElement[0];
        }

        /// <summary>
        /// The property set definitions attached to an object through IfcRelDefinesByProperties.
        /// </summary>
        public IEnumerable<IfcElement> propertiesFor(IfcElement obj)
        {
            return related(properties, obj);
        }

        /// <summary>
        /// The materials (IfcMaterial, IfcMaterialLayerSetUsage, ...) of IfcRelAssociatesMaterial.
        /// </summary>
        public List<IfcElement> materialsFor(IfcElement obj)
        {
            return related(materials, obj);
        }

        /// <summary>
        /// The IfcRelAssociatesClassification relations themselves, for their Name and
        /// RelatingClassification.
        /// </summary>
        public IEnumerable<IfcElement> classificationsFor(IfcElement obj)
        {
            return related(classifications, obj);
        }

        /// <summary>
        /// The objects typed by this type object through IfcRelDefinesByType.
        /// </summary>
        public IEnumerable<IfcElement> whereTypeUsed(IfcElement typeObject)
        {
            return related(typeUsers, typeObject);
        }

        internal IfcElement getInstance(int id)
        {
            IfcElement e;
            instances.TryGetValue(id, out e);
            return e;
        }

        private List<IfcElement> related(Dictionary<IfcElement, List<IfcElement>> index, IfcElement obj)
        {
            List<IfcElement> l;
            if (obj != null && index.TryGetValue(obj, out l))
                return new List<IfcElement>(l);
            return new List<IfcElement>();
        }

        private void buildRelations()
        {
            index("IFCRELDEFINESBYPROPERTIES", "RelatingPropertyDefinition", "RelatedObjects", properties, false);
            index("IFCRELASSOCIATESMATERIAL", "RelatingMaterial", "RelatedObjects", materials, false);
            index("IFCRELASSOCIATESCLASSIFICATION", "RelatingClassification", "RelatedObjects", classifications, true);
            index("IFCRELDEFINESBYTYPE", "RelatingType", "RelatedObjects", typeUsers, false);
        }

        // files the relating element (or, for classifications, the relation itself) under each
        // related object; for typing it is the other way round, the related objects under the type
        private void index(string relation, string relating, string relatedObjects, Dictionary<IfcElement, List<IfcElement>> idx, bool relationItself)
        {
            bool byType = relating == "RelatingType";
            foreach (IfcElement rel in findInstances(relation))
            {
                IfcElement target = relationItself ? rel : rel.getAttributeAsElement(relating);
                if (target == null)
                    continue;
                foreach (IfcElement o in rel.getAttributeAsArray(relatedObjects))
                {
                    if (byType)
                        add(idx, target, o);
                    else
                        add(idx, o, target);
                }
            }
        }

        private static void add(Dictionary<IfcElement, List<IfcElement>> idx, IfcElement key, IfcElement value)
        {
            List<IfcElement> l;
            if (!idx.TryGetValue(key, out l))
            {
                l = new List<IfcElement>();
                idx.Add(key, l);
            }
            if (!l.Contains(value))
                l.Add(value);
        }
    }

    /// <summary>
    /// A parameter of a STEP record. Strings are held decoded as .NET strings; the other kinds
    /// keep their kind and text.
    /// </summary>
    internal class StepValue
    {
        public enum kinds { unset, derived, enumeration, number, reference, typed, binary }
        public kinds kind;
        public string text;          // enumeration with its dots, number or binary as written, type name
        public int reference;
        public object inner;         // the value of a typed parameter

        public StepValue(kinds k, string t)
        {
            kind = k;
            text = t;
        }
    }

    /// <summary>
    /// Reads the tokens of an exchange file: keywords, lists, strings, numbers, enumerations,
    /// references, typed values, $ and *. Comments are skipped.
    /// </summary>
    internal class StepReader
    {
        private string s;
        private int pos;

        public StepReader(string text)
        {
            s = text;
            pos = 0;
        }

        private void skipSpace()
        {
            while (pos < s.Length)
            {
                if (char.IsWhiteSpace(s[pos]))
                    pos++;
                else if (s[pos] == '/' && pos + 1 < s.Length && s[pos + 1] == '*')
                {
                    int end = s.IndexOf("*/", pos + 2);
                    pos = (end < 0) ? s.Length : end + 2;
                }
                else
                    break;
            }
        }

        public char peek()
        {
            skipSpace();
            if (pos >= s.Length)
                throw new FormatException("unexpected end of file");
            return s[pos];
        }

        public void expect(char c)
        {
            if (peek() != c)
                throw new FormatException("'" + c + "' expected at " + pos.ToString());
            pos++;
        }

        public string readKeyword()
        {
            skipSpace();
            int start = pos;
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_' || s[pos] == '-'))
                pos++;
            if (pos == start)
                throw new FormatException("keyword expected at " + pos.ToString());
            return s.Substring(start, pos - start).ToUpper();
        }

        public void expectKeyword(string k)
        {
            if (readKeyword() != k)
                throw new FormatException(k + " expected");
        }

        public bool atKeyword(string k)
        {
            skipSpace();
            return string.Compare(s, pos, k, 0, k.Length, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public int readInteger()
        {
            skipSpace();
            int start = pos;
            while (pos < s.Length && char.IsDigit(s[pos]))
                pos++;
            return int.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture);
        }

        public List<object> readList()
        {
            List<object> l = new List<object>();
            expect('(');
            if (peek() == ')')
            {
                pos++;
                return l;
            }
            while (true)
            {
                l.Add(readValue());
                char c = peek();
                pos++;
                if (c == ')')
                    return l;
                if (c != ',')
                    throw new FormatException("',' expected at " + (pos - 1).ToString());
            }
        }

        private object readValue()
        {
            char c = peek();
            int start = pos;
            switch (c)
            {
                case '(':
                    return readList();
                case '\'':
                    return readString();
                case '$':
                    pos++;
                    return new StepValue(StepValue.kinds.unset, "$");
                case '*':
                    pos++;
                    return new StepValue(StepValue.kinds.derived, "*");
                case '#':
                    pos++;
                    StepValue r = new StepValue(StepValue.kinds.reference, "");
                    r.reference = readInteger();
                    r.text = "#" + r.reference.ToString();
                    return r;
                case '.':
                    pos = closing('.', pos + 1) + 1;
                    return new StepValue(StepValue.kinds.enumeration, s.Substring(start, pos - start));
                case '"':
                    pos = closing('"', pos + 1) + 1;
                    return new StepValue(StepValue.kinds.binary, s.Substring(start + 1, pos - start - 2));
            }
            if (c == '-' || c == '+' || char.IsDigit(c))
            {
                pos++;
                while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.' || s[pos] == 'E' || s[pos] == 'e'
                    || ((s[pos] == '-' || s[pos] == '+') && (s[pos - 1] == 'E' || s[pos - 1] == 'e'))))
                    pos++;
                return new StepValue(StepValue.kinds.number, s.Substring(start, pos - start));
            }
            // a typed parameter such as IFCLABEL('x') or IFCLENGTHMEASURE(2.5)
            StepValue t = new StepValue(StepValue.kinds.typed, readKeyword());
            List<object> inner = readList();
            t.inner = (inner.Count == 1) ? inner[0] : inner;
            return t;
        }

        private int closing(string end, int from)
        {
            int i = s.IndexOf(end, from);
            if (i < 0)
                throw new FormatException(end + " expected after " + from.ToString());
            return i;
        }

        private int closing(char end, int from)
        {
            return closing(end.ToString(), from);
        }

        // '' is a quote; \\ a backslash; \S\c the upper half of ISO 8859-1; \X\hh one 8-bit
        // character; \X2\ and \X4\ runs of UTF-16 / UTF-32 hex up to \X0\; \Px\ page switches
        // are dropped
        private string readString()
        {
            StringBuilder sb = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= s.Length)
                    throw new FormatException("unterminated string");
                char c = s[pos];
                if (c == '\'')
                {
                    if (pos + 1 < s.Length && s[pos + 1] == '\'')
                    {
                        sb.Append('\'');
                        pos += 2;
                        continue;
                    }
                    pos++;
                    return sb.ToString();
                }
                if (c == '\\' && pos + 1 < s.Length)
                {
                    char d = s[pos + 1];
                    if (d == '\\')
                    {
                        sb.Append('\\');
                        pos += 2;
                        continue;
                    }
                    if (d == 'S' && pos + 3 < s.Length && s[pos + 2] == '\\')
                    {
                        sb.Append((char)(s[pos + 3] + 128));
                        pos += 4;
                        continue;
                    }
                    if (d == 'P' && pos + 3 < s.Length && s[pos + 3] == '\\')
                    {
                        pos += 4;
                        continue;
                    }
                    if (s.Substring(pos).StartsWith("\\X\\") && pos + 5 <= s.Length)
                    {
                        sb.Append((char)int.Parse(s.Substring(pos + 3, 2), NumberStyles.HexNumber));
                        pos += 5;
                        continue;
                    }
                    if (s.Substring(pos).StartsWith("\\X2\\") || s.Substring(pos).StartsWith("\\X4\\"))
                    {
                        int width = (s[pos + 2] == '2') ? 4 : 8;
                        int end = closing("\\X0\\", pos + 4);
                        for (int i = pos + 4; i + width <= end; i += width)
                        {
                            int cp = int.Parse(s.Substring(i, width), NumberStyles.HexNumber);
                            sb.Append(width == 4 ? ((char)cp).ToString() : char.ConvertFromUtf32(cp));
                        }
                        pos = end + 4;
                        continue;
                    }
                }
                if (c != '\r' && c != '\n')
                    sb.Append(c);
                pos++;
            }
        }
    }
}
