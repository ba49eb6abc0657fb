using System;
using TeltaTro.Mapping;

namespace TeltaTro.Layout.Windows
{
    /// <summary>
    /// Event Arguments for the Layout Port Replacing Event;
    /// </summary>
	public class LayoutPortReplacingEventArgs : EventArgs
	{
		private readonly  LayoutPort _layoutPort;
		private readonly  Map _map;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="port"></param>
        /// <param name="map"></param>
		public LayoutPortReplacingEventArgs(LayoutPort port, Map map)
		{
			// Both values are stored as given, so LayoutPort or Map may be null;
			// LinkedPort_Replacing ignores the event when Map is null.
			this._layoutPort = port;
			this._map = map;
		}

        /// <summary>
        /// A new layoutport to use
        /// </summary>
        public LayoutPort LayoutPort
        {
            get { return _layoutPort; }
        }

        /// <summary>
        /// The map associated with the lpayout port
        /// </summary>
        public Map Map
		{
            get { return _map; }
		}
	}
}
