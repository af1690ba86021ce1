/*
 * Renders table graphs as a diagram XML document built in memory. It measures text with GDI+ and
 * writes tables, foreign-key lines and text labels as numbered objects. CreateLayout must run
 * first: it creates the fonts, a 1x1 bitmap for measuring, the StringBuilder and the XmlWriter,
 * writes the document header and opens the single layer that every object goes into. AddCaption,
 * AddVersion and AddGraph size objects, and for graphs they place each table on a grid of levels
 * and rows. Output then writes each object at scaled coordinates, and EndOutput disposes the
 * measuring resources and closes the layer and root element. The XML text builds up in the
 * StringBuilder that GenerateDiagram returns.
 */
namespace dbscriptlib.DataDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Xml;
    using System.Globalization;
    using System.Drawing;

    using deviolib;

	class DiaDataDiagrammer : DataDiagrammerBase
	{
		/// <summary>
		/// Only changes the style value of each table's name font in WriteTable; no column rows are
		/// written either way.
		/// </summary>
		bool	bDispColumns;

		public DiaDataDiagrammer( ILoader loader )
			: base( loader )
		{
		}

		public bool DisplayColumns
		{
			get
			{
				return bDispColumns;
			}
			set
			{
				bDispColumns = value;
			}
		}

		string	sPaperSize = "A4";

		public string PaperSize
		{
			get
			{
				return sPaperSize;
			}
			set
			{
				// Null or empty restores A4, so the paper name element is never written empty.
				if( string.IsNullOrEmpty( value ) )
				{
					sPaperSize = "A4";
				}
				else
				{
					sPaperSize = value;
				}
			}
		}

		const string		sNamespace = "http://lysator.liu.se/~alla/dia/";
		/// <summary>
		/// Receives the XML text; each CreateLayout creates a new one, so a second layout discards
		/// earlier output.
		/// </summary>
		StringBuilder		sb;
		XmlWriter			wr;

		string	sFontName = "Lucida Sans Unicode";

		/// <summary>
		/// Null or empty restores the default family; the value feeds both the GDI+ measuring font
		/// and the family attribute of every text and table font written.
		/// </summary>
		public string FontName
		{
			get
			{
				return sFontName;
			}
			set
			{
				if( string.IsNullOrEmpty( value ) )
				{
					sFontName = "Lucida Sans Unicode";
				}
				else
				{
					sFontName = value;
				}
			}
		}

		/// <summary>
		/// Next object id number; CreateLayout resets it to 1, and every text, table and line
		/// written takes the current value and increments it, giving ids O1, O2 and so on.
		/// </summary>
		int iObject;

		/// <summary>
		/// These measuring objects exist only between CreateLayout and EndOutput, so Measure must
		/// not run outside that window.
		/// </summary>
		Font			f;
		Font			fB;
		Bitmap			bmpBase;
		Graphics		grBase;

		/// <summary>
		/// Any exception from the generation pass is swallowed and reported as null; on success the
		/// whole XML accumulated in sb is returned.
		/// </summary>
		public string GenerateDiagram()
		{
			try
			{
				Generate();
				return sb.ToString();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Emits an attribute element named sName that contains one child element of kind sElement,
		/// whose val holds sValue; most scalar properties below use this form.
		/// </summary>
		void WriteAttribute( string sName, string sElement, string sValue )
		{
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", sName );
			wr.WriteStartElement( sElement, sNamespace );
			wr.WriteAttributeString( "val", sValue );
			wr.WriteEndElement();
			wr.WriteEndElement();
		}

		void WriteText( float x, float y, string s )
		{
			WriteText( x, y, s, false );
		}

		/// <summary>
		/// Invariant culture keeps '.' as the decimal separator, so 12.5 is never written as 12,5
		/// under a comma locale, which would also clash with the comma between x and y in the
		/// two-value form.
		/// </summary>
		string F2S( float x )
		{
			return x.ToString( CultureInfo.InvariantCulture );
		}

		string F2S( float x, float y )
		{
			return x.ToString( CultureInfo.InvariantCulture ) + "," + y.ToString( CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// The text is wrapped in # on both sides like every string value here, and bold only
		/// changes the font style value. The two closes after alignment end the text composite and
		/// its attribute, so valign is attached directly to the object.
		/// </summary>
		void WriteText( float x, float y, string s, bool bBold )
		{
			wr.WriteStartElement( "object", sNamespace );
			wr.WriteAttributeString( "type", "Standard - Text" );
			wr.WriteAttributeString( "version", "1" );
			wr.WriteAttributeString( "id", "O" + iObject.ToString() );
			++iObject;

			WriteAttribute( "obj_pos", "point", F2S( x, y ) );

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "text" );
			wr.WriteStartElement( "composite", sNamespace );
			wr.WriteAttributeString( "type", "text" );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "string" );
			wr.WriteStartElement( "string", sNamespace );
			wr.WriteValue( "#" + s + "#" );
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "font" );
			wr.WriteStartElement( "font", sNamespace );
			wr.WriteAttributeString( "family", sFontName );
			wr.WriteAttributeString( "style", bBold ? "80" : "0" );
			wr.WriteAttributeString( "name", "Courier" );
			wr.WriteEndElement();
			wr.WriteEndElement();
			WriteAttribute( "height", "real", "0.8" );
			WriteAttribute( "pos", "point", F2S( x, y ) );
			WriteAttribute( "color", "color", "#000000" );
			WriteAttribute( "alignment", "enum", "0" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			WriteAttribute( "valign", "enum", "3" );
			wr.WriteEndElement();
		}

		void WriteTable( float x, float y, Table t )
		{
			// The table's object id is stored before the increment so WriteFK can point
			// connections at it; a table must therefore be written before any line that refers to
			// it.
			t.Sequence = iObject;
			wr.WriteStartElement( "object", sNamespace );
			wr.WriteAttributeString( "type", "Database - Table" );
			wr.WriteAttributeString( "version", "0" );
			wr.WriteAttributeString( "id", "O" + iObject.ToString() );
			++iObject;

			WriteAttribute( "obj_pos", "point", F2S( x, y ) );
			WriteAttribute( "meta", "composite", "dict" );
			WriteAttribute( "elem_corner", "point", F2S( x, y ) );
			WriteAttribute( "text_colour", "color", "#000000" );
			WriteAttribute( "line_colour", "color", "#000000" );
			WriteAttribute( "fill_colour", "color", "#ffffff" );
			WriteAttribute( "line_width", "real", "0.1" );

			// The table name is written as a #-delimited string, and the comment that follows is
			// always empty.
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "name" );
			wr.WriteStartElement( "string", sNamespace );
			wr.WriteValue( "#" + t.Name + "#" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "comment" );
			wr.WriteStartElement( "string", sNamespace );
			wr.WriteValue( "##" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			WriteAttribute( "visible_comment", "boolean", "false" );
			WriteAttribute( "tagging_comment", "boolean", "false" );
			WriteAttribute( "underline_primary_key", "boolean", "true" );
			WriteAttribute( "bold_primary_keys", "boolean", "false" );

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "normal_font" );
			wr.WriteStartElement( "font", sNamespace );
			wr.WriteAttributeString( "family", sFontName );
			wr.WriteAttributeString( "style", "0" );
			wr.WriteAttributeString( "name", "Courier" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "name_font" );
			wr.WriteStartElement( "font", sNamespace );
			wr.WriteAttributeString( "family", sFontName );
			// The name font gets the bold style value only when DisplayColumns is set.
			wr.WriteAttributeString( "style", bDispColumns ? "80" : "0" );
			wr.WriteAttributeString( "name", "Courier" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "comment_font" );
			wr.WriteStartElement( "font", sNamespace );
			wr.WriteAttributeString( "family", sFontName );
			wr.WriteAttributeString( "style", "0" );
			wr.WriteAttributeString( "name", "Courier" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			WriteAttribute( "normal_font_height", "real", "0.8" );
			WriteAttribute( "name_font_height", "real", "0.8" );
			WriteAttribute( "comment_font_height", "real", "0.8" );

			// Written with no children, so the table object carries no column rows.
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "attributes" );
			wr.WriteEndElement();

			wr.WriteEndElement();
		}

		/// <summary>
		/// Draws a blue four-point curve from the referenced table tTo to the referencing table
		/// tFrom, with an arrow at its start, and connects both ends to the ids the tables received
		/// in WriteTable.
		/// </summary>
		void WriteFK( float xFrom, float yFrom, Table tFrom, float xTo, float yTo, Table tTo )
		{
			wr.WriteStartElement( "object", sNamespace );
			wr.WriteAttributeString( "type", "Standard - BezierLine" );
			wr.WriteAttributeString( "version", "0" );
			wr.WriteAttributeString( "id", "O" + iObject.ToString() );
			++iObject;

			// The start point lies right of tTo's position by 0.4 per character of its name and
			// half a unit down; for example, a 6-character name at (10, 3) starts at (12.4, 3.5).
			WriteAttribute( "obj_pos", "point", F2S( xTo + tTo.Name.Length * 0.4f, yTo + 0.5f ) );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "bez_points" );
			wr.WriteStartElement( "point", sNamespace );
			wr.WriteAttributeString( "val", F2S( xTo + tTo.Name.Length * 0.4f, yTo + 0.5f ) );
			wr.WriteEndElement();
			wr.WriteStartElement( "point", sNamespace );
			// The middle points sit at tFrom's x on tTo's row and 2 units left of tFrom on tFrom's
			// row, so the curve enters tFrom from the left before ending at tFrom's position.
			wr.WriteAttributeString( "val", F2S( xFrom, yTo + 0.5f ) );
			wr.WriteEndElement();
			wr.WriteStartElement( "point", sNamespace );
			wr.WriteAttributeString( "val", F2S( xFrom - 2.0f, yFrom + 0.5f ) );
			wr.WriteEndElement();
			wr.WriteStartElement( "point", sNamespace );
			wr.WriteAttributeString( "val", F2S( xFrom, yFrom + 0.5f ) );
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "corner_types" );
			wr.WriteStartElement( "enum", sNamespace );
			wr.WriteAttributeString( "val", "0" );
			wr.WriteEndElement();
			wr.WriteStartElement( "enum", sNamespace );
			wr.WriteAttributeString( "val", "0" );
			wr.WriteEndElement();
			wr.WriteEndElement();
			WriteAttribute( "line_color", "color", "#0000ff" );
			WriteAttribute( "start_arrow", "enum", "8" );
			WriteAttribute( "start_arrow_length", "real", "0.3" );
			WriteAttribute( "start_arrow_width", "real", "0.3" );

			// Handle 0, the start, attaches to tTo and handle 3, the end, attaches to tFrom; the
			// Sequence values are only meaningful once WriteTable has run for both tables in this
			// document.
			wr.WriteStartElement( "connections", sNamespace );
			wr.WriteStartElement( "connection", sNamespace );
			wr.WriteAttributeString( "handle", "0" );
			wr.WriteAttributeString( "to", "O" + tTo.Sequence.ToString() );
			wr.WriteAttributeString( "connection", "6" );
			wr.WriteEndElement();
			wr.WriteStartElement( "connection", sNamespace );
			wr.WriteAttributeString( "handle", "3" );
			wr.WriteAttributeString( "to", "O" + tFrom.Sequence.ToString() );
			wr.WriteAttributeString( "connection", "5" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteEndElement();
		}

		/// <summary>
		/// Must run before any Measure or Output. It creates the fonts, the measuring surface and
		/// the writer, then writes the page, grid and guide settings. It leaves the root element
		/// and the layer element open for Output, and EndOutput closes both.
		/// </summary>
		internal override void CreateLayout()
		{
			f = new Font( FontName, 8 );
			fB = new Font( f, FontStyle.Bold );
			bmpBase = new Bitmap( 1, 1 );
			grBase = Graphics.FromImage( bmpBase );

			sb = new StringBuilder();
			EncodingStringWriter ws = new EncodingStringWriter( sb, Encoding.UTF8 );
			wr = XmlWriter.Create( ws );

			wr.WriteStartDocument();
			wr.WriteStartElement( "dia", "diagram", sNamespace );
			wr.WriteStartElement( "diagramdata", sNamespace );
			WriteAttribute( "background", "color", "#ffffff" );
			WriteAttribute( "pagebreak", "color", "#000099" );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "paper" );
			wr.WriteStartElement( "composite", sNamespace );
			wr.WriteAttributeString( "type", "paper" );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "name" );
			wr.WriteElementString( "string", sNamespace, "#" + sPaperSize + "#" );
			wr.WriteEndElement();
			WriteAttribute( "tmargin", "real", "1.5" );
			WriteAttribute( "bmargin", "real", "1.5" );
			WriteAttribute( "lmargin", "real", "2.5" );
			WriteAttribute( "rmargin", "real", "1.5" );
			WriteAttribute( "is_portrait", "boolean", "true" );
			WriteAttribute( "scaling", "real", "0.3" );
			WriteAttribute( "fitto", "boolean", "false" );
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "grid" );
			wr.WriteStartElement( "composite", sNamespace );
			wr.WriteAttributeString( "type", "grid" );
			WriteAttribute( "width_x", "real", "1" );
			WriteAttribute( "width_y", "real", "1" );
			WriteAttribute( "visible_x", "int", "1" );
			WriteAttribute( "visible_y", "int", "1" );
			wr.WriteStartElement( "composite", sNamespace );
			wr.WriteAttributeString( "type", "color" );
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteEndElement();

			WriteAttribute( "color", "color", "#dbe5e5" );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "guides" );
			wr.WriteStartElement( "composite", sNamespace );
			wr.WriteAttributeString( "type", "guides" );
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "hguides" );
			wr.WriteEndElement();
			wr.WriteStartElement( "attribute", sNamespace );
			wr.WriteAttributeString( "name", "vguides" );
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteEndElement();

			wr.WriteStartElement( "layer", sNamespace );
			wr.WriteAttributeString( "name", "background" );
			wr.WriteAttributeString( "visible", "true" );
			wr.WriteAttributeString( "active", "true" );

			// Object ids restart at 1 for each new document.
			iObject = 1;
		}

		/// <summary>
		/// Measures s in the 8-point regular or bold font. Bold adds 35 to the width and 6 to the
		/// height, and the height is then doubled: a bold 100x13 measurement gives 135x38, a
		/// regular one 100x26. The returned object carries the text for Output to write.
		/// </summary>
		SizedObject Measure( string s, bool bBold )
		{
			SizeF sf = grBase.MeasureString( s, bBold ? fB : f );
			Size sz = new Size(
				( bBold ? 35 : 0 ) + (int) sf.Width,
				( bBold ? 6 : 0 ) + (int) sf.Height );

			DiaObject obj = new DiaObject();
			obj.sText = s;
			obj.bBold = bBold;

			sz.Height *= 2;
			return new SizedObject(
				obj,
				sz );
		}

		internal override SizedObject AddCaption( string s )
		{
			return Measure( s, true );
		}

		internal override SizedObject AddVersion( string s )
		{
			return Measure( s, true );
		}

		/// <summary>
		/// A table is sized by its name alone in the regular font.
		/// </summary>
		internal override Size Measure( Table t )
		{
			return Measure( t.Name, false ).Size;
		}

		/// <summary>
		/// Payload of a SizedObject: either a graph when g is set or a text label, and Output
		/// decides by checking g for null.
		/// </summary>
		class DiaObject
		{
			public string	sText;
			public bool		bBold;
			public Graph	g;
		}

		/// <summary>
		/// Sizes a graph as one cell per level across and one row per table plus one down, where a
		/// cell is the given size plus 35 by 6, and gives each table a row and a position. For
		/// example, size 100x20, uMaxLevel 3 and 4 tables give 135x26 cells and a 405x130 total.
		/// </summary>
		internal override SizedObject AddGraph( Graph gr, Size size, int uMaxLevel )
		{
			Size sz1 = size;
			sz1.Height += 6;
			sz1.Width += 35;

			Size sz = new Size( sz1.Width * uMaxLevel, sz1.Height * ( gr.Tables.Count + 1 ) );

			DiaObject obj = new DiaObject();
			obj.g = gr;

			// A non-positive size or an empty graph returns the size without positioning any
			// table, leaving their matrix values untouched.
			if( sz.Width <= 0 )
			{
				return new SizedObject(
					obj,
					sz );
			}

			if( sz.Height <= 0 )
			{
				return new SizedObject(
					obj,
					sz );
			}

			if( gr.Tables.Count == 0 )
			{
				return new SizedObject(
					obj,
					sz );
			}

			float miny = gr.Tables[ 0 ].Y;
			float maxy = gr.Tables[ 0 ].Y;

			foreach( Table t in gr.Tables )
			{
				if( t.Y < miny )
				{
					miny = t.Y;
				}
				if( t.Y > maxy )
				{
					maxy = t.Y;
				}
			}

			float scaley = sz.Height / ( maxy - miny );
			// Integer division over uMaxLevel + 1 columns: a width of 405 with uMaxLevel 3 puts
			// levels 101 units apart.
			int scalex = sz.Width / ( uMaxLevel + 1 );

			// Rows follow the order TableYComparer gives on a copy, so the graph's own list keeps
			// its order; rows are numbered from 1 to n.
			List<Table> gt = new List<Table>( gr.Tables );
			gt.Sort( new TableYComparer() );

			int i = 1;
			miny = i;
			foreach( Table t in gt )
			{
				t.MatrixY = i++;
			}

			maxy = i;

			// The row pitch is the cell height, so row k sits at (k - 1) times that height; with
			// 26-unit cells, rows fall at 0, 26, 52 and 78.
			scaley = sz1.Height;

			foreach( Table t in gt )
			{
				float x = t.Level * scalex;
				float y = ( t.MatrixY - miny ) * scaley;

				Size szT = Measure( t );
				// MatrixRect is the measured box moved 3 units in from the position and enlarged
				// by 2 in each direction.
				t.MatrixRect = new RectangleF(
					4 + x - 1,
					4 + y - 1,
					1 + szT.Width + 1,
					1 + szT.Height + 1 );
				t.MatrixPos = new PointF(
					x,
					y );
			}

			return new SizedObject(
				obj,
				sz );
		}

		/// <summary>
		/// Nothing to prepare, because CreateLayout has already opened the document.
		/// </summary>
		internal override void BeginOutput( Size size )
		{
		}

		/// <summary>
		/// Converts layout units to diagram units by x / 12 + 2 and y / 25 + 2; a table at layout
		/// (101, 26) with pt (0, 0) lands at about (10.42, 3.04).
		/// </summary>
		internal override void Output( SizedObject so, Point pt )
		{
			DiaObject obj = (DiaObject) so.Object;
			if( obj.g != null )
			{
				// All tables are written before any relation, so each table's Sequence holds its
				// object id by the time WriteFK reads it.
				foreach( Table t in obj.g.Tables )
				{
					float x = pt.X + t.MatrixPos.X;
					float y = pt.Y + t.MatrixPos.Y;

					x = 2 + x / 12;
					y = 2 + y / 25;

					WriteTable(
						x,
						y,
						t );
				}

				foreach( Relation r in obj.g.Relations )
				{
					// Relations whose two ends are not both in this graph are skipped; the id
					// lookup ignores case.
					Table tFrom = obj.g.TableFromId( r.Objid );
					Table tTo = obj.g.TableFromId( r.Referencedid );
					if( tFrom != null && tTo != null )
					{
						float xFrom = pt.X + tFrom.MatrixPos.X;
						float yFrom = pt.Y + tFrom.MatrixPos.Y;
						float xTo = pt.X + tTo.MatrixPos.X;
						float yTo = pt.Y + tTo.MatrixPos.Y;

						WriteFK(
							2 + xFrom / 12,
							2 + yFrom / 25,
							tFrom,
							2 + xTo / 12,
							2 + yTo / 25,
							tTo );
					}
				}
			}
			else
			{
				WriteText(
					2 + pt.X / 12,
					2 + pt.Y / 25,
					obj.sText,
					obj.bBold );
			}
		}

		/// <summary>
		/// Must be the last call of a pass: afterwards the writer is closed and the measuring
		/// objects are disposed, so Measure and Output no longer work.
		/// </summary>
		internal override void EndOutput( Size size )
		{
			// The measuring surface and fonts from CreateLayout are no longer needed.
			grBase.Dispose();
			bmpBase.Dispose();
			fB.Dispose();
			f.Dispose();

			// These two closes end the layer and the root element that CreateLayout left open.
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteEndDocument();
			wr.Flush();
			wr.Close();
		}
	}
}
