using System.Resources;

namespace MProbe
{
   // strongly typed access to BRIVIRENResources.resx (only the texts the code reads this way)
   public class BRIVIRENResources
   {
      private static ResourceManager resourceMan;

      public static ResourceManager ResourceManager
      {
         get
         {
            if (resourceMan == null) resourceMan = new ResourceManager("MProbe.BRIVIRENResources", typeof(BRIVIRENResources).Assembly);
            return resourceMan;
         }
      }

      public static string display_varied
      {
         get { return ResourceManager.GetString("display_varied"); }
      }
   }
}
