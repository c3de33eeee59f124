/*
 * Entry point that runs the database reorganization and returns its log, recording failures as
 * messages instead of throwing them.
 */
using GeneXus.Configuration;
using GeneXus.Reorg;
using System;
using System.Collections;
namespace Jalnora.Security.API {
   public class reorganization : GXReorganization
   {
      public static void Main()
      {
         new reorganization().execute();
      }

      public override void ExecForm( )
      {
         execute();
      }

      public ArrayList execute( )
      {
         if ( Config.ConfigFileName.Length == 0 )
            Config.ConfigFileName = @"client.exe.config";
         try
         {
            new reorg().execute();
            NotifyEnd( );
         }
         catch ( Exception e )
         {
            // A bad image format error is rethrown rather than logged, so it still reaches the
            // caller.
            if ( IsBadImageFormatException(e) )
            {
               throw;
            }
            NotifyError( );
            AddMsg( e.Message, null );
         }
         return ReorgLog;
      }

   }

}
