/*
 * Writes one row per file of each selected entry, in name order and then Files order; unlike the
 * folder lists, it does not filter with IsProject.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListProjectFilesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "File" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                foreach (string file in pi.Files)
                {
                    collector.AddAnalysis(new string[] { pi.Name, pi.GetFileName(file) });
                }
            }
        }
    }
}
