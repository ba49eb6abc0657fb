/*
 * Drop statement for a whole table, holding only the table expression.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DropTableCommand : DropCommand
	{
		public DropTableCommand(Expression table):base(table){}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
