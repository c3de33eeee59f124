// Stand-in for the GeneXus runtime: which database errors a statement lets pass.
using System;

namespace GeneXus.Data
{
   [Flags]
   public enum GxErrorMask
   {
      GX_NOMASK = 1,
      GX_MASKNOTFOUND = 4,
      GX_MASKLOOPLOCK = 32
   }
}
