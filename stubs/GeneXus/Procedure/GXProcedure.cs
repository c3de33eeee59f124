// Stand-in for the GeneXus runtime's procedure base: its context, whether it is the main program, and its life cycle.
using System;
using System.Globalization;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public virtual void initialize( )
      {
      }

      public virtual void cleanup( )
      {
      }

      // A main procedure hands its error code on as the process's exit code; the caller's process goes on.
      protected void ExitApp( )
      {
         if ( IsMain )
            Environment.ExitCode = context.Gx_err;
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = CultureInfo.CurrentCulture;
         return state =>
         {
            CultureInfo.CurrentCulture = culture;
            callback(state);
         };
      }
   }
}
