// Stand-in for the GeneXus runtime: what a procedure's cursor helper gives the data store provider,
// and how it reads a row's fields and sets a statement's parameters.
using System;

namespace GeneXus.Data.NTier
{
   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public interface IFieldGetter
   {
      string getString( int col, int length );
      int getInt( int col );
      long getLong( int col );
   }

   public interface IFieldSetter
   {
      void setParameter( int index, Object value );
   }

   public class DataStoreHelperBase
   {
      public void setParameters( int cursor, IFieldSetter stmt, Object[] parms )
      {
         for ( int i = 0; i < parms.Length; i++ )
            stmt.setParameter(i + 1, parms[i]);
      }
   }
}
