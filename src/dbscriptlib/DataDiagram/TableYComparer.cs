/*
 * Orders tables by ascending Y so that Paint can rank them into rows.
 */
namespace dbscriptlib.DataDiagram {
using System;
using System.Collections.Generic;

public class TableYComparer : IComparer<Table> {

    public int Compare(Table t1, Table t2) {
        return t1.Y.CompareTo(t2.Y);
    }
}
}
