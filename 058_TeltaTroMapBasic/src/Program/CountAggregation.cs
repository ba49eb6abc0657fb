using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    /// <summary>
    /// Class representing the Count aggregation function.
    /// </summary>
    public class CountAggregation : Aggregation
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CountAggregation()
        : base("Count")
        {
        }

        /// <summary>
        /// Generates the object's string representation.
        /// </summary>
        public override void Gen(Target target)
        {
            // Dispatches to the target overload for CountAggregation.
            target.Gen(this);
        }
    }
}
