/*
 * Statement node that pairs a polyline clause with an optional into clause, which is null when
 * absent; Gen passes the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreatePlineCommand : Statement
	{
		PlineClause _pline;
		IntoWinOrVarClause _into;

		public PlineClause Pline
		{
			get
			{
				return _pline;
			}
		}
		
		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public CreatePlineCommand(PlineClause pline, IntoWinOrVarClause into)
		{
			_pline = pline;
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
