/*
 * Enumerates sixteen analysis options, covering namespaces, URLs, project properties, module
 * coupling, directories, files, assembly attributes, references and duplicates; values are
 * implicit and start at zero.
 */
namespace vsslndepvis
{
    internal enum AnalysisOptionEnum
    {
        ListProjectNamespaces,
        ListWebUrls,
        ListWebServiceUrls,
        ListProjectsProperties,
        ListModuleCoupling,
        ListDirectories,
        ListProjectDirectories,
        ListAssemblyAttributes,
        ListFiles,
        ListProjectFiles,
        ListDuplicateProjectFiles,
        ListInvalidProjectReferenceGuids,
        ListReferencedAssemblies,
        ListMissingReferencedAssemblies,
        ListUnsupportedProjects,
        ListDuplicateAssemblies
    }
}
