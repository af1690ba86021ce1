namespace vsslndepvis.Controls
{
    partial class DependencyChart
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.paControls = new System.Windows.Forms.Panel();
            this.chkOpenGeneratedFile = new System.Windows.Forms.CheckBox();
            this.btnMakeDia = new System.Windows.Forms.Button();
            this.btnMakePng = new System.Windows.Forms.Button();
            this.chkDispSlnFolders = new System.Windows.Forms.CheckBox();
            this.chkInclSlnFolders = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ddlZoomFactor = new System.Windows.Forms.ComboBox();
            this.rbAutoFactor = new System.Windows.Forms.RadioButton();
            this.rbZoomFactor = new System.Windows.Forms.RadioButton();
            this.paImage = new System.Windows.Forms.Panel();
            this.imgChart = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.paControls.SuspendLayout();
            this.panel3.SuspendLayout();
            this.paImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgChart)).BeginInit();
            this.SuspendLayout();
            // 
            // paControls
            // 
            this.paControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.paControls.Controls.Add(this.chkOpenGeneratedFile);
            this.paControls.Controls.Add(this.btnMakeDia);
            this.paControls.Controls.Add(this.btnMakePng);
            this.paControls.Controls.Add(this.chkDispSlnFolders);
            this.paControls.Controls.Add(this.chkInclSlnFolders);
            this.paControls.Location = new System.Drawing.Point(3, 352);
            this.paControls.Name = "paControls";
            this.paControls.Size = new System.Drawing.Size(367, 48);
            this.paControls.TabIndex = 25;
            // 
            // chkOpenGeneratedFile
            // 
            this.chkOpenGeneratedFile.AutoSize = true;
            this.chkOpenGeneratedFile.Location = new System.Drawing.Point(0, 26);
            this.chkOpenGeneratedFile.Name = "chkOpenGeneratedFile";
            this.chkOpenGeneratedFile.Size = new System.Drawing.Size(124, 17);
            this.chkOpenGeneratedFile.TabIndex = 20;
            this.chkOpenGeneratedFile.Text = "Open Generated File";
            this.chkOpenGeneratedFile.UseVisualStyleBackColor = true;
            // 
            // btnMakeDia
            // 
            this.btnMakeDia.Location = new System.Drawing.Point(261, 22);
            this.btnMakeDia.Name = "btnMakeDia";
            this.btnMakeDia.Size = new System.Drawing.Size(91, 23);
            this.btnMakeDia.TabIndex = 14;
            this.btnMakeDia.Text = "Save as Dia...";
            this.btnMakeDia.UseVisualStyleBackColor = true;
            this.btnMakeDia.Click += new System.EventHandler(this.btnMakeDia_Click);
            // 
            // btnMakePng
            // 
            this.btnMakePng.Location = new System.Drawing.Point(165, 22);
            this.btnMakePng.Name = "btnMakePng";
            this.btnMakePng.Size = new System.Drawing.Size(91, 23);
            this.btnMakePng.TabIndex = 13;
            this.btnMakePng.Text = "Save as Png...";
            this.btnMakePng.UseVisualStyleBackColor = true;
            this.btnMakePng.Click += new System.EventHandler(this.btnMakePng_Click);
            // 
            // chkDispSlnFolders
            // 
            this.chkDispSlnFolders.AutoSize = true;
            this.chkDispSlnFolders.Location = new System.Drawing.Point(165, 2);
            this.chkDispSlnFolders.Name = "chkDispSlnFolders";
            this.chkDispSlnFolders.Size = new System.Drawing.Size(198, 17);
            this.chkDispSlnFolders.TabIndex = 19;
            this.chkDispSlnFolders.Text = "Show Solution Folder Dependencies";
            this.chkDispSlnFolders.UseVisualStyleBackColor = true;
            this.chkDispSlnFolders.CheckedChanged += new System.EventHandler(this.chkDispSlnFolders_CheckedChanged);
            // 
            // chkInclSlnFolders
            // 
            this.chkInclSlnFolders.AutoSize = true;
            this.chkInclSlnFolders.Location = new System.Drawing.Point(0, 2);
            this.chkInclSlnFolders.Name = "chkInclSlnFolders";
            this.chkInclSlnFolders.Size = new System.Drawing.Size(159, 17);
            this.chkInclSlnFolders.TabIndex = 18;
            this.chkInclSlnFolders.Text = "Include Solution Folder Path";
            this.chkInclSlnFolders.UseVisualStyleBackColor = true;
            this.chkInclSlnFolders.CheckedChanged += new System.EventHandler(this.chkInclSlnFolders_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.Controls.Add(this.ddlZoomFactor);
            this.panel3.Controls.Add(this.rbAutoFactor);
            this.panel3.Controls.Add(this.rbZoomFactor);
            this.panel3.Location = new System.Drawing.Point(372, 352);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(136, 48);
            this.panel3.TabIndex = 24;
            // 
            // ddlZoomFactor
            // 
            this.ddlZoomFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlZoomFactor.Enabled = false;
            this.ddlZoomFactor.FormattingEnabled = true;
            this.ddlZoomFactor.Location = new System.Drawing.Point(69, 24);
            this.ddlZoomFactor.Name = "ddlZoomFactor";
            this.ddlZoomFactor.Size = new System.Drawing.Size(64, 21);
            this.ddlZoomFactor.TabIndex = 23;
            this.ddlZoomFactor.SelectedIndexChanged += new System.EventHandler(this.ddlZoomFactor_SelectedIndexChanged);
            // 
            // rbAutoFactor
            // 
            this.rbAutoFactor.AutoSize = true;
            this.rbAutoFactor.Checked = true;
            this.rbAutoFactor.Location = new System.Drawing.Point(3, 1);
            this.rbAutoFactor.Name = "rbAutoFactor";
            this.rbAutoFactor.Size = new System.Drawing.Size(47, 17);
            this.rbAutoFactor.TabIndex = 21;
            this.rbAutoFactor.TabStop = true;
            this.rbAutoFactor.Text = "Auto";
            this.rbAutoFactor.UseVisualStyleBackColor = true;
            this.rbAutoFactor.CheckedChanged += new System.EventHandler(this.rbAutoFactor_CheckedChanged);
            // 
            // rbZoomFactor
            // 
            this.rbZoomFactor.AutoSize = true;
            this.rbZoomFactor.Location = new System.Drawing.Point(3, 25);
            this.rbZoomFactor.Name = "rbZoomFactor";
            this.rbZoomFactor.Size = new System.Drawing.Size(60, 17);
            this.rbZoomFactor.TabIndex = 20;
            this.rbZoomFactor.Text = "Manual";
            this.rbZoomFactor.UseVisualStyleBackColor = true;
            this.rbZoomFactor.CheckedChanged += new System.EventHandler(this.rbZoomFactor_CheckedChanged);
            // 
            // paImage
            // 
            this.paImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paImage.AutoScroll = true;
            this.paImage.BackColor = System.Drawing.Color.White;
            this.paImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.paImage.Controls.Add(this.imgChart);
            this.paImage.Location = new System.Drawing.Point(3, 3);
            this.paImage.Name = "paImage";
            this.paImage.Size = new System.Drawing.Size(505, 345);
            this.paImage.TabIndex = 23;
            this.paImage.Resize += new System.EventHandler(this.paImage_Resize);
            // 
            // imgChart
            // 
            this.imgChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgChart.Location = new System.Drawing.Point(-2, 3);
            this.imgChart.Name = "imgChart";
            this.imgChart.Size = new System.Drawing.Size(505, 335);
            this.imgChart.TabIndex = 0;
            this.imgChart.TabStop = false;
            // 
            // DependencyChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paControls);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.paImage);
            this.Name = "DependencyChart";
            this.Size = new System.Drawing.Size(511, 402);
            this.Load += new System.EventHandler(this.DependencyChart_Load);
            this.paControls.ResumeLayout(false);
            this.paControls.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.paImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgChart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel paControls;
        private System.Windows.Forms.CheckBox chkOpenGeneratedFile;
        private System.Windows.Forms.Button btnMakeDia;
        private System.Windows.Forms.Button btnMakePng;
        private System.Windows.Forms.CheckBox chkDispSlnFolders;
        private System.Windows.Forms.CheckBox chkInclSlnFolders;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox ddlZoomFactor;
        private System.Windows.Forms.RadioButton rbAutoFactor;
        private System.Windows.Forms.RadioButton rbZoomFactor;
        private System.Windows.Forms.Panel paImage;
        private System.Windows.Forms.PictureBox imgChart;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
