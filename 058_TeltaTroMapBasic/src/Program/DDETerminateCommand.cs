/*
 * Immutable statement node holding one channel expression, which Gen passes to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DDETerminateCommand : Statement
	{
		Expression _channel;

		public Expression Channel
		{
			get
			{
				return _channel;
			}
		}

		public DDETerminateCommand( Expression channel )
		{
			_channel = channel;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
