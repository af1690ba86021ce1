/*
 * Runs each analysis, made by the window's own factory, on the sample and compares the collected
 * rows with the expected rows, order included. Rows are written as 'cell|cell', with the sample
 * folder shown as '~'. In the theory, the first two arguments name the analysis and say whether
 * files are read, and each further argument is one row. A second test adds a file that cannot be
 * read.
 */
using System;
using Xunit;

namespace vsslndepvis.Tests
{
    public class AnalyzerTests
    {
        /// <summary>
        /// Each analysis, as the window creates it, on the sample read with every option (or
        /// without 'Include Files').
        /// </summary>
        [Theory]
        [InlineData(nameof(AnalysisOptionEnum.ListProjectNamespaces), true, "Core|Sample.Core", "Core|Sample.Shared", "Service|Sample.Shared", "Util|Sample.Util", "Web|Sample.Web.Services")]
        [InlineData(nameof(AnalysisOptionEnum.ListWebUrls), true, "Web|http://localhost:8080/Web")]
        [InlineData(nameof(AnalysisOptionEnum.ListWebServiceUrls), true, "Service|http://localhost:8733/OrderService/", "Web|http://localhost:8080/Web/Services/Orders.asmx")]
        [InlineData(nameof(AnalysisOptionEnum.ListProjectsProperties), true, "Core|Library|Sample.Core|Sample.Core|v4.8|AnyCPU", "Service|Exe|Sample.Service|||", "Util|Library|Sample.Util|Sample.Util|v4.8|", "Web|Library|Sample.Web|Sample.Web||")]
        [InlineData(nameof(AnalysisOptionEnum.ListModuleCoupling), true, "Core|1|1", "Service|1|1", "Util|1|2", "Web|1|0")]
        [InlineData(nameof(AnalysisOptionEnum.ListDirectories), true, "~/Apps/Service", "~/Apps/Web", "~/Apps/Web/Services", "~/Libs/Core", "~/Libs/Core/Properties", "~/Libs/Util", "~/Libs/Util/My Project", "~/Shared")]
        [InlineData(nameof(AnalysisOptionEnum.ListProjectDirectories), true, "Core|~/Libs/Core", "Core|~/Libs/Core/Properties", "Core|~/Shared", "Service|~/Apps/Service", "Service|~/Shared", "Util|~/Libs/Util", "Util|~/Libs/Util/My Project", "Web|~/Apps/Web", "Web|~/Apps/Web/Services")]
        [InlineData(nameof(AnalysisOptionEnum.ListAssemblyAttributes), true, "Core|AssemblyTitle|\"Sample.Core\"", "Core|AssemblyVersion|\"1.2.0.0\"", "Util|AssemblyTitle|\"Sample.Util\"")]
        [InlineData(nameof(AnalysisOptionEnum.ListFiles), false)]
        [InlineData(nameof(AnalysisOptionEnum.ListFiles), true, "~/Apps/Service/app.config", "~/Apps/Web/Logo.resx", "~/Apps/Web/Services/Orders.asmx", "~/Apps/Web/Services/Orders.asmx.cs", "~/Libs/Core/Class1.cs", "~/Libs/Core/Properties/AssemblyInfo.cs", "~/Libs/Util/Module1.vb", "~/Libs/Util/My Project/AssemblyInfo.vb", "~/Shared/SharedInfo.cs")]
        [InlineData(nameof(AnalysisOptionEnum.ListProjectFiles), true, "Core|~/Libs/Core/Class1.cs", "Core|~/Libs/Core/Properties/AssemblyInfo.cs", "Core|~/Shared/SharedInfo.cs", "Service|~/Shared/SharedInfo.cs", "Service|~/Apps/Service/app.config", "Util|~/Libs/Util/Module1.vb", "Util|~/Libs/Util/My Project/AssemblyInfo.vb", "Web|~/Apps/Web/Services/Orders.asmx.cs", "Web|~/Apps/Web/Services/Orders.asmx", "Web|~/Apps/Web/Logo.resx")]
        [InlineData(nameof(AnalysisOptionEnum.ListDuplicateProjectFiles), true, "~/Shared/SharedInfo.cs|Core", "~/Shared/SharedInfo.cs|Service")]
        [InlineData(nameof(AnalysisOptionEnum.ListInvalidProjectReferenceGuids), true, "~/Apps/Web/Web.csproj|~/Apps/Service/Service.csproj|{DEADBEEF-0000-0000-0000-000000000000}|{6B0E5C9A-2D3F-4E1A-8B7C-1A2B3C4D5E03}")]
        [InlineData(nameof(AnalysisOptionEnum.ListReferencedAssemblies), true, "Legacy.Interop|Legacy.Interop", "Newtonsoft.Json|~/lib/Newtonsoft.Json.dll", "Newtonsoft.Json|~/packages/Newtonsoft.Json.dll", "System|System", "System.Xml|System.Xml")]
        [InlineData(nameof(AnalysisOptionEnum.ListMissingReferencedAssemblies), true, "Legacy.Interop|Legacy.Interop", "Newtonsoft.Json|~/packages/Newtonsoft.Json.dll")]
        [InlineData(nameof(AnalysisOptionEnum.ListDuplicateAssemblies), true, "Newtonsoft.Json|~/lib/Newtonsoft.Json.dll", "Newtonsoft.Json|~/packages/Newtonsoft.Json.dll")]
        public void Analysis_ListsItsRows(string option, bool includeFiles, params string[] rows)
        {
            // Both kinds of assembly are always read, so only files vary; with files off,
            // ListFiles yields no rows at all.
            SolutionInfo sln = Sample.Analyze(true, true, includeFiles);
            // The collector keeps rows and log lines and ignores headers and help text.
            var collector = new Collector();

            // The name comes from nameof and is parsed back to its value, so a renamed member
            // breaks the build, not the data.
            FormMain.CreateAnalyzer((AnalysisOptionEnum)Enum.Parse(typeof(AnalysisOptionEnum), option)).Execute(sln, collector);

            // Order counts: ListProjectFiles follows each project's Files order, so Web's .asmx.cs
            // comes before its .asmx, while ListFiles and ListDirectories come out in path order.
            Assert.Equal(rows, collector.Rows);
        }

        [Fact]
        public void ListAssemblyAttributes_LogsAFileItCannotRead()
        {
            // Default options read both kinds of assembly and the files.
            SolutionInfo sln = Sample.Analyze();
            // Missing.cs names no file on disk; GetFileName places it under Core's folder, which
            // is the text the log line must contain.
            sln.Project("Core").Files.Add("Missing.cs");
            var collector = new Collector();

            FormMain.CreateAnalyzer(AnalysisOptionEnum.ListAssemblyAttributes).Execute(sln, collector);

            Assert.Contains("Core/Missing.cs", Assert.Single(collector.Logs));
            // The three attribute rows of the full run still come out, so the unreadable file only
            // adds a log line.
            Assert.Equal(3, collector.Rows.Count);
        }
    }
}
