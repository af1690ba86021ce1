/*
 * Assigns each project a dependency level and a connected-graph number from the solution's
 * references, writing both onto the ProjectInfo objects. It first grows reference chains from
 * every project, one step per round, to find references that close a cycle back to a chain's
 * start. Those are left out while levels are computed bottom-up from projects with no remaining
 * outgoing reference. Projects are then grouped into undirected connected components, levels are
 * shifted to start at zero, and a project is raised to sit just below its lowest-level referrer
 * when the gap is larger.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    internal class LinkedListDependencyCalculator : IDependencyCalculator
    {
        public void CalcDependencies(IEnumerable<ProjectInfo> Projects, IEnumerable<ProjectInfoReference> References, DisplayOptions output)
        {
            // A missing output gets a do-nothing callback so the progress calls below need no null
            // checks.
            if (output == null)
            {
                output = new DisplayOptions
                {
                    Display = (string s) => { }
                };
            }
            // Hash gets sequential numbers 0, 1, 2 in the order References enumerates.
            int i = 0;
            foreach (ProjectInfoReference re in References)
            {
                re.Hash = i++;
            }
            // Level 0 means not yet assigned and Graph 0 means no component yet; the later loops
            // depend on both starting at zero.
            foreach (ProjectInfo pi in Projects)
            {
                pi.Level = 0;
                pi.Graph = 0;
            }
            List<ProjectInfoNode> Chains = new List<ProjectInfoNode>();
            // One single-step chain per reference: Root is the referring project, Current the
            // referred one.
            Chains.AddRange(References.Select(re => new ProjectInfoNode()
            {
                Root = re.Referring,
                Current = re.Referred,
                Reference = re
            }));
            // A project referring to itself is a cycle of length one, so its reference is recorded
            // as cycle-closing.
            Chains.Where(ci => object.ReferenceEquals(ci.Root, ci.Current)).ToList().ForEach(ci => ci.InCycle = true);
            var CycleRefs = new HashSet<ProjectInfoReference>();
            foreach (ProjectInfoNode cyc in Chains.Where(ci => ci.InCycle))
            {
                CycleRefs.Add(cyc.Reference);
            }
            int n = 1;
            bool anythingModified = true;
            var NewChains = Chains.Where(ci => !ci.InCycle);
            // Groups outgoing references by referring project so each round can extend a chain
            // from its Current project.
            var ReferencesLookup = new Dictionary<ProjectInfo, List<ProjectInfoReference>>();
            foreach (ProjectInfoReference re in References)
            {
                if (!ReferencesLookup.Keys.Any(piT => string.Compare(piT.ID, re.Referring.ID, true) == 0))
                {
                    ReferencesLookup.Add(re.Referring, new List<ProjectInfoReference>());
                }
                ReferencesLookup[re.Referring].Add(re);
            }
            // Each round extends every open chain by one reference, skipping references on the
            // chain's earlier links or already known to close a cycle. For example, with A->B and
            // B->A, round one extends the chain from A by B->A and the chain from B by A->B; both
            // reach their own root, so both references are recorded as cycle-closing.
            while (anythingModified)
            {
                output.Display("calculating dependency depth " + n);
                anythingModified = false;
                var nci = new List<ProjectInfoNode>();
                int findCnt = 0;
                int addCnt = 0;
                foreach (ProjectInfoNode cyc in NewChains)
                {
                    if (ReferencesLookup.Keys.Any(piT => string.Compare(piT.ID, cyc.Current.ID, true) == 0))
                    {
                        var x = ReferencesLookup[cyc.Current].Where(re => !cyc.Contains(re) && !CycleRefs.Contains(re)).Select(re => new ProjectInfoNode()
                        {
                            Root = cyc.Root,
                            Prev = cyc,
                            Current = re.Referred,
                            Reference = re
                        });
                        nci.AddRange(x);
                        addCnt += x.Count();
                    }
                    findCnt++;
                }
                nci.Where(ci => object.ReferenceEquals(ci.Root, ci.Current)).ToList().ForEach(ci => ci.InCycle = true);
                foreach (ProjectInfoNode cyc in nci.Where(ci => ci.InCycle))
                {
                    CycleRefs.Add(cyc.Reference);
                }
                // The loop ends once a round adds no chain node; chains that returned to their
                // root are not extended further.
                anythingModified = nci.Count() > 0;
                n++;
                NewChains = nci.Where(ci => !ci.InCycle);
            }
            // Levels are computed without cycle-closing references so projects on a cycle are not
            // left waiting on each other.
            var TmpReferences = References.Where(re => !CycleRefs.Contains(re)).ToList();
            // Projects with no remaining outgoing reference are the leaves and get level 1.
            foreach (ProjectInfo pj in Projects.Where(piT => TmpReferences.Count(re => object.ReferenceEquals(piT, re.Referring)) == 0))
            {
                pj.Level = 1;
            }
            anythingModified = true;
            output.Display("calculating dependency levels");
            // A project is levelled once all its referred projects have a level, at one more than
            // the highest of them: A->B and B->C give C 1, then B 2, then A 3. Projects whose
            // dependencies never get a level stay at 0.
            while (anythingModified)
            {
                anythingModified = false;
                foreach (ProjectInfo pi in Projects.Where(piT => piT.Level == 0))
                {
                    var gr = TmpReferences.Where(re => object.ReferenceEquals(re.Referring, pi));
                    int cnt = gr.Count();
                    if (gr.MinOrDefault(re => re.Referred.Level, 0) > 0)
                    {
                        pi.Level = gr.Max(re => re.Referred.Level) + 1;
                        anythingModified = true;
                    }
                }
            }
            int graph = 0;
            // Each pass seeds a new component with the highest-level unassigned project and
            // spreads its number along references in both directions until no neighbour is left;
            // this uses all references, cycle-closing ones included.
            while (Projects.Any(piT => piT.Graph == 0))
            {
                graph++;
                output.Display("calculating dependency graph " + graph);
                // The loop condition ensures an unassigned project exists, so FirstOrDefault
                // yields a project here.
                ProjectInfo pib = Projects.Where(piT => piT.Graph == 0).OrderByDescending(piT => piT.Level).FirstOrDefault();
                pib.Graph = graph;
                List<ProjectInfo> l = new List<ProjectInfo>() { pib };
                anythingModified = true;
                while (anythingModified)
                {
                    var l2 = new List<ProjectInfo>();
                    foreach (ProjectInfo pi in l)
                    {
                        l2.AddRange(References.Where(re => object.ReferenceEquals(re.Referred, pi) && re.Referring.Graph == 0).Select(re => re.Referring));
                        l2.AddRange(References.Where(re => object.ReferenceEquals(re.Referring, pi) && re.Referred.Graph == 0).Select(re => re.Referred));
                    }
                    anythingModified = l2.Count > 0;
                    foreach (ProjectInfo pi in l2)
                    {
                        pi.Graph = graph;
                    }
                    l = l2;
                }
            }
            // Shifts levels so leaves are 0; projects that never got a level become -1.
            foreach (ProjectInfo pi in Projects)
            {
                pi.Level -= 1;
            }
            // Single pass in Projects order: a project whose lowest-level referrer sits more than
            // one level above it moves to one below that referrer, e.g. a leaf at 0 referred only
            // by a project at 4 moves to 3. Raises made earlier in the pass are seen by later
            // projects.
            foreach (ProjectInfo pi in Projects)
            {
                ProjectInfoReference pir = References.Where(re => object.ReferenceEquals(re.Referred, pi)).OrderBy(re => re.Referring.Level).FirstOrDefault();
                if (pir != null)
                {
                    ProjectInfo pr = pir.Referring;
                    if (pr.Level > pi.Level + 1)
                    {
                        pi.Level = pr.Level - 1;
                    }
                }
            }
        }

        /// <summary>
        /// One link of a reference chain: Root is the project the chain started from, Current the
        /// project reached, Reference the edge that reached it, and Prev the link before.
        /// </summary>
        private class ProjectInfoNode
        {
            public ProjectInfoNode Prev;
            public ProjectInfo Root;
            public ProjectInfo Current;
            public ProjectInfoReference Reference;
            public bool InCycle;

            /// <summary>
            /// Walks only the earlier links via Prev, so this node's own Reference is not checked.
            /// </summary>
            public bool Contains(ProjectInfoReference pir)
            {
                for (ProjectInfoNode ci = Prev; ci != null; ci = ci.Prev)
                {
                    if (object.ReferenceEquals(ci.Reference, pir))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
