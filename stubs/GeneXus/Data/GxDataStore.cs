// Stand-in for the GeneXus runtime's data store: a named Informix database, connected on first use.
using Informix;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      InformixConnection Db { get; }
      SmartCacheProvider SmartCacheProvider { get; }
   }

   public class GxDataStore : IGxDataStore
   {
      string file;
      string owner;
      InformixConnection db;

      public GxDataStore( string name, string file, string owner )
      {
         Name = name;
         this.file = file;
         this.owner = owner;
      }

      public string Name { get; }

      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();

      public InformixConnection Db
      {
         get { return db ??= new InformixConnection(file, owner); }
      }

      public void Commit( )
      {
         db?.Commit();
      }

      public void Close( )
      {
         db?.Close();
         db = null;
      }
   }
}
