using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PopupMenu.
	/// </summary>
	public class PopupMenu : ListBox
	{
		public PopupMenu()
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
