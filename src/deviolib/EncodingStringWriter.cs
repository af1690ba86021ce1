namespace deviolib {
using System.IO;
using System.Text;

/// <summary>
/// string writer with customisable encoding
/// </summary>
public class EncodingStringWriter : StringWriter {
    /// <summary>
    /// Reported by the Encoding property in place of the UTF-16 that StringWriter reports by
    /// default, so XML writers declare this encoding.
    /// </summary>
    protected Encoding enc;

    /// <summary>
    /// construct string writer
    /// </summary>
    /// <param name="sb">string builder</param>
    /// <param name="enc">encoding</param>
    public EncodingStringWriter(StringBuilder sb, Encoding enc)
        : base(sb) {
        this.enc = enc;
    }

    /// <summary>
    /// get encoding for the string writer
    /// </summary>
    public override Encoding Encoding {
        get {
            return enc;
        }
    }
}
}
