/*
 * Clause node that pairs a width expression with a units expression, both fixed at construction.
 * Gen forwards the node to the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class WidthClause
	{
		private Expression _width;
		public Expression Width
		{
			get
			{
				return _width;
			}
		}

		private Expression _units;
		public Expression Units
		{
			get
			{
				return _units;
			}
		}

		public WidthClause(Expression width, Expression units) 
		{
			_width = width;
			_units = units;
		}

		public void Gen(Target target) 
		{
			target.Gen(this);
		}
	}
}
