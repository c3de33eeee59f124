// Stand-in for the GeneXus runtime: a row's fields (1-based) and a statement's parameters (?1, ?2 ...) over SQLite.
using System;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.NTier.ADO
{
   public class GxFieldGetter : IFieldGetter
   {
      SqliteDataReader row;

      public GxFieldGetter( SqliteDataReader row )
      {
         this.row = row;
      }

      public string getString( int col, int length )
      {
         return row.IsDBNull(col - 1) ? "" : row.GetString(col - 1);
      }

      public int getInt( int col )
      {
         return row.GetInt32(col - 1);
      }

      public long getLong( int col )
      {
         return row.GetInt64(col - 1);
      }
   }

   public class GxFieldSetter : IFieldSetter
   {
      SqliteCommand command;

      public GxFieldSetter( SqliteCommand command )
      {
         this.command = command;
      }

      public void setParameter( int index, Object value )
      {
         command.Parameters.AddWithValue("?" + index, value);
      }
   }
}
