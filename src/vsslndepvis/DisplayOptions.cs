/*
 * Carries the callback through which calculations report progress text.
 */
namespace vsslndepvis
{
    public class DisplayOptions
    {
        public DisplayProgress Display;
    }
}
