/*
 * Checks SolutionLoader on the sample. Load is checked for types, IDs, parents and paths, and
 * LoadProjects for properties, references, assemblies and files, under each option and on a second
 * run. CalcDependencies is checked for levels and graphs. Most tests go through Sample.Analyze,
 * which selects every C# and VB project before reading; two tests call Load directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace vsslndepvis.Tests
{
    public class SolutionLoaderTests
    {
        [Fact]
        public void Load_ReadsTypesIdsParentsAndPaths()
        {
            SolutionInfo sln = SolutionLoader.Load(Sample.SlnName);

            ProjectInfo core = sln.Project("Core");
            Assert.Equal(ProjectInfoType.CsProj, core.ProjectInfoType);
            Assert.Equal("{6B0E5C9A-2D3F-4E1A-8B7C-1A2B3C4D5E01}", core.ID);
            // The type is stored without braces and the ID with them, as the .sln pattern captures
            // them.
            Assert.Equal("FAE04EC0-301F-11D3-BF4B-00C04F79EFBC", core.ProjectType);
            Assert.Equal(Path.Combine("Libs", "Core", "Core.csproj"), core.Filename);
            Assert.Equal(Sample.PathOf("Libs/Core/Core.csproj"), core.FullFilename);
            Assert.Same(sln.Project("Libs"), core.Parent);
            // With true, the name includes its folder: Libs/Core.
            Assert.Equal("Libs/Core", core.GetNameInSolution(true));

            Assert.Equal(ProjectInfoType.VbProj, sln.Project("Util").ProjectInfoType);
            // Native's type is neither C#, VB nor a solution folder.
            Assert.Equal(ProjectInfoType.Unknown, sln.Project("Native").ProjectInfoType);
            ProjectInfo libs = sln.Project("Libs");
            Assert.Equal(ProjectInfoType.SolutionFolder, libs.ProjectInfoType);
            // Folders have no project file and, in this sample, no parent.
            Assert.Null(libs.FullFilename);
            Assert.Null(libs.Parent);
            // Web's ID is written in lower case; the nesting entry still finds it.
            Assert.Same(sln.Project("Apps"), sln.Project("Web").Parent);
            Assert.Null(sln.Project("Native").Parent);
        }

        [Fact]
        public void LoadProjects_ReadsPropertiesReferencesAssembliesAndFiles()
        {
            SolutionInfo sln = Sample.Analyze();

            ProjectInfo core = sln.Project("Core");
            Assert.Equal(new[] { "Library", "Sample.Core", "Sample.Core", "v4.8", "AnyCPU" },
                new[] { core.OutputType, core.AssemblyName, core.RootNameSpace, core.TargetFrameworkVersion, core.Platform });
            ProjectInfo web = sln.Project("Web");
            Assert.Equal("http://localhost:8080/Web", web.Url);
            Assert.Null(core.Url);
            // Service.csproj has no MSBuild namespace.
            Assert.Equal("Exe", sln.Project("Service").OutputType);

            // Found by path, with the wrong guid kept as written.
            ProjectInfoReference webToService = Assert.Single(sln.References, r => r.Referring == web && r.Referred.IsProject());
            Assert.Same(sln.Project("Service"), webToService.Referred);
            Assert.Equal("{DEADBEEF-0000-0000-0000-000000000000}", webToService.ReferredGuid);

            // Found by its full path under lib; that full path also serves as the ID, and Name
            // comes from the Include text before any comma.
            ProjectInfo json = Assert.Single(sln.Assemblies, a => a.Filename == Sample.PathOf("lib/Newtonsoft.Json.dll"));
            Assert.Equal(ProjectInfoType.Assembly, json.ProjectInfoType);
            Assert.Equal("Newtonsoft.Json", json.Name);
            Assert.Equal(json.Filename, json.ID);
            // System.Xml is referenced by three projects and loaded once.
            ProjectInfo xml = Assert.Single(sln.Assemblies, a => a.Name == "System.Xml");
            Assert.Equal(ProjectInfoType.GacAssembly, xml.ProjectInfoType);
            Assert.Equal("System.Xml", xml.ID);
            // One entry but three references, one for each referring project.
            Assert.Equal(3, sln.References.Count(r => r.Referred == xml));
            Assert.Contains(xml, sln.Projects);

            // Files keep the project-relative path as written, grouped by item kind in the
            // loader's order rather than in file order.
            Assert.Equal(new[] { Path.Combine("Services", "Orders.asmx.cs"), Path.Combine("Services", "Orders.asmx"), "Logo.resx" }, web.Files);
            // Core takes the shared file by a path that leaves its own folder.
            Assert.Contains(Path.Combine("..", "..", "Shared", "SharedInfo.cs"), core.Files);
        }

        /// <summary>
        /// In each row, every kind of entry exists exactly when its option is on, and the project
        /// references stay the same.
        /// </summary>
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, true)]
        [InlineData(false, true, false)]
        public void LoadProjects_OptionsChooseAssembliesAndFiles(bool assemblies, bool gacAssemblies, bool files)
        {
            SolutionInfo sln = Sample.Analyze(assemblies, gacAssemblies, files);

            Assert.Equal(assemblies, sln.Projects.Any(p => p.ProjectInfoType == ProjectInfoType.Assembly));
            Assert.Equal(gacAssemblies, sln.Projects.Any(p => p.ProjectInfoType == ProjectInfoType.GacAssembly));
            Assert.Equal(files, sln.Projects.Any(p => p.HasFiles));
            // The project references are Core->Util, Util->Core, Service->Util and Web->Service in
            // every case.
            Assert.Equal(4, sln.References.Count(r => r.Referred.IsProject()));
        }

        [Fact]
        public void LoadProjects_AgainKeepsNoReferenceOfTheLastRun()
        {
            SolutionInfo sln = Sample.Analyze();
            // The second run reads hint-path assemblies only, with no GAC assemblies and no files.
            SolutionLoader.LoadProjects(sln, new LoadOptions { LoadAssemblies = true }, s => { });

            // Six is the four project references plus one reference to each of the two hint-path
            // assemblies; the first run's GAC references are gone.
            Assert.Equal(6, sln.References.Count);
            Assert.All(sln.References, r => Assert.Contains(r.Referred, sln.Projects));
            Assert.Equal(2, sln.Assemblies.Count);
            Assert.False(sln.Project("Core").HasFiles);
        }

        [Fact]
        public void LoadProjects_LogsAndSkipsAMissingProjectFile()
        {
            SolutionInfo sln = SolutionLoader.Load(Sample.SlnName);
            // An extra C# entry whose FullFilename points at no file.
            sln.Projects.Add(new ProjectInfo { Name = "Ghost", ProjectInfoType = ProjectInfoType.CsProj, Filename = "Ghost.csproj", FullFilename = Sample.PathOf("Ghost.csproj"), ID = "{00000000-0000-0000-0000-00000000000A}" });
            var log = new List<string>();

            // Default options read no assemblies or files; log.Add serves as the progress delegate
            // and collects each line.
            SolutionLoader.LoadProjects(sln, new LoadOptions(), log.Add);

            Assert.Contains("Ghost.csproj", Assert.Single(log));
            Assert.Equal("Library", sln.Project("Core").OutputType);
        }

        [Fact]
        public void CalcDependencies_AChainRisesAndACycleStillGetsLevels()
        {
            SolutionInfo sln = Sample.Analyze(false, false, false);

            SolutionLoader.CalcDependencies(sln, s => { });

            // Core and Util reference each other; Service references Util, Web references Service.
            int core = sln.Project("Core").Level, util = sln.Project("Util").Level;
            int service = sln.Project("Service").Level, web = sln.Project("Web").Level;
            // Core and Util form a cycle, yet both get a level of at least 0.
            Assert.True(core >= 0 && util >= 0);
            // Each step of the chain Util, Service, Web raises the level.
            Assert.True(util < service && service < web);
            // All four projects are linked, so they share one graph, and its number is above 0.
            Assert.Single(sln.SelectedProjects.Select(p => p.Graph).Distinct());
            Assert.True(sln.Project("Core").Graph > 0);
        }

        [Fact]
        public void CalcDependencies_LeavesOutReferencesOfUnselectedProjects()
        {
            SolutionInfo sln = Sample.Analyze(false, false, false);
            sln.Project("Service").Selected = false;

            SolutionLoader.CalcDependencies(sln, s => { });

            // Without Service, Web is on its own: level 0 and a graph of its own.
            ProjectInfo web = sln.Project("Web");
            // Web's only project reference goes to Service, which is left out, so nothing lifts
            // Web above 0.
            Assert.Equal(0, web.Level);
            Assert.NotEqual(sln.Project("Core").Graph, web.Graph);
        }
    }
}
