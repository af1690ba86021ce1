/*
 * Lists the web service addresses of each selected project in name order. For a project with a
 * URL, each .asmx code-behind file yields an address under that URL; separately, app.config, or
 * web.config when app.config is absent, is searched for service host base addresses.
 */
using System;
using System.Linq;

namespace vsslndepvis
{
    class ListWebServiceUrlsAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "URL" });

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                if (!string.IsNullOrEmpty(pi.Url))
                {
                    foreach (string file in pi.Files)
                    {
                        if (file.EndsWith(".asmx.cs") || file.EndsWith(".asmx.vb"))
                        {
                            // Drops the three-character code extension, turns backslashes into
                            // slashes and adds a slash after the URL if needed: URL site/app and
                            // file Svc\Api.asmx.cs give site/app/Svc/Api.asmx.
                            collector.AddAnalysis(new string[] { pi.Name, pi.Url + (pi.Url.EndsWith("/") ? "" : "/") + file.Substring(0, file.Length - 3).Replace("\\", "/") });
                        }
                    }
                }

                // search for host
                string fileName = pi.GetFileName("app.config");
                // An empty path for app.config skips the config search entirely, web.config
                // included.
                if (!string.IsNullOrEmpty(fileName))
                {
                    // web.config is tried only when the app.config path does not exist on disk.
                    if (!System.IO.File.Exists(fileName))
                    {
                        fileName = pi.GetFileName("web.config");
                    }
                    // Any failure reading the config is ignored, keeping rows already added for
                    // this project.
                    try
                    {
                        if (System.IO.File.Exists(fileName))
                        {
                            var doc = Tools.GetXmlDocument(fileName);
                            if (doc != null)
                            {
                                foreach (System.Xml.XmlNode n in doc.SelectNodes("/configuration/system.serviceModel/services/service/host/baseAddresses/add"))
                                {
                                    System.Xml.XmlAttribute ba = n.Attributes["baseAddress"];
                                    if (ba != null)
                                    {
                                        collector.AddAnalysis(new string[] { pi.Name, ba.Value });
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

    }
}
