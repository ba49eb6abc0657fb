/*
 * Extends the rectangle node with a rounding expression fixed at construction. It reuses the base
 * constructor for the corners and into clause, and overrides Gen so the Target sees this type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateRoundRectCommand : CreateRectCommand
	{
		Expression _rounding;

		public Expression Rounding
		{
			get
			{
				return _rounding;
			}
		}

		public CreateRoundRectCommand(CoordinateClause start, CoordinateClause opposite, IntoWinOrVarClause into, Expression rounding)
			: base(start, opposite, into)
		{
			_rounding = rounding;
		}
		
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
