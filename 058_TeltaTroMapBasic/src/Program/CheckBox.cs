/*
 * Stateless control node; Gen dispatches to the Target's CheckBox overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CheckBox : Control
	{
		public CheckBox()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}

}
