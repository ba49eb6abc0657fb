namespace TeltaTro.Routing
{
    /// <summary>
    /// IsoChronePreferences type defines the ambient speed and ambient speed
    /// override used for Iso Chrone related route operations.
    /// </summary>
    public class IsoChronePreferences
    {
        private Velocity _defaultAmbientSpeed;
        private AmbientSpeedOverrideList _ambientSpeedOverrides;

        /// <summary>
        /// Constructor
        /// </summary>
        public IsoChronePreferences()
        {
            // The list is created here so Reset can call Clear. If AmbientSpeedOverrides is later
            // set to null, Reset throws.
            this._ambientSpeedOverrides = new AmbientSpeedOverrideList();
        }

        /// <summary>
        /// Gets/Sets default ambient speed
        /// </summary>
        public Velocity DefaultAmbientSpeed
        {
            set
            {
                this._defaultAmbientSpeed = value;
            }
            get
            {
                return this._defaultAmbientSpeed;
            }
        }

        /// <summary>
        /// Gets/Sets ambient speed overrides
        /// </summary>
        public AmbientSpeedOverrideList AmbientSpeedOverrides
        {
            set
            {
                this._ambientSpeedOverrides = value;
            }
            get
            {
                return this._ambientSpeedOverrides;
            }
        }

        /// <summary>
        /// Resets all members in this object.
        /// </summary>
        public void Reset()
        {
            this._defaultAmbientSpeed = null;
            // Clear removes the items one at a time, so a Removed event fires for each override.
            this._ambientSpeedOverrides.Clear();
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>IsoChronePreference as a string</returns>
        public override string ToString()
        {
            return "";
        }
    }
}
