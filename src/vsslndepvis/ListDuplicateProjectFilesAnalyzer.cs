/*
 * Finds files that more than one selected project includes, comparing the full names from
 * GetFileName, and lists them sorted by file with each project that includes them.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListDuplicateProjectFilesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "File", "Project" });

            var projectFiles = solutionInfo.SelectedProjects.OrderBy(p => p.Name)
                .SelectMany(pi => pi.Files.Select(file => new { File = pi.GetFileName(file), Project = pi }));

            // A file shared by two projects gives two rows, one for each project.
            foreach (var shared in projectFiles.GroupBy(pf => pf.File).OrderBy(g => g.Key))
            {
                // Distinct stops a project that lists the same file twice from counting as a
                // second owner.
                var projects = shared.Select(pf => pf.Project).Distinct().ToList();
                if (projects.Count > 1)
                {
                    foreach (ProjectInfo pi in projects)
                    {
                        collector.AddAnalysis(new string[] { shared.Key, pi.Name });
                    }
                }
            }
        }
    }
}
