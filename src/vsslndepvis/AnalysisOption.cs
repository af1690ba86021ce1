/*
 * Pairs one analysis choice with a hint about whether it depends on included files, and turns the
 * pair into the text shown for that choice. ToString picks a fixed label for each analysis value
 * listed in the first switch, then appends a suffix chosen by the files hint.
 */
using System.Collections.Generic;

namespace vsslndepvis
{
    internal class AnalysisOption
    {
        /// <summary>
        /// The analysis this entry stands for; any value without a label in ToString shows its enum
        /// name instead.
        /// </summary>
        internal AnalysisOptionEnum Value;
        /// <summary>
        /// Selects the suffix appended to the label; values not handled in the second switch add
        /// nothing.
        /// </summary>
        internal IncludeFiles Files;
        public override string ToString()
        {
            string s = "";
            switch (Value)
            {
                case AnalysisOptionEnum.ListProjectNamespaces: s = "List Namespaces"; break;
                case AnalysisOptionEnum.ListWebUrls: s = "List Web URLs"; break;
                case AnalysisOptionEnum.ListWebServiceUrls: s = "List Web Service URLs"; break;
                case AnalysisOptionEnum.ListProjectsProperties: s = "List Projects Properties"; break;
                case AnalysisOptionEnum.ListModuleCoupling: s = "List Project Coupling"; break;
                case AnalysisOptionEnum.ListDirectories: s = "List Directories"; break;
                case AnalysisOptionEnum.ListProjectDirectories: s = "List Project Directories"; break;
                case AnalysisOptionEnum.ListAssemblyAttributes: s = "List Assembly Attributes"; break;
                case AnalysisOptionEnum.ListFiles: s = "List Files"; break;
                case AnalysisOptionEnum.ListProjectFiles: s = "List Project Files"; break;
                case AnalysisOptionEnum.ListDuplicateProjectFiles: s = "List Shared Project Files"; break;
                case AnalysisOptionEnum.ListInvalidProjectReferenceGuids: s = "List Invalid Guids of Project References"; break;
                case AnalysisOptionEnum.ListReferencedAssemblies: s = "List Referenced Assemblies"; break;
                case AnalysisOptionEnum.ListMissingReferencedAssemblies: s = "List Missing Referenced Assemblies"; break;
                case AnalysisOptionEnum.ListUnsupportedProjects: s = "List Unsupported Projects"; break;
                case AnalysisOptionEnum.ListDuplicateAssemblies: s = "List Duplicate Assemblies"; break;
                default: s = Value.ToString(); break;
            }
            // For example, ListWebUrls with Required gives "List Web URLs (requires 'Include
            // Files')".
            switch (Files)
            {
                case IncludeFiles.ForAsmx: s += " (requires 'Include Files' for .asmx)"; break;
                case IncludeFiles.MoreDetailed: s += " (more data with 'Include Files')"; break;
                case IncludeFiles.Required: s += " (requires 'Include Files')"; break;
                case IncludeFiles.Assemblies: s += " (include referenced assemblies)"; break;
            }
            return s;
        }
    }
}
