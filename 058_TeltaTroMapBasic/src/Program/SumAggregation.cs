/*
 * Holds the column expression of a Sum aggregate, passing "Sum" to the Aggregation base; Gen hands
 * the node to the target's matching overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class SumAggregation : Aggregation
    {
        private Expression _column;
        public Expression Column { get { return _column; } }

        public SumAggregation(Expression column) 
            : base("Sum")
        {
            _column = column;
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
