/*
 * Wraps a tree node as a suggestion whose text depends on its kind: an empty group or an unsaved
 * table or paragraph.
 */
using System.Windows.Forms;

namespace MProbe
{
    class EmptyGroupSuggestion
    {
        public TreeNode groupTreeNode;
        public string title = "none";
        /// <summary>
        /// Compared with EMPTYGROUP and UNSAVEDMATRIX; any other value gets a generic text.
        /// </summary>
        public int suggestionType;
        public static int EMPTYGROUP = 0;
        public static int UNSAVEDMATRIX= 1;

        public EmptyGroupSuggestion(string t, TreeNode c, int s)
        {
            title = t;
            groupTreeNode = c;
            suggestionType = s;
        }

        public override string ToString()
        {
            if (suggestionType == EMPTYGROUP)
                return BRIVIRENLogger.getString("suggestEmptyGroup") + this.groupTreeNode.Text;
            else if (suggestionType == UNSAVEDMATRIX)
                return ((groupTreeNode.Tag as Matrix).isTable ? "Table " : "Paragraph ") + groupTreeNode.Text + BRIVIRENLogger.getString("suggestUnsavedMatrix");
            return "Unknown suggestion";
        }

        
    }

}
