// Stand-in for the outside rectangle packer that DataDiagrammerBase.Generate uses; no package
// serves it. It fills the packing area shelf by shelf: rectangles go left to right, and one that
// no longer fits the width opens a new shelf below the tallest rectangle of the current one.
namespace dbscriptlib.DataDiagram
{
    using System.Drawing;

    internal class CygonRectanglePacker
    {
        int width;
        int height;
        int shelfX;
        int shelfY;
        int shelfHeight;

        public CygonRectanglePacker(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Returns the top-left corner of a free place for a rectangle of the given size.
        /// </summary>
        public Point Pack(int width, int height)
        {
            if (shelfX + width > this.width)
            {
                shelfY += shelfHeight;
                shelfX = 0;
                shelfHeight = 0;
            }
            Point pt = new Point(shelfX, shelfY);
            shelfX += width;
            if (height > shelfHeight)
                shelfHeight = height;
            return pt;
        }
    }
}
