/*
 * Mutable holder for a multipoint clause: Points and the optional Symbol are set through setters
 * after construction, and Gen hands the clause to the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for Multipoint.
	/// </summary>
	public class MultipointClause
	{
		private PointCollectionClause _points;
		public PointCollectionClause Points { get { return _points; } set { _points = value; } }
		
		private Expression _symbol=null;
		public Expression Symbol { get { return _symbol; } set { _symbol = value; } }

		public MultipointClause()
		{
		}

		public void Gen(Target target) { target.Gen(this); }
	}
}
