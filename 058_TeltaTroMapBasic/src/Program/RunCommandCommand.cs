/*
 * Statement node holding the command expression given at construction, read-only afterwards, and
 * passing itself to a Target through Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RunCommandCommand.
	/// </summary>
	public class RunCommandCommand : Statement
	{

		private Expression _command;
		public Expression Command { get {return _command;} }

		public RunCommandCommand(Expression command)
		{
			_command = command;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
