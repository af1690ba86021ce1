/*
 * Lists each directory that GetDirectories yields for the selected projects passing IsProject,
 * once and sorted; Distinct compares exactly, so names differing only in case both appear.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListDirectoriesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Directory" });

            foreach (string directory in solutionInfo.SelectedProjects.Where(p => p.IsProject()).SelectMany(ListProjectDirectoriesAnalyzer.GetDirectories).Distinct().OrderBy(d => d))
            {
                collector.AddAnalysis(new string[] { directory });
            }
        }
    }
}
