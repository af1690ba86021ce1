/*
 * Shows one solution as a tree whose root holds its projects, with nested projects moved under
 * their parents and an optional "Referenced Assemblies" group. Dictionaries map nodes back to
 * ProjectInfo and SolutionInfo objects, and lookups by node scan them linearly. Checking a node
 * cascades down to its descendants, while BeforeCheck refuses checks on assembly nodes.
 * AddSolutionInfo must run before DisplayAssemblies, which needs the stored solution and its root
 * node. LoadSelection copies the check marks into each ProjectInfo.Selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace vsslndepvis.Controls
{
    public class SolutionInfoTreeView : TreeView
    {
        private SolutionInfo solutionInfo;
        /// <summary>
        /// Holds both project nodes and, after DisplayAssemblies, assembly nodes, so selection and
        /// lookup cover both.
        /// </summary>
        private Dictionary<ProjectInfo, TreeNode> ProjectInfoNodes = new Dictionary<ProjectInfo, TreeNode>();
        private Dictionary<SolutionInfo, TreeNode> SolutionInfoNodes = new Dictionary<SolutionInfo, TreeNode>();
        /// <summary>
        /// One lazily created assembly group node per solution.
        /// </summary>
        private Dictionary<SolutionInfo, TreeNode> SolutionAssemblyNodes = new Dictionary<SolutionInfo, TreeNode>();
        /// <summary>
        /// Monitor locks are re-entrant on the same thread, so the nested AfterCheck events raised
        /// while CheckAll sets child nodes still enter this block.
        /// </summary>
        private object click = new object();
        /// <summary>
        /// When true, both handlers return at once, so programmatic check changes neither cascade
        /// nor get cancelled.
        /// </summary>
        public bool IgnoreTreeViewCheck;

        public SolutionInfoTreeView()
        {
            this.AfterCheck += new TreeViewEventHandler(this.tvProjects_AfterCheck);
            this.BeforeCheck += new TreeViewCancelEventHandler(this.tvProjects_BeforeCheck);
        }

        /// <summary>
        /// AddSolutionInfo
        /// </summary>
        /// <param name="solutionInfo">solutionInfo</param>
        internal void AddSolutionInfo(SolutionInfo solutionInfo)
        {
            // All maps are cleared together, so the view holds only one solution at a time.
            this.Nodes.Clear();
            ProjectInfoNodes.Clear();
            SolutionInfoNodes.Clear();
            SolutionAssemblyNodes.Clear();

            this.solutionInfo = solutionInfo;
            TreeNode tnSln = Nodes.Add(solutionInfo.SlnName);
            SolutionInfoNodes.Add(solutionInfo, tnSln);

            foreach (var item in solutionInfo.Projects.OrderBy(p => p.Name))
            {
                var newNode = tnSln.Nodes.Add(item.Name);
                ProjectInfoNodes.Add(item, newNode);

                // C# and VB projects start blue and checked; all other kinds start unchecked.
                if (item.ProjectInfoType == ProjectInfoType.CsProj
                  || item.ProjectInfoType == ProjectInfoType.VbProj)
                {
                    newNode.ForeColor = Color.Blue;
                    newNode.Checked = true;
                }
            }

            //Display NestedProjects
            var npxs = from npiT in solutionInfo.NestedProjects
                       select new
                       {
                           // IDs are compared case-insensitively, and an unmatched ID yields null.
                           piParent = solutionInfo.Projects.Where(pi => string.Compare(pi.ID, npiT.ParentId, true) == 0).FirstOrDefault(),
                           piChild = solutionInfo.Projects.Where(pi => string.Compare(pi.ID, npiT.ChildId, true) == 0).FirstOrDefault()
                       };

            // Pairs with a missing parent or child are dropped. Children are moved in name order,
            // so each parent's nested nodes come out sorted; for example, a project whose ParentId
            // names a solution folder moves from the root to under that folder.
            foreach (var item in npxs.Where(npiT => npiT.piParent != null && npiT.piChild != null).OrderBy(npiT => npiT.piChild.Name))
            {
                tnSln.Nodes.Remove(ProjectInfoNodes[item.piChild]);
                ProjectInfoNodes[item.piParent].Nodes.Add(ProjectInfoNodes[item.piChild]);
            }

            tnSln.ExpandAll();
            tnSln.EnsureVisible();
        }

        /// <summary>
        /// Assemblies in the map receive their check state as well.
        /// </summary>
        public void LoadSelection()
        {
            foreach (var item in ProjectInfoNodes)
            {
                item.Key.Selected = item.Value.Checked;
            }
        }

        /// <summary>
        /// GetProjectInfo - return the associated project info from the tree
        /// </summary>
        /// <param name="treeNode">prospective treenode</param>
        /// <returns>the associated project info</returns>
        public ProjectInfo GetProjectInfo(TreeNode treeNode)
        {
            // When no node matches, FirstOrDefault returns a default pair whose Key is null.
            return ProjectInfoNodes.Where(pin => pin.Value == treeNode).FirstOrDefault().Key;
        }

        /// <summary>
        /// GetSolutionInfo - return the associated solution info from the tree
        /// </summary>
        /// <param name="treeNode">prospective treenode</param>
        /// <returns>the associated solution info</returns>
        internal SolutionInfo GetSolutionInfo(System.Windows.Forms.TreeNode treeNode)
        {
            return SolutionInfoNodes.Where(sin => sin.Value == treeNode).FirstOrDefault().Key;
        }

        /// <summary>
        /// DisplayAssemblies - display assemblies into the tree
        /// </summary>
        public void DisplayAssemblies()
        {
            // Requires AddSolutionInfo first: a null solution makes ContainsKey throw, and an
            // unregistered one makes the SolutionInfoNodes indexer throw.
            SolutionInfo solutionInfo = this.solutionInfo;

            TreeNode tn = null;
            if (this.SolutionAssemblyNodes.ContainsKey(solutionInfo))
                tn = this.SolutionAssemblyNodes[solutionInfo];
            else
            {
                tn = new TreeNode("Referenced Assemblies");
                this.SolutionInfoNodes[solutionInfo].Nodes.Add(tn);
                this.SolutionAssemblyNodes.Add(solutionInfo, tn);
            }

            if (tn != null)
            {
                // Old assembly entries are removed from the map before their nodes are cleared, so
                // no stale node stays mapped.
                foreach (TreeNode ptn in tn.Nodes)
                {
                    ProjectInfo pi = this.GetProjectInfo(ptn);
                    this.ProjectInfoNodes.Remove(pi);
                }

                tn.Nodes.Clear();
                foreach (var a in solutionInfo.Assemblies.OrderBy(a => a.Name))
                {
                    TreeNode ptn = new TreeNode(a.Name);
                    tn.Nodes.Add(ptn);
                    ProjectInfoNodes.Add(a, ptn);
                }

                tn.ExpandAll();
            }
        }

        /// <summary>
        /// The group node and assembly nodes are disabled; the solution root, project nodes and
        /// unmapped nodes stay enabled. As a result, a cascade from a parent is cancelled on
        /// assembly children.
        /// </summary>
        public bool IsNodeEnabled(TreeNode tn)
        {
            if (this.SolutionAssemblyNodes.Any(san => san.Value == tn))
                return false;

            ProjectInfo pi = GetProjectInfo(tn);
            if (pi != null && pi.IsAssembly())
                return false;

            return true;
        }

        /// <summary>
        /// Returns the Filename of every checked mapped node, in dictionary enumeration order.
        /// </summary>
        public List<string> GetSelectedProjects()
        {
            var selectedProjects = new List<string>();

            foreach (var s in ProjectInfoNodes)
            {
                if (s.Value.Checked)
                    selectedProjects.Add(s.Key.Filename);
            }

            return selectedProjects;
        }

        /// <summary>
        /// Nodes whose Filename is not in the list are unchecked. Unless IgnoreTreeViewCheck is
        /// set, each assignment also cascades to descendants, so the final state can depend on
        /// enumeration order.
        /// </summary>
        public void SetSelectedProjects(List<string> projects)
        {
            foreach (var s in ProjectInfoNodes)
                s.Value.Checked = projects.Contains(s.Key.Filename);
        }

        void tvProjects_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.IgnoreTreeViewCheck)
                return;

            lock (this.click)
            {
                // BeginUpdate and EndUpdate suppress redraws while the subtree changes.
                this.BeginUpdate();
                this.CheckAll(e.Node, e.Node.Checked);
                this.EndUpdate();
            }
        }

        void tvProjects_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (this.IgnoreTreeViewCheck)
                return;

            // Cancelling here keeps the node's previous check state.
            e.Cancel = !IsNodeEnabled(e.Node);
        }

        /// <summary>
        /// Depth-first; each assignment also raises BeforeCheck and AfterCheck for the child.
        /// </summary>
        private void CheckAll(TreeNode node, bool Checked)
        {
            //set all of the childnodes of the treenode to the same check value 
            foreach (TreeNode n in node.Nodes)
            {
                n.Checked = Checked;

                //if any of the childnodes have childs of their own, then use recursion to set those childnodes to the same check value also 
                if (n.Nodes.Count > 0)
                    CheckAll(n, Checked);
            }

        }
    }
}
