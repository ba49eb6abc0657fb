/*
 * Statement node wrapping one SelectClause, fixed at construction, so that a select query can
 * stand as a statement and be dispatched to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for SelectCommand.
	/// </summary>
	public class SelectCommand : Statement
	{
		private SelectClause _select;
		public SelectClause Select { get { return _select; } }


		public SelectCommand(SelectClause select)
		{
			_select = select;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
