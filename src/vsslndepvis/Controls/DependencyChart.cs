/*
 * Renders a solution's dependency chart as a PNG and shows it in a scrolling picture box, with
 * automatic fit or a chosen zoom step. GenerateAndLoadImage(SolutionInfo) must run first, because
 * it stores the solution and produces the PNG bytes that the save and zoom paths read. The two
 * folder checkboxes pick the loader, SolutionFolderLoader or ProjectInfoLoader, and its flag, and
 * any change redraws the chart. The PNG export writes the cached bytes as they are. The Dia export
 * builds a fresh diagram with DiaDataDiagrammer from the same loader choice.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace vsslndepvis.Controls
{
    public partial class DependencyChart : UserControl
    {
        /// <summary>
        /// Bytes of the last generated PNG, written unchanged by Save as Png so the file matches
        /// the displayed chart; null until the first generation.
        /// </summary>
        byte[] rgbPng = null;

        SolutionInfo solutionInfo;
        /// <summary>
        /// This exact instance is placed in the zoom list on Load, and ZoomFactor does not override
        /// Equals, so SelectedItem matches it only by reference; a new ZoomFactor with Factor 100
        /// would not select the 100% entry.
        /// </summary>
        ZoomFactor factor100 = new ZoomFactor { Factor = 100 };

        public DependencyChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every option control is disabled, because None is not Calculated, and zoom returns to
        /// 100%.
        /// </summary>
        internal void Reset()
        {
            EnableButtons(SlnState.None);
            // A 1x1 placeholder keeps imgChart.Image non-null, which ZoomImage reads without a
            // null check. The previous chart is released once the placeholder is shown.
            Image previous = imgChart.Image;
            imgChart.Image = new Bitmap(1, 1);
            previous?.Dispose();

            ddlZoomFactor.SelectedItem = factor100;
        }

        /// <summary>
        /// The scroll minimum is cleared after the redraw, and the folder checkboxes are re-enabled
        /// only for solutions that have solution folders.
        /// </summary>
        internal void GenerateAndLoadImage(SolutionInfo solutionInfo)
        {
            this.solutionInfo = solutionInfo;

            GenerateAndLoadImage();
            paImage.AutoScroll = true;
            paImage.AutoScrollMinSize = new Size();

            chkDispSlnFolders.Enabled = solutionInfo.HasSolutionFolders;
            chkInclSlnFolders.Enabled = solutionInfo.HasSolutionFolders;
        }

        /// <summary>
        /// Only Calculated enables the controls; None, Busy, Loaded and Analyzed all disable every
        /// option and export control.
        /// </summary>
        internal void EnableButtons(SlnState newState)
        {
            bool enable = (newState == SlnState.Calculated);
            chkInclSlnFolders.Enabled = enable;
            chkDispSlnFolders.Enabled = enable;
            chkOpenGeneratedFile.Enabled = enable;
            btnMakePng.Enabled = enable;
            btnMakeDia.Enabled = enable;
            rbAutoFactor.Enabled = enable;
            rbZoomFactor.Enabled = enable;
            ddlZoomFactor.Enabled = enable;
        }

        /// <summary>
        /// Seven zoom steps are offered, from 10% to 200%.
        /// </summary>
        private void DependencyChart_Load(object sender, EventArgs e)
        {
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 10 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 25 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 50 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 75 });
            ddlZoomFactor.Items.Add(factor100);
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 150 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 200 });

            ddlZoomFactor.SelectedItem = factor100;
        }

        /// <summary>
        /// Only manual zoom needs recalculation here; in auto mode imgChart is anchored on all four
        /// sides, so it already stretches with the panel.
        /// </summary>
        private void paImage_Resize(object sender, EventArgs e)
        {
            if (rbZoomFactor.Checked)
                ZoomImage();
        }

        /// <summary>
        /// AdjustImage reads rbAutoFactor.Checked rather than the sender, so either handler
        /// produces the layout for the current radio state.
        /// </summary>
        private void rbZoomFactor_CheckedChanged(object sender, EventArgs e)
        {
            ddlZoomFactor.Enabled = true;
            AdjustImage();
        }

        private void rbAutoFactor_CheckedChanged(object sender, EventArgs e)
        {
            ddlZoomFactor.Enabled = false;
            AdjustImage();
        }

        private void ddlZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustImage();
        }

        /// <summary>
        /// The loader choice and its flag are both read from these checkboxes, so a change needs a
        /// full redraw.
        /// </summary>
        private void chkInclSlnFolders_CheckedChanged(object sender, EventArgs e)
        {
            GenerateAndLoadImage();
        }

        private void chkDispSlnFolders_CheckedChanged(object sender, EventArgs e)
        {
            GenerateAndLoadImage();
        }

        /// <summary>
        /// The suggested file name comes from the solution name plus the options' mode string.
        /// </summary>
        private void btnMakePng_Click(object sender, EventArgs e)
        {
            string filename;

            if (GetSaveAsFilename(solutionInfo.Options.GetMode(), ".png", out filename))
            {
                File.WriteAllBytes(filename, rgbPng);

                if (chkOpenGeneratedFile.Checked)
                    OpenGeneratedFile(filename);
            }
        }

        private void btnMakeDia_Click(object sender, EventArgs e)
        {
            string filename;

            if (GetSaveAsFilename(solutionInfo.Options.GetMode(), ".dia", out filename))
            {
                // The branch mirrors GeneratePng, so the Dia file shows the same view as the PNG.
                if (!chkDispSlnFolders.Checked)
                {
                    var loader = new ProjectInfoLoader(solutionInfo, chkInclSlnFolders.Checked);

                    var diagramer = new dbscriptlib.DataDiagram.DiaDataDiagrammer(loader);
                    File.WriteAllText(filename, diagramer.GenerateDiagram());
                    if (chkOpenGeneratedFile.Checked)
                        OpenGeneratedFile(filename);

                    return;
                }

                var loader2 = new SolutionFolderLoader(solutionInfo, chkInclSlnFolders.Checked);

                var diagramer2 = new dbscriptlib.DataDiagram.DiaDataDiagrammer(loader2);
                File.WriteAllText(filename, diagramer2.GenerateDiagram());
                if (chkOpenGeneratedFile.Checked)
                    OpenGeneratedFile(filename);
            }
        }

        /// <summary>
        /// Under Mono on Unix, Process.Start(filename) does not open a document with the desktop's
        /// program, so the saved file's full path is handed to xdg-open there.
        /// </summary>
        private static void OpenGeneratedFile(string filename)
        {
            // On other platforms the file name is passed directly, and .NET Framework's default
            // shell execution opens it with its associated program.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + Path.GetFullPath(filename) + "\"") { UseShellExecute = false });
            else
                System.Diagnostics.Process.Start(filename);
        }

        /// <summary>
        /// Setting SelectedItem raises SelectedIndexChanged only when the index actually changes,
        /// so AdjustImage is called explicitly to lay out the new image in every case.
        /// </summary>
        private void GenerateAndLoadImage()
        {
            rgbPng = GeneratePng();
            // The previous chart is released once the new one is shown.
            Image previous = imgChart.Image;
            // The MemoryStream is left open, because GDI+ needs a bitmap's source stream for as
            // long as the bitmap lives.
            imgChart.Image = new Bitmap(new MemoryStream(rgbPng));
            previous?.Dispose();
            ddlZoomFactor.SelectedItem = factor100;

            AdjustImage();
        }

        private byte[] GeneratePng()
        {
            if (!chkDispSlnFolders.Checked)
            {
                var loader = new ProjectInfoLoader(solutionInfo, chkInclSlnFolders.Checked);

                var diagramer = new dbscriptlib.DataDiagram.DataDiagrammer(loader);
                return diagramer.GeneratePng();
            }

            var loader2 = new SolutionFolderLoader(solutionInfo, chkInclSlnFolders.Checked);

            var diagramer2 = new dbscriptlib.DataDiagram.DataDiagrammer(loader2);
            return diagramer2.GeneratePng();

        }

        /// <summary>
        /// Auto mode fits the whole chart inside the panel with no scrolling. The closing call runs
        /// ZoomImage a second time in manual mode and does nothing in auto mode.
        /// </summary>
        private void AdjustImage()
        {
            if (rbAutoFactor.Checked)
            {
                imgChart.SizeMode = PictureBoxSizeMode.Zoom;
                imgChart.Size = paImage.Size;
                paImage.AutoScrollMinSize = new Size();
            }
            else
                ZoomImage();

            paImage_Resize(null, null);
        }

        /// <summary>
        /// Example: an 800x600 chart at 75% gives (int)(800*75/100.0)=600 by 450, which is shown
        /// stretched with a 600x450 scroll area. At 100%, or with nothing selected, the chart is
        /// drawn at its native size. Truncation can shrink a tiny image to 0 at 10%.
        /// </summary>
        private void ZoomImage()
        {
            ZoomFactor zf = ddlZoomFactor.SelectedItem as ZoomFactor;
            if (zf != null && zf.Factor != 100)
            {
                var size = imgChart.Image.Size;
                size = new Size((int)(size.Width * zf.Factor / 100.0), (int)(size.Height * zf.Factor / 100.0));
                imgChart.SizeMode = PictureBoxSizeMode.Zoom;
                imgChart.Size = size;
                // The scroll area follows the zoomed size.
                paImage.AutoScrollMinSize = size;
            }
            else
            {
                imgChart.SizeMode = PictureBoxSizeMode.Normal;
                imgChart.Size = imgChart.Image.Size;
                paImage.AutoScrollMinSize = imgChart.Image.Size;
            }
        }

        /// <summary>
        /// For ".png" the filter becomes "png Files|*.png|All Files|*.*". On cancel the out value
        /// is an empty string and the method returns false.
        /// </summary>
        private bool GetSaveAsFilename(string mode, string extension, out string filename)
        {
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(solutionInfo.SlnName);
            saveFileDialog1.FileName = solutionInfo.SlnName + mode + extension;
            saveFileDialog1.DefaultExt = extension;
            saveFileDialog1.Filter = extension.Replace(".", "") + " Files|*" + extension + "|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filename = saveFileDialog1.FileName;
                return true;
            }

            filename = "";
            return false;
        }
    }

    /// <summary>
    /// A zoom percentage shown in the dropdown as text such as "75%".
    /// </summary>
    internal class ZoomFactor
    {
        internal int Factor;

        public override string ToString()
        {
            return Factor + "%";
        }
    }
}
