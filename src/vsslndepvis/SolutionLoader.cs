/*
 * Builds the model in three calls that must run in order on one shared SolutionInfo. Load parses
 * the .sln and links nested entries to their folders. LoadProjects reads each project file through
 * the FullFilename that Load set, and CalcDependencies uses the References that LoadProjects
 * filled. Assemblies found in project files join Projects as ordinary entries.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace vsslndepvis
{
    /// <summary>
    /// Reads a .sln into a SolutionInfo, and its C# and VB project files into the properties,
    /// references, assemblies and files that the chart and the analyses use.
    /// </summary>
    static class SolutionLoader
    {
        /// <summary>
        /// Compared, ignoring case, with the captured project type; a match marks a solution
        /// folder, which then gets no FullFilename.
        /// </summary>
        const string SolutionFolderType = "2150E333-8FDC-42A3-9474-1A3956D46DE8";

        // Project("{type}") = "name", "path", "{id}"
        static readonly Regex rgProject = new Regex(@"^Project\(""\{([^}]*)\}""\)\s*=\s*""([^""]*)""\s*,\s*""([^""]*)""\s*,\s*""([^""]*)""");
        // {child} = {parent}
        static readonly Regex rgNested = new Regex(@"^\s*(\{[^}]*\})\s*=\s*(\{[^}]*\})");

        internal static SolutionInfo Load(string slnName)
        {
            var solutionInfo = new SolutionInfo(slnName);
            // Set only between GlobalSection(NestedProjects) and the next EndGlobalSection, so
            // lines of the same shape in other sections are not read as nesting.
            bool inNestedProjects = false;
            foreach (string line in Tools.GetAllLines(slnName))
            {
                // Groups are 1 type, 2 name, 3 path and 4 ID; the type is captured without its
                // braces and the ID with them, as Core's values show.
                Match m = rgProject.Match(line);
                if (m.Success)
                {
                    // Separators are made native, so Libs\Core\Core.csproj becomes
                    // Libs/Core/Core.csproj on Unix.
                    var pi = new ProjectInfo
                    {
                        ProjectType = m.Groups[1].Value,
                        Name = m.Groups[2].Value,
                        Filename = ToPlatformPath(m.Groups[3].Value),
                        ID = m.Groups[4].Value
                    };
                    if (pi.IsCsProject())
                        pi.ProjectInfoType = ProjectInfoType.CsProj;
                    else if (pi.IsVbProject())
                        pi.ProjectInfoType = ProjectInfoType.VbProj;
                    else if (string.Compare(pi.ProjectType, SolutionFolderType, true) == 0)
                        pi.ProjectInfoType = ProjectInfoType.SolutionFolder;

                    // Other paths are resolved against the .sln's folder, so Libs/Core/Core.csproj
                    // becomes a full path under that folder.
                    if (!pi.IsSolutionFolder() && !pi.Filename.StartsWith("http:"))
                        pi.FullFilename = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(slnName), pi.Filename));
                    solutionInfo.Projects.Add(pi);
                }
                else if (line.Trim().StartsWith("GlobalSection(NestedProjects)"))
                    inNestedProjects = true;
                else if (line.Trim() == "EndGlobalSection")
                    inNestedProjects = false;
                else if (inNestedProjects && (m = rgNested.Match(line)).Success)
                    solutionInfo.NestedProjects.Add(new NestedProjectInfo { ChildId = m.Groups[1].Value, ParentId = m.Groups[2].Value });
            }

            // Parents are linked only after every line is read; a child ID that matches no entry
            // is skipped, and an unknown parent ID leaves Parent null.
            foreach (NestedProjectInfo npi in solutionInfo.NestedProjects)
            {
                ProjectInfo child = FindById(solutionInfo, npi.ChildId);
                if (child != null)
                    child.Parent = FindById(solutionInfo, npi.ParentId);
            }
            return solutionInfo;
        }

        /// <summary>
        /// Reads the project file of every C# and VB project; one that is missing or broken is
        /// logged and skipped. Elements are matched by local name, with or without the MSBuild
        /// namespace.
        /// </summary>
        internal static void LoadProjects(SolutionInfo solutionInfo, LoadOptions options, DisplayProgress log)
        {
            // A second call ends with only its own assemblies and no old files, as the rerun test
            // shows, yet this method itself only adds assemblies and files.
            solutionInfo.PrepareAnalysis(options);
            // PrepareAnalysis keeps the references of the last run; they are all read again.
            solutionInfo.References.Clear();

            // ToList copies the selection first because the loop adds assembly entries to
            // Projects, and adding to a List while enumerating it throws.
            foreach (ProjectInfo pi in solutionInfo.Projects.Where(p => p.IsProject()).ToList())
            {
                XmlDocument doc = Tools.GetXmlDocument(pi.FullFilename);
                if (doc == null)
                {
                    log("Cannot read project file " + pi.FullFilename);
                    continue;
                }

                // Each property is the first such element anywhere in the file, whatever
                // PropertyGroup or Condition holds it; a property that is absent gives null.
                pi.OutputType = FirstText(doc, "OutputType");
                pi.AssemblyName = FirstText(doc, "AssemblyName");
                pi.RootNameSpace = FirstText(doc, "RootNamespace");
                pi.TargetFrameworkVersion = FirstText(doc, "TargetFrameworkVersion");
                pi.Platform = FirstText(doc, "Platform");
                // Unlike the properties, the IIS URL is read only at this fixed path below the
                // root; when it is absent, Url is null, as for Core.
                XmlNode url = doc.SelectSingleNode("/*/*[local-name()='ProjectExtensions']/*[local-name()='VisualStudio']/*[local-name()='FlavorProperties']/*[local-name()='WebProjectProperties']/*[local-name()='IISUrl']");
                pi.Url = url != null ? url.InnerText : null;

                foreach (XmlElement e in Elements(doc, "ProjectReference"))
                {
                    // Found by path: the guid is kept as written, right or wrong.
                    string filename = pi.GetFileName(ToPlatformPath(e.GetAttribute("Include")));
                    // Compared ignoring case; a path that no loaded entry has finds nothing, and
                    // the reference is dropped without a log.
                    ProjectInfo referred = solutionInfo.Projects.FirstOrDefault(p => string.Compare(p.FullFilename, filename, true) == 0);
                    if (referred != null)
                        solutionInfo.References.Add(new ProjectInfoReference { Referring = pi, Referred = referred, ReferredGuid = FirstText(e, "Project") });
                }

                foreach (XmlElement e in Elements(doc, "Reference"))
                {
                    string include = e.GetAttribute("Include");
                    string hintPath = FirstText(e, "HintPath");
                    // Reads as: skip a hint-path reference unless LoadAssemblies is set, and skip
                    // one without a hint path unless LoadGacAssemblies is set.
                    if (hintPath != null ? !options.LoadAssemblies : !options.LoadGacAssemblies)
                        continue;

                    // An assembly with a hint path is known by its full path, a GAC assembly by
                    // its name as written; each is loaded once for the whole solution.
                    string id = hintPath != null ? pi.GetFileName(ToPlatformPath(hintPath)) : include;
                    // A GAC id is the whole Include text, so one assembly written with and without
                    // version parts gives two entries; two different hint paths also give two
                    // entries.
                    ProjectInfo assembly = solutionInfo.Assemblies.FirstOrDefault(a => string.Compare(a.ID, id, true) == 0);
                    if (assembly == null)
                    {
                        // Name is the Include text up to its first comma, so any version, culture
                        // and key parts are dropped.
                        assembly = new ProjectInfo
                        {
                            ProjectInfoType = hintPath != null ? ProjectInfoType.Assembly : ProjectInfoType.GacAssembly,
                            Name = include.Split(',')[0],
                            Filename = id,
                            ID = id
                        };
                        solutionInfo.Projects.Add(assembly);
                        solutionInfo.Assemblies.Add(assembly);
                    }
                    // Added whether the entry is new or found: three projects naming System.Xml
                    // give three references to one entry.
                    solutionInfo.References.Add(new ProjectInfoReference { Referring = pi, Referred = assembly });
                }

                if (options.LoadFilesInProjects)
                {
                    // Files are added kind by kind, not in file order, so Web lists its .asmx.cs,
                    // then its .asmx, then Logo.resx.
                    foreach (string item in new string[] { "Compile", "Content", "None", "EmbeddedResource" })
                    {
                        foreach (XmlElement e in Elements(doc, item))
                        {
                            if (e.HasAttribute("Include"))
                                pi.Files.Add(ToPlatformPath(e.GetAttribute("Include")));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculates levels and graphs of the selected projects from the references between them.
        /// </summary>
        internal static void CalcDependencies(SolutionInfo solutionInfo, DisplayProgress display)
        {
            ProjectInfo[] projects = solutionInfo.SelectedProjects;
            // Only references with both ends selected go on; with Service unselected, Web ends at
            // level 0 in a graph of its own.
            var references = solutionInfo.References.Where(re => projects.Contains(re.Referring) && projects.Contains(re.Referred)).ToList();
            new LinkedListDependencyCalculator().CalcDependencies(projects, references, new DisplayOptions { Display = display });
        }

        static ProjectInfo FindById(SolutionInfo solutionInfo, string id)
        {
            // IDs compare ignoring case, so Web's lower-case ID still matches its nesting entry;
            // when IDs repeat, the first match wins.
            return solutionInfo.Projects.FirstOrDefault(pi => string.Compare(pi.ID, id, true) == 0);
        }

        static string ToPlatformPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        static XmlNodeList Elements(XmlNode node, string localName)
        {
            return node.SelectNodes(".//*[local-name()='" + localName + "']");
        }

        static string FirstText(XmlNode node, string localName)
        {
            XmlNode n = node.SelectSingleNode(".//*[local-name()='" + localName + "']");
            return n != null ? n.InnerText : null;
        }
    }
}
