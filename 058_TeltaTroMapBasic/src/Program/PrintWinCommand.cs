/*
 * Statement node holding a window ID expression and an interactive flag, both fixed at
 * construction; Gen hands the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PrintWinCommand.
	/// </summary>
	public class PrintWinCommand : Statement
	{
		private Expression _windowID;
		private bool _interactive;

		public PrintWinCommand(Expression windowID, bool interactive)
		{
			_windowID = windowID;
			_interactive = interactive;
		}

		public Expression WindowID
		{
			get { return _windowID;}
		}
		
		public bool Interactive
		{
			get { return _interactive;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
