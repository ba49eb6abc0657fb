/*
 * Immutable statement node holding a channel expression and a command expression, both set once by
 * the constructor; Gen passes it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DDEExecuteCommand : Statement
	{
		Expression _channel;
		Expression _command;

		public Expression Channel
		{
			get
			{
				return _channel;
			}
		}
		
		public Expression Command
		{
			get
			{
				return _command;
			}
		}
		
		public DDEExecuteCommand(Expression channel, Expression command)
		{
			_channel = channel;
			_command = command;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
