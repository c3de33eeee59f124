// Stand-in for the GeneXus runtime's configuration: reads the appSettings of the config file beside the program.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GeneXus.Configuration
{
   public static class Config
   {
      public static string ConfigFileName = "";

      public static string GetValue( string key )
      {
         string file = Path.Combine(AppContext.BaseDirectory, ConfigFileName.Length == 0 ? "client.exe.config" : ConfigFileName);
         return XDocument.Load(file).Descendants("appSettings").Elements("add")
            .Where(e => (string)e.Attribute("key") == key)
            .Select(e => (string)e.Attribute("value")).FirstOrDefault();
      }
   }
}
