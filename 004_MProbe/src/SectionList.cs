using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MProbe
{
   // the host project's list of sections (the "mainline"). Host and probe exchange it as text,
   // one section a line: number TAB title.
   public class SectionList
   {
      public List<SectionItem> items = new List<SectionItem>();

      // an empty list, to fill and suggest to the host
      public SectionList() { }

      /// <summary>
      /// The host's sections, asked for through ModelProbe.getSectionsCallback; empty without a
      /// host.
      /// </summary>
      public SectionList(int codenum)
      {
         string sections = "";
         if (ModelProbe.getSectionsCallback != null) ModelProbe.getSectionsCallback(codenum, out sections);
         if (sections == null) return;
         foreach (string line in sections.Split('\n'))
         {
            string l = line.TrimEnd('\r');
            if (l.Length == 0) continue;
            int tab = l.IndexOf('\t');
            if (tab < 0) items.Add(new SectionItem(l, ""));
            else items.Add(new SectionItem(l.Substring(0, tab), l.Substring(tab + 1)));
         }
      }

      /// <summary>
      /// Hands the items to the host through ModelProbe.suggestSectionsCallback.
      /// </summary>
      public void suggest(int codenum)
      {
         if (ModelProbe.suggestSectionsCallback == null || items.Count == 0) return;
         string sections = "";
         foreach (SectionItem s in items)
         {
            sections += s.number + "\t" + s.title + "\n";
         }
         ModelProbe.suggestSectionsCallback(codenum, sections);
      }

      /// <summary>
      /// True when a section has this number, or this "number title".
      /// </summary>
      public bool contains(string s)
      {
         foreach (SectionItem i in items)
         {
            if (i.number == s || i.number + " " + i.title == s) return true;
         }
         return false;
      }

      /// <summary>
      /// Fills the combo with "number title" in the order of items, so its SelectedIndex indexes
      /// items, and selects the current section, else the default one.
      /// </summary>
      public void setDDL(ComboBox cb, string defaultSection, string currentSection)
      {
         cb.Items.Clear();
         int current = -1, dflt = -1;
         for (int i = 0; i < items.Count; i++)
         {
            cb.Items.Add(items[i].number + " " + items[i].title);
            if (items[i].number == currentSection && current < 0) current = i;
            if (items[i].number == defaultSection && dflt < 0) dflt = i;
         }
         cb.SelectedIndex = (current >= 0) ? current : dflt;
      }
   }

   public class SectionItem
   {
      public string number;
      public string title;

      public SectionItem(string n, string t)
      {
         number = n;
         title = t;
      }

      // true when the number is a key of the dictionary (section number -> title)
      public bool isContainedIn(Dictionary<string, string> sections)
      {
         return sections.ContainsKey(number);
      }
   }
}
