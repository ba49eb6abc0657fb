using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RadioGroup.
	/// </summary>
	public class RadioGroup : ListBox
	{
		public RadioGroup()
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
