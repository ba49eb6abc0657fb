/*
 * Stateless control node whose Gen passes it to the target's SymbolPicker overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class SymbolPicker : Control
    {
        public SymbolPicker():base()
        {}

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
