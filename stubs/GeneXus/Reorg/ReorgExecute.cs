// Stand-in for the GeneXus runtime: runs a reorganization's registered blocks, by method name and in id order,
// committing after each; the first block that fails stops the run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GeneXus.Reorg
{
   public class ReorgExecute
   {
      GXReorganization reorganization;
      SortedDictionary<int, string> blocks = new SortedDictionary<int, string>();

      public ReorgExecute( GXReorganization reorganization )
      {
         this.reorganization = reorganization;
      }

      public void RegisterBlockForSubmit( int id, string method, Object[] args )
      {
         blocks[id] = method;
      }

      // The stand-in always runs the blocks one after another on the calling thread.
      public void SetOnlyOneThread( )
      {
      }

      public void SubmitAll( )
      {
         foreach ( KeyValuePair<int, string> block in blocks )
         {
            reorganization.AddMsg(reorganization.GetMsg(block.Key), null);
            try
            {
               reorganization.GetType().GetMethod(block.Value).Invoke(reorganization, null);
            }
            catch ( TargetInvocationException e )
            {
               reorganization.SetCheckError(e.InnerException.Message);
               return;
            }
            reorganization.cleanup();
         }
      }
   }
}
