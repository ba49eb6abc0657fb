/*
 * Control node with no state of its own that hands itself to the target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;
    
    public class StaticText : Control
    {
        public StaticText()
        {}

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
