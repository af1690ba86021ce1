/*
 * Lists the selected entries that are referenced assemblies rather than projects, sorted by name,
 * with each file name.
 */
using System.Linq;
using System.Windows.Forms;

namespace vsslndepvis
{
    class ListReferencedAssembliesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Assembly", "Path" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsAssembly()).OrderBy(p => p.Name))
            {
                collector.AddAnalysis(new string[] { pi.Name, pi.Filename });
            }

        }

    }
}
