/*
 * An empty class that gives the sample's Web project a source file.
 */
namespace Sample.Web.Services
{
    public class Orders
    {
    }
}
