/*
 * Models one node of a solution dependency graph: a project, solution folder or assembly, told
 * apart by ProjectInfoType. Its parent chain gives folder-qualified names, and FullFilename
 * anchors relative file paths. DisplayInfo asks SolutionInfo for four reference lists and writes
 * them as headed, sorted sections through an IPrettyPrinter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace vsslndepvis {
    public class ProjectInfo {
        public ProjectInfoType ProjectInfoType { get; set; }
        public string ProjectType { get; set; }
        public string Name { get; set; }
        public string Filename { get; set; }
        public string ID { get; set; }
        public int Level { get; set; }
        public int Graph { get; set; }
        public bool Selected { get; set; }
        public ProjectInfo Parent { get; set; }
        public string Url { get; set; }

        public string OutputType  { get; set; }
        public string AssemblyName { get; set; }
        public string RootNameSpace { get ; set; }
        public string TargetFrameworkVersion { get; set; }

        public string Platform { get; set; }

        private List<string> files;
        public string FullFilename { get; set; }

        /// <summary>
        /// The list is created on first read, so callers can add to it without a null check.
        /// HasFiles reads the field directly, so checking it never creates the list.
        /// </summary>
        public List<string> Files {
            get {
                if (files == null)
                    files = new List<string>();
                return files;
            }
        }
 
        public bool HasFiles {
            get {
                return files != null && files.Count > 0;
            }
        }

        public ProjectInfo() {}

        /// <summary>
        /// Copies only the identity, graph and selection fields. Url, the build properties,
        /// Platform and FullFilename stay null, and the copy starts with no files. Parent is the
        /// same object as the original's parent.
        /// </summary>
        public ProjectInfo( ProjectInfo org) {
            ProjectInfoType = org.ProjectInfoType;
            ProjectType = org.ProjectType;
            Name = org.Name;
            Filename = org.Filename;
            ID = org.ID;
            Level = org.Level;
            Graph = org.Graph;
            Selected = org.Selected;
            Parent = org.Parent;
        }

        /// <summary>
        /// Filename must not be null. URL filenames starting with "http:" are never C# projects.
        /// The extension test is case-sensitive, so ".CSPROJ" does not match.
        /// </summary>
        public bool IsCsProject()  {

            if (Filename.StartsWith("http:"))
                return false;
            return Filename.EndsWith(".csproj");
        }

        public bool IsVbProject() {
            if (Filename.StartsWith("http:"))
                return false;
            return Filename.EndsWith(".vbproj");
        }

        /// <summary>
        /// Decides by ProjectInfoType, not by the file extension that IsCsProject and IsVbProject
        /// test.
        /// </summary>
        public bool IsProject() {
            return ProjectInfoType == ProjectInfoType.CsProj || ProjectInfoType == ProjectInfoType.VbProj;
        }

        public bool IsSolutionFolder() {
            return ProjectInfoType == ProjectInfoType.SolutionFolder;
        }

        public bool IsAssembly() {
            return ProjectInfoType == ProjectInfoType.Assembly || ProjectInfoType == ProjectInfoType.GacAssembly;
        }

        /// <summary>
        /// Recurses up the Parent chain. For example, "Core" inside folder "Lib" inside folder
        /// "Src" gives "Src/Lib/Core" when the flag is set, and plain "Core" when it is not.
        /// </summary>
        public string GetNameInSolution(bool useSolutionFolders) {
            if (!useSolutionFolders)
                return Name;

            if (Parent == null)
                return Name;
            else
                return Parent.GetNameInSolution(useSolutionFolders) + "/" + Name;
        }

        /// <summary>
        /// Resolves a project-relative path against the project file's directory. For example,
        /// FullFilename C:\a\b\x.csproj with "..\c\y.cs" gives C:\a\c\y.cs. Returns null when the
        /// project has no full path.
        /// </summary>
        public string GetFileName( string filename ) {
            if (string.IsNullOrEmpty(FullFilename))
                return null;
            return Path.GetFullPath(Path.Combine( Path.GetDirectoryName(FullFilename), filename));
        }


        /// <summary>
        /// Empties the list but keeps it. A project that never had files gets no list created.
        /// </summary>
        internal void Reset() {
            if (files !=null )
                files.Clear();
        }

        /// <summary>
        /// Prints a bold name and the filename, then up to four sections. The sections are
        /// referenced projects, referencing projects, referenced assemblies and referenced GAC
        /// assemblies. A section is printed only when it has entries.
        /// </summary>
        internal void DisplayInfo(IPrettyPrinter edItemAnalysis, SolutionInfo solutionInfo, bool useSlnPath) {
            edItemAnalysis.AppendBoldLine(GetNameInSolution(useSlnPath));
            edItemAnalysis.AppendLine(Filename);
            edItemAnalysis.AppendLine();

            bool hasRef = false;
            IEnumerable<string> items = null;

            items = solutionInfo.GetReferencedProjects(this).Select(pi => pi.GetNameInSolution(useSlnPath));
            // With no referenced projects the join yields "", so the section is skipped. Names are
            // sorted with the default string ordering.
            string txt = string.Join("\r\n", items.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(txt)) {
                edItemAnalysis.AppendBoldLine("Referenced Projects");
                // The extra line breaks around the list, plus AppendLine's own break, leave blank
                // lines before and after the entries.
                edItemAnalysis.AppendLine("\r\n" + txt + "\r\n");
                hasRef = true;
            }

            items = solutionInfo.GetReferencingProjects(this).Select(pi => pi.GetNameInSolution(useSlnPath));
            txt = string.Join("\r\n", items.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(txt)) {
                edItemAnalysis.AppendBoldLine("Referencing Projects");
                edItemAnalysis.AppendLine("\r\n" + txt + "\r\n");
                hasRef = true;
            }

            // Assemblies are listed by plain Name, because assemblies have no solution-folder
            // path.
            items = solutionInfo.GetReferencedAssemblies(this, ProjectInfoType.Assembly).Select(pi => pi.Name);
            txt = string.Join("\r\n", items.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(txt)) {
                edItemAnalysis.AppendBoldLine("Referenced Assemblies");
                edItemAnalysis.AppendLine("\r\n" + txt + "\r\n");
                hasRef = true;
            }

            items = solutionInfo.GetReferencedAssemblies(this, ProjectInfoType.GacAssembly).Select(pi => pi.Name);
            txt = string.Join("\r\n", items.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(txt)) {
                edItemAnalysis.AppendBoldLine("Referenced GAC Assemblies");
                edItemAnalysis.AppendLine("\r\n" + txt + "\r\n");
                hasRef = true;
            }

            // Shown only when all four sections were empty.
            if (!hasRef)
                edItemAnalysis.AppendLine("No references found");
        }

    }
}
