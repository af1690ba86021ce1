/*
 * Keeps graphs by integer key and creates each one on first request. Cleanup moves graphs that
 * hold exactly one table out of the main set, after which GetGraphFromTable, InitializeCalculation
 * and GetGraphs see only the graphs with several tables.
 */
namespace dbscriptlib.DataDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class GraphCollection
	{
		Dictionary<int, Graph>	gc = new Dictionary<int,Graph>();
		Dictionary<int, Graph>	gcSingle = new Dictionary<int,Graph>();

		public GraphCollection()
		{
		}

		public Graph GetGraph( int i )
		{
			if( !gc.ContainsKey( i ) )
			{
				Graph gr = new Graph( i );
				gc.Add( i, gr );
			}

			return gc[ i ];
		}

		public Graph GetGraphFromTable( string uTable )
		{
			foreach( Graph gr in gc.Values )
			{
				if(
					gr.Tables.Any( t =>
						String.Compare(
							t.Objid,
							uTable,
							true ) == 0
				) )
				{
					return gr;
				}
			}

			return null;
		}

		public void InitializeCalculation()
		{
			foreach( Graph gr in gc.Values )
			{
				gr.InitializeCalculation();
			}
		}

		public IEnumerable<Graph> GetSingleTableGraphs()
		{
			return gcSingle.Values;
		}

		public IEnumerable<Graph> GetGraphs()
		{
			return gc.Values;
		}

		/// <summary>
		/// Moves each one-table graph into the single set and restarts the scan after every move,
		/// because changing a dictionary while enumerating its keys throws.
		/// </summary>
		public void Cleanup()
		{
			bool bDoAgain = true;
			while( bDoAgain )
			{

				bDoAgain = false;
				foreach( int key in gc.Keys )
				{
					Graph gr = gc[ key ];
					if( gr.Tables.Count == 1 )
					{
						gcSingle.Add( key, gr );
						gc.Remove( key );
						bDoAgain = true;
						break;
					}
				}
			}
		}
	}
}
