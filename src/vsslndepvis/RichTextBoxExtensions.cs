/*
 * Adds an AppendLine extension to RichTextBox that appends the text followed by a CR-LF pair; a
 * null string appends only the line break.
 */
using System;
using System.Windows.Forms;

namespace vsslndepvis
{
    // http://stackoverflow.com/questions/697997/how-do-i-set-the-formatting-of-easily-selectable-bold-italics-etc-portions-of-t
    public static class RichTextBoxExtensions
    {
        private const String NewLine = "\r\n";
        public static void AppendLine(this RichTextBox ed, String s)
        {
            ed.AppendText(s + NewLine);
        }
    }
}
