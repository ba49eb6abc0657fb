/*
 * Keeps RelativePosition entries in the order AddPosition receives them, without removing
 * duplicates, and passes the whole clause to a Target through Gen.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RelativePositionClause.
	/// </summary>
	public class RelativePositionClause
	{
		private ArrayList _positions = new ArrayList();

		public ArrayList Positions
		{
			get { return _positions;}
		}

		public RelativePositionClause()
		{
		}

		public void AddPosition(RelativePosition pos)
		{
			_positions.Add(pos);
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
