using System;
using System.Windows.Forms;

namespace MProbe
{
   // shows the wait cursor while alive: using (new BRIVIRENWaitCursor()) { ... }
   public class BRIVIRENWaitCursor : IDisposable
   {
      private Cursor previous;

      public BRIVIRENWaitCursor()
      {
         previous = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;
      }

      public void Dispose()
      {
         Cursor.Current = previous;
      }
   }
}
