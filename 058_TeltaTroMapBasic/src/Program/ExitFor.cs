/*
 * Another data-free exit statement; Gen just dispatches it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ExitFor : Statement
	{
		public ExitFor(){}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
