/*
 * A module function that reports itself as internal, generates through the target's Callable
 * overload and creates CallDefinedFct nodes for calls.
 */
namespace TeltaTro.MapBasic.Symbols
{
	using TeltaTro.MapBasic.Program;
	using TeltaTro.MapBasic.Targets;

	public class DefinedFct : Function
	{
		public override bool IsInternal
		{
			get
			{
				return true;
			}
		}

		public DefinedFct(TeltaTro.MapBasic.Program.Module module, string name) :
			base(module,name)
		{
		}

		public override void
		Gen(Target target)
		{
			// The cast selects the target's Callable overload of Gen.
			target.Gen((Callable)this);
		}

		public override CallFunction
		NewCallFunction()
		{
			return new CallDefinedFct(this);
		}
	}
}
