/*
 * Contract for writing text line by line, optionally in bold.
 */
using System.Windows.Forms;

namespace vsslndepvis
{
    interface IPrettyPrinter
    {
        void AppendBoldLine(string line);
        void AppendLine();
        void AppendLine(string line);
    }
}
