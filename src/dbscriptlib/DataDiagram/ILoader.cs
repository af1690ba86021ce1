namespace dbscriptlib.DataDiagram
{
   using System.Linq;

   /// <summary>
   /// Loads from some datasource into the grph collection
   /// </summary>
   interface ILoader
   {
      /// <summary>
      /// Fills the graph collection that the diagrammers draw.
      /// </summary>
      void LoadData(GraphCollection gc);
      string GetCaption();
   }
}
