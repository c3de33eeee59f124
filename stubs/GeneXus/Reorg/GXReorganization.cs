// Stand-in for the GeneXus runtime's reorganization base. The log, the messages and the outcome are static:
// the program (reorganization) and its reorg are two objects of one run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneXus.Procedure;

namespace GeneXus.Reorg
{
   public class GXReorganization : GXProcedure
   {
      public static string[] Arguments = Environment.GetCommandLineArgs();
      public static ArrayList ReorgLog = new ArrayList();
      static Dictionary<int, string> messages = new Dictionary<int, string>();
      static bool failed;

      protected ReorgExecute ReorgExecute;

      public GXReorganization( )
      {
         ReorgExecute = new ReorgExecute(this);
      }

      // Starts a new run's log and outcome in the same process.
      public static void Reset( )
      {
         ReorgLog.Clear();
         messages.Clear();
         failed = false;
      }

      public virtual void ExecForm( )
      {
      }

      public void AddMsg( string msg, object data )
      {
         ReorgLog.Add(msg);
         Console.WriteLine(msg);
      }

      public void SetMsg( int id, string msg )
      {
         messages[id] = msg;
      }

      public string GetMsg( int id )
      {
         return messages[id];
      }

      public void PrintRecordCount( string table, int count )
      {
         AddMsg("Records in table " + table + ": " + count, null);
      }

      public void SetCheckError( string msg )
      {
         AddMsg(msg, null);
         failed = true;
      }

      public void NotifyError( )
      {
         failed = true;
         NotifyEnd();
      }

      public void NotifyEnd( )
      {
         AddMsg(failed ? "Reorganization failed." : "Reorganization completed successfully.", null);
         Environment.ExitCode = failed ? 1 : 0;
      }

      protected bool IsBadImageFormatException( Exception e )
      {
         return e is BadImageFormatException;
      }

      protected bool IsResumeMode( )
      {
         return false;
      }

      protected bool MustRunCheck( )
      {
         return !Arguments.Contains("-noverifydatabaseschema");
      }

      protected bool PrintOnlyRecordCount( )
      {
         return Arguments.Contains("-onlyrecordcount");
      }
   }
}
