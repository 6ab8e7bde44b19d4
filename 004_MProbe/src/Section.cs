using System.Collections.Generic;

namespace MProbe
{
   // one section node of the main window's section view: the matrices filed under the section,
   // and the groups whose elements refer to it (with a null matrix)
   public class Section
   {
      public List<MatrixGroupPair> matrices = new List<MatrixGroupPair>();
   }

   public class MatrixGroupPair
   {
      public Matrix theMatrix;
      public Group theGroup;

      // tag: the callers' third argument, always null, is not kept
      public MatrixGroupPair(Matrix m, Group g, object tag)
      {
         theMatrix = m;
         theGroup = g;
      }
   }
}
