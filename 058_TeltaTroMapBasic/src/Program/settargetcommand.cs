/*
 * Carries the single optional on/off clause of a set-target statement, null until assigned, and
 * hands itself to the target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class SetTargetCommand : Statement
    {
        private OnOffClause _target;

        public OnOffClause Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public SetTargetCommand()
        {
            _target = null;
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
