/*
 * Lists selected projects in name order with their output type, assembly name, root namespace,
 * target framework version and platform.
 */
using System;
using System.Linq;

namespace vsslndepvis
{
    class ListProjectsPropertiesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders (new string[] { "Project", "Output Type", "Assembly Name", "Root Namespace", "Target Framework Version", "Platform" });

            foreach (ProjectInfo p in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                // Projects with all five values null or empty are left out; a listed row may still
                // hold empty cells.
                if (!string.IsNullOrEmpty(p.OutputType) || !string.IsNullOrEmpty(p.AssemblyName) || !string.IsNullOrEmpty(p.RootNameSpace) || !string.IsNullOrEmpty(p.TargetFrameworkVersion) || !string.IsNullOrEmpty(p.Platform))
                {
                    collector.AddAnalysis(new string[] { p.Name, p.OutputType, p.AssemblyName, p.RootNameSpace, p.TargetFrameworkVersion, p.Platform });
                }
            }
        }
    }
}
