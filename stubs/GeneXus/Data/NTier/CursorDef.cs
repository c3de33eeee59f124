// Stand-in for the GeneXus runtime: a cursor's definition, of which the stand-in keeps the statement.
using System;

namespace GeneXus.Data.NTier
{
   public enum GxCacheFrequency
   {
      OFF
   }

   public class ParDef
   {
      // The stand-in binds parameters by position, each with its value's own type.
      public ParDef( string name, GXType type, int length, int decimals )
      {
      }
   }

   public class CursorDef
   {
      public CursorDef( string name, string statement, bool forUpdate, GxErrorMask errorMask, bool hasNested, IDataStoreHelper helper, Object[] parms, int fetchSize, GxCacheFrequency cacheFrequency, bool prefetch, bool hasBlobs ) : this(name, statement, errorMask, parms)
      {
      }

      public CursorDef( string name, string statement, GxErrorMask errorMask, Object[] parms )
      {
         Statement = statement;
      }

      public string Statement { get; }
   }
}
