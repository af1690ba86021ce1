using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace vsslndepvis.Tests
{
    /// <summary>
    /// The sample solution under Samples/Sample, loaded and read as the main window does.
    /// </summary>
    static class Sample
    {
        internal static readonly string SlnName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", "Sample", "Sample.sln");

        internal static string PathOf(string relative)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SlnName), relative));
        }

        /// <summary>
        /// Loads the sample with every C# and VB project selected, as the tree checks them, and
        /// reads the project files with the given options.
        /// </summary>
        internal static SolutionInfo Analyze(bool assemblies = true, bool gacAssemblies = true, bool files = true)
        {
            SolutionInfo sln = SolutionLoader.Load(SlnName);
            foreach (ProjectInfo pi in sln.Projects.Where(p => p.IsProject()))
                pi.Selected = true;
            var options = new LoadOptions { LoadAssemblies = assemblies, LoadGacAssemblies = gacAssemblies, LoadFilesInProjects = files };
            SolutionLoader.LoadProjects(sln, options, s => { });
            return sln;
        }

        internal static ProjectInfo Project(this SolutionInfo sln, string name)
        {
            return sln.Projects.Single(p => p.Name == name);
        }
    }

    /// <summary>
    /// Keeps an analysis' rows as "cell|cell" lines, with the sample's folder written as "~".
    /// </summary>
    class Collector : IAnalysisCollector
    {
        internal List<string> Rows = new List<string>();
        internal List<string> Logs = new List<string>();

        public void SetAnalysisHeaders(params string[] headers)
        {
        }

        public void AddAnalysis(params string[] data)
        {
            Rows.Add(string.Join("|", data).Replace(Sample.PathOf("."), "~"));
        }

        public void Log(string s)
        {
            Logs.Add(s);
        }

        public void SetHelpText(string s)
        {
        }
    }
}
