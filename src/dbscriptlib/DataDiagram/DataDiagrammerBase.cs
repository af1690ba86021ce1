namespace dbscriptlib.DataDiagram {

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// base class of generators of data diagram
/// it transforms ILoader object contents into data diagram
/// and outputs it into chosen format
/// this class controls generation process
/// and what happens on the output
/// </summary>
internal abstract class DataDiagrammerBase {
    // source of data for data diagram
    private ILoader loader;

    internal abstract void CreateLayout();

    internal abstract SizedObject AddCaption(string s);

    internal abstract SizedObject AddVersion(string s);

    internal abstract Size Measure(Table t);

    internal abstract SizedObject AddGraph(Graph g, Size size, int uMaxLevel);

    internal abstract void BeginOutput(Size size);

    internal abstract void Output(SizedObject so, Point pt);

    internal abstract void EndOutput(Size size);

    /// <summary>
    /// create data diagram generator instance
    /// </summary>
    /// <param name="loader"></param>
    protected DataDiagrammerBase(ILoader loader) {
        this.loader = loader;
    }

    /// <summary>
    /// calculate the graph with all tables and returned foreign tables from the source loader
    /// </summary>
    internal void Generate() {

        Size szPart;

        // Layout must finish before measuring, since Level and Y drive the bitmap sizes.
        var gc = CalcGraph();

        // Must precede AddCaption, AddVersion and Measure, which use the font and measuring
        // surface set up here.
        CreateLayout();

        List<SizedObject> lst = new List<SizedObject>();
        string sCaption = GetCaption();
        if (!string.IsNullOrEmpty(sCaption)) {
            lst.Add(AddCaption(sCaption));
        }
        lst.Add(AddVersion(Configuration.ProductVersion + " " 
                + DateTime.Now.ToShortDateString() + "  "));

        // Make visual output of graphs
        foreach (Graph gr in gc.GetGraphs()) {
            int uMaxLevel = 0;
            Size size = new Size(0, 0);
            foreach (Table t in gr.Tables) {
                Size s = Measure(t);
                if (s.Width > size.Width) {
                    size.Width = s.Width;
                }
                if (s.Height > size.Height) {
                    size.Height = s.Height;
                }
                if (t.Level > uMaxLevel) {
                    uMaxLevel = t.Level;
                }
            }
            // Level counts from zero, so the column count is the highest level plus one.
            uMaxLevel++;
            lst.Add(AddGraph(gr, size, uMaxLevel));
        }
        // Generate special output for single table graphs
        foreach (Graph gr in gc.GetSingleTableGraphs()) {
            // Each of these graphs holds exactly one table, laid out as a single column.
            Table t = gr.Tables[0];
            Size s = Measure(t);
            lst.Add(AddGraph(gr, s, 1));
        }
        // assemble bitmaps into one bitmap
        // with width = max(width(bitmaps[i]))
        // and height = height(bitmaps[0]) + ... + height(bitmaps[n])
        szPart = new Size();
        foreach (SizedObject so in lst) {
            // Stacking heights with 1 px gaps gives a target area in which every item fits, even
            // if packing placed them all in one column.
            szPart.Height += so.Size.Height + 1;
            if (so.Size.Width > szPart.Width)
                szPart.Width = so.Size.Width;
        }
        var pack = new CygonRectanglePacker(szPart.Width, szPart.Height);
        int yy = 0;
        Point pt;
        BeginOutput(szPart);
        foreach (SizedObject so in lst) {
            // Pack gives the top-left corner for the item inside the target area.
            pt = pack.Pack(so.Size.Width, so.Size.Height);
            Output(so, pt);
            if (pt.Y + so.Size.Height > yy)
                yy = pt.Y + so.Size.Height;
        }
        // Cuts the height to the lowest edge actually used.
        szPart.Height = yy;
        EndOutput(szPart);
    }


    /// <summary>
    /// get the caption for the data diagram
    /// </summary>
    /// <returns>graph caption from ILoader</returns>
    private string GetCaption() {
        return loader.GetCaption();
    }

    /// <summary>
    /// create the graph for the data diagram
    /// </summary>
    /// <returns></returns>
    private GraphCollection CalcGraph() {
        GraphCollection gc = new GraphCollection();

        Stopwatch sw = new Stopwatch();
        Trace.WriteLine("loaddata");
        sw.Reset();
        sw.Start();
        loader.LoadData(gc);
        // Links are kept both ways so each table can reach its neighbours from either end of a
        // relation.
        foreach (Graph sgr in gc.GetGraphs()) {
            foreach (Relation rt in sgr.Relations) {
                var t1 = sgr.TableFromId(rt.Objid);
                if (t1 != null) {
                    var t2 = sgr.TableFromId(rt.Referencedid);
                    if (t2 != null) {
                        t1.RelTables.Add(t2);
                        t2.RelTables.Add(t1);
                    }
                }
            }
        }
        sw.Stop();
        Trace.WriteLine(".. " + sw.ElapsedMilliseconds + " ms");
        gc.Cleanup();
        gc.InitializeCalculation();
        int iGraph = 0;
        foreach (Graph sgr in gc.GetGraphs()) {
            iGraph++;
            sgr.ResetPositions();
            float energy;
            float miny;
            float maxy;
            int i = 0;
            // Repeats the force step until total energy falls to 1 or less; a layout that never
            // settles keeps this loop running.
            do {
                i++;
                Trace.WriteLine("graph " + iGraph + " calc " + i);
                sw.Reset();
                sw.Start();
                energy = sgr.IterateCalculation(out miny, out maxy);
                sw.Stop();
                Trace.WriteLine(".. " + sw.ElapsedMilliseconds + " ms, energy = " + energy);
            } while (energy > 1.0f);
        }
        return gc;
    }
    }

    /// <summary>
    /// object that wraps a System.Drawing.Size 
    /// and an object
    /// this is used to collect bitmaps that will be placed
    /// in a final output bitmap
    /// </summary>
    internal class SizedObject {
        // bitmap to be placed
        public object Object;
        /// <summary>
        /// Pixel size that the packer reserves for the object.
        /// </summary>
        public Size Size;

        public SizedObject(object o, Size size) {
            Object = o;
            Size = size;
        }
    }
}
