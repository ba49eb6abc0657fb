/*
 * A dialog control with no settings of its own; Gen dispatches it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DocumentWindow : Control
	{
		public DocumentWindow()
		{
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
