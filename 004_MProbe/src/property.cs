using System;
using System.Collections.Generic;
using System.Drawing;

namespace MProbe
{
   #region property
   // one property value of a TypeElement, with the value from the model, the value from the
   // previous model and the value the user entered, and the state that tells which one counts
   public class property
   {
      // unchanged must stay 0 and changed 1: stateColors is indexed by the state
      public enum propertyState
      {
         unchanged = 0,
         changed = 1,
         added,
         userdefined,
         deleted
      }

      #region fields
      // the value in the model
      public string value = "";
      // the value from the previous model, set by an update
      public string oldvalue = "";
      // the value the user entered
      public string uservalue = "";
      public propertyState state = propertyState.unchanged;
      public bool isMeasure;
      public bool isAttribute;
      // every distinct value behind a varied entry
      public List<string> allValues = new List<string>();

      // one colour per propertyState, in the order of the enum
      public static Color[] stateColors = new Color[] { Color.Black, Color.Green, Color.Blue, Color.DarkOrange, Color.Red };

      // the number of properties folded into this one by CompositeProperty (not serialized)
      private int composites;
      #endregion

      // default constructor - used by the XmlSerializer
      public property() { }

      public property(string v, string user, propertyState s, bool measure)
      {
         value = v;
         uservalue = user;
         state = s;
         isMeasure = measure;
      }

      /// <summary>
      /// The shown value: the user's value once the user has entered one, otherwise the model's.
      /// </summary>
      public string getValue()
      {
         return (state == propertyState.userdefined) ? uservalue : value;
      }

      public void setUserValue(string v)
      {
         uservalue = v;
         state = propertyState.userdefined;
      }

      public Color getColor()
      {
         return stateColors[(int)state];
      }

      /// <summary>
      /// Tooltip text: the values behind a varied entry separated by commas, or else the value.
      /// </summary>
      public string getValueHelp()
      {
         if (allValues.Count > 0) return string.Join(",", allValues.ToArray());
         return getValue();
      }

      /// <summary>
      /// Folds one more property into this composite. The first one is copied; after that values
      /// that differ give the varied marker, with every value kept in allValues, and the state is
      /// the worst of the states seen.
      /// </summary>
      public void CompositeProperty(property p)
      {
         if (composites++ == 0)
         {
            value = p.value;
            oldvalue = p.oldvalue;
            uservalue = p.uservalue;
            state = p.state;
            isMeasure = p.isMeasure;
            isAttribute = p.isAttribute;
            allValues = new List<string>(p.allValues);
            return;
         }
         string varied = BRIVIRENLogger.getString("display_varied");
         if (getValue() != p.getValue())
         {
            if (getValue() != varied && !allValues.Contains(getValue())) allValues.Add(getValue());
            if (p.allValues.Count > 0)
            {
               foreach (string s in p.allValues)
                  if (!allValues.Contains(s)) allValues.Add(s);
            }
            else if (!allValues.Contains(p.getValue())) allValues.Add(p.getValue());
            value = varied;
            uservalue = varied;
         }
         state = getCompositeState(state, p.state);
      }

      /// <summary>
      /// CSS colour text such as "#FF0000". Color.Empty gives black.
      /// </summary>
      public static string htmlcolor(Color c)
      {
         return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
      }

      /// <summary>
      /// The worse of two state colours, the later a colour stands in stateColors the worse it is.
      /// A colour that is no state colour (Color.Empty, a default header colour) loses to any state
      /// colour.
      /// </summary>
      public static Color getCompositeColor(Color c1, Color c2)
      {
         return (colorRank(c2) > colorRank(c1)) ? c2 : c1;
      }

      private static int colorRank(Color c)
      {
         for (int i = 0; i < stateColors.Length; i++)
         {
            if (stateColors[i].ToArgb() == c.ToArgb() && !c.IsEmpty) return i;
         }
         return -1;
      }

      /// <summary>
      /// The worse of two states, in the order of the enum.
      /// </summary>
      public static propertyState getCompositeState(propertyState s1, propertyState s2)
      {
         return ((int)s2 > (int)s1) ? s2 : s1;
      }
   }
   #endregion
}
