/*
 * Statement node for a rectangle given by two corner coordinates. It also holds an optional into
 * clause, plus pen and brush expressions set after construction; Gen hands it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateRectCommand : Statement
	{
		CoordinateClause _start;
		CoordinateClause _opposite;
		IntoWinOrVarClause _into;
		Expression _pen;
		Expression _brush;
		
		public CoordinateClause Start
		{
			get
			{
				return _start;
			}
		}

		public CoordinateClause Opposite
		{
			get
			{
				return _opposite;
			}
		}

		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public Expression Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}

		public Expression Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				_brush = value;
			}
		}

		public CreateRectCommand(CoordinateClause start, CoordinateClause opposite, IntoWinOrVarClause into)
		{
			_start = start;
			_opposite = opposite;
			// A null into argument leaves Into null. CreateRoundRectCommand goes through this same
			// constructor, so the same rule applies to it.
			if (into != null)
			{
				_into = into;
			}
		}
		
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
