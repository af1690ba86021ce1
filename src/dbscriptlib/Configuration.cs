using System.Reflection;

namespace dbscriptlib {

/// <summary>
/// container for global configuration
/// </summary>
public static class Configuration {

    /// <summary>
    /// get product version
    /// </summary>
    public static string ProductVersion {
        get {
            // Throws IndexOutOfRangeException if the assembly carries no AssemblyProductAttribute.
            // Result reads as product name, a space, then the four-part assembly version.
            var a = Assembly.GetExecutingAssembly();
            return (a.GetCustomAttributes(
                        typeof(AssemblyProductAttribute),
                        false)[0] as AssemblyProductAttribute
                   ).Product + " " +  a.GetName().Version.ToString();
        }
    }
}
}
