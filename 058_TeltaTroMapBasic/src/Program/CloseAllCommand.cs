/*
 * Statement node holding one Interactive flag, fixed at construction because it has no setter; Gen
 * routes it to the Target's CloseAllCommand overload.
 */
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class CloseAllCommand : Statement
	{
		private bool _interactive;
		public bool Interactive {get {return _interactive;}}

		public CloseAllCommand(bool interactive) 
		{
			_interactive = interactive;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
