using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Provides the attributes that are used to configure Isogram(s).
    /// </summary>
    public class IsoDistancePreferences
    {
        /// <summary>
        /// Also used by Reset. This is a static field rather than a const, so changing it at run
        /// time changes the default for every later instance and reset.
        /// </summary>
        static double DEFAULT_PROPAGATION_FACTOR = 0.16;

        double _defaultPropagationFactor = DEFAULT_PROPAGATION_FACTOR;
        PropagationFactorOverrideList _propagationFactorOverrides;

        /// <summary>
        /// Creates an instance of IsoDistancePreferences
        /// </summary>
        public IsoDistancePreferences()
        {
            _propagationFactorOverrides = new PropagationFactorOverrideList();
        }

        /// <summary>
        /// The default propagation factor.
        /// </summary>
        /// <remarks>
        /// Valid values lie between 0.1 and 1.0.  Defaults to 0.16.
        /// </remarks>
        public double DefaultPropagationFactor
        {
            get { return _defaultPropagationFactor; }
            set { _defaultPropagationFactor = value; }
        }

        /// <summary>
        /// The list of propogation factor overrides.
        /// </summary>
        public PropagationFactorOverrideList PropagationFactorOverrides
        {
            get { return _propagationFactorOverrides; }
            set { _propagationFactorOverrides = value; }
        }

        /// <summary>
        /// Restores the preferences to default values
        /// </summary>
        public void Reset()
        {
            _defaultPropagationFactor = DEFAULT_PROPAGATION_FACTOR;
            _propagationFactorOverrides.Clear();
        }

        public override string ToString()
        {
            return "";
        }
    }
}
