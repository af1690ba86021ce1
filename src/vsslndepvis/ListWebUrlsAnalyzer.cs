/*
 * Lists each selected project that has a non-empty URL, in name order, together with that URL.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListWebUrlsAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "URL" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                if (!string.IsNullOrEmpty(pi.Url))
                {
                    collector.AddAnalysis(new string[] { pi.Name, pi.Url });
                }
            }
        }

    }
}
