using System;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Defines a start location and a Distance costlist to generate Isogram(s) in the form of a GeometryCollection
    /// around the start Location
    /// </summary>
    public class IsoDistanceDefinition
    {
        /// <summary>
        /// No null checks are made; a null start point or cost list is stored as given.
        /// </summary>
        private Point _startPoint;
        private DistanceUnit _distUnit;
        private IsoCostList _costs;

        /// <summary>
        /// Creates an instance of IsoDistanceDefinition.
        /// </summary>
		/// <param name="startPoint">Start Point for Isogram(s).</param>
		/// <param name="distUnit">Unit in which Distance cost will be specified. <see cref="TeltaTro.Geometry.DistanceUnit"/></param>
		public IsoDistanceDefinition(Point startPoint, DistanceUnit distUnit)
        {
            _startPoint = startPoint;
            _distUnit = distUnit;
            _costs = new IsoCostList();
        }

        /// <summary>
        /// Start Point for Isogram(s).
        /// </summary>
        /// <example>This example demonstrates a predefined starting point for an Isodistance as on the map based on
        /// latitude and longitude values formatted as a double type.
        /// <code>
        /// IsoDistanceDefinition routeDefs = null;
        ///
        /// // start point yr Map, create new point
        /// TeltaTro.Geometry.CoordSys coordSysLatLon = TeltaTro.Geometry.CoordSysFactory.CreateLatLonCS();
        ///
        /// double[] sourcePointLatLon = new double[2];
        /// sourcePointLatLon[0] = 40.835833;
        /// sourcePointLatLon[1] = -74.128333;
        /// TeltaTro.Geometry.Point startPoint = new TeltaTro.Geometry.Point(coordSysLatLon, sourcePointLatLon);
        /// routeDefsStartPoint = startPoint;
        /// </code>
        /// </example>
        public Point StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        /// <summary>
        /// DistanceUnit in which Distance cost will be specified.
        /// </summary>
		/// <example>This example demonstrates a DistanceUnit property used to specify a unit in miles for
		/// the Isodistance.
		/// <code>
		/// IsoDistanceDefinition routeDefs = null;
		///
		/// routeDefs = new IsoDistanceDefinition(routeDefsStartPoint, TeltaTro.Geometry.DistanceUnit.Mile);
		/// </code>
		/// </example>
        public DistanceUnit DistanceUnit
        {
            get { return _distUnit; }
            set { _distUnit = value; }
        }
        /// <summary>
        /// Cost definition for Isogram(s).
        /// </summary>
        /// <example>This example demonstrates how to add a cost definition for IsoDistanceDefinition.
		/// based on specified a start location, a unit and a list of cost definitions,
		/// The following somes up a simple IsoCost call:
		/// <code>
		/// // routeDefs specifies the start point using the two costs distance of 2000 and 4000
		///  (start point is a double described by decimal degrees (latitude, longitude )in a latitudelongitude coordinates)
		///
		/// IsoDistanceDefinition routeDefs = new IsoDistanceDefinition(routeDefsStartPoint, 0);
		/// routeDefs.Costs.Append(new IsoCost(2000));
		/// routeDefs.Costs.Append(new IsoCost(4000));
		/// </code>
		/// </example>
        public IsoCostList Costs
        {
            get { return _costs; }
            set { _costs = value; }
        }

        public override String ToString()
        {
            return "";
        }
    }
}
