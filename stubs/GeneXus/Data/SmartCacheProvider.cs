// Stand-in for the GeneXus runtime's smart cache: keeps when each table was last updated, for cached queries to compare against.
using System;
using System.Collections.Generic;

namespace GeneXus.Data
{
   public class SmartCacheProvider
   {
      Dictionary<string, DateTime> updated = new Dictionary<string, DateTime>();

      public void SetUpdated( string table )
      {
         updated[table] = DateTime.UtcNow;
      }
   }
}
