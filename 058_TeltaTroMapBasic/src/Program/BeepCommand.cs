using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Carries no operands; the target emits the beep on its own.
	/// </summary>
	public class BeepCommand : Statement {
		public BeepCommand() {}

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
