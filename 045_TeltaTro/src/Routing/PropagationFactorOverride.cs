using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Routing
{
    /// <summary>
    /// A Propagation Factor Override defines the specific propagation
    /// factor to be used for a given RoadType.
    /// </summary>
    public class PropagationFactorOverride
    {
        /// <summary>
        /// Neither the road type nor the factor is checked; factors outside the documented range
        /// are stored as given.
        /// </summary>
        RoadType _roadType;
        double _propagationFactor;

        /// <summary>
        /// Constructor for PropagationFactorOverride.
        /// </summary>
        /// <param name="roadType">The RoadType to which the propagation factor override should be applied.</param>
        /// <param name="factor">The propagation factor override to be applied to the road type.</param>
        public PropagationFactorOverride(RoadType roadType, double factor)
        {
            _roadType = roadType;
            _propagationFactor = factor;
        }

        /// <summary>
        /// The RoadType to which the propagation factor override should be applied.
        /// </summary>
        public RoadType RoadType
        {
            get { return _roadType; }
            set { _roadType = value; }
        }

        /// <summary>
        /// The propagation factor override to be applied to the road type.  Valid
        /// values lie between 0.1 and 1.0.
        /// </summary>
        public double PropagationFactor
        {
            get { return _propagationFactor; }
            set { _propagationFactor = value; }
        }

        public override string ToString()
        {
            return "";
        }
    }
}
