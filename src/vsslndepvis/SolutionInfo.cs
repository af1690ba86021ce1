/*
 * Models one solution as lists of projects, nesting pairs, assemblies and directed references
 * between ProjectInfo entries. PrepareAnalysis stores the load options, drops assembly entries
 * from Projects, resets the rest and starts an empty Assemblies list. The query methods scan
 * References on demand, each matching one end of an edge against the given project and returning
 * the other ends sorted by name. DisplayInfo writes the solution name, then a headed, sorted file
 * list for each project or assembly type.
 */
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    /// <summary>
    /// Directed edge from Referring to Referred; GetHashCode returns the settable Hash, which is 0
    /// until assigned, while Equals keeps reference equality because it is not overridden.
    /// </summary>
    class Reference<T>
    {
        public T Referring { get; set; }
        public T Referred { get; set; }

        public int Hash { get; set; }

        public override int GetHashCode()
        {
            return Hash;
        }
    }

    class ProjectInfoReference : Reference<ProjectInfo>
    {
        public string ReferredGuid { get; set; }

        public ProjectInfoReference() {
        }
    }

    class NestedProjectInfo
    {
        public string ParentId { get; set; }
        public string ChildId { get; set; }
    }

    class SolutionInfo
    {
        //
        // structural properties
        //
        public SlnState SlnState { get; set; }
        public List<ProjectInfo> Projects { get; private set; }
        public List<NestedProjectInfo> NestedProjects { get; private set; }

        //
        // Dependency information
        //
        public List<ProjectInfoReference> References { get; private set; }

        public ProjectInfo[] SelectedProjects
        {
            get
            {
                // && binds tighter than ||, so this reads (IsProject && Selected) || IsAssembly:
                // an unselected project is left out, while an assembly is included whether
                // selected or not.
                return this.Projects.Where(piT => piT.IsProject() && piT.Selected || piT.IsAssembly()).ToArray();
            }
        }

        public List<ProjectInfo> Assemblies { get; private set; }

        public string SlnName { get; private set; }

        /// <summary>
        /// Answers from the nesting pairs, not from project types, so it is true only once at least
        /// one pair has been recorded.
        /// </summary>
        public bool HasSolutionFolders
        {
            get
            {
                return NestedProjects.Count > 0;
            }
        }

        public SolutionInfo(string filename)
        {
            this.SlnName = filename;
            this.References = new List<ProjectInfoReference>();
            this.Projects = new List<ProjectInfo>();
            this.NestedProjects = new List<NestedProjectInfo>();
            this.Assemblies = new List<ProjectInfo>();
            this.SlnState = SlnState.None;
        }

        /// <summary>
        /// Stays null until PrepareAnalysis runs.
        /// </summary>
        public LoadOptions Options { get; private set; }

        public void PrepareAnalysis(LoadOptions options)
        {
            this.Options = options;
            // Both Assembly and GacAssembly entries are removed; References is not changed here.
            this.Projects.RemoveAll(pi => pi.ProjectInfoType == ProjectInfoType.Assembly || pi.ProjectInfoType == ProjectInfoType.GacAssembly);
            this.Projects.ForEach(pi => pi.Reset());
            this.Assemblies = new List<ProjectInfo>();
        }

        public IEnumerable<ProjectInfo> GetReferencedProjects(ProjectInfo project)
        {
            // Deferred query: it reads References when enumerated, keeps only C# and VB targets,
            // and yields a project once for each matching edge.
            return this.References
                    .Where(re => re.Referring == project && (re.Referred.ProjectInfoType == ProjectInfoType.CsProj || re.Referred.ProjectInfoType == ProjectInfoType.VbProj))
                    .Select(re => re.Referred)
                    .OrderBy(pi => pi.Name);
        }

        public IEnumerable<ProjectInfo> GetReferencedAssemblies(ProjectInfo project, ProjectInfoType pit)
        {
            // Same scan limited to one target type; for example, pit = GacAssembly returns only
            // the GAC entries the project refers to.
            return this.References
                .Where(re => re.Referring == project && re.Referred.ProjectInfoType == pit)
                .Select(re => re.Referred)
                .OrderBy(pi => pi.Name);
        }
        public IEnumerable<ProjectInfo> GetReferencingProjects(ProjectInfo project)
        {
            // Mirror of GetReferencedProjects: it matches on Referred and returns the C# and VB
            // referrers.
            return this.References
                    .Where(re => re.Referred == project && (re.Referring.ProjectInfoType == ProjectInfoType.CsProj || re.Referring.ProjectInfoType == ProjectInfoType.VbProj))
                    .Select(re => re.Referring)
                    .OrderBy(pi => pi.Name);
        }
        public void DisplayInfo(IPrettyPrinter edItemAnalysis, bool useSlnPath)
        {
            edItemAnalysis.AppendBoldLine(SlnName);
            edItemAnalysis.AppendLine();

            // The array order fixes the section order: C#, VB, assemblies, then GAC assemblies.
            ProjectInfoType[] filters = new ProjectInfoType[] { ProjectInfoType.CsProj, ProjectInfoType.VbProj, ProjectInfoType.Assembly, ProjectInfoType.GacAssembly };
            for (int i = 0; i < filters.Length; i++)
            {
                ProjectInfoType pit = filters[i];
                string s = "";
                // Projects are listed by FullFilename and assemblies by Filename, each group
                // sorted with the default string comparer.
                if (pit == ProjectInfoType.CsProj || pit == ProjectInfoType.VbProj)
                {
                    s = string.Join("\r\n", Projects.Where(pi => pi.ProjectInfoType == pit).Select(pi => pi.FullFilename).OrderBy(m => m).ToArray());
                }
                else
                {
                    s = string.Join("\r\n", Projects.Where(pi => pi.ProjectInfoType == pit).Select(pi => pi.Filename).OrderBy(m => m).ToArray());
                }
                // A type with no entries gets neither a heading nor a list.
                if (!string.IsNullOrEmpty(s))
                {
                    switch (pit)
                    {
                        case ProjectInfoType.CsProj:
                            edItemAnalysis.AppendBoldLine("Projects (C#)");
                            break;
                        case ProjectInfoType.VbProj:
                            edItemAnalysis.AppendBoldLine("Projects (VB.Net)");
                            break;
                        case ProjectInfoType.Assembly:
                            edItemAnalysis.AppendBoldLine("Referenced Assemblies");
                            break;
                        case ProjectInfoType.GacAssembly:
                            edItemAnalysis.AppendBoldLine("Referenced GAC Assemblies");
                            break;
                    }
                    // The extra CR-LF pairs frame the joined list, one before it and one after it.
                    edItemAnalysis.AppendLine("\r\n" + s + "\r\n");

                }
            }

        }
    }
}
