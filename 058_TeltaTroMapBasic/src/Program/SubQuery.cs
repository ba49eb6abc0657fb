/*
 * Wraps a parsed select clause as an expression node so it can sit inside a where condition; Gen
 * hands the node to the target for output.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class SubQuery : Expression
	{
		SelectClause _select;
		public SelectClause Select { get { return _select; } }

		public override string Name
		{
			get { return "Where_Select_Sub_Query"; }
		}

		public SubQuery(SelectClause select)
			:
			base(null)
		{
			_select = select;	
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
