/*
 * Statement node carrying the table-name expression given at construction, read-only afterwards,
 * and dispatched to a Target through Gen.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RollbackCommand.
	/// </summary>
	public class RollbackCommand : Statement
	{
		private Expression _tableName;
		public Expression TableName { get { return _tableName; } }

		public RollbackCommand(Expression tableName)
		{
			_tableName = tableName;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
