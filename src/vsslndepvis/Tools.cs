/*
 * Shared helpers: one applies the system dialog font to a control and all its descendants, and
 * three open, parse or read a file, returning null when the file is missing or the operation
 * throws, so callers test for null rather than catching.
 */
using System.IO;

namespace vsslndepvis
{
    using System.Windows.Forms;
    using System.Drawing;

    public static class Tools
    {
        /// <summary>
        /// Recurses through child controls so nested containers get the font too.
        /// </summary>
        public static void SetFont(Control c)
        {
            c.Font = SystemFonts.DialogFont;
            if (c.Controls != null)
            {
                foreach (Control cc in c.Controls)
                {
                    SetFont(cc);
                }
            }
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it.
        /// </summary>
        public static StreamReader GetStreamReader(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    return new StreamReader(filename);
                }
                return null;
            }
            catch { return null; };
        }

        public static System.Xml.XmlDocument GetXmlDocument(string filename)
        {
            if (!File.Exists(filename))
            {
                return null;
            }
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(filename);
                return doc;
            }
            catch { return null; };
        }

        public static string[] GetAllLines(string filename)
        {
            if (!File.Exists(filename))
            {
                return null;
            }
            try
            {
                return File.ReadAllLines(filename);
            }
            catch { return null; };
        }

    }
}
