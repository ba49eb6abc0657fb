using System;

using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Encapsulates a request for geometry data made by the Route class.
    /// </summary>
    public class RouteGeometryRequest
    {
        /// <summary>
        /// Defaults to true, the same value Reset restores.
        /// </summary>
        bool _returnGeometry = true;

        /// <summary>
        /// Create an instance of RouteGeometryRequest
        /// </summary>
        public RouteGeometryRequest()
        {
        }

        /// <summary>
        /// Indicates whether geometry should be returned.
        /// </summary>
        public bool ReturnGeometry
        {
            get { return _returnGeometry; }
            set { _returnGeometry = value; }
        }

        /// <summary>
        /// Resets the RouteGeometryRequest to its default values.
        /// </summary>
        public void Reset()
        {
            _returnGeometry = true;
        }

        /// <summary>
		/// Returns a text string describing the ReturnGeometry setting.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return "ReturnGeometry=" + _returnGeometry.ToString();
		}
    }
}
