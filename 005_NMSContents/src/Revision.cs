/*
 * Wraps one update row: its number kept as text, a sort order, English and French titles and a Y/N
 * data flag, with Title picking the language from the global english switch.
 */
using System.Data.OleDb;

namespace NMSContents
{
    class Revision
    {
        public string brivirenNum = "";
        public string etitle = "";
        public string ftitle = "";
        public int Order;
        public bool hasData;
        public Revision(OleDbDataReader r)
        {
            // Kept as text because Update concatenates it straight into its SQL filters.
            brivirenNum = r["BRIVIRENNum"].ToString();
            // GetInt32 throws if Order is null or not a 32-bit integer column.
            Order = r.GetInt32(r.GetOrdinal("Order"));
            etitle = r["Etitle"] as string;
            ftitle = r["Ftitle"] as string;
            // Only an exact "Y" gives true; null or any other value gives false.
            hasData = (r["hasData"] as string) == "Y";
        }

        public string BRIVIRENNum
        {
            get { return brivirenNum; }
            set { brivirenNum = value; }
        }

        public string Etitle
        {
            get { return etitle; }
            set { etitle = value; }
        }

        public string Ftitle
        {
            get { return ftitle; }
            set { ftitle = value; }
        }

        public string Title
        {
            get
            {
                if (!NMSContents.english)
                {
                    return Ftitle;
                }
                return Etitle;
            }
        }
    }
}
