namespace deviolib
{
	using System.IO;
	using System.Text;

	/// <summary>
	/// Reports a chosen Encoding instead of StringWriter's fixed UTF-16. The text itself still goes
	/// into the StringBuilder.
	/// </summary>
	public class EncodingStringWriter : StringWriter
	{
		readonly Encoding encoding;

		public EncodingStringWriter( StringBuilder builder, Encoding encoding )
			: base( builder )
		{
			this.encoding = encoding;
		}

		public override Encoding Encoding
		{
			get
			{
				return encoding;
			}
		}
	}
}
