/*
 * Immutable X/Y expression pair set by the constructor; CenterClause embeds it as its point, and
 * Gen sends it to the Target's CoordinateClause overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CoordinateClause
	{

		private Expression _x;
		public Expression X {get {return _x;}}

		private Expression _y;
		public Expression Y {get {return _y;}}

		public CoordinateClause(Expression x, Expression y)
		{
			_x = x;
			_y = y;
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
