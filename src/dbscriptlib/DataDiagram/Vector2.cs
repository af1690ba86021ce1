namespace dbscriptlib.DataDiagram
{
	/// <summary>
	/// A two-dimensional vector whose arithmetic goes through a Calculator, so it works on any
	/// numeric T.
	/// </summary>
	public class Vector2<T>
	{
		Calculator<T> c;

		public T x;
		public T y;

		public Vector2( Calculator<T> c )
			: this( c, default( T ), default( T ) )
		{
		}

		public Vector2( Calculator<T> c, T x, T y )
		{
			this.c = c;
			this.x = x;
			this.y = y;
		}

		public static Vector2<T> operator +( Vector2<T> v1, Vector2<T> v2 )
		{
			return new Vector2<T>( v1.c, v1.c.Add( v1.x, v2.x ), v1.c.Add( v1.y, v2.y ) );
		}

		public static Vector2<T> operator *( Vector2<T> v, T f )
		{
			return new Vector2<T>( v.c, v.c.Mul( v.x, f ), v.c.Mul( v.y, f ) );
		}

		/// <summary>
		/// The squared length, x*x + y*y.
		/// </summary>
		public T Length2()
		{
			return c.Add( c.Mul( x, x ), c.Mul( y, y ) );
		}
	}
}
