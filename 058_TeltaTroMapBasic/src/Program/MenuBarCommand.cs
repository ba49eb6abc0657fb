/*
 * Statement that carries a single show flag set at construction; Gen passes it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class MenuBarCommand : Statement
	{
		public MenuBarCommand(bool show)
		{
			_show = show;
		}
		private bool _show;
		public bool Show
		{
			get{return _show;}
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
