using System.Linq;

namespace vsslndepvis
{
    class ListDuplicateAssembliesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Assembly", "Path" });

            var assemblies = solutionInfo.SelectedProjects.Where(p => p.IsAssembly()).OrderBy(p => p.Name).ToList();
            // An assembly is listed when another one of the same name comes from another file.
            foreach (ProjectInfo pi in assemblies.Where(a => assemblies.Any(o => string.Compare(o.Name, a.Name, true) == 0 && o.Filename != a.Filename)))
            {
                collector.AddAnalysis(new string[] { pi.Name, pi.Filename });
            }
        }
    }
}
