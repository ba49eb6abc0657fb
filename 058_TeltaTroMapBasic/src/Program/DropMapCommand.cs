/*
 * Drop statement that carries only the inherited table; Gen dispatches it.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DropMapCommand : DropCommand
	{
		public DropMapCommand(Expression table):base(table){}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
