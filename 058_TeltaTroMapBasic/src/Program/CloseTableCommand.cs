/*
 * Statement node pairing a table expression with an Interactive flag; both are read-only after the
 * constructor, and Gen hands the node to the Target's CloseTableCommand overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CloseTableCommand : Statement
	{
		private Expression _table;
		public Expression Table {get {return _table;}}

		private bool _interactive;
		public bool Interactive {get {return _interactive;}}

		public CloseTableCommand(Expression table, bool interactive) 
		{
			_table = table;
			_interactive = interactive;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
