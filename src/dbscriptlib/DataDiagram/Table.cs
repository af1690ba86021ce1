namespace dbscriptlib.DataDiagram {

using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// This class represents a single table node
/// of a data diagram graph.
/// </summary>
public class Table : IEquatable<Table> {
    public readonly string Objid;

    // This indicates what will be table distance from the root
    public int Level;
    /// <summary>
    /// Marks the distance from the root in the drawing, and becomes the column index.
    /// </summary>
    public int XOff;

    // Table name
    public readonly string Name;

    // vertical position
    public float Y;

    #region Vector
    public Vector2<float> vel;
    #endregion

    public RectangleF Rect;

    public int MatrixY;
    public RectangleF MatrixRect;
    public PointF MatrixPos;
    public int Sequence;

    /// <summary>
    /// relationship tables with local table
    /// </summary>
    public List<Table> RelTables = new List<Table>();

    /// <summary>
    /// construct table with given object id and name
    /// </summary>
    /// <param name="objid"></param>
    /// <param name="name"></param>
    public Table(string objid, string name) {
        Objid = objid;
        Name = name;
    }

    /// <summary>
    /// hashing code
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode() {
        // Hash uses the lower-cased id to match the case-insensitive Equals; a null Objid throws
        // here.
        return Objid.ToLower().GetHashCode();
    }

    /// <summary>
    /// compare this table and other table
    /// </summary>
    /// <param name="other">other table</param>
    /// <returns>true if tables are identical</returns>
    public bool Equals(Table other) {
        // Ids compare without regard to case, so ids differing only in case count as the same
        // table.
        return (string.Compare(Objid, other.Objid, true) == 0);
    }

    public void ResetVelocity(Calculator<float> c) {
        vel = new Vector2<float>(c);
    }
}
}
