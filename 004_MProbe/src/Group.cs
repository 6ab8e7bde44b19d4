using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MProbe
{
   #region Group
   // a named set of TypeElements (kept by GUID) with the matrices and formulas made for them
   public class Group
   {
      #region fields
      // the same name as the key in Building.groupList and in TypeElement.belongsToGroup
      public string name = "";
      public string associateWithCategory = "";
      // the GUIDs (TypeElement.getAGuid) of the member TypeElements
      public List<string> guids = new List<string>();
      public List<Matrix> matrixList = new List<Matrix>();
      // formula name -> formula text, evaluated by CalcEngine
      public SerializableDictionary<string, string> Formulas = new SerializableDictionary<string, string>();

      // back-reference, not serialized; rebound after loading by resetBuilding
      private Building theBuilding;
      #endregion

      // default constructor - used by the XmlSerializer
      public Group() { }

      public Group(Building b, string n)
      {
         theBuilding = b;
         name = n;
      }

      public void resetBuilding(Building b)
      {
         theBuilding = b;
      }

      public void addTypeElement(TypeElement t)
      {
         string g = t.getAGuid();
         if (!guids.Contains(g)) guids.Add(g);
      }

      public void removeTypeElement(TypeElement t)
      {
         guids.Remove(t.getAGuid());
      }

      public bool isTypeElementInGroup(TypeElement t)
      {
         return guids.Contains(t.getAGuid());
      }

      /// <summary>
      /// Finds the TypeElement one of whose elements has this GUID, anywhere in the building, or
      /// null.
      /// </summary>
      public TypeElement getTypeElement(string guid)
      {
         if (theBuilding == null) return null;
         foreach (Category c in theBuilding.categoryList)
         {
            TypeElement t = c.getTypeElementByGuid(guid);
            if (t != null) return t;
         }
         return null;
      }

      /// <summary>
      /// Like getTypeElement, but also takes the GUID of an instance that uses a type.
      /// </summary>
      public TypeElement getTypeElementWide(string guid)
      {
         TypeElement t = getTypeElement(guid);
         if (t != null || theBuilding == null) return t;
         foreach (Category c in theBuilding.categoryList)
         {
            t = c.getTypeElementUsedBy(guid);
            if (t != null) return t;
         }
         return null;
      }

      /// <summary>
      /// The members, in the order they were added. GUIDs no longer in the model are skipped.
      /// </summary>
      public List<TypeElement> getTypeElementList()
      {
         List<TypeElement> list = new List<TypeElement>();
         foreach (string g in guids)
         {
            TypeElement t = getTypeElement(g);
            if (t != null) list.Add(t);
         }
         return list;
      }

      // true when a top-level (parentless) member belongs to category c
      public bool isCategoryInGroupAsParent(Category c)
      {
         foreach (TypeElement t in getTypeElementList())
         {
            if (t.getCategory() == c && !t.hasParent()) return true;
         }
         return false;
      }

      public bool hasChanges()
      {
         foreach (TypeElement t in getTypeElementList())
         {
            if (t.hasChangedProperties()) return true;
         }
         return false;
      }

      public Matrix findMatrix(string n)
      {
         foreach (Matrix m in matrixList)
         {
            if (m.Name == n) return m;
         }
         return null;
      }

      public void removeMatrix(Matrix m)
      {
         matrixList.Remove(m);
      }

      /// <summary>
      /// The section numbers (Keynote values) the members refer to, each once; a comma list gives
      /// each of its numbers, and a member without a keynote gives "".
      /// </summary>
      public List<string> findAllSections()
      {
         List<string> sections = new List<string>();
         foreach (TypeElement t in getTypeElementList())
         {
            foreach (string s in t.getProperty(theBuilding.KeyPropertyValue("Keynote")).getValue().Split(','))
            {
               if (!sections.Contains(s.Trim())) sections.Add(s.Trim());
            }
         }
         return sections;
      }
   }
   #endregion
}
