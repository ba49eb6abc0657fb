/*
 * Data-free exit statement; Gen hands it straight to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ExitDo : Statement
	{
		public ExitDo()
		{}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
