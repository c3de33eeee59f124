// Stand-in for the GeneXus runtime: the types of a cursor's parameters.
namespace GeneXus.Data
{
   public enum GXType
   {
      Int32,
      Int64,
      Char,
      VarChar
   }
}
