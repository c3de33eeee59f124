// Stand-in for the GeneXus runtime: fills a context with the data stores that the config file names.
using GeneXus.Application;
using GeneXus.Configuration;

namespace GeneXus.Data.NTier
{
   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string name in Config.GetValue("DataStores").Split(',') )
            ((GxContext)context).AddDataStore(new GxDataStore(name, Config.GetValue("Connection-" + name + "-Datasource"), Config.GetValue("Connection-" + name + "-Owner")));
      }
   }
}
