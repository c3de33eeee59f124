// Stand-in for the GeneXus runtime's command: one statement run on a data store's database, under an error mask.
using GeneXus.Data;
using Informix;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.ADO
{
   public class GxCommand
   {
      SqliteCommand command;

      public GxCommand( InformixConnection db, string statement, IGxDataStore dataStore, int timeout, bool hold, bool prepare, object parameters )
      {
         command = db.CreateCommand(statement);
      }

      public GxErrorMask ErrorMask { get; set; }

      public void ExecuteStmt( )
      {
         try
         {
            command.ExecuteNonQuery();
         }
         catch ( SqliteException e ) when ( (ErrorMask & GxErrorMask.GX_MASKNOTFOUND) != 0 && InformixConnection.IsNotFound(e) )
         {
         }
      }

      public void Drop( )
      {
         command.Dispose();
      }
   }
}
