/*
 * Control node with no data; Gen routes it to the Target's CancelButton overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CancelButton : Control
	{
        public CancelButton()
        {
        }

        public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
