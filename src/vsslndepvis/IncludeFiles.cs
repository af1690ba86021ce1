/*
 * Five file inclusion levels, from None to Assemblies, valued zero upward.
 */
namespace vsslndepvis
{
    internal enum IncludeFiles
    {
        None,
        ForAsmx,
        MoreDetailed,
        Required,
        Assemblies
    }
}
