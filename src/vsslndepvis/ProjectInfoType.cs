/*
 * Kinds of solution entries; Unknown is zero, the default value.
 */
using System.Windows.Forms;

namespace vsslndepvis
{
    public enum ProjectInfoType
    {
        Unknown,
        CsProj,
        SolutionFolder,
        Assembly,
        GacAssembly,
        VbProj,
    }
}
