using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PenPicker.
	/// </summary>
	public class PenPicker : Control
	{
		public PenPicker()
		{
		}

		/// <summary>
		/// Dispatches to the target's overload for this control.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
