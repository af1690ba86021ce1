/*
 * Lists the selected assembly entries that cannot be found: an entry of type Assembly must exist
 * as a file, and any other assembly entry must resolve by name through LoadWithPartialName.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListMissingReferencedAssembliesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Assembly", "Path" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsAssembly()).OrderBy(p => p.Name))
            {
                if (pi.ProjectInfoType == ProjectInfoType.Assembly ? !System.IO.File.Exists(pi.Filename) : !IsInGac(pi.Filename))
                {
                    collector.AddAnalysis(new string[] { pi.Name, pi.Filename });
                }
            }
        }

        /// <summary>
        /// Project files mostly name GAC assemblies partially, such as "System.Xml", which only
        /// LoadWithPartialName resolves.
        /// </summary>
        static bool IsInGac(string name)
        {
            try
            {
#pragma warning disable 618
                // This loads the assembly into the running process; a null result or any exception
                // counts as missing.
                return System.Reflection.Assembly.LoadWithPartialName(name) != null;
#pragma warning restore 618
            }
            catch
            {
                return false;
            }
        }
    }
}
