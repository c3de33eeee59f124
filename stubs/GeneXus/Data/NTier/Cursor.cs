// Stand-in for the GeneXus runtime's cursors: a select read row by row (status 0, or 101 past the last row),
// or an update run at once.
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.NTier
{
   public interface ICursor
   {
   }

   public abstract class Cursor : ICursor
   {
      protected Cursor( CursorDef def )
      {
         Def = def;
      }

      public CursorDef Def { get; }

      public short Status { get; protected set; }

      public SqliteDataReader Row { get; protected set; }

      public abstract void execute( SqliteCommand command );

      public virtual void readNext( )
      {
      }

      public virtual void close( )
      {
      }
   }

   public class ForEachCursor : Cursor
   {
      SqliteCommand command;

      public ForEachCursor( CursorDef def ) : base(def)
      {
      }

      public override void execute( SqliteCommand command )
      {
         this.command = command;
         Row = command.ExecuteReader();
         readNext();
      }

      public override void readNext( )
      {
         Status = Row.Read() ? (short)0 : (short)101;
      }

      public override void close( )
      {
         Row?.Dispose();
         command?.Dispose();
         Row = null;
         command = null;
      }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def)
      {
      }

      public override void execute( SqliteCommand command )
      {
         using ( command )
            command.ExecuteNonQuery();
      }
   }
}
