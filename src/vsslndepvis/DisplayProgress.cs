/*
 * Callback that receives a progress message as a string.
 */
namespace vsslndepvis
{
    public delegate void DisplayProgress(string s);
}
