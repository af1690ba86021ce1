/*
 * Drives the tool from its window: opening a solution loads it, fills the project tree and prints
 * its summary, and Analyze loads the checked projects with the options from the check boxes,
 * calculates dependencies and draws the chart. Run creates the analyzer picked in the drop-down,
 * which writes its headers, rows, help text and log lines back through the IAnalysisCollector
 * methods at the end. Every handler works on the one loaded SolutionInfo, and SetState keeps its
 * state, the chart and the buttons in step.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace vsslndepvis
{
    /// <summary>
    /// The main window: the solution tree, the info pane, the dependency chart and the analyses,
    /// whose rows it collects.
    /// </summary>
    public partial class FormMain : Form, IAnalysisCollector
    {
        /// <summary>
        /// Stays null until OpenSolution runs; the Analyze and Run buttons start disabled and are
        /// first enabled by SetState inside OpenSolution, so they cannot reach a null solution.
        /// </summary>
        SolutionInfo solutionInfo;
        /// <summary>
        /// Kept for the form's whole life, so a second click on a column header sees the column and
        /// order the first click left.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();

        public FormMain()
        {
            InitializeComponent();
            Tools.SetFont(this);
            dependencyChart.Reset();

            // Adds one entry for each enum value, in the order Enum.GetValues returns them, each
            // carrying the file needs from GetIncludeFiles; selecting index 0 assumes the enum has
            // at least one value.
            foreach (AnalysisOptionEnum value in Enum.GetValues(typeof(AnalysisOptionEnum)))
            {
                ddlAnalysisOption.Items.Add(new AnalysisOption { Value = value, Files = GetIncludeFiles(value) });
            }
            ddlAnalysisOption.SelectedIndex = 0;
        }

        internal static IncludeFiles GetIncludeFiles(AnalysisOptionEnum value)
        {
            // Values without a case here, such as ListWebUrls or ListModuleCoupling, need no files
            // and fall to None.
            switch (value)
            {
                case AnalysisOptionEnum.ListWebServiceUrls:
                    return IncludeFiles.ForAsmx;
                case AnalysisOptionEnum.ListProjectNamespaces:
                case AnalysisOptionEnum.ListAssemblyAttributes:
                case AnalysisOptionEnum.ListFiles:
                case AnalysisOptionEnum.ListProjectFiles:
                case AnalysisOptionEnum.ListDuplicateProjectFiles:
                    return IncludeFiles.Required;
                case AnalysisOptionEnum.ListDirectories:
                case AnalysisOptionEnum.ListProjectDirectories:
                    return IncludeFiles.MoreDetailed;
                case AnalysisOptionEnum.ListReferencedAssemblies:
                case AnalysisOptionEnum.ListMissingReferencedAssemblies:
                case AnalysisOptionEnum.ListDuplicateAssemblies:
                    return IncludeFiles.Assemblies;
                default:
                    return IncludeFiles.None;
            }
        }

        internal static ISolutionAnalyzer CreateAnalyzer(AnalysisOptionEnum value)
        {
            // Every value without its own case, ListDuplicateAssemblies included, falls to the
            // default, so a new enum value needs a case here or it silently runs the
            // duplicate-assemblies analyzer.
            switch (value)
            {
                case AnalysisOptionEnum.ListProjectNamespaces: return new ListProjectNamespacesAnalyzer();
                case AnalysisOptionEnum.ListWebUrls: return new ListWebUrlsAnalyzer();
                case AnalysisOptionEnum.ListWebServiceUrls: return new ListWebServiceUrlsAnalyzer();
                case AnalysisOptionEnum.ListProjectsProperties: return new ListProjectsPropertiesAnalyzer();
                case AnalysisOptionEnum.ListModuleCoupling: return new ListModuleCouplingAnalyzer();
                case AnalysisOptionEnum.ListDirectories: return new ListDirectoriesAnalyzer();
                case AnalysisOptionEnum.ListProjectDirectories: return new ListProjectDirectoriesAnalyzer();
                case AnalysisOptionEnum.ListAssemblyAttributes: return new ListAssemblyAttributesAnalyzer();
                case AnalysisOptionEnum.ListFiles: return new ListFilesAnalyzer();
                case AnalysisOptionEnum.ListProjectFiles: return new ListProjectFilesAnalyzer();
                case AnalysisOptionEnum.ListDuplicateProjectFiles: return new ListDuplicateProjectFilesAnalyzer();
                case AnalysisOptionEnum.ListInvalidProjectReferenceGuids: return new ListInvalidProjectReferenceGuidsAnalyzer();
                case AnalysisOptionEnum.ListReferencedAssemblies: return new ListReferencedAssembliesAnalyzer();
                case AnalysisOptionEnum.ListMissingReferencedAssemblies: return new ListMissingReferencedAssembliesAnalyzer();
                case AnalysisOptionEnum.ListUnsupportedProjects: return new ListUnsupportedProjectsAnalyzer();
                default: return new ListDuplicateAssembliesAnalyzer();
            }
        }

        private void btnOpenSolution_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                OpenSolution(openFileDialog1.FileName);
        }

        internal void OpenSolution(string filename)
        {
            // The path is made absolute before loading; the chart is reset and the old analysis
            // cleared so no output of a previously opened solution stays on screen.
            solutionInfo = SolutionLoader.Load(Path.GetFullPath(filename));
            dependencyChart.Reset();
            tvProjects.AddSolutionInfo(solutionInfo);
            edItemAnalysis.Clear();
            solutionInfo.DisplayInfo(new PrettyPrinter(edItemAnalysis), true);
            ClearAnalysis();
            SetState(SlnState.Loaded);
            lblStatus.Text = solutionInfo.SlnName;
        }

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            Analyze();
        }

        internal void Analyze()
        {
            // Busy disables both buttons; the state then moves to Analyzed after loading and
            // Calculated after dependencies, and each SetState also tells the chart.
            SetState(SlnState.Busy);
            // Runs before LoadProjects so the load sees the tree's current selection; Log is
            // passed so load messages land in the analysis log box.
            tvProjects.LoadSelection();
            var options = new LoadOptions
            {
                LoadAssemblies = chkIncludeAssemblies.Checked,
                LoadGacAssemblies = chkIncludeGacAssemblies.Checked,
                LoadFilesInProjects = chkIncludeFiles.Checked
            };
            SolutionLoader.LoadProjects(solutionInfo, options, Log);
            tvProjects.DisplayAssemblies();
            SetState(SlnState.Analyzed);

            // Progress text goes straight to the status label and is replaced at the end by the
            // solution name and display mode, trimmed for when the mode text is empty.
            SolutionLoader.CalcDependencies(solutionInfo, s => lblStatus.Text = s);
            // The chart enables its folder options in GenerateAndLoadImage, after EnableButtons.
            SetState(SlnState.Calculated);
            tabMain.SelectedTab = tpChart;
            dependencyChart.GenerateAndLoadImage(solutionInfo);
            lblStatus.Text = (solutionInfo.SlnName + " " + options.GetDisplayMode()).Trim();
        }

        void SetState(SlnState state)
        {
            // Requires a loaded solution; the state is stored on it before the chart and buttons
            // are updated.
            solutionInfo.SlnState = state;
            dependencyChart.EnableButtons(state);
            btnAnalyze.Enabled = state != SlnState.Busy;
            btnRunAnalysis.Enabled = state != SlnState.Busy;
        }

        private void tvProjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            edItemAnalysis.Clear();
            var printer = new PrettyPrinter(edItemAnalysis);
            ProjectInfo pi = tvProjects.GetProjectInfo(e.Node);
            // A project node wins; a solution node is tried only when there is no project, and any
            // other node leaves the pane empty.
            if (pi != null)
            {
                pi.DisplayInfo(printer, solutionInfo, true);
                return;
            }
            SolutionInfo si = tvProjects.GetSolutionInfo(e.Node);
            if (si != null)
                si.DisplayInfo(printer, true);
        }

        private void btnRunAnalysis_Click(object sender, EventArgs e)
        {
            RunAnalysis();
        }

        internal void RunAnalysis()
        {
            // The selection is read and old rows and columns cleared before the analyzer runs,
            // because SetAnalysisHeaders only appends columns.
            tvProjects.LoadSelection();
            ClearAnalysis();
            var option = (AnalysisOption)ddlAnalysisOption.SelectedItem;
            CreateAnalyzer(option.Value).Execute(solutionInfo, this);
        }

        void ClearAnalysis()
        {
            // The sorter is attached again by a click on a column header; the new rows may have
            // fewer columns than the one it sorted by.
            lvAnalysis.ListViewItemSorter = null;
            lvwColumnSorter.Order = SortOrder.None;
            lvAnalysis.Items.Clear();
            lvAnalysis.Columns.Clear();
            lblHelpText.Text = "";
            edLog.Clear();
        }

        private void lvAnalysis_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the column already sorted ascending makes it descending; any other click
            // sorts the clicked column ascending. Clicks on column 1, 1, 1 give ascending,
            // descending, ascending, and after ClearAnalysis sets Order to None the first click is
            // always ascending.
            if (e.Column == lvwColumnSorter.SortColumn && lvwColumnSorter.Order == SortOrder.Ascending)
            {
                lvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Reattached here because ClearAnalysis detaches it.
            lvAnalysis.ListViewItemSorter = lvwColumnSorter;
            lvAnalysis.Sort();
        }

        public void SetAnalysisHeaders(params string[] headers)
        {
            // Each header becomes a 200-pixel column added after any already present.
            foreach (string header in headers)
                lvAnalysis.Columns.Add(header, 200);
        }

        public void AddAnalysis(params string[] data)
        {
            // The first value becomes the item text in the first column and the rest its subitems.
            lvAnalysis.Items.Add(new ListViewItem(data));
        }

        public void Log(string s)
        {
            edLog.AppendLine(s);
        }

        public void SetHelpText(string s)
        {
            lblHelpText.Text = s;
        }
    }
}
