/*
 * Stores the x, y and units expressions of a position, and Gen hands the clause to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PositionClause.
	/// </summary>
	public class PositionClause
	{
		private Expression _x;
		private Expression _y;
		private Expression _units;

		public PositionClause(Expression x, Expression y, Expression units)
		{
			_x = x;
			_y = y;
			_units = units;
		}

		public Expression X
		{
			get { return _x;}

		}
		public Expression Y
		{
			get { return _y;}
		}
		/// <summary>
		/// Units is the only part with a setter; X and Y are fixed by the constructor.
		/// </summary>
		public Expression Units
		{
			get { return _units;}
			set { _units = value;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	} // end class PositionClause
}
