using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// HeightClause
	/// </summary>
	public class HeightClause
	{

		/// <summary>
		/// Both expressions are fixed at construction, and Units may be null if the caller passes
		/// none.
		/// </summary>
		private Expression _height;
		private Expression _units;

		/// <summary>
		/// Expression for the height of something.
		/// </summary>
		public Expression Height{get{return _height;}}
		/// <summary>
		/// Expression for measuring units.
		/// </summary>
		public Expression Units{get{return _units;}}

		/// <summary>
		/// Create a new HeightClause.
		/// </summary>
		/// <param name="height"></param>
		/// <param name="units"></param>
		public HeightClause(Expression height, Expression units)
		{
			_height = height;
			_units = units;
		}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			// Double dispatch to the HeightClause overload on the target.
			target.Gen(this);
		}
	}
}
