/*
 * Holds three load flags and turns the two assembly flags into a file-mode suffix and a display
 * label.
 */
using System.Windows.Forms;

namespace vsslndepvis {
    public class LoadOptions {
        public bool LoadAssemblies { get; set; }
        public bool LoadGacAssemblies { get; set; }
        public bool LoadFilesInProjects { get; set; }

        public string GetMode() {
            var mode = (LoadAssemblies ? "-dll" : "") + (LoadGacAssemblies ? "-gac" : "");
            // Both flags give "-dll-gac", which becomes ".dll-gac". With no flags the result stays
            // "", without a dot.
            if (mode != "")
                mode = "." + mode.Substring(1);
            return mode;
        }

        public string GetDisplayMode() {
            return ((LoadAssemblies ? "Assemblies " : "") + (LoadGacAssemblies ? "GAC " : "")).Trim();
        }
    }
}
