/*
 * Holds one package row from the contents table: its section id, English and French titles, and
 * two bit masks parsed from the binary digit strings in the Division and Package columns.
 * Membership is tested by bitwise overlap of package masks. Update fills the three member
 * dictionaries after construction and only then calls countUpdates.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;


namespace NMSContents
{
    class Package
    {
        public string id = "";
        public long divisionKey;
        public long packageKey;
        public string ETitle;
        public string FTitle;
        public int updated;
        public SortedDictionary<string, Section> members;
        public SortedDictionary<string, Division> divisionMembers;
        public SortedDictionary<string, Package> packageMembers;
        public Package(OleDbDataReader r)
        {
            id = r["Section"] as string;
            string d = r["Division"] as string;
            // The column holds binary digits, so "101" becomes the mask 5.
            divisionKey = Convert.ToInt64(d, 2); 
            string p = (r["Package"] as string) ?? "";
            // A blank or null Package column means no package bits.
            if (p.Trim().Length > 0)
            {
                packageKey = Convert.ToInt64(p, 2);
            }
            else
            {
                packageKey = 0;
            }
            ETitle = r["ETitle"] as string;
            FTitle = r["FTitle"] as string;
            members = new SortedDictionary<string, Section>();
            divisionMembers = new SortedDictionary<string, Division>();
            packageMembers = new SortedDictionary<string, Package>();
        }
        public bool isInPackage(Package p)
        {
            // True when the two masks share any bit, e.g. 6 (110) and 4 (100) give 4, which is
            // non-zero; a key of 0 never matches anything.
            return ((packageKey & p.packageKey) != 0);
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
        /// <summary>
        /// Resets the count first, so repeated calls do not accumulate. It adds the already
        /// computed counts of member divisions, so those must be counted before this runs, then one
        /// for each member section whose revision text equals rev.
        /// </summary>
        public void countUpdates(string rev)
        {
            updated = 0;
            foreach (var div in divisionMembers)
            {
                updated += div.Value.updated;
            }
            foreach (var sect in members)
            {
                if (sect.Value.revision == rev)
                {
                    updated++;
                }
            }

        }

    }
}
