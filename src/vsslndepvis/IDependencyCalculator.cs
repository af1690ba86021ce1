/*
 * Contract for computing dependencies among projects from their references, directed by display
 * options.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace vsslndepvis
{
    interface IDependencyCalculator
    {
        void CalcDependencies(IEnumerable<ProjectInfo> Projects, IEnumerable<ProjectInfoReference> References, DisplayOptions output);
    }
}
