using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for MultiListBox.
	/// </summary>
	public class MultiListBox: ListBox
	{
		/// <summary>
		/// Adds no state to ListBox; only the generator dispatch differs.
		/// </summary>
		public MultiListBox() {}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
