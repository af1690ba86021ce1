/*
 * Lists, for each selected C# or Visual Basic project in name order, the distinct namespaces
 * declared in its source files. Each file is read line by line, lines containing the keyword are
 * matched against a language-specific pattern, and names keep their first-seen order. Files that
 * cannot be read are skipped, and an exception while handling one file is logged before moving on
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    class ListProjectNamespacesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Namespace" });

            // Matches a line holding only a namespace declaration, optionally followed by an
            // opening brace, and captures the name: "namespace A.B {" yields A.B, while a line
            // with code after the brace does not match.
            System.Text.RegularExpressions.Regex rgCsNamespace = new System.Text.RegularExpressions.Regex(@"^\s*namespace\s+([^\s]+)\s*(\{\s*)?$");
            // The Visual Basic form must have nothing after the name on the line.
            System.Text.RegularExpressions.Regex rgVbNamespace = new System.Text.RegularExpressions.Regex(@"^\s*Namespace\s+([^\s]+)\s*$");

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                bool isValid = false;
                System.Text.RegularExpressions.Regex rg = null;
                string extension = "";
                string nsp = "";
                // Projects in any other language are skipped and produce no rows.
                if (pi.IsCsProject())
                {
                    rg = rgCsNamespace;
                    isValid = true;
                    extension = ".cs";
                    nsp = "namespace";
                }
                else if (pi.IsVbProject())
                {
                    rg = rgVbNamespace;
                    isValid = true;
                    extension = ".vb";
                    nsp = "Namespace";
                }
                if (isValid)
                {
                    List<string> lines = new List<string>();
                    // EndsWith here is case-sensitive, so only files with the lowercase extension
                    // are read.
                    foreach (string file in pi.Files.Where(file => file.EndsWith(extension)))
                    {
                        try
                        {
                            string fileName = pi.GetFileName(file);
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                var fileLines = Tools.GetAllLines(fileName);
                                if (fileLines != null)
                                {
                                    // A cheap substring test before the regex; it is
                                    // case-sensitive, matching each language's keyword spelling.
                                    foreach (string line in fileLines.Where(line => line.Contains(nsp)))
                                    {
                                        System.Text.RegularExpressions.Match m = rg.Match(line);
                                        if (m.Success)
                                        {
                                            string txt = m.Groups[1].Captures[0].Value;
                                            // Keeps each name once per project, in the order first
                                            // found.
                                            if (!lines.Contains(txt))
                                            {
                                                lines.Add(txt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logging and continuing lets the project's remaining files still be
                            // scanned.
                            collector.Log(String.Format("Error in {0}/{1}: {2}", pi.Name, file, ex.Message));
                        }
                    }
                    foreach (string line in lines)
                    {
                        collector.AddAnalysis(new string[] {
                            pi.Name,
                            line
                        });
                    }
                }
            }
        }
    }
}
