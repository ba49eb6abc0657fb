namespace TeltaTro.Routing
{
    /// <summary>
    /// DirectionsPreferences Choose options for driving directions:
    /// Directions style, localization information, and so on.
    /// </summary>
    public class DirectionsPreferences
    {
        /// <summary>
        /// Starts out null, and Reset sets it back to null.
        /// </summary>
        Angle _directionBreakTurnAngle;
        DirectionsStyle _style;
        DirectionsFocus _focus;
        bool _showPrimaryNameOnly;
        /// <summary>
        /// An empty name selects the normal directions generator, as the property comment
        /// describes. Reset restores the empty string.
        /// </summary>
        string _directionsGeneratorName = "";
        bool _showDistance = true;
        bool _showTime = true;

		/// <summary>
		/// Create an instance of DirectionsPreferences.
		/// </summary>
		public DirectionsPreferences()
		{
		}

        /// <summary>
        /// Specifies the turn angle at which a turn direction should be generated.
        /// A turn angle of 20 degrees or greater results in a detailed direction.
        /// A turn angle of less than 20 degrees results in an alerting direction.
        /// Straight ahead is reported at an angle of less than or equal to 2 degrees.
        /// DirectionBreakTurnAngle is specified in Degrees.
        /// </summary>
        public Angle DirectionBreakTurnAngle
        {
            get { return _directionBreakTurnAngle; }
            set { _directionBreakTurnAngle = value; }
        }

        /// <summary>
        /// Specifies the directions generator to be used.  This must be set for
        /// russian directions to be generated.  As such, apply the following convention:
        ///	for backwards compatibility the "normal" directions generator will be applied when _directionsGeneratorName = ""
        /// "bigdirections" is supported for the big russian languages.  This will produce directions in both russian and english
        /// "russian" is supported for all russian languages.  This will produce directions in russian.
        /// The string is also case insensitive.
        /// </summary>
        public string DirectionsGeneratorName
        {
            get { return _directionsGeneratorName; }
            set { _directionsGeneratorName = value; }
        }

        /// <summary>
        /// Specifies the Directions Directions verbosity to be used
        /// </summary>
        public DirectionsStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Specifies the direction focus
        /// </summary>
        public DirectionsFocus Focus
        {
            get { return _focus; }
            set { _focus = value; }
        }

        /// <summary>
        /// Specifies whether Distance information should be shown in instructions
        /// </summary>
        public bool ShowDistance
        {
            get { return _showDistance; }
            set { _showDistance = value; }
        }

        /// <summary>
        /// Specifies whether names should be abbreviated in instructions
        /// </summary>
        public bool ShowPrimaryNameOnly
        {
            get { return _showPrimaryNameOnly; }
            set { _showPrimaryNameOnly = value; }
        }

        /// <summary>
        /// Specifies whether Time information should be shown in instructions
        /// </summary>
        public bool ShowTime
        {
            get { return _showTime; }
            set { _showTime = value; }
        }

        /// <summary>
        /// Restores the instructions preferences to default values
        /// </summary>
        public void Reset()
        {
            _directionBreakTurnAngle = null;
            _directionsGeneratorName = "";
            _style = DirectionsStyle.Normal;
            _focus = DirectionsFocus.None;
            _showDistance = true;
            _showPrimaryNameOnly = false;
            _showTime = true;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
