/*
 * Lists the assembly attributes declared in the C# or VB source files of the selected projects,
 * one row of project, attribute name and argument text for each matching line, projects sorted by
 * name. A file that cannot be read or throws is logged and skipped, and the scan goes on.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace vsslndepvis
{
    class ListAssemblyAttributesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Attribute", "Value" });

            // Group 1 is the attribute name, group 2 the text between the parentheses.
            Regex rgCs = new Regex(@"^\s*\[assembly:\s*([\w.]+)\((.*)\)\s*\]");
            // Both patterns need the attribute at the start of its line and with parentheses; for
            // [assembly: AssemblyTitle("App")] group 2 is "App" with its quotes.
            Regex rgVb = new Regex(@"^\s*<Assembly:\s*([\w.]+)\((.*)\)\s*>");

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                Regex rg = pi.IsCsProject() ? rgCs : pi.IsVbProject() ? rgVb : null;
                if (rg == null)
                    continue;
                // EndsWith is case-sensitive, so a file with an upper-case extension is not
                // scanned.
                string extension = pi.IsCsProject() ? ".cs" : ".vb";

                foreach (string file in pi.Files.Where(file => file.EndsWith(extension)))
                {
                    try
                    {
                        var lines = Tools.GetAllLines(pi.GetFileName(file));
                        if (lines == null)
                        {
                            collector.Log(String.Format("Error in {0}/{1}: cannot read the file", pi.Name, file));
                            continue;
                        }
                        foreach (string line in lines)
                        {
                            Match m = rg.Match(line);
                            if (m.Success)
                            {
                                collector.AddAnalysis(new string[] { pi.Name, m.Groups[1].Value, m.Groups[2].Value });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        collector.Log(String.Format("Error in {0}/{1}: {2}", pi.Name, file, ex.Message));
                    }
                }
            }
        }
    }
}
