/*
 * Abstract pair of operations, addition and multiplication, that implementations provide for a
 * value type T.
 */
namespace dbscriptlib.DataDiagram
{
	public abstract class Calculator<T>
	{
		public abstract T Add( T c1, T c2 );
		public abstract T Mul( T c1, T c2 );
	}
}
