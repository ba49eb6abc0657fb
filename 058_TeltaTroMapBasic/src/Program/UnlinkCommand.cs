/*
 * Statement node holding only a table name expression, fixed at construction; Gen hands it to the
 * target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class UnlinkCommand : Statement
	{
		private Expression _tableName;
		public Expression TableName
		{
			get
			{
				return _tableName;
			}
		}
		
		public UnlinkCommand(Expression tableName) 
		{
			_tableName = tableName;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
