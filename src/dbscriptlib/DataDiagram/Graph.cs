/*
 * Holds a set of tables and their relations and lays them out vertically with a damped force
 * simulation, in which each table's level stays fixed and only its Y moves. InitializeCalculation
 * or ResetPositions place tables on rows 1, 2, 3 and so on and set the parameters.
 * IterateCalculation is then called repeatedly, computing every table's velocity from current
 * positions before moving any table, and returns the total kinetic energy so the caller can tell
 * when motion dies down. Related tables attract each other, and unrelated tables on adjacent
 * levels repel.
 */
namespace dbscriptlib.DataDiagram
{
	using System;
	using System.Windows.Forms;
	using System.Collections.Generic;

	public class Graph
	{
		List<Table>		tables = new List<Table>();
		
		public List<Table> Tables
		{
			get
			{
				return tables;
			}
		}

		List<Relation>	relations = new List<Relation>();

		public List<Relation> Relations
		{
			get
			{
				return relations;
			}
		}

		int iGraph;

		Calculator<float> c = new FloatCalculator();

		public const float DefaultDamping	= 0.8f;
		public const float DefaultTimestep	= 0.1f;
		public const float DefaultAttraction= 2.0f;
		public const float DefaultRepulsion	= 0.1f;

		/// <summary>
		/// Damping as given at initialization; ResetPositions restores the working damping from it,
		/// and the Damping property reports it rather than the decayed value.
		/// </summary>
		float fInitDamping	= DefaultDamping;
		float fDamping		= DefaultDamping;
		float fTimestep		= DefaultTimestep;
		float fAttraction	= DefaultAttraction;
		float fRepulsion	= DefaultRepulsion;

		private Graph()
		{
		}
		public Graph( int i )
		{
			this.iGraph = i;
		}

		/// <summary>
		/// Needs at least one table, because indexing the first table of an empty list throws.
		/// </summary>
		public override string ToString()
		{
			return tables[ 0 ].Name + " [" + tables.Count.ToString() + "]";
		}

		public void ResetPositions()
		{
			int i = 1;
			foreach( Table t in tables )
			{
				t.Y = i++;
				t.ResetVelocity( c );
			}

			fDamping = fInitDamping;
			uRun = 0;
		}

		public void InitializeCalculation()
		{
			InitializeCalculation(
				DefaultDamping,
				DefaultTimestep,
				DefaultAttraction,
				DefaultRepulsion );
		}
		/// <summary>
		/// ResetPositions runs before the new values are stored, so it briefly restores the old
		/// initial damping, which the assignments below then replace.
		/// </summary>
		public void InitializeCalculation( float fDamping, float fTimestep, float fAttraction, float fRepulsion )
		{
			ResetPositions();
			uRun			= 0;

			this.fInitDamping		= fDamping;
			this.fDamping			= fDamping;
			this.fTimestep			= fTimestep;
			this.fAttraction		= fAttraction;
			this.fRepulsion			= fRepulsion;
		}

		public float Damping
		{
			get
			{
				return fInitDamping;
			}
		}

		public float Timestep
		{
			get
			{
				return fTimestep;
			}
		}

		public float Attraction
		{
			get
			{
				return fAttraction;
			}
		}

		public float Repulsion
		{
			get
			{
				return fRepulsion;
			}
		}

		int uRun;

		public float IterateCalculation( out float miny, out float maxy )
		{
			float flTotalKineticEnergy = 0.0f;
			miny = 0.0f;
			maxy = 0.0f;

			// iterate calculations: for each table
			foreach( Table t in tables )
			{
				// add up all of the forces it experiences
				Vector2<float> force = new Vector2<float>( c );
				foreach( Table oth in tables )
				{
					Vector2<float> ov = CalcForce( t, oth );
					// Non-finite contributions, such as the infinite repulsion at zero distance,
					// are dropped. The sum then replaces the table's velocity instead of adding to
					// it, so no momentum carries over between steps.
					if( !float.IsNaN( ov.y ) && !float.IsInfinity( ov.y ) )
					{
						force += ov;
					}
				}

// apply the forces to each node's velocity
				t.vel = force * ( fTimestep * fDamping );

// update the total energy in the system (a rough measure of whether
// things are slowing down or speeding up)
				flTotalKineticEnergy += t.vel.Length2();
			}

// update nodes' velocities and positions
			if( tables.Count > 0 )
			{
				// The reported minimum and maximum come from positions before this step's move.
				miny = tables[ 0 ].Y;
				maxy = tables[ 0 ].Y;
				foreach( Table t in tables )
				{
					if( t.Y < miny )
					{
						miny = t.Y;
					}
					if( t.Y > maxy )
					{
						maxy = t.Y;
					}

					float f = t.Y + t.vel.y;
					if( !float.IsNaN( f ) )
					{
						t.Y = f;
					}
				}
			}

			++uRun;

			// Damping shrinks by 1% per step, so movement fades even under constant forces.
			fDamping *= 0.99f;

			// return the total KE
			return flTotalKineticEnergy;
		}

		Vector2<float> CalcForce( Table t, Table oth )
		{
			if( t == oth )
			{
				return new Vector2<float>(
					c );
			}

			float fRelY = oth.Y - t.Y;
			// Distances beyond 10000 are clamped to 1000 in the same direction.
			if( Math.Abs( fRelY ) > 10000.0f )
			{
				fRelY = 1000 * Math.Sign( fRelY );
			}

			// spring force for edges
			if( ExistsRelation( t, oth ) )
			{
				return new Vector2<float>(
					c,
					0,
					fRelY * fAttraction );
			}
			
// Coulomb repulsion								
			// 1 / r repulsion force for non-connected points, scaled by global setting -- only for vertical because levels have fixed positions in e/r diagram
			if( t.Level == oth.Level )
			{
				return new Vector2<float>(
					c );
			}

			// Gaps under 0.1 are raised to 0.1, but an exact 0 keeps sign 0, so the division below
			// yields an infinite force that IterateCalculation discards.
			if( Math.Abs( fRelY ) < 0.1f )
			{
				fRelY = 0.1f * Math.Sign( fRelY );
			}

			int iLevelRel = oth.Level - t.Level;
			try
			{
				// Only neighbouring levels repel: with a relative Y of 2 and a repulsion of 0.1,
				// the force is -0.05, pushing t away from oth.
				if( iLevelRel == 1 || iLevelRel == -1 )
				{
					return new Vector2<float>(
						c,
						0,
						fRepulsion / -fRelY );
				}
				return new Vector2<float>(
					c );
			}
			catch
			{
				return new Vector2<float>(
					c );
			}

		}

		/// <summary>
		/// One-directional check: it looks only at t's own list of related tables.
		/// </summary>
		bool ExistsRelation( Table t, Table oth )
		{
			return t.RelTables.Contains( oth );
		}

		public Table TableFromId( string uId )
		{
			foreach( Table t in tables )
			{
				if( String.Compare( t.Objid, uId, true ) == 0 )
				{
					return t;
				}
			}
			return null;
		}
	}
}
