/*
 * Global-variable reference node whose Gen hands itself to the target's matching overload.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class GlobalVarRef : VariableRef
	{
		public GlobalVarRef(GlobalVar var, bool isByVal) : base(var, isByVal) { }

		public override void Gen(Target target) { target.Gen(this); }
	}
}
