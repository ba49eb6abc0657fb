/*
 * A data-free statement; Gen only passes it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class EndProgramCommand : Statement
	{
		public EndProgramCommand() { }
		public override void Gen(Targets.Target target) { target.Gen(this); }
	}
}
