namespace dbscriptlib.DataDiagram
{
	/// <summary>
	/// The Calculator for float, used by the graph layout.
	/// </summary>
	public class FloatCalculator : Calculator<float>
	{
		public override float Add( float c1, float c2 )
		{
			return c1 + c2;
		}

		public override float Mul( float c1, float c2 )
		{
			return c1 * c2;
		}
	}
}
