/*
 * Fills a graph collection from the SolutionInfo given at construction: the inherited LoadTables
 * gets the selected projects and the folder flag, then LoadRelations gets the solution's
 * references, and the caption is the solution name.
 */
using dbscriptlib.DataDiagram;

namespace vsslndepvis
{
    class ProjectInfoLoader : DiagramLoader, ILoader
    {
        SolutionInfo solutionInfo;
        bool useSlnFolders;
        public ProjectInfoLoader(SolutionInfo solutionInfo, bool useSlnFolders) {
            this.solutionInfo = solutionInfo;
            this.useSlnFolders = useSlnFolders;
        }

        public void LoadData(GraphCollection gc) 
        {
            LoadTables(gc, solutionInfo.SelectedProjects, useSlnFolders);
            LoadRelations(gc, solutionInfo.References);
        }

        public string GetCaption()
        {
            return this.solutionInfo.SlnName;
        }
    }
}
