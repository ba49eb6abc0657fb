/*
 * Wraps one coordinate clause as a center clause; Gen passes this wrapper to the Target's
 * CenterClause overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CenterClause
	{
		private CoordinateClause _center;
		public CoordinateClause CenterCoordinate {get {return _center;}}

		public CenterClause(CoordinateClause centerCoordinate)
		{
			_center = centerCoordinate;
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
