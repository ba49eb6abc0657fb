using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsOverlayCommand.
	/// </summary>
	public class ObjectsOverlayCommand: Statement
	{
		/// <summary>
		/// Holds no operands; the command is emitted only through the generator.
		/// </summary>
		public ObjectsOverlayCommand() {}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
