/*
 * Statement node holding a window id expression, set once in the constructor; Gen passes the node
 * to the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class UpdateWindowCommand : Statement
	{
		private Expression _windowId;
		public Expression WindowId
		{
			get
			{
				return _windowId;
			}
		}

		public UpdateWindowCommand(Expression windowId) : base()
		{
			_windowId = windowId;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
