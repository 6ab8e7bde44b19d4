/*
 * Builds one section from a contents row, parsing division and package bit masks from binary
 * strings. When the row has no French title, it pulls titles, notes, refs and standards from
 * another contents row whose Update matches this row's Revision. After construction every text
 * field is non-null, which the title indexing in Update relies on. The section code is reformatted
 * into the spaced key that Update uses for all its dictionaries, and the '~'-separated history
 * text is parsed into History entries on first request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;


namespace NMSContents
{
    class Section
    {
        public string section = "";
        public long divisionKey;
        public long packageKey;
        public string sectAction;
        public string revision;
        public string ETitle;
        public string FTitle;
        public string ENotes;
        public string FNotes;
        public string refs;
        public string stds;
        /// <summary>
        /// Raw '~'-separated history text, never null after construction, parsed by HistoryList.
        /// </summary>
        string history;
        public List<History> historyList = new List<History>();
        public bool updated;
        public Section(OleDbDataReader r)
        {
            section = r["Section"] as string;
            string d = r["Division"] as string;
            divisionKey = Convert.ToInt64(d, 2);
            string p = (r["Package"] as string) ?? "";
            if (p.Trim().Length > 0)
            {
                packageKey = Convert.ToInt64(p, 2);
            }
            else
            {
                packageKey = 0;
            }
            revision = r["Revision"].ToString();
            ETitle = r["ETitle"] as string;
            FTitle = r["FTitle"] as string;
            history = (r["history"] as string) ?? "";
            sectAction = r["SectAction"] as string;
            // An empty French title marks a row whose text lives under the update named by its
            // Revision.
            if (FTitle == null || FTitle.Length == 0)
            {
                // Double quotes inside the section code are doubled so the quoted literal stays
                // intact; a null section becomes an empty match.
                OleDbDataReader r2 = NMSContents.getFromDB("select * from contents where [Update] = " + revision + " and Section = \"" + (section ?? "").Replace("\"", "\"\"") + "\"");
                // If several rows match, the last one read supplies every field.
                while (r2.Read())
                {
                    ETitle = r2["ETitle"] as string;
                    FTitle = r2["FTitle"] as string;
                    ENotes = r2["ENotes"] as string;
                    FNotes = r2["FNotes"] as string;
                    refs = r2["Refs"] as string;
                    stds = r2["Stds"] as string;
                }
                r2.Close();
            }
            else
            {
                FTitle = r["FTitle"] as string;
                ENotes = r["ENotes"] as string;
                FNotes = r["FNotes"] as string;
                refs = r["Refs"] as string;
                stds = r["Stds"] as string;
            }
            // Normalising to "" lets Title, Notes and getWords in Update work without null checks.
            ETitle = (ETitle == null) ? "" : ETitle;
            FTitle = (FTitle == null) ? "" : FTitle;
            ENotes = (ENotes == null) ? "" : ENotes;
            FNotes = (FNotes == null) ? "" : FNotes;
            refs = (refs == null) ? "" : refs;
            stds = (stds == null) ? "" : stds;
        }
        /// <summary>
        /// Matches when the masks overlap. In split mode, "Division 00" and "Division 01" also
        /// require the section code to start with "00" or "01", so a section with mask bits for
        /// both lands in just one. The single &amp; evaluates Substring every time, so section
        /// needs at least two characters in that mode.
        /// </summary>
        public bool isInDivision(long key, string id)
        {
            if (NMSContents.Split0And1)
            {
                if (id == "Division 00")
                {
                    return (((key & divisionKey) != 0) & section.Substring(0, 2).Equals("00"));
                }
                if (id == "Division 01")
                {
                    return (((key & divisionKey) != 0) & section.Substring(0, 2).Equals("01"));
                }
                return ((key & divisionKey) != 0);
            }
            return ((key & divisionKey) != 0);
        }
        public bool isInPackage(long key)
        {
            return ((key & packageKey) != 0);
        }

        public string formattedSection
        {
            get
            {
                // "010203" becomes "01 02 03", "01020304" becomes "01 02 03.04", and
                // five-character or any other length codes are returned unchanged.
                switch (section.Length)
                {
                    case 5:
                        return section;
                    case 6:
                        return section.Substring(0, 2) + " " + section.Substring(2, 2) + " " + section.Substring(4, 2);
                    case 8:
                        return section.Substring(0, 2) + " " + section.Substring(2, 2) + " " + section.Substring(4, 2) + "." + section.Substring(6, 2);
                }
                return section;
            }
        }
        public string Title
        {
            get
            {
                if (!NMSContents.english)
                {
                    return FTitle;
                }
                return ETitle;
            }
        }
        public string Notes
        {
            get
            {
                if (!NMSContents.english)
                {
                    return FNotes;
                }
                return ENotes;
            }
        }

        /// <summary>
        /// Parses lazily on first access and caches in historyList; empty pieces such as those from
        /// "a~~b" or a leading '~' are skipped.
        /// </summary>
        public List<History> HistoryList
        {
            get
            {
                if (historyList.Count == 0)
                {
                    string[] regions = history.Split('~');
                    foreach (string r in regions)
                    {
                        if (r.Length > 0)
                        {
                            historyList.Add(new History(r));
                        }
                    }
                }
                return historyList;
            }
        }

    }

    /// <summary>
    /// Holds a single section code as given.
    /// </summary>
    class SectionReference
    {
        public string section;
        public SectionReference(string val)
        {
            section = val;
        }
    }

}
