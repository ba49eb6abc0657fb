/*
 * Statement node holding the program expression given at construction, read-only afterwards, and
 * passing itself to a Target through Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RunProgramCommand.
	/// </summary>
	public class RunProgramCommand : Statement
	{
		private Expression _program;
		public Expression Program { get {return _program;} }

		public RunProgramCommand(Expression program)
		{
			_program = program;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
