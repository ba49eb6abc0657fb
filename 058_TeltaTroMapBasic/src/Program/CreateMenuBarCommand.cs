/*
 * Extends the menu-bar alteration node with a default-menu-bar flag, which stays false until set,
 * and dispatches to its own Target overload.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateMenuBarCommand : AlterMenuBarCommand
	{
		bool _defaultMenuBar = false;
		public bool DefaultMenuBar
		{
			get
			{
				return _defaultMenuBar;
			}
			set
			{
				_defaultMenuBar = value;
			}
		}
		public CreateMenuBarCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
