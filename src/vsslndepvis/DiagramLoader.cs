using System.Collections.Generic;
using dbscriptlib.DataDiagram;

namespace vsslndepvis
{
    /// <summary>
    /// Turns projects into diagram tables and their references into relations.
    /// </summary>
    abstract class DiagramLoader
    {
        /// <summary>
        /// Each project becomes a table, keyed by its ID, in the graph its calculated Graph number
        /// names.
        /// </summary>
        protected void LoadTables(GraphCollection gc, IEnumerable<ProjectInfo> projects, bool useSlnFolders)
        {
            foreach (ProjectInfo pi in projects)
            {
                gc.GetGraph(pi.Graph).Tables.Add(new Table(pi.ID, pi.GetNameInSolution(useSlnFolders)) { Level = pi.Level });
            }
        }

        /// <summary>
        /// A reference becomes a relation of the graph that holds its referring table, and only
        /// when the referred table is in that graph too.
        /// </summary>
        protected void LoadRelations(GraphCollection gc, IEnumerable<ProjectInfoReference> references)
        {
            foreach (ProjectInfoReference re in references)
            {
                Graph gr = gc.GetGraphFromTable(re.Referring.ID);
                if (gr != null && gr.TableFromId(re.Referred.ID) != null)
                {
                    gr.Relations.Add(new Relation(re.Referring.ID, re.Referred.ID));
                }
            }
        }
    }
}
