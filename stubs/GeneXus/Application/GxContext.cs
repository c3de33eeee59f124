// Stand-in for the GeneXus runtime's context: the data stores of one program or procedure, by name.
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      IGxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      void CommitDataStores( string procedureName, IDataStoreProvider provider );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>();
      string theme = "";

      public short Gx_err { get; set; }

      public void AddDataStore( GxDataStore dataStore )
      {
         dataStores[dataStore.Name] = dataStore;
      }

      public IGxDataStore GetDataStore( string name )
      {
         return dataStores[name];
      }

      public void SetDefaultTheme( string theme )
      {
         this.theme = theme;
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         theme = ((GxContext)context).theme;
      }

      public void CommitDataStores( string procedureName, IDataStoreProvider provider )
      {
         foreach ( GxDataStore dataStore in dataStores.Values )
            dataStore.Commit();
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore dataStore in dataStores.Values )
            dataStore.Close();
      }
   }
}
