using System.Drawing;
using System.Windows.Forms;

namespace vsslndepvis
{
    /// <summary>
    /// Writes analysis text into a RichTextBox, bolding whole lines.
    /// </summary>
    internal class PrettyPrinter : IPrettyPrinter
    {
        private const string NewLine = "\r\n";

        private RichTextBox ed;

        /// <summary>
        /// One bold font serves every heading; the box draws its text with it, so it stays alive.
        /// </summary>
        private Font boldFont;

        public PrettyPrinter(RichTextBox ed)
        {
            this.ed = ed;
            boldFont = new Font(ed.Font, FontStyle.Bold);
        }

        public void AppendBoldLine(string line)
        {
            // Backup SelectionStart
            int selectionStart = ed.SelectionStart;

            // AppendText moves the caret to the end, so SelectionStart afterwards marks where the
            // appended line ends.
            ed.AppendText(line);

            // Length to change
            int selLength = ed.SelectionStart - selectionStart + 1;

            // Set Font
            ed.Select(selectionStart, selLength);
            ed.SelectionFont = boldFont;
            // Appended text takes the font at the caret, so the caret gets the plain font back and
            // the bold font never carries into the next line.
            ed.Select(ed.TextLength, 0);
            ed.SelectionFont = ed.Font;

            ed.AppendText(NewLine);
        }

        public void AppendLine()
        {
            ed.AppendText(NewLine);
        }

        public void AppendLine(string line)
        {
            ed.AppendText(line + NewLine);
        }
    }
}
