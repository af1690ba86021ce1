namespace vsslndepvis
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.paTop = new System.Windows.Forms.Panel();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.chkIncludeFiles = new System.Windows.Forms.CheckBox();
            this.chkIncludeGacAssemblies = new System.Windows.Forms.CheckBox();
            this.chkIncludeAssemblies = new System.Windows.Forms.CheckBox();
            this.btnOpenSolution = new System.Windows.Forms.Button();
            this.tvProjects = new vsslndepvis.Controls.SolutionInfoTreeView();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpInfo = new System.Windows.Forms.TabPage();
            this.edItemAnalysis = new System.Windows.Forms.RichTextBox();
            this.tpChart = new System.Windows.Forms.TabPage();
            this.dependencyChart = new vsslndepvis.Controls.DependencyChart();
            this.tpAnalysis = new System.Windows.Forms.TabPage();
            this.lvAnalysis = new System.Windows.Forms.ListView();
            this.edLog = new System.Windows.Forms.RichTextBox();
            this.paAnalysis = new System.Windows.Forms.Panel();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.btnRunAnalysis = new System.Windows.Forms.Button();
            this.ddlAnalysisOption = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.paTop.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpInfo.SuspendLayout();
            this.tpChart.SuspendLayout();
            this.tpAnalysis.SuspendLayout();
            this.paAnalysis.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // paTop
            // 
            this.paTop.Controls.Add(this.btnAnalyze);
            this.paTop.Controls.Add(this.chkIncludeFiles);
            this.paTop.Controls.Add(this.chkIncludeGacAssemblies);
            this.paTop.Controls.Add(this.chkIncludeAssemblies);
            this.paTop.Controls.Add(this.btnOpenSolution);
            this.paTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.paTop.Location = new System.Drawing.Point(0, 0);
            this.paTop.Name = "paTop";
            this.paTop.Size = new System.Drawing.Size(984, 34);
            this.paTop.TabIndex = 0;
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Enabled = false;
            this.btnAnalyze.Location = new System.Drawing.Point(560, 6);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(91, 23);
            this.btnAnalyze.TabIndex = 4;
            this.btnAnalyze.Text = "Analyze";
            this.btnAnalyze.UseVisualStyleBackColor = true;
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // chkIncludeFiles
            // 
            this.chkIncludeFiles.AutoSize = true;
            this.chkIncludeFiles.Location = new System.Drawing.Point(455, 10);
            this.chkIncludeFiles.Name = "chkIncludeFiles";
            this.chkIncludeFiles.Size = new System.Drawing.Size(86, 17);
            this.chkIncludeFiles.TabIndex = 3;
            this.chkIncludeFiles.Text = "Include Files";
            this.chkIncludeFiles.UseVisualStyleBackColor = true;
            // 
            // chkIncludeGacAssemblies
            // 
            this.chkIncludeGacAssemblies.AutoSize = true;
            this.chkIncludeGacAssemblies.Location = new System.Drawing.Point(290, 10);
            this.chkIncludeGacAssemblies.Name = "chkIncludeGacAssemblies";
            this.chkIncludeGacAssemblies.Size = new System.Drawing.Size(145, 17);
            this.chkIncludeGacAssemblies.TabIndex = 2;
            this.chkIncludeGacAssemblies.Text = "Include GAC Assemblies";
            this.chkIncludeGacAssemblies.UseVisualStyleBackColor = true;
            // 
            // chkIncludeAssemblies
            // 
            this.chkIncludeAssemblies.AutoSize = true;
            this.chkIncludeAssemblies.Location = new System.Drawing.Point(150, 10);
            this.chkIncludeAssemblies.Name = "chkIncludeAssemblies";
            this.chkIncludeAssemblies.Size = new System.Drawing.Size(118, 17);
            this.chkIncludeAssemblies.TabIndex = 1;
            this.chkIncludeAssemblies.Text = "Include Assemblies";
            this.chkIncludeAssemblies.UseVisualStyleBackColor = true;
            // 
            // btnOpenSolution
            // 
            this.btnOpenSolution.Location = new System.Drawing.Point(6, 6);
            this.btnOpenSolution.Name = "btnOpenSolution";
            this.btnOpenSolution.Size = new System.Drawing.Size(120, 23);
            this.btnOpenSolution.TabIndex = 0;
            this.btnOpenSolution.Text = "Open Solution...";
            this.btnOpenSolution.UseVisualStyleBackColor = true;
            this.btnOpenSolution.Click += new System.EventHandler(this.btnOpenSolution_Click);
            // 
            // tvProjects
            // 
            this.tvProjects.CheckBoxes = true;
            this.tvProjects.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvProjects.HideSelection = false;
            this.tvProjects.Location = new System.Drawing.Point(0, 34);
            this.tvProjects.Name = "tvProjects";
            this.tvProjects.Size = new System.Drawing.Size(300, 605);
            this.tvProjects.TabIndex = 1;
            this.tvProjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjects_AfterSelect);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpInfo);
            this.tabMain.Controls.Add(this.tpChart);
            this.tabMain.Controls.Add(this.tpAnalysis);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(300, 34);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(684, 605);
            this.tabMain.TabIndex = 2;
            // 
            // tpInfo
            // 
            this.tpInfo.Controls.Add(this.edItemAnalysis);
            this.tpInfo.Location = new System.Drawing.Point(4, 22);
            this.tpInfo.Name = "tpInfo";
            this.tpInfo.Size = new System.Drawing.Size(676, 579);
            this.tpInfo.TabIndex = 0;
            this.tpInfo.Text = "Info";
            this.tpInfo.UseVisualStyleBackColor = true;
            // 
            // edItemAnalysis
            // 
            this.edItemAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edItemAnalysis.Location = new System.Drawing.Point(0, 0);
            this.edItemAnalysis.Name = "edItemAnalysis";
            this.edItemAnalysis.ReadOnly = true;
            this.edItemAnalysis.Size = new System.Drawing.Size(676, 579);
            this.edItemAnalysis.TabIndex = 0;
            this.edItemAnalysis.Text = "";
            // 
            // tpChart
            // 
            this.tpChart.Controls.Add(this.dependencyChart);
            this.tpChart.Location = new System.Drawing.Point(4, 22);
            this.tpChart.Name = "tpChart";
            this.tpChart.Size = new System.Drawing.Size(676, 579);
            this.tpChart.TabIndex = 1;
            this.tpChart.Text = "Dependencies";
            this.tpChart.UseVisualStyleBackColor = true;
            // 
            // dependencyChart
            // 
            this.dependencyChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dependencyChart.Location = new System.Drawing.Point(0, 0);
            this.dependencyChart.Name = "dependencyChart";
            this.dependencyChart.Size = new System.Drawing.Size(676, 579);
            this.dependencyChart.TabIndex = 0;
            // 
            // tpAnalysis
            // 
            this.tpAnalysis.Controls.Add(this.lvAnalysis);
            this.tpAnalysis.Controls.Add(this.edLog);
            this.tpAnalysis.Controls.Add(this.paAnalysis);
            this.tpAnalysis.Location = new System.Drawing.Point(4, 22);
            this.tpAnalysis.Name = "tpAnalysis";
            this.tpAnalysis.Size = new System.Drawing.Size(676, 579);
            this.tpAnalysis.TabIndex = 2;
            this.tpAnalysis.Text = "Analysis";
            this.tpAnalysis.UseVisualStyleBackColor = true;
            // 
            // lvAnalysis
            // 
            this.lvAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAnalysis.FullRowSelect = true;
            this.lvAnalysis.Location = new System.Drawing.Point(0, 58);
            this.lvAnalysis.Name = "lvAnalysis";
            this.lvAnalysis.Size = new System.Drawing.Size(676, 421);
            this.lvAnalysis.TabIndex = 1;
            this.lvAnalysis.UseCompatibleStateImageBehavior = false;
            this.lvAnalysis.View = System.Windows.Forms.View.Details;
            this.lvAnalysis.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAnalysis_ColumnClick);
            // 
            // edLog
            // 
            this.edLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.edLog.Location = new System.Drawing.Point(0, 479);
            this.edLog.Name = "edLog";
            this.edLog.ReadOnly = true;
            this.edLog.Size = new System.Drawing.Size(676, 100);
            this.edLog.TabIndex = 2;
            this.edLog.Text = "";
            // 
            // paAnalysis
            // 
            this.paAnalysis.Controls.Add(this.lblHelpText);
            this.paAnalysis.Controls.Add(this.btnRunAnalysis);
            this.paAnalysis.Controls.Add(this.ddlAnalysisOption);
            this.paAnalysis.Dock = System.Windows.Forms.DockStyle.Top;
            this.paAnalysis.Location = new System.Drawing.Point(0, 0);
            this.paAnalysis.Name = "paAnalysis";
            this.paAnalysis.Size = new System.Drawing.Size(676, 58);
            this.paAnalysis.TabIndex = 0;
            // 
            // lblHelpText
            // 
            this.lblHelpText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelpText.Location = new System.Drawing.Point(3, 34);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(670, 20);
            this.lblHelpText.TabIndex = 2;
            // 
            // btnRunAnalysis
            // 
            this.btnRunAnalysis.Enabled = false;
            this.btnRunAnalysis.Location = new System.Drawing.Point(430, 5);
            this.btnRunAnalysis.Name = "btnRunAnalysis";
            this.btnRunAnalysis.Size = new System.Drawing.Size(75, 23);
            this.btnRunAnalysis.TabIndex = 1;
            this.btnRunAnalysis.Text = "Run";
            this.btnRunAnalysis.UseVisualStyleBackColor = true;
            this.btnRunAnalysis.Click += new System.EventHandler(this.btnRunAnalysis_Click);
            // 
            // ddlAnalysisOption
            // 
            this.ddlAnalysisOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAnalysisOption.FormattingEnabled = true;
            this.ddlAnalysisOption.Location = new System.Drawing.Point(3, 6);
            this.ddlAnalysisOption.Name = "ddlAnalysisOption";
            this.ddlAnalysisOption.Size = new System.Drawing.Size(420, 21);
            this.ddlAnalysisOption.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Solution Files|*.sln|All Files|*.*";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.tvProjects);
            this.Controls.Add(this.paTop);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FormMain";
            this.Text = "vsslndepvis";
            this.paTop.ResumeLayout(false);
            this.paTop.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpInfo.ResumeLayout(false);
            this.tpChart.ResumeLayout(false);
            this.tpAnalysis.ResumeLayout(false);
            this.paAnalysis.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel paTop;
        private System.Windows.Forms.Button btnOpenSolution;
        private System.Windows.Forms.CheckBox chkIncludeAssemblies;
        private System.Windows.Forms.CheckBox chkIncludeGacAssemblies;
        private System.Windows.Forms.CheckBox chkIncludeFiles;
        private System.Windows.Forms.Button btnAnalyze;
        private vsslndepvis.Controls.SolutionInfoTreeView tvProjects;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpInfo;
        private System.Windows.Forms.RichTextBox edItemAnalysis;
        private System.Windows.Forms.TabPage tpChart;
        private vsslndepvis.Controls.DependencyChart dependencyChart;
        private System.Windows.Forms.TabPage tpAnalysis;
        private System.Windows.Forms.Panel paAnalysis;
        private System.Windows.Forms.ComboBox ddlAnalysisOption;
        private System.Windows.Forms.Button btnRunAnalysis;
        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.ListView lvAnalysis;
        private System.Windows.Forms.RichTextBox edLog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
