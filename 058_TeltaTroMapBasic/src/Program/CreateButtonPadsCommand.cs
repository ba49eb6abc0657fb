using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// CreateButtonPad command
	/// </summary>
	public class CreateButtonPadsCommand : Statement
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CreateButtonPadsCommand ()
		{
		}

		/// <summary>
		/// Generate the child object to the stream
		/// </summary>
		/// <param name="target">the generation target</param>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
