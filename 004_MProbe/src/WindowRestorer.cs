using System.Drawing;
using System.Windows.Forms;

namespace MProbe
{
   // puts a form at saved bounds and window state, moved onto a screen when the bounds are on
   // none (e.g. a monitor that is gone)
   public class WindowRestorer
   {
      public WindowRestorer(Form form, Rectangle bounds, FormWindowState state)
      {
         Rectangle area = Screen.GetWorkingArea(bounds);
         if (!area.IntersectsWith(bounds))
         {
            bounds.Location = area.Location;
         }
         // keep the title bar reachable
         if (bounds.Top < area.Top) bounds.Y = area.Top;
         if (bounds.Left >= area.Right) bounds.X = area.Right - bounds.Width;
         form.StartPosition = FormStartPosition.Manual;
         form.DesktopBounds = bounds;
         form.WindowState = (state == FormWindowState.Minimized) ? FormWindowState.Normal : state;
      }
   }
}
