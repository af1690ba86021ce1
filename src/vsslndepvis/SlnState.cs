/*
 * Solution states; DependencyChart enables its controls only at Calculated.
 */
namespace vsslndepvis
{
    internal enum SlnState
    {
        None,
        Busy,
        Loaded,
        Analyzed,
        Calculated
    }
}
