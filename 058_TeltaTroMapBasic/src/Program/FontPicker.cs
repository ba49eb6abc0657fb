/*
 * Font picker control with no data of its own; Gen dispatches it.
 */
namespace TeltaTro.MapBasic.Program
{
	public class FontPicker : Control
	{
		public FontPicker()
		{
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

    }
}
