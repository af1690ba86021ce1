/*
 * Writes one row per selected entry that IsProject accepts, in name order: the entry's name, then
 * how many projects it references, then how many projects reference it.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListModuleCouplingAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Referenced Projects", "Referencing Projects" });

            // Counts the project references each way; assembly references are not counted.
            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsProject()).OrderBy(p => p.Name))
            {
                // In the sample, Util references Core and is referenced by Core and Service, so
                // its row is Util, 1, 2.
                collector.AddAnalysis(new string[] {
                    pi.Name,
                    solutionInfo.GetReferencedProjects(pi).Count().ToString(),
                    solutionInfo.GetReferencingProjects(pi).Count().ToString()
                });
            }
        }
    }
}
