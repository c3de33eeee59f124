// Stand-in for the Informix server: an owner's database is a SQLite file, attached under the owner's name to an
// in-memory database that holds views standing for Informix's catalog (systables, syscolumns). Statements are
// rewritten from Informix's SQL by InformixSql and run in one transaction, from the first statement until Commit.
// Like a server's locks, a transaction waits for another connection's to end.
using Microsoft.Data.Sqlite;

namespace Informix
{
   public class InformixConnection
   {
      SqliteConnection connection;
      SqliteTransaction transaction;

      public InformixConnection( string file, string owner )
      {
         connection = new SqliteConnection("Data Source=:memory:;Pooling=False");
         connection.Open();
         using ( SqliteCommand attach = connection.CreateCommand() )
         {
            attach.CommandText = "ATTACH DATABASE $file AS \"" + owner + "\";"
               + " CREATE TEMP VIEW systables AS SELECT schema || '.' || name AS tabid, lower(name) AS tabname, schema AS owner"
               + " FROM pragma_table_list WHERE type = 'table';"
               + " CREATE TEMP VIEW syscolumns AS SELECT T.schema || '.' || T.name AS tabid, lower(C.name) AS colname"
               + " FROM pragma_table_list T, pragma_table_info(T.name, T.schema) C WHERE T.type = 'table'";
            attach.Parameters.AddWithValue("$file", file);
            attach.ExecuteNonQuery();
         }
      }

      public SqliteCommand CreateCommand( string statement )
      {
         transaction ??= connection.BeginTransaction();
         SqliteCommand command = connection.CreateCommand();
         command.CommandText = InformixSql.ToSqlite(statement);
         command.Transaction = transaction;
         return command;
      }

      public void Commit( )
      {
         transaction?.Commit();
         transaction = null;
      }

      public void Close( )
      {
         transaction?.Dispose();
         connection.Dispose();
      }

      public static bool IsNotFound( SqliteException e )
      {
         return e.Message.Contains("no such");
      }
   }
}
