/*
 * Checks the charts built from the sample. The loaders fill a GraphCollection with tables and
 * relations from the calculated dependencies, and the two diagrammers turn a loader's data into a
 * PNG image or a Dia XML document. A small hand-made loader adds a relation to a table that no
 * graph holds.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using dbscriptlib.DataDiagram;
using Xunit;

namespace vsslndepvis.Tests
{
    public class DiagramTests
    {
        /// <summary>
        /// Reads the sample without GAC assemblies or files, then calculates levels and graphs
        /// before any loader runs.
        /// </summary>
        static SolutionInfo Calculated(bool assemblies)
        {
            SolutionInfo sln = Sample.Analyze(assemblies, false, false);
            SolutionLoader.CalcDependencies(sln, s => { });
            return sln;
        }

        static GraphCollection Load(ILoader loader)
        {
            var gc = new GraphCollection();
            loader.LoadData(gc);
            return gc;
        }

        [Fact]
        public void ProjectInfoLoader_AReferenceToAProjectNotLoadedAddsNoRelation()
        {
            SolutionInfo sln = Sample.Analyze(false, false, false);
            // Unselected after reading, so Service is loaded but left out of the calculation and
            // of the tables.
            sln.Project("Service").Selected = false;
            SolutionLoader.CalcDependencies(sln, s => { });

            GraphCollection gc = Load(new ProjectInfoLoader(sln, true));

            Assert.Equal(new[] { "Apps/Web", "Libs/Core", "Libs/Util" }, gc.GetGraphs().SelectMany(g => g.Tables).Select(t => t.Name).OrderBy(n => n));
            // Only Core <-> Util: Web -> Service and Service -> Util each miss one end.
            var relations = gc.GetGraphs().SelectMany(g => g.Relations).ToList();
            // The Core and Util pair gives one relation for each direction.
            Assert.Equal(2, relations.Count);
            Assert.All(relations, r => Assert.NotEqual(sln.Project("Web").ID, r.Objid));
        }

        [Fact]
        public void GeneratePng_GivesAnImage()
        {
            // Image.FromStream throws when the bytes are not an image, so reaching the size check
            // already proves the PNG can be read.
            byte[] png = new DataDiagrammer(new ProjectInfoLoader(Calculated(true), false)).GeneratePng();

            using (var image = Image.FromStream(new MemoryStream(png)))
            {
                Assert.True(image.Width > 100 && image.Height > 50);
            }
        }

        [Fact]
        public void GenerateDiagram_WritesATablePerProjectAndALinePerReference()
        {
            string xml = new DiaDataDiagrammer(new ProjectInfoLoader(Calculated(false), false)).GenerateDiagram();

            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("dia", "http://lysator.liu.se/~alla/dia/");
            // Four tables for the four selected projects, and four lines for their references:
            // Core->Util, Util->Core, Service->Util and Web->Service.
            Assert.Equal(4, doc.SelectNodes("//dia:object[@type='Database - Table']", ns).Count);
            Assert.Equal(4, doc.SelectNodes("//dia:object[@type='Standard - BezierLine']", ns).Count);
            // Dia reads a string from the element's text; it fails to open the file otherwise.
            Assert.Equal("#A4#", doc.SelectSingleNode("//dia:attribute[@name='paper']//dia:string", ns).InnerText);
        }

        class OneGraphLoader : ILoader
        {
            public void LoadData(GraphCollection gc)
            {
                Graph graph = gc.GetGraph(0);
                graph.Tables.Add(new Table("A", "A") { Level = 1 });
                graph.Tables.Add(new Table("B", "B"));
                graph.Relations.Add(new Relation("A", "B"));
                // No table is named Missing, and the test expects this relation to be left out.
                graph.Relations.Add(new Relation("A", "Missing"));
            }

            public string GetCaption()
            {
                return "Caption";
            }
        }

        [Fact]
        public void GenerateDiagram_SkipsARelationWhoseReferencedTableIsNotInTheGraph()
        {
            string xml = new DiaDataDiagrammer(new OneGraphLoader()).GenerateDiagram();

            Assert.NotNull(xml);
            // Each object's type text is counted: tables A and B give two, and only the A->B line
            // is drawn.
            Assert.Equal(2, Regex.Matches(xml, "Database - Table").Count);
            Assert.Single(Regex.Matches(xml, "Standard - BezierLine").Cast<Match>());
        }

        [Fact]
        public void SolutionFolderLoader_JoinsFoldersOnlyAcrossFolders()
        {
            SolutionInfo sln = Sample.Analyze(false, false, false);

            GraphCollection gc = Load(new SolutionFolderLoader(sln, false));

            // Core/Util and Web/Service stay inside their folders; Service -> Util crosses them.
            Assert.Equal(new[] { "Apps", "Libs" }, gc.GetGraphs().SelectMany(g => g.Tables).Select(t => t.Name).OrderBy(n => n));
            Relation relation = Assert.Single(gc.GetGraphs().SelectMany(g => g.Relations));
            // The crossing relation runs, by folder ID, from Apps, which holds Service, to Libs,
            // which holds Util.
            Assert.Equal(sln.Project("Apps").ID, relation.Objid);
            Assert.Equal(sln.Project("Libs").ID, relation.Referencedid);
        }
    }
}
