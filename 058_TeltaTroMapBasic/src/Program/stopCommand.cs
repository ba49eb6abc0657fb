/*
 * Statement node with no data that hands itself to the target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class StopCommand : Statement	
    {
        public StopCommand()
        {
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
