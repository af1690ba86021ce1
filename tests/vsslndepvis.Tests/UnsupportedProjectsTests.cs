/*
 * Writes a project type and its package under a per-user registry key, runs the
 * unsupported-projects analysis on the sample solution, and checks that Apps and Libs are reported
 * but Native is not. The key tree is removed afterwards even when an assertion fails.
 */
using Microsoft.Win32;
using Xunit;

namespace vsslndepvis.Tests
{
    public class UnsupportedProjectsTests
    {
        /// <summary>
        /// Setup and cleanup share this path, so deleting it removes every subkey the test created.
        /// </summary>
        const string VersionKey = @"Software\Microsoft\VisualStudio\vsslndepvis.Tests";

        [Fact]
        public void ListUnsupportedProjects_LeavesOutTypesRegisteredForTheUser()
        {
            // Registers the C++ project type of the sample's Native project, with its package.
            using (RegistryKey version = Registry.CurrentUser.CreateSubKey(VersionKey))
            {
                using (RegistryKey type = version.CreateSubKey(@"Projects\{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}"))
                {
                    type.SetValue("", "Visual C++");
                    // Names the same identifier as the Packages subkey created next.
                    type.SetValue("Package", "{1B027A40-8F43-11D0-8D11-00A0C91BC942}");
                }
                using (RegistryKey package = version.CreateSubKey(@"Packages\{1B027A40-8F43-11D0-8D11-00A0C91BC942}"))
                {
                    package.SetValue("", "Visual C++ Package");
                }
            }
            try
            {
                var collector = new Collector();

                FormMain.CreateAnalyzer(AnalysisOptionEnum.ListUnsupportedProjects).Execute(Sample.Analyze(), collector);

                Assert.Contains("Apps|Apps", collector.Rows);
                Assert.Contains("Libs|Libs", collector.Rows);
                // Matched by prefix, so any row for Native fails the test, whatever follows the
                // separator.
                Assert.DoesNotContain(collector.Rows, r => r.StartsWith("Native|"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(VersionKey);
            }
        }
    }
}
