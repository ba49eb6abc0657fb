/*
 * A data-free statement whose Gen just dispatches it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DialogRemoveCommand : Statement
	{
		public DialogRemoveCommand()
		{
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
