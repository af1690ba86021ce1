/*
 * Reports each reference whose stored referenced GUID is non-empty but matches no project ID in
 * the solution, compared case-insensitively. Each row holds both project file names, the stored
 * GUID and the referred project's actual ID.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListInvalidProjectReferenceGuidsAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Referenced Project", "Referenced Guid", "Actual Guid" });

            foreach (var pir in solutionInfo.References)
            {
                if (!string.IsNullOrEmpty(pir.ReferredGuid) && solutionInfo.Projects.Where(p => string.Compare(p.ID, pir.ReferredGuid, true) == 0).FirstOrDefault() == null)
                {
                    collector.AddAnalysis(new string[] { pir.Referring.FullFilename, pir.Referred.FullFilename, pir.ReferredGuid, pir.Referred.ID });
                }
            }
        }

    }
}
