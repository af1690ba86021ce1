/*
 * Lists non-assembly projects of the whole solution, not only the selection, whose project type
 * GUID no package read from the registry declares.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    class ListUnsupportedProjectsAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            RegistryHelper.RegProductInfo[] products = RegistryHelper.GetPackages();

            // Lowercases each declared GUID and drops its first and last characters, so "{AB}"
            // becomes "ab", to compare with the lowercased project type.
            List<string> projecttypeguids = products.SelectMany(p => p.Projects.Where(pp => !string.IsNullOrEmpty(pp.ProjectTypeGuid)).Select(pp => pp.ProjectTypeGuid.ToLower()).Select(pp => pp.Substring(1, pp.Length - 2))).ToList();

            collector.SetAnalysisHeaders(new string[] { "Project", "Path" });
            foreach (ProjectInfo pi in solutionInfo.Projects.Where(p => !p.IsAssembly()).Where(p => !projecttypeguids.Contains(p.ProjectType.ToLower())).OrderBy(p => p.Name))
            {
                collector.AddAnalysis(new string[] { pi.Name, pi.Filename });
            }
        }

    }
}
