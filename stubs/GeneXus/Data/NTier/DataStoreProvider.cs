// Stand-in for the GeneXus runtime's data store provider: runs a helper's cursors by index on the Default data store,
// reading each row into the caller's buffers.
using System;
using GeneXus.Application;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Data.NTier
{
   public interface IDataStoreProvider
   {
      void execute( int cursor );
      void execute( int cursor, Object[] parms );
      short getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      IGxContext context;
      IDataStoreHelper helper;
      Object[][] buffers;
      ICursor[] cursors;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
      }

      public void execute( int cursor )
      {
         execute(cursor, new Object[] {});
      }

      public void execute( int cursor, Object[] parms )
      {
         Cursor c = (Cursor)cursors[cursor];
         c.close();
         Microsoft.Data.Sqlite.SqliteCommand command = context.GetDataStore("Default").Db.CreateCommand(c.Def.Statement);
         helper.setParameters(cursor, new GxFieldSetter(command), parms);
         c.execute(command);
         fetch(cursor);
      }

      public short getStatus( int cursor )
      {
         return ((Cursor)cursors[cursor]).Status;
      }

      public void readNext( int cursor )
      {
         ((Cursor)cursors[cursor]).readNext();
         fetch(cursor);
      }

      public void close( int cursor )
      {
         ((Cursor)cursors[cursor]).close();
      }

      void fetch( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         if ( c.Status == 0 && c.Row != null )
            helper.getResults(cursor, new GxFieldGetter(c.Row), buffers[cursor]);
      }
   }
}
