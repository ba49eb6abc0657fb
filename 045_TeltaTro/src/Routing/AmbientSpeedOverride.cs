namespace TeltaTro.Routing
{
	/// <summary> 
    /// AmbientSpeedOverride type defines ambient speed for
    /// a specific road type used in route operations.
	/// </summary> 
	public class AmbientSpeedOverride
	{
		private RoadType _roadType;
		private Velocity _velocity;

        /// <summary>
        /// Constructs and AmbientSpeedOverride object with given road type
        /// and velocity
        /// </summary>
        /// <param name="roadType"></param> - Road type
        /// <param name="velocity"></param> - Velocity
        public AmbientSpeedOverride(
            RoadType roadType, 
            Velocity velocity)
        {
            this._roadType = roadType;
            this._velocity = velocity;
        }

        /// <summary>
        /// Gets/Sets Road type
        /// </summary>
        public RoadType RoadType
        {
            set
            {
                this._roadType = value;
            }
            get
            {
                return this._roadType;
            }
        }

        /// <summary>
        /// Gets/Sets velocity
        /// </summary>
        public Velocity Velocity
        {
            set
            {
                this._velocity = value;
            }
            get
            {
                return this._velocity;
            }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>AmbientSpeedOverride as a string</returns>
        public override string ToString()
        {
            return "";
        }
	}
}
