using System;

using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Encapsulates a request for instructions data made by the Route class.
    /// </summary>
    public class RouteInstructionsRequest
    {
        DirectionsPreferences _directionsPreferences;
        bool _returnDirections = true;
        /// <summary>
        /// The locale is not validated; any string is stored as given.
        /// </summary>
        string _userLocale = "en_US";

        /// <summary>
        /// Create an instance of RouteInstructionsRequest
        /// </summary>
        public RouteInstructionsRequest()
        {
            _directionsPreferences = new DirectionsPreferences();
        }

        /// <summary>
        /// Indicates whether instructions should be returned.
        /// </summary>
        public bool ReturnDirections
        {
            get { return _returnDirections; }
            set { _returnDirections = value; }
        }

        /// <summary>
        /// User locale that specifies the language of directions generated.
        ///  Currently supports English only.  Defaults to "en_US".
        /// </summary>
        public string UserLocale
        {
            get { return _userLocale; }
            set { _userLocale = value; }
        }

        /// <summary>
        /// Specifies the Directions Preferences to be used when generating
        /// route instructions, if requested.
        /// </summary>
        public DirectionsPreferences DirectionsPreferences
        {
            get { return _directionsPreferences; }
            set { _directionsPreferences = value; }
        }

        /// <summary>
        /// Resets the RouteInstructionsRequest to its default
        /// values.
        /// </summary>
        public void Reset()
        {
            _returnDirections = true;
            if (_directionsPreferences != null)
                _directionsPreferences.Reset();
            else
                _directionsPreferences = new DirectionsPreferences();
            _userLocale = "en_US";
        }

        /// <summary>
		/// Returns a text string describing the ReturnDirections setting.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return "ReturnDirections=" + _returnDirections.ToString();
		}
    }
}
