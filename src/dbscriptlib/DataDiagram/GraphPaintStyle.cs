/*
 * Names the two painting styles; Max follows them with value 2.
 */
namespace dbscriptlib.DataDiagram
{
   public enum GraphPaintStyle
   {
      TableNames = 0,
      BoxMatrix = 1,

      Max
   }
}
