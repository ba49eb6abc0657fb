using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// GroupBoxControl.
	/// </summary>
	public class GroupBox: Control
	{
		/// <summary>
		/// ctor
		/// </summary>
		public GroupBox()
		{
		}

		/// <summary>
		/// Генерация. Посетитель.
		/// </summary>
		public override void Gen(Target target) 
		{
			// Has no members of its own; all state comes from Control.
			target.Gen(this);
		}
	}
}
