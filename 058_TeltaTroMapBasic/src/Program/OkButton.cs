using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OkButton.
	/// </summary>
	public class OkButton: Control
	{
		/// <summary>
		/// Adds no state to Control.
		/// </summary>
		public OkButton() {}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
