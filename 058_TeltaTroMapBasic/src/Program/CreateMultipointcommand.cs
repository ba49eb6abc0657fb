/*
 * Statement node that pairs a multipoint clause with an optional into clause. Into stays null when
 * none is given, and Gen hands the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateMultipointCommand : Statement
	{
		MultipointClause _multipoint;
		IntoWinOrVarClause _into;

		public MultipointClause Multipoint
		{
			get
			{
				return _multipoint;
			}
		}
		
		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public CreateMultipointCommand(MultipointClause multipoint, IntoWinOrVarClause into)
		{
			_multipoint = multipoint;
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
