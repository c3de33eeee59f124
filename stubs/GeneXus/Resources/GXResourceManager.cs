// Stand-in for the GeneXus runtime's messages: the English texts of the messages that the project asks for.
using System;
using System.Collections.Generic;

namespace GeneXus.Resources
{
   public static class GXResourceManager
   {
      static Dictionary<string, string> texts = new Dictionary<string, string>
      {
         { "GXM_column_exist", "Column {0} already exists in table {1}." },
         { "GXM_table_exist", "Table {0} already exists." },
         { "GXM_fileupdate", "Updating table {0} {1}" },
         { "GXM_filecrea", "Creating table {0} {1}" }
      };

      public static string GetMessage( string id, Object[] args )
      {
         return string.Format(texts[id], args).Trim();
      }
   }
}
