// Stand-in for the Revit API's database part (Autodesk.Revit.DB in RevitAPI.dll), because Revit is a
// host program that can't be had here. It holds an in-memory model with only the members that the
// importer add-ins (001 ImportForm, 002 ImportForm15) call, plus the constructors a host needs to
// build a small model. It must declare no type named like one the forms use by short name
// (Color, Form, Button, ListView, ...).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    /// <summary>Only YesNo is named by the add-ins; Invalid stands for every other kind.</summary>
    public enum ParameterType { Invalid, YesNo }

    public class ElementId
    {
        public ElementId(int id) { IntegerValue = id; }
        public int IntegerValue { get; private set; }
    }

    /// <summary>A parameter-type argument only.</summary>
    public class ElementSet
    {
    }

    public class Category
    {
        public Category(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Definition
    {
        internal Definition(string name, ParameterType parameterType) { Name = name; ParameterType = parameterType; }
        public string Name { get; private set; }
        public ParameterType ParameterType { get; private set; }
    }

    /// <summary>
    /// The model: elements by id. Parameters change only while a Transaction is open, as in Revit.
    /// </summary>
    public class Document
    {
        internal readonly Dictionary<int, Element> elements = new Dictionary<int, Element>();
        internal bool modifiable;

        /// <summary>Null for an unknown id or for -1 (InvalidElementId).</summary>
        public Element GetElement(ElementId id)
        {
            Element e;
            return elements.TryGetValue(id.IntegerValue, out e) ? e : null;
        }
    }

    public class Element
    {
        readonly List<Parameter> parameters = new List<Parameter>();
        readonly int typeId;

        /// <summary>Adds the element to the document. category may be null; typeId -1 means no type.</summary>
        public Element(Document doc, int id, string name, string category, int typeId)
        {
            Document = doc;
            Name = name;
            Category = category == null ? null : new Category(category);
            this.typeId = typeId;
            doc.elements[id] = this;
        }

        public Document Document { get; private set; }
        public string Name { get; private set; }
        public Category Category { get; private set; }

        public ElementId GetTypeId() { return new ElementId(typeId); }

        /// <summary>The C# form of Revit 2012-2014's indexed property Parameter[string].</summary>
        public Parameter get_Parameter(string name) { return LookupParameter(name); }

        public Parameter LookupParameter(string name)
        {
            return parameters.Find(p => p.Definition.Name == name);
        }

        /// <summary>Builds the model: value is an int (Integer, Yes/No as 0/1), double, string or ElementId.</summary>
        public Parameter AddParameter(string name, StorageType storageType, ParameterType parameterType, bool isReadOnly, object value)
        {
            Parameter p = new Parameter(this, new Definition(name, parameterType), storageType, isReadOnly, value);
            parameters.Add(p);
            return p;
        }
    }

    public class Parameter
    {
        readonly Element owner;
        object value;

        internal Parameter(Element owner, Definition definition, StorageType storageType, bool isReadOnly, object value)
        {
            this.owner = owner;
            Definition = definition;
            StorageType = storageType;
            IsReadOnly = isReadOnly;
            this.value = value;
        }

        public Definition Definition { get; private set; }
        public StorageType StorageType { get; private set; }
        /// <summary>Settable here so a host can lock a parameter after the form has loaded it.</summary>
        public bool IsReadOnly { get; set; }

        public int AsInteger() { return (int)value; }
        public string AsString() { return (string)value; }
        public ElementId AsElementId() { return (ElementId)value; }
        /// <summary>The number as text; the stand-in has no display units.</summary>
        public string AsValueString() { return ((double)value).ToString(); }

        public bool Set(int v) { return Write(StorageType.Integer, v); }
        public bool Set(string v) { return Write(StorageType.String, v); }

        /// <summary>Parses the text in the current culture; false when it is no number.</summary>
        public bool SetValueString(string text)
        {
            double d;
            return Double.TryParse(text, out d) && Write(StorageType.Double, d);
        }

        bool Write(StorageType type, object v)
        {
            // Revit throws on a write outside a transaction or to a read-only parameter, and
            // returns false for a value of the wrong storage type.
            if (!owner.Document.modifiable) throw new InvalidOperationException("Modification of the document is forbidden outside a transaction.");
            if (IsReadOnly) throw new InvalidOperationException("The parameter is read-only.");
            if (type != StorageType) return false;
            value = v;
            return true;
        }
    }

    public class Transaction
    {
        readonly Document doc;

        public Transaction(Document doc, string name)
        {
            if (String.IsNullOrEmpty(name)) throw new ArgumentException("The transaction name must not be empty.", "name");
            this.doc = doc;
        }

        public void Start() { doc.modifiable = true; }
        public void Commit() { doc.modifiable = false; }
    }
}
