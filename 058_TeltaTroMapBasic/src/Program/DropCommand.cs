/*
 * Abstract base for drop statements that keeps the table expression fixed at construction; each
 * subclass supplies Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	public abstract class DropCommand : Statement
	{
		private Expression _table;
		public abstract override void Gen(Targets.Target target);
		public Expression Table
		{
			get {return _table;}
		}
		public DropCommand(Expression table)
		{
			_table = table;
		}
	}
}
