using System.Windows.Forms;

namespace MProbe
{
   // a material leaf of the materials view with elements in no group, shown in the suggestions list
   public class MaterialSuggestion
   {
      public TreeNode group;
      public TreeNode child;
      public TreeNode grandChild;

      public MaterialSuggestion(TreeNode g, TreeNode c, TreeNode gc)
      {
         group = g;
         child = c;
         grandChild = gc;
      }

      public override string ToString()
      {
         return group.Text + " / " + child.Text + " / " + grandChild.Text;
      }
   }
}
