/*
 * Statement node that pairs a region clause with an optional into clause, which stays null when
 * absent; Gen dispatches it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateRegionCommand : Statement
	{
		RegionClause _region;
		IntoWinOrVarClause _into;

		public RegionClause Region
		{
			get
			{
				return _region;
			}
		}
		
		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public CreateRegionCommand(RegionClause region, IntoWinOrVarClause into)
		{
			_region = region;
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
