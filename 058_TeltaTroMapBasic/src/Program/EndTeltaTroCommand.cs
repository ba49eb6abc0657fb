/*
 * Statement holding one Interactive flag, fixed at construction and read-only afterwards; Gen
 * passes it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class EndTeltaTroCommand : Statement
	{
		private bool _interactive = false;
		public bool Interactive { get { return _interactive; } }

		public EndTeltaTroCommand(bool interactive)
		{
			_interactive = interactive;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
