/*
 * Drives the main window as a user would, with each test calling the steps in this order:
 * OpenSolution fills the project tree and info box, Analyze reads the projects and draws the
 * chart, and RunAnalysis fills the analysis list. Controls are reached by their names anywhere in
 * the window, and each window is disposed at the end of its using block.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using vsslndepvis.Controls;
using Xunit;

namespace vsslndepvis.Tests
{
    public class FormMainTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            // Find with true searches all nested controls; Single fails the test when a name is
            // missing or repeated.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void OpenSolution_ShowsFoldersWithTheirProjectsAndChecksCsAndVbProjects()
        {
            using (var form = new FormMain())
            {
                form.OpenSolution(Sample.SlnName);

                // There is one root node, titled with the full path of the .sln.
                TreeNode root = Find<SolutionInfoTreeView>(form, "tvProjects").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(Sample.SlnName, root.Text);
                Assert.Equal(new[] { "Apps", "Libs", "Native" }, Texts(root.Nodes));
                TreeNode libs = root.Nodes[1];
                Assert.Equal(new[] { "Core", "Util" }, Texts(libs.Nodes));
                // Core and Util, the C# and VB projects, are checked and blue; the Libs folder and
                // the Unknown-type Native entry are not checked.
                Assert.All(libs.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked && n.ForeColor == Color.Blue));
                Assert.False(libs.Checked || root.Nodes[2].Checked);
                RichTextBox info = Find<RichTextBox>(form, "edItemAnalysis");
                Assert.Contains("Projects (VB.Net)", info.Text);
                // Headings are bold, the lines below them are not.
                info.Select(info.Text.IndexOf("Projects (C#)"), 1);
                Assert.True(info.SelectionFont.Bold);
                info.Select(info.Text.IndexOf("Util.vbproj"), 1);
                Assert.False(info.SelectionFont.Bold);
            }
        }

        [Fact]
        public void Analyze_ShowsAssembliesReferencesAndAZoomableChart()
        {
            using (var form = new FormMain())
            {
                // Show creates the window's handles before anything is loaded.
                form.Show();
                form.OpenSolution(Sample.SlnName);
                Find<CheckBox>(form, "chkIncludeAssemblies").Checked = true;

                form.Analyze();

                var tree = Find<SolutionInfoTreeView>(form, "tvProjects");
                TreeNode root = tree.Nodes[0];
                // There are two Newtonsoft.Json entries: the same name from two different paths,
                // one under lib and one under packages.
                Assert.Equal(new[] { "Newtonsoft.Json", "Newtonsoft.Json" }, Texts(root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Referenced Assemblies").Nodes));
                // The first child of Libs is Core; its info lists Util among the referencing
                // projects and mentions Newtonsoft.Json.
                tree.SelectedNode = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Libs").Nodes[0];
                string info = Find<RichTextBox>(form, "edItemAnalysis").Text;
                Assert.Contains("Referencing Projects", info);
                Assert.Contains("Libs/Util", info);
                Assert.Contains("Newtonsoft.Json", info);

                var chart = Find<DependencyChart>(form, "dependencyChart");
                Assert.True(Find<Button>(chart, "btnMakeDia").Enabled);
                Assert.True(Find<CheckBox>(chart, "chkDispSlnFolders").Enabled);
                PictureBox picture = Find<PictureBox>(chart, "imgChart");
                Size size = picture.Image.Size;
                Assert.True(size.Width > 100);
                Find<RadioButton>(chart, "rbZoomFactor").Checked = true;
                ComboBox zoom = Find<ComboBox>(chart, "ddlZoomFactor");
                zoom.SelectedItem = zoom.Items.Cast<object>().Single(i => i.ToString() == "200%");
                // At 200% the picture box is twice the image's size in each direction, so a 300 by
                // 200 image gives 600 by 400.
                Assert.Equal(new Size(size.Width * 2, size.Height * 2), picture.Size);
            }
        }

        [Fact]
        public void RunAnalysis_FillsTheListAndHeaderClicksSortItBothWays()
        {
            using (var form = new FormMain())
            {
                form.Show();
                form.OpenSolution(Sample.SlnName);
                form.Analyze();
                Find<TabControl>(form, "tabMain").SelectedIndex = 2;
                ComboBox options = Find<ComboBox>(form, "ddlAnalysisOption");
                Assert.Equal(16, options.Items.Count);
                // The index is cast from the enum, so the sixteen items must follow the enum's
                // order.
                options.SelectedIndex = (int)AnalysisOptionEnum.ListModuleCoupling;

                form.RunAnalysis();

                ListView list = Find<ListView>(form, "lvAnalysis");
                Assert.Equal(new[] { "Project", "Referenced Projects", "Referencing Projects" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                // OnColumnClick is protected, so reflection calls it to act as a click on column
                // 2, Referencing Projects.
                MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                onColumnClick.Invoke(list, new object[] { new ColumnClickEventArgs(2) });
                // The first click sorts that column upward (0, 1, 1, 2), so Util comes last.
                Assert.Equal("Util", list.Items[3].Text);
                onColumnClick.Invoke(list, new object[] { new ColumnClickEventArgs(2) });
                // The second click reverses the order, putting Util first and Web last, with each
                // row's cells intact.
                Assert.Equal(new[] { "Util|1|2", "Web|1|0" }, new[] { 0, 3 }.Select(i => string.Join("|", list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            }
        }
    }
}
