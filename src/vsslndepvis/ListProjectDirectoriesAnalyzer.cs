/*
 * Writes one row for each folder that a selected project uses. Projects come in name order, and
 * each project's folders come in the order GetDirectories gives them; only entries that IsProject
 * accepts are listed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace vsslndepvis
{
    class ListProjectDirectoriesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Directory" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsProject()).OrderBy(p => p.Name))
            {
                foreach (string directory in GetDirectories(pi))
                {
                    collector.AddAnalysis(new string[] { pi.Name, directory });
                }
            }
        }

        /// <summary>
        /// The project's own folder first, then each other folder of its files, once.
        /// </summary>
        internal static IEnumerable<string> GetDirectories(ProjectInfo pi)
        {
            // Distinct compares the strings exactly, so folders that differ only in case stay
            // apart; Core yields its own folder, its Properties folder and ~/Shared.
            return new string[] { Path.GetDirectoryName(pi.FullFilename) }
                .Concat(pi.Files.Select(file => Path.GetDirectoryName(pi.GetFileName(file))))
                .Distinct();
        }
    }
}
