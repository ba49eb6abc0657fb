using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PushButtonDef.
	/// </summary>
	public class PushButtonDef : ButtonDef
	{
		/// <summary>
		/// Dispatches to the target's overload for this button kind.
		/// </summary>
		public PushButtonDef()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
