/*
 * Renders the data diagram as a PNG with System.Drawing, filling in the drawing hooks that
 * DataDiagrammerBase.Generate calls. CreateLayout must run first, because it makes the font and
 * the 1x1 measuring surface that Measure, AddCaption, AddVersion and AddGraph use. Each caption,
 * version stamp and graph is painted into its own bitmap by Paint. BeginOutput, Output and
 * EndOutput then copy those bitmaps at packed positions onto one surface and trim it onto a white
 * final bitmap, which GeneratePng encodes.
 */
namespace dbscriptlib.DataDiagram {

using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// data diagram generation class
/// it transforms ILoader object contents into data diagram
/// and outputs it into a bitmap
/// </summary>
internal class DataDiagrammer: DataDiagrammerBase {

    /// <summary>
    /// base font
    /// </summary>
    Font f;

    /// <summary>
    /// layout bitmap surface
    /// </summary>
    Bitmap bmpBase;

    /// <summary>
    /// layout bitmap graphics
    /// </summary>
    Graphics grBase;

    /// <summary>
    /// caption bitmap
    /// </summary>
    Bitmap bmpCaption;

    /// <summary>
    /// logo bitmap
    /// </summary>
    Bitmap bmpLogo;

    /// <summary>
    /// output bitmap
    /// </summary>
    Bitmap bmpP;

    /// <summary>
    /// output graphics
    /// </summary>
    Graphics grP;

    /// <summary>
    /// final output bitmap
    /// </summary>
    Bitmap bmpPP;

    public DataDiagrammer(ILoader loader)
        : base(loader) {
    }

    /// <summary>
    /// generate png with the data diagram
    /// </summary>
    /// <returns>data diagram in png format</returns>
    public byte[] GeneratePng() {
        // Generate fills bmpPP through EndOutput, so it must finish before the save.
        Generate();
        MemoryStream ms = new MemoryStream();
        bmpPP.Save(ms, ImageFormat.Png);
        // After Save the stream position equals the number of bytes written, so the buffer is
        // sized from it and the stream is rewound before reading.
        byte[] b = new byte[(int)ms.Position];
        ms.Seek(0, SeekOrigin.Begin);
        ms.Read(b, 0, b.Length);
        bmpPP.Dispose();
        return b;
    }

    internal override void CreateLayout() {
        // This font is shared by Measure and AddGraph, copied as bold for the caption and version,
        // and disposed in EndOutput.
        f = new Font(FontFamily.GenericSansSerif, 8.0f);
        // The 1x1 bitmap exists only to give a Graphics for MeasureString; nothing is drawn on it.
        bmpBase = new Bitmap(1, 1);
        grBase = Graphics.FromImage(bmpBase);
    }

    internal override SizedObject AddCaption(string s) {
        Font boldFont = new Font(f, FontStyle.Bold);
        Table ts = new Table(null, s + "  ");
        Graph gr2 = new Graph(0);
        gr2.Tables.Add(ts);
        SizeF sf = grBase.MeasureString(ts.Name, boldFont);
        // Adds 35 pixels of width and 6 of height around the text, the same padding AddGraph gives
        // each cell.
        Size sz = new Size(35 + (int)sf.Width, 6 + (int)sf.Height);
        // Height is doubled because Paint removes 8 pixels plus the font height: with text and
        // font height 13, a 19-pixel surface leaves 19-8-13 = -2 and nothing is drawn, while 38
        // leaves 17.
        Bitmap bmp = new Bitmap(sz.Width, sz.Height * 2);
        Graphics gr = Graphics.FromImage(bmp);
        Paint(gr2, GraphPaintStyle.TableNames, gr, new Size(sz.Width, sz.Height * 2), boldFont);
        gr.Dispose();
        boldFont.Dispose();
        bmpCaption = bmp;
        return new SizedObject(bmp, bmp.Size);
    }

    internal override SizedObject AddVersion(string s) {
        Font boldFont = new Font(f, FontStyle.Bold);
        Table ts = new Table(null, Configuration.ProductVersion + " " + DateTime.Now.ToShortDateString() + "  ");
        Graph gr2 = new Graph(0);
        gr2.Tables.Add(ts);
        SizeF sf = grBase.MeasureString(ts.Name, boldFont);
        Size sz = new Size(35 + (int)sf.Width, 6 + (int)sf.Height);
        Bitmap bmp = new Bitmap(sz.Width, sz.Height * 2);
        Graphics gr = Graphics.FromImage(bmp);
        Paint(gr2, GraphPaintStyle.TableNames, gr, new Size(sz.Width, sz.Height * 2), boldFont);
        gr.Dispose();
        boldFont.Dispose();
        bmpLogo = bmp;
        return new SizedObject(bmp, bmp.Size);
    }

    internal override Size Measure(Table t) {
        SizeF sf = grBase.MeasureString(t.Name, f);
        return new Size((int)sf.Width, (int)sf.Height);
    }

    /// <summary>
    /// size is the largest table text size in the graph; each table gets a padded cell, columns
    /// count levels and rows count tables plus one, so text 100x13, uMaxLevel 3 and 4 tables give
    /// 135x19 cells and a 405x95 bitmap.
    /// </summary>
    internal override SizedObject AddGraph(Graph g, Size size, int uMaxLevel) {
        Size sz = size;
        sz.Height += 6;
        sz.Width += 35;
        Bitmap bmp = new Bitmap(sz.Width * uMaxLevel,
               sz.Height * (g.Tables.Count + 1));
        Graphics gr = Graphics.FromImage(bmp);
        Paint(g, GraphPaintStyle.BoxMatrix, gr,
              new Size(sz.Width * uMaxLevel,
                       sz.Height * (g.Tables.Count + 1)), f);
        gr.Dispose();
        return new SizedObject(bmp, bmp.Size);
    }

    internal override void BeginOutput(Size size) {
        // The base sizes this as the sum of part heights and the widest part, so it is larger than
        // needed until EndOutput trims it.
        bmpP = new Bitmap(size.Width, size.Height);
        grP = Graphics.FromImage(bmpP);
    }

    internal override void Output(SizedObject so, Point pt) {
        grP.DrawImageUnscaled((Bitmap)so.Object, pt);
    }

    internal override void EndOutput(Size size) {
        grP.Dispose();
        // size here has its height cut to the lowest packed part, so copying onto this bitmap
        // crops the unused space and gives a white background.
        bmpPP = new Bitmap(size.Width, size.Height);
        grP = Graphics.FromImage(bmpPP);
        grP.FillRectangle(Brushes.White, 0, 0, size.Width, size.Height);
        grP.DrawImageUnscaled(bmpP, 0, 0);
        // The layout is done: the packed bitmap, the measuring surface and the font are released.
        grP.Dispose();
        bmpP.Dispose();
        grBase.Dispose();
        bmpBase.Dispose();
        f.Dispose();
    }

    /// <summary>
    /// paint graph on a bitmap
    /// </summary>
    /// <param name="gr">graph to draw</param>
    /// <param name="gps">how the graph should be painted</param>
    /// <param name="g">graphics surface to paint on</param>
    /// <param name="p">size of the surface</param>
    /// <param name="f">font to draw text with</param>
    protected void Paint(Graph gr, GraphPaintStyle gps, Graphics g, Size p, Font f) {
        g.FillRectangle(Brushes.White, 0, 0, p.Width, p.Height);
        // Keeps a 4-pixel margin on each side and leaves room for one text line at the bottom.
        p = new Size(p.Width - 8, p.Height - 8 - f.Height);
        if (p.Width <= 0 || p.Height <= 0)
            return;
        if (gr.Tables.Count == 0)
            return;
        float minY = gr.Tables[0].Y;
        float maxY = gr.Tables[0].Y;
        int maxlev = 0;
        foreach (Table t in gr.Tables) {
            if (t.Y < minY) {
                minY = t.Y;
            }
            if (t.Y > maxY) {
                maxY = t.Y;
            }
            if (t.Level > maxlev) {
                maxlev = t.Level;
            }
        }
        float ratio = p.Height / (maxY - minY);
        // Splits the width into one column per level 0..maxlev; width 397 and maxlev 2 give
        // 132-pixel columns.
        int xstep = p.Width / (maxlev + 1);
        switch (gps) {
            case GraphPaintStyle.TableNames: {
                foreach (Table t in gr.Tables) {
                    // Every table goes on row 1 with minY 1, so y is always 0 and the names sit in
                    // one top row.
                    minY = 1;
                    t.MatrixY = 1;
                    ratio = p.Height;
                    float x = t.Level * xstep;
                    float y = (t.MatrixY - minY) * ratio;
                    SizeF sz = g.MeasureString(t.Name, f);
                    t.MatrixRect = new RectangleF(4 + x - 1, 4 + y - 1, sz.Width + 2, sz.Height + 2);
                    g.FillRectangle(Brushes.White, 4 + t.MatrixRect.X, 4 + t.MatrixRect.Y, t.MatrixRect.Width, t.MatrixRect.Height);
                    // A white frame on a white fill keeps the box invisible, so only the text
                    // shows.
                    g.DrawRectangle(Pens.White, 4 + t.MatrixRect.X, 4 + t.MatrixRect.Y, t.MatrixRect.Width, t.MatrixRect.Height);
                    g.DrawString(t.Name, f, Brushes.Black, 4 + t.MatrixRect.X + 1, 4 + t.MatrixRect.Y + 1);
                }
                break;
            }
            case GraphPaintStyle.BoxMatrix: {
                var trs = new List<Table>(gr.Tables);
                // Sorting by the computed Y and then numbering 1, 2, ... replaces the float
                // positions with rank order, so rows are evenly spaced.
                trs.Sort(new TableYComparer());
                int y1 = 1;
                minY = y1;
                foreach (Table t2 in trs) {
                    t2.MatrixY = y1++;
                }
                maxY = y1;
                // maxY ends as count+1, so ratio is the height divided by the table count; with 4
                // tables, rows start at 0, 1/4, 1/2 and 3/4 of the height.
                ratio = p.Height / (maxY - minY);
                foreach (Table t in trs) {
                    float x = t.Level * xstep;
                    float y = (t.MatrixY - minY) * ratio;
                    SizeF sz = g.MeasureString(t.Name, f);
                    t.MatrixRect = new RectangleF(4 + x - 1, 4 + y - 1, sz.Width + 2, sz.Height + 2);
                }
                foreach (Relation rt in gr.Relations) {
                    Table st = gr.TableFromId(rt.Objid);
                    if (st != null) {
                        Table dt = gr.TableFromId(rt.Referencedid);
                        if (dt != null) {
                            // Each link is a 4-pixel stub left of the source box, a slanted
                            // segment to midx at the target's middle height, a horizontal run to 5
                            // pixels right of the target, and a 5x6 block on the target's right
                            // edge.
                            g.DrawLine(Pens.Blue, 4 + st.MatrixRect.X, 4 + st.MatrixRect.Y + st.MatrixRect.Height / 2, 4 + st.MatrixRect.X - 4, 4 + st.MatrixRect.Y + st.MatrixRect.Height / 2);
                            // midx lies 20 pixels left of the source unless that would fall within
                            // 5 pixels of the target's right edge.
                            float midx = (int)Math.Max(4 + st.MatrixRect.X - 20, 4 + dt.MatrixRect.X + dt.MatrixRect.Width + 5);
                            g.DrawLine(Pens.Blue, 4 + st.MatrixRect.X - 4, 4 + st.MatrixRect.Y + st.MatrixRect.Height / 2, midx, 4 + dt.MatrixRect.Y + dt.MatrixRect.Height / 2);
                            g.DrawLine(Pens.Blue, midx, 4 + dt.MatrixRect.Y + dt.MatrixRect.Height / 2, 4 + dt.MatrixRect.X + dt.MatrixRect.Width + 5, 4 + dt.MatrixRect.Y + dt.MatrixRect.Height / 2);
                            g.FillRectangle(Brushes.Blue, 4 + dt.MatrixRect.X + dt.MatrixRect.Width, 4 + dt.MatrixRect.Y + dt.MatrixRect.Height / 2 - 3, 5, 6);
                        }
                    }
                }
                // Boxes are filled after the lines, so lines passing under a table are hidden
                // behind it.
                foreach (Table t in gr.Tables) {
                    g.FillRectangle(Brushes.White, 4 + t.MatrixRect.X, 4 + t.MatrixRect.Y, t.MatrixRect.Width, t.MatrixRect.Height);
                    g.DrawRectangle(Pens.Black, 4 + t.MatrixRect.X, 4 + t.MatrixRect.Y, t.MatrixRect.Width, t.MatrixRect.Height);
                    g.DrawString(t.Name, f, Brushes.Black, 4 + t.MatrixRect.X + 1, 4 + t.MatrixRect.Y + 1);
                }
                break;
            }
        }
    }
}
}
