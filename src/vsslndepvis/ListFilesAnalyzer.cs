/*
 * Lists every file of the selected projects by its full name from GetFileName, sorted; Distinct
 * compares exactly, so paths differing only in case stay separate.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListFilesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "File" });

            // A file that belongs to several projects is listed once.
            foreach (string file in solutionInfo.SelectedProjects.SelectMany(pi => pi.Files.Select(pi.GetFileName)).Distinct().OrderBy(f => f))
            {
                collector.AddAnalysis(new string[] { file });
            }
        }
    }
}
