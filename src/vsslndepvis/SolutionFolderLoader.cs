using System.Collections.Generic;
using dbscriptlib.DataDiagram;
using System.Linq;

namespace vsslndepvis
{
    /// <summary>
    /// Builds a diagram whose nodes are solution folders rather than projects, with an edge
    /// wherever a project in one folder references a project in another.
    /// </summary>
    class SolutionFolderLoader : DiagramLoader, ILoader
    {
        SolutionInfo solutionInfo;
        bool useSlnFolders;

        public SolutionFolderLoader(SolutionInfo solutionInfo, bool useSlnFolders) {
            this.solutionInfo = solutionInfo;
            this.useSlnFolders = useSlnFolders;
        }
        public void LoadData(GraphCollection gc)
        {
            // In this method, the referencing projects SOLUTION FOLDER itself is added to the dependency tree
            // (as a ProjectInfo object).

            List<ProjectInfo> solFolders = new List<ProjectInfo>();
            // collect each solution folder that contains at least one selected project.
            foreach (var slnpi in solutionInfo.Projects.Where(pi => pi.ProjectInfoType == ProjectInfoType.SolutionFolder))
            {
                // A folder is kept only if one of its direct children is selected; projects nested
                // deeper count only for their own parent folder.
                if (solutionInfo.Projects.Any(pi => pi.Parent == slnpi && pi.Selected)) 
                {
                    solFolders.Add(slnpi);
                }
            }

            // Without a folder that holds a selected project there is nothing to draw, so the
            // diagram is left unchanged.
            if (solFolders.Count == 0) return;

            // calculate references between solution folders
            // References within the same solution folder are skipped, and each
            // folder-to-folder reference is added only once.

            List<ProjectInfoReference> sfReferences = new List<ProjectInfoReference>();

            foreach (var re in solutionInfo.References)
            {
                // Both ends need a parent folder; a reference involving a project at the solution
                // root, or between two projects in one folder, adds no edge.
                if (re.Referred.Parent != null && re.Referring.Parent != null && (re.Referred.Parent != re.Referring.Parent ))
                {
                    // Linear search keeps folder pairs unique, so three project references from
                    // folder A to folder B give one A-to-B edge. Direction matters: A-to-B and
                    // B-to-A are kept apart.
                    if(!sfReferences.Any(reP => reP.Referring == re.Referring.Parent && reP.Referred == re.Referred.Parent) )
                    {
                        sfReferences.Add(new ProjectInfoReference() { Referred = re.Referred.Parent, Referring = re.Referring.Parent});
                    }
                }
            }

            // Actually, we reuse the "project-project" references

            IDependencyCalculator dc = new LinkedListDependencyCalculator();
            // Runs on folders and folder references the same calculation used for projects, before
            // tables and relations are loaded from them.
            dc.CalcDependencies(solFolders, sfReferences, null);

            LoadTables(gc, solFolders, useSlnFolders);
            LoadRelations(gc, sfReferences);
        }

        public string GetCaption()
        {
            return this.solutionInfo.SlnName;
        }
    }
}
