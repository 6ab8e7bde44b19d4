using System.Windows.Forms;

namespace MProbe
{
    public partial class MProbeMainWindow : Form
    {
        // Mono leaves DataGridViewColumnCollection.GetFirstColumn and GetNextColumn unimplemented
        // (they answer null). These walk the visible columns in display order, as .NET's do.
        private static DataGridViewColumn firstVisibleColumn(DataGridViewColumnCollection columns)
        {
            return nextVisibleColumn(columns, null);
        }

        private static DataGridViewColumn nextVisibleColumn(DataGridViewColumnCollection columns, DataGridViewColumn after)
        {
            DataGridViewColumn next = null;
            foreach (DataGridViewColumn c in columns)
            {
                if (c.Visible && (after == null || c.DisplayIndex > after.DisplayIndex) && (next == null || c.DisplayIndex < next.DisplayIndex))
                    next = c;
            }
            return next;
        }
    }
}
