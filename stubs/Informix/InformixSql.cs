// Stand-in for the Informix server: rewrites the Informix SQL that the project sends into SQLite's.
using System.Linq;
using System.Text.RegularExpressions;

namespace Informix
{
   public static class InformixSql
   {
      public static string ToSqlite( string statement )
      {
         // Informix locks the fetched rows for a trailing FOR UPDATE OF clause; this stub removes
         // the clause, so SQLite takes no row locks for such queries.
         string sql = Regex.Replace(statement, @"\s+FOR\s+UPDATE\s+OF\s+\w+\s*$", "", RegexOptions.IgnoreCase);
         sql = Regex.Replace(sql, @"DateTime\s+Year\s+to\s+Day\b", "DATE", RegexOptions.IgnoreCase);
         sql = Regex.Replace(sql, @"DateTime\s+Year\s+to\s+\w+", "DATETIME", RegexOptions.IgnoreCase);
         sql = Regex.Replace(sql, @"^(\s*CREATE\s+INDEX\s+\S+\s+ON\s+)\w+\.", "$1", RegexOptions.IgnoreCase);
         Match add = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
         if ( add.Success )
            sql = string.Join(";", Regex.Split(add.Groups[2].Value, @",(?![^(]*\))").Select(column => "ALTER TABLE " + add.Groups[1].Value + " ADD COLUMN " + column.Trim()));
         Match modify = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\S+)\s+MODIFY\s+(\w+)\s+(.*?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
         if ( modify.Success )
         {
            string table = modify.Groups[1].Value, column = modify.Groups[2].Value, old = column + "_informix_old";
            sql = "ALTER TABLE " + table + " RENAME COLUMN " + column + " TO " + old + "; ALTER TABLE " + table + " ADD COLUMN " + column + " " + modify.Groups[3].Value
               + "; UPDATE " + table + " SET " + column + " = " + old + "; ALTER TABLE " + table + " DROP COLUMN " + old;
         }
         int n = 0;
         return Regex.Replace(sql, @"\?", m => "?" + ++n);
      }
   }
}
