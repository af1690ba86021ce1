namespace dbscriptlib.DataDiagram {

/// <summary>
/// This class represents a foreign relationship on the database.
/// </summary>
public class Relation {
    /// <summary>
    /// Id of the table that holds the reference; it is matched against Table.Objid.
    /// </summary>
    public string Objid;
    /// <summary>
    /// Id of the referenced table.
    /// </summary>
    public string Referencedid;

    public Relation(string Objid, string Refid) {
        this.Objid = Objid;
        Referencedid = Refid;
    }
}
}
