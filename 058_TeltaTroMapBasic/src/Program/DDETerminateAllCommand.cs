/*
 * Statement node with no data; Gen only selects the Target overload for this type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DDETerminateAllCommand : Statement
	{
		public DDETerminateAllCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
