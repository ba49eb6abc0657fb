/*
 * Statement node for a single point. It holds a coordinate clause, an optional into clause that
 * stays null when absent, and a symbol expression set afterwards; Gen hands it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreatePointCommand : Statement
	{
		CoordinateClause _point;
		IntoWinOrVarClause _into;
		Expression _symbol = null;

		public CoordinateClause Point
		{
			get
			{
				return _point;
			}
		}
		
		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}
		
		public Expression Symbol
		{
			get
			{
				return _symbol;
			}
			set
			{
				_symbol = value;
			}
		}

		public CreatePointCommand(CoordinateClause point, IntoWinOrVarClause into)
		{
			_point = point;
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
