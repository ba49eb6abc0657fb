/*
 * Statement node pairing the current table expression with the new table expression. Both are
 * fixed at construction and read-only afterwards, and Gen passes the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RenameTableCommand.
	/// </summary>
	public class RenameTableCommand : Statement
	{
		private Expression _table;
		private Expression _newTable;

		public Expression Table
		{
			get { return _table; }
		}
		
		public Expression NewTable
		{
			get { return _newTable; }
		}

		public RenameTableCommand(Expression table, Expression newTable)
		{
			_table = table;
			_newTable = newTable;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
