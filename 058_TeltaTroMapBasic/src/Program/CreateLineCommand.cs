/*
 * Statement node for a line between two coordinate clauses, with an optional into clause and a pen
 * that is set later; Gen passes it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateLineCommand : Statement
	{
		IntoWinOrVarClause _into;
		CoordinateClause _startPoint;
		CoordinateClause _endPoint;
		Expression _pen;

		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public CoordinateClause StartPoint
		{
			get
			{
				return _startPoint;
			}
		}

		public CoordinateClause EndPoint
		{
			get
			{
				return _endPoint;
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

		public CreateLineCommand(CoordinateClause startPoint, CoordinateClause endPoint, IntoWinOrVarClause into)
		{
			_startPoint = startPoint;
			_endPoint = endPoint;
			// When no into clause was parsed, Into keeps its default null, so anything reading
			// Into sees null rather than an empty clause.
			if( into != null )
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
