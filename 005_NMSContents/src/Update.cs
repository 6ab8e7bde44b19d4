/*
 * Loads everything for one update from the contents table in two passes. Rows with Revision 0
 * become divisions or packages, which are then linked by mask overlap. Rows with other revisions
 * become sections, which are filed into every matching division and package and indexed by the
 * words of their English and French titles. Counts run last, once all membership is known. All
 * dictionaries use Add, so a repeated key throws and stops the load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace NMSContents
{
    class Update
    {
        public Revision theRevision;
        public SortedDictionary<string, Division> divisions = new SortedDictionary<string, Division>();
        public SortedDictionary<string, Package> packages = new SortedDictionary<string, Package>();
        public SortedDictionary<string, Section> sections = new SortedDictionary<string, Section>();
        public SortedDictionary<string, List<string>> eIndexWords = new SortedDictionary<string, List<string>>();
        public SortedDictionary<string, List<string>> fIndexWords = new SortedDictionary<string, List<string>>();
        /// <summary>
        /// Uppercase words left out of the title indexes; single-letter words are dropped
        /// separately.
        /// </summary>
        string[] eStopWords = { "ALL", "AND", "II", "III", "IN", "OF", "OR", "ON", "TO", "UP" };
        string[] fStopWords = { "EN", "ET", "DES", "DE", "DU", "SUR", "OU", "JUSQU", "II", "III" };
        public Update(Revision r)
        {
            theRevision = r;
            string iNum = r.BRIVIRENNum;

            OleDbDataReader dreader = NMSContents.getFromDB("select * from contents where [Update] = " + iNum + " and Revision = 0 ");
            while (dreader.Read())
            {
                string section = dreader["Section"] as string;
                // A first character that is a digit, or a "PB" prefix, marks a division; anything
                // else is read as a package.
                char first = section[0];
                if (Char.IsDigit(first) || section.Substring(0,2) == "PB")
                {
                    Division d = new Division(dreader, 0);
                    divisions.Add(d.name, d);
                    // In split mode, the "00*01" row also yields a second Division built from the
                    // same row with argument 1, so both parts appear.
                    if (NMSContents.Split0And1)
                    {
                        if (section == "00*01")
                        {
                            d = new Division(dreader,1);
                            divisions.Add(d.name, d);
                        }
                    }
                }
                else
                {
                    Package p = new Package(dreader);
                    // Packages are keyed by English title, so two packages with the same title
                    // throw here.
                    packages.Add(p.ETitle, p);
                }
            }
            dreader.Close();
            foreach (var div in divisions)
            {
                foreach (var pac in packages)
                {
                    if (div.Value.isInPackage(pac.Value))
                    {
                        pac.Value.divisionMembers.Add(div.Key, div.Value);
                    }
                }
            }
            // Nests packages by mask overlap; since any non-zero key overlaps itself, each such
            // package also lands in its own packageMembers.
            foreach (var p in packages)
            {
                foreach (var pac in packages)
                {
                    if (p.Value.isInPackage(pac.Value))
                    {
                        pac.Value.packageMembers.Add(p.Key, p.Value);
                    }
                }
            }
            dreader = NMSContents.getFromDB("select * from contents where [Update] = " + iNum + " and Revision <> 0");
            while (dreader.Read())
            {
                Section s = new Section(dreader);
                // Sections with action "D" are left out of every dictionary and index.
                if (s.sectAction != "D")
                {
                    sections.Add(s.formattedSection, s);
                    foreach (var div in divisions)
                    {
                        if (s.isInDivision(div.Value.key, div.Key))
                        {
                            div.Value.members.Add(s.formattedSection, s);
                        }
                    }
                    foreach (var pac in packages)
                    {
                        if (s.isInPackage(pac.Value.packageKey))
                        {
                            pac.Value.members.Add(s.formattedSection, s);
                        }
                    }
                    addToIndex(s);
                }
            }
            dreader.Close();
            // Divisions are counted before packages because a package's total adds its divisions'
            // counts.
            foreach (var div in divisions)
            {
                div.Value.countUpdates(iNum);
            }
            foreach (var pac in packages)
            {
                pac.Value.countUpdates(iNum);
            }
        }
        /// <summary>
        /// Adds the section key under each uppercased title word longer than one character that is
        /// not a stop word; a word repeated in one title adds the key twice.
        /// </summary>
        void addToIndex(Section s)
        {
            string[] eWords = getWords(s.ETitle);
            string[] fWords = getWords(s.FTitle);
            foreach(string ew in eWords)
            {
                string upperEW = ew.ToUpper();
                if ((upperEW.Length > 1) && (!eStopWords.Contains(upperEW)))
                {
                    if (eIndexWords.ContainsKey(upperEW))
                    {
                        eIndexWords[upperEW].Add(s.formattedSection);
                    }
                    else
                    {
                        List<string> l = new List<string>();
                        l.Add(s.formattedSection);
                        eIndexWords.Add(upperEW, l);
                    }
                }
            }
            foreach (string fw in fWords)
            {
                string upperFW = fw.ToUpper();
                // Unlike the English loop, the length is tested on the original word rather than
                // the uppercased one.
                if ((fw.Length > 1) && (!fStopWords.Contains(upperFW)))
                {
                    if (fIndexWords.ContainsKey(upperFW))
                    {
                        fIndexWords[upperFW].Add(s.formattedSection);
                    }
                    else
                    {
                        List<string> l = new List<string>();
                        l.Add(s.formattedSection);
                        fIndexWords.Add(upperFW, l);
                    }
                }
            }

        }
        /// <summary>
        /// Every non-ASCII-letter becomes a space before splitting, so "Cast-in-Place" gives
        /// "Cast", "in" and "Place", and accented letters split words too, e.g. "Béton" gives "B"
        /// and "ton".
        /// </summary>
        string[] getWords(string t)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[^a-zA-Z]");
            t = r.Replace(t, " ");
            char[] sep = { ' ' };
            return t.Split(sep, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
