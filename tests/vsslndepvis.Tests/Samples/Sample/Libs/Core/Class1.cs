/*
 * An empty class that gives the sample's Core project a source file.
 */
namespace Sample.Core
{
    public class Class1
    {
    }
}
