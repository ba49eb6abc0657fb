/*
 * Control with no state of its own; Gen dispatches to the target's ListBox overload.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ListBox : Control
	{
		public ListBox()
		{
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
