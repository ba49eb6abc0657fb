/*
 * ButtonDef node whose only addition is its own Gen dispatch.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ToggleButtonDef : ButtonDef
	{
		public ToggleButtonDef() 
		{
		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
