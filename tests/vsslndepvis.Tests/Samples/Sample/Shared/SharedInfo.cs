/*
 * An empty class in a file that both Core and Service include.
 */
namespace Sample.Shared
{
    static class SharedInfo
    {
    }
}
