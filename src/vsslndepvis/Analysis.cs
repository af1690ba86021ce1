/*
 * Solution analyzers run over a SolutionInfo and push column headers, data rows, log text and help
 * text into a collector.
 */
using System.Windows.Forms;

namespace vsslndepvis
{
    internal interface IAnalysisCollector
    {
        void SetAnalysisHeaders(params string[] headers);
        void AddAnalysis(params string[] data);
        void Log(string s);
        void SetHelpText(string s);
    }

    internal interface ISolutionAnalyzer
    {
        void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector);
    }
}
