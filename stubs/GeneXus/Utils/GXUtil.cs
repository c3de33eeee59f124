// Stand-in for the GeneXus runtime: the event log is the standard error stream here.
using System;

namespace GeneXus.Utils
{
   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}
