using System;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Data;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Mapping
{
    /// <summary>
    /// A factory class which is used to create common <see cref="TeltaTro.Data.SearchInfo"/> objects.
    /// </summary>
    public sealed class SearchInfoFactory
    {
        #region Helper methods

        /// <summary>
        /// Get the coordsys to use for geometry creation based 
        /// on the given map.  Does not include the maps affinetransforms.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <returns>The new coordinate system.</returns>
        private static CoordSys CSysForGeometry(Map map)
        {
            // geometry is in display space so we must use the displayCoordSys.
            TeltaTro.Geometry.CoordSys displayCoordSys = map.GetDisplayCoordSys();
            // Rebuilds the display coordinate system from all its projection parameters, but
            // passes map.Layers.Bounds as the bounds argument.
            TeltaTro.Geometry.CoordSysParams displayCoordSysParams = new TeltaTro.Geometry.CoordSysParams(displayCoordSys.OriginLongitude,
                displayCoordSys.OriginLatitude, displayCoordSys.StandardParallelOne, displayCoordSys.StandardParallelTwo,
                displayCoordSys.Azimuth, displayCoordSys.ScaleFactor, displayCoordSys.FalseEasting, displayCoordSys.FalseNorthing,
                displayCoordSys.Range, displayCoordSys.Bearing);
            return Session.Current.CoordSysFactory.CreateCoordSys(displayCoordSys.Type, 
                displayCoordSys.Datum, displayCoordSys.Units, displayCoordSysParams, map.Layers.Bounds, displayCoordSys.AffineTransform);
        }

        /// <summary>
        /// Create a screen rectangle in display/map space
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="csys">The coordinate system to use.</param>
        /// <param name="rect">The rect to convert.</param>
        /// <returns>A multipolygon representing the screen rect.</returns>
        private static MultiPolygon CreateScreenRect(Map map, CoordSys csys, RectangleF rect)
        {
            // DRect takes left, top, right and bottom. A rectangle with zero width or height gives
            // a degenerate polygon.
            TeltaTro.Geometry.DRect dRect = new TeltaTro.Geometry.DRect((double)rect.Left, (double)rect.Top, (double)rect.Right, (double)rect.Bottom);
            TeltaTro.Geometry.DPoint[] points = new DPoint[4];
            // The corners are screen pixels until FromDisplay converts them in place to map
            // coordinates.
            dRect.GetCornersOfRect(points);
            
			// get the teltatro points from display space
            map.DisplayTransform.FromDisplay(points);
            return new MultiPolygon(csys, CurveSegmentType.Linear, points);
        }

        /// <summary>
        /// Create a screen rectangle in display space. This routine assumes the layer coordsys matches the
        /// display coordsys.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="rect">The rectangle to convert.</param>
        /// <returns>A multipolygon representing the screen rect.</returns>
        public static MultiPolygon CreateScreenRect(Map map, Rectangle rect) {
            // Converted through Width and Height, so Right and Bottom match those of the integer
            // rectangle.
            return CreateScreenRect(map, new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height));
        }

        /// <summary>
        /// Create a screen rectangle in display space. This routine assumes the layer coordsys matches the
        /// display coordsys.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="rect">The rectangle to convert.</param>
        /// <returns>A multipolygon representing the screen rect.</returns>
        public static MultiPolygon CreateScreenRect(Map map, RectangleF rect)
        {
            // Uses the display system unchanged. The search methods instead use CSysForGeometry.
            CoordSys csys = map.GetDisplayCoordSys();
            return CreateScreenRect(map, csys, rect);
        }

        /// <summary>
        /// Create a screen rectangle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The feature layer.</param>
        /// <param name="rect">The rectangle to convert.</param>
        /// <returns>A multipolygon representing the screen rect.</returns>
        public static MultiPolygon CreateScreenRect(FeatureLayer layer, Rectangle rect) {
            return CreateScreenRect(layer, new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height));
        }

        /// <summary>
        /// Create a screen rectangle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The feature layer.</param>
        /// <param name="rect">The rectangle to convert.</param>
        /// <returns>A multipolygon representing the screen rect.</returns>
        public static MultiPolygon CreateScreenRect(FeatureLayer layer, RectangleF rect)
        {
            TeltaTro.Geometry.DRect dRect = new TeltaTro.Geometry.DRect((double)rect.Left, (double)rect.Top, (double)rect.Right, (double)rect.Bottom);
            TeltaTro.Geometry.DPoint[] points = new DPoint[4];
            dRect.GetCornersOfRect(points);

            // get the teltatro points in display space
            layer.DisplayTransform.FromDisplay(points);
            // Uses the layer's transform and coordinate system throughout, so the polygon is in
            // the layer's own space.
            return new MultiPolygon(layer.CoordSys, CurveSegmentType.Linear, points);
        }

        /// <summary>
        /// Create a screen circle in display space. This routine assumes the layer coordsys matches the
        /// display coordsys.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="csys">The corrdsys.</param>
        /// <param name="point">The center point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points.</param>
        /// <returns>A multipolygon representing the screen circle.</returns>
        private static MultiPolygon CreateScreenCircle(Map map, CoordSys csys, PointF point, int pixelRadius, int numberOfPoints)
        {
            // A negative numberOfPoints makes the array creation throw. With 0 the step is
            // infinite and no points are produced. Example: 8 points with radius 10 around (100,
            // 50) give a vertex every 45 degrees, starting at (110, 50). The start point is not
            // repeated at the end.
            TeltaTro.Geometry.DPoint[] points = new DPoint[numberOfPoints];
            double step = 360.0 / numberOfPoints;
            double angle = 0.0;

            // create the points for the circle
            for (int i = 0; i < numberOfPoints; i++)
            {
                // Angles run from 0 to 360 minus one step. Screen y grows downward, so a rising
                // angle moves clockwise on screen; 90 degrees gives (100, 60) in the example.
                points[i].x = point.X + pixelRadius * System.Math.Cos(angle * Math.PI / 180);
                points[i].y = point.Y + pixelRadius * System.Math.Sin(angle * Math.PI / 180);
                angle = angle + step;
            }
            // get the teltatro points from display space
            map.DisplayTransform.FromDisplay(points);
            return new MultiPolygon(csys, CurveSegmentType.Linear, points);
        }

        /// <summary>
        /// Create a screen circle in display space. Assumes the layer and display coordinate systems match.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to generate.</param>
        /// <returns>A multipolygon representing the screen circle.</returns>
        public static MultiPolygon CreateScreenCircle(Map map, Point point, int pixelRadius, int numberOfPoints)
        {
            return CreateScreenCircle(map, new PointF((float)point.X, (float)point.Y), pixelRadius, numberOfPoints);
        }

        /// <summary>
        /// Create a circle in display space. Assumes the layer and display coordinate systems match.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to generate.</param>
        /// <returns>A multipolygon representing the screen circle.</returns>
        public static MultiPolygon CreateScreenCircle(Map map, PointF point, int pixelRadius, int numberOfPoints)
        {
            CoordSys csys = map.GetDisplayCoordSys();
            return CreateScreenCircle(map, csys, point, pixelRadius, numberOfPoints);
        }

        /// <summary>
        /// Create a screen circle in display space relative to the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to generate.</param>
        /// <returns>A multipolygon representing the screen circle.</returns>
        public static MultiPolygon CreateScreenCircle(FeatureLayer layer, Point point, int pixelRadius, int numberOfPoints) {
            return CreateScreenCircle(layer, new PointF((float)point.X, (float)point.Y), pixelRadius, numberOfPoints);
        }

        /// <summary>
        /// Create a screen circle in display space relative to the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to generate.</param>
        /// <returns>A multipolygon representing the screen circle.</returns>
        public static MultiPolygon CreateScreenCircle(FeatureLayer layer, PointF point, int pixelRadius, int numberOfPoints)
        {
            // Same construction as the map overload, but through the layer's display transform and
            // coordinate system.
            TeltaTro.Geometry.DPoint[] points = new DPoint[numberOfPoints];
            double step = 360.0 / numberOfPoints;
            double angle = 0.0;

            // create the points for the circle
            for (int i = 0; i < numberOfPoints; i++)
            {
                points[i].x = point.X + pixelRadius * System.Math.Cos(angle * Math.PI / 180);
                points[i].y = point.Y + pixelRadius * System.Math.Sin(angle * Math.PI / 180);
                angle = angle + step;
            }
            // get the teltatro points in display space
            layer.DisplayTransform.FromDisplay(points);
            return new MultiPolygon(layer.CoordSys, CurveSegmentType.Linear, points);
        }

        /// <summary>
        /// Calculates the map distance corresponding to a number of pixels.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="pixelDistance">The map distance.</param>
        /// <returns>The map distance.</returns>
        /// <remarks>
        /// Does not modify the current map view (i.e., any map views).
        /// This routine uses the map center to determine the scaling factor.
        /// </remarks>
        public static Distance ScreenToMapDistance(Map map, int pixelDistance)
        {
        	// The scale is sampled at the map center by offsetting pixelDistance horizontally on
        	// screen and measuring between the two map points. Example: a center drawn at (200,
        	// 150) with pixelDistance 5 is compared with (205, 150). In projected views the result
        	// can differ away from the center.
        	DPoint mapCenter = map.Center;
        	DPoint mapPt2 = new DPoint();
        	PointF displayCenter = new PointF();
        	PointF displayPt2 = new PointF();
        	map.DisplayTransform.ToDisplay(mapCenter, out displayCenter);
        	displayPt2.Y = displayCenter.Y;
        	displayPt2.X = displayCenter.X + pixelDistance;
        	map.DisplayTransform.FromDisplay(displayPt2, out mapPt2);

            CoordSys csys = map.GetDisplayCoordSys();
            DistanceType distType = DistanceType.Spherical;
            // Non-earth systems use planar distance. The result is in the display system's units.
            if (csys.Type == CoordSysType.NonEarth)
            {
                distType = DistanceType.Cartesian;
            }
            return new Distance(CoordSys.Distance(distType, csys.Units, csys, mapCenter, mapPt2), csys.Units);
        }

        /// <summary>
        /// Calculates the map distance corresponding to a number of pixels.
        /// </summary>
        /// <param name="map">The current map.</param>
        /// <param name="referenceGeometry">The reference geometry - the center of the geometry is used to compute the spatial context</param>
        /// <param name="pixelDistance">The map distance.</param>
        /// <returns>The map distance.</returns>
        /// <remarks>
        /// The referenceGeometry parameter is used to determine the spatial context in which this call is made - the centroid of
        /// the reference geometry (which is immaterial for point features) is used to determine this context. If the geography
        /// you are querying in occupies a very large portion of the earth (as is the case for regional data - such as US States or
        /// internationional countries) - you should take care to use the geometry (as opposed to the overload which accepts a 
        /// point) as a hint for the centroid.</remarks>
        public static Distance ScreenToMapDistance(Map map, FeatureGeometry referenceGeometry, int pixelDistance)
        {
            if (referenceGeometry == null)
            {
                throw new System.ArgumentNullException("referenceGeometry");
            }
            CoordSys coordSys = map.GetDisplayCoordSys();
            // The centroid is moved into the display coordinate system before being drawn, so the
            // scale is sampled where the reference geometry lies.
            CoordinateTransform ct = new CoordinateTransform(referenceGeometry.CoordSys, coordSys);
            DPoint ptToConvert = referenceGeometry.Centroid;
            ptToConvert = ct.CoordSys1ToCoordSys2(ptToConvert);

            DPoint mapPt2 = new DPoint();
            PointF displayPt1 = new PointF();
            PointF displayPt2 = new PointF();
            map.DisplayTransform.ToDisplay(ptToConvert, out displayPt1);
            displayPt2.Y = displayPt1.Y;
            displayPt2.X = displayPt1.X + pixelDistance;
            map.DisplayTransform.FromDisplay(displayPt2, out mapPt2);
            DistanceType distType = DistanceType.Spherical;
            if (coordSys.Type == CoordSysType.NonEarth)
            {
                distType = DistanceType.Cartesian;
            }
            return new Distance(CoordSys.Distance(distType, coordSys.Units, coordSys, ptToConvert, mapPt2), coordSys.Units);
        }

        #endregion

        #region Search Routines

        /// <summary>
        /// Create a new search within screen rectangle in display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="rect">The search rectangle.</param>
        /// <param name="searchType">The type of search.</param>
        /// <returns>A new search info object.</returns>
        public static SearchInfo SearchWithinScreenRect(Map map, Rectangle rect, ContainsType searchType) {
            // Rectangle converts implicitly to RectangleF for the private overload. The polygon
            // uses CSysForGeometry rather than the plain display system.
            CoordSys csys = CSysForGeometry(map);
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenRect(map, csys, rect), searchType);
        }

        /// <summary>
        /// Create a new search within screen rectange in display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="rect">The search rectangle.</param>
        /// <param name="searchType">The type of search.</param>
        /// <returns>A new search info object.</returns>
        public static SearchInfo SearchWithinScreenRect(Map map, RectangleF rect, ContainsType searchType)
        {
            CoordSys csys = CSysForGeometry(map);
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenRect(map, csys, rect), searchType);
        }

        /// <summary>
        /// Create a new search within screen rectangle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="rect">The search rectangle.</param>
        /// <param name="searchType">The type of search.</param>
        /// <returns>A new search info object.</returns>
        public static SearchInfo SearchWithinScreenRect(FeatureLayer layer, Rectangle rect, ContainsType searchType) 
        {
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenRect(layer, rect), searchType);
        }

        /// <summary>
        /// Create a new search within screen rectangle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="rect">The search rectangle.</param>
        /// <param name="searchType">The type of search.</param>
        /// <returns>A new search info object.</returns>
        public static SearchInfo SearchWithinScreenRect(FeatureLayer layer, RectangleF rect, ContainsType searchType)
        {
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenRect(layer, rect), searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space. This routine assumes the layer coordsys matches the
        /// display coordsys.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to use in search region.</param>
        /// <param name="searchType">The type of search to perform.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(Map map, Point point, int pixelRadius, int numberOfPoints, ContainsType searchType)
        {
            CoordSys csys = CSysForGeometry(map);
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenCircle(map, csys, point, pixelRadius, numberOfPoints), searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points to create in the search shape.</param>
        /// <param name="searchType">The type of search to perform.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(Map map, PointF point, int pixelRadius, int numberOfPoints, ContainsType searchType)
        {
            CoordSys csys = CSysForGeometry(map);
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenCircle(map, csys, point, pixelRadius, numberOfPoints), searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points create in the search shape.</param>
        /// <param name="searchType">The seach type.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(FeatureLayer layer, Point point, int pixelRadius, int numberOfPoints, ContainsType searchType)
        {
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenCircle(layer, point, pixelRadius, numberOfPoints), searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space for the given layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="numberOfPoints">The number of points create in the search shape.</param>
        /// <param name="searchType">The seach type.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(FeatureLayer layer, PointF point, int pixelRadius, int numberOfPoints, ContainsType searchType)
        {
            return TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(CreateScreenCircle(layer, point, pixelRadius, numberOfPoints), searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space. This routine assumes the layer coordsys matches the
        /// display coordsys.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="searchType">The type of search to perform.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(Map map, Point point, int pixelRadius, ContainsType searchType)
        {
        	// The radius becomes a map distance measured at the map center, not at the given
        	// point.
        	CoordSys csys = CSysForGeometry(map);
        	DPoint newPoint;
        	
            map.DisplayTransform.FromDisplay(point, out newPoint);
            Distance distance = ScreenToMapDistance(map, pixelRadius);
        	return TeltaTro.Data.SearchInfoFactory.SearchWithinDistance(newPoint, csys, distance, searchType);
        }

        /// <summary>
        /// Create a new search within screen circle in display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The centre point.</param>
        /// <param name="pixelRadius">The radius in pixels.</param>
        /// <param name="searchType">The type of search to perform.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchWithinScreenRadius(Map map, PointF point, int pixelRadius, ContainsType searchType)
        {
        	CoordSys csys = CSysForGeometry(map);
        	DPoint newPoint;
        	
            map.DisplayTransform.FromDisplay(point, out newPoint);
            Distance distance = ScreenToMapDistance(map, pixelRadius);
        	return TeltaTro.Data.SearchInfoFactory.SearchWithinDistance(newPoint, csys, distance, searchType);
        }

        /// <summary>
        /// Create a new nearest search info.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The point in the given coordinate system.</param>
        /// <param name="csys">The coordinate system.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, DPoint point, CoordSys csys)
        {
            // The default tolerance is 3 pixels, as in every SearchNearest overload without a
            // tolerance.
            return SearchNearest(map, point, csys, 3);
        }

        /// <summary>
        /// Create a new nearest search info.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The point in the given coordinate system.</param>
        /// <param name="csys">The coordinate system.</param>
        /// <param name="pixelTolerance">The search tolerance in pixels.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, DPoint point, CoordSys csys, int pixelTolerance)
        {
            if (csys == null)
                throw new System.ArgumentNullException("csys");
            // A tolerance of 0 is allowed and gives a zero search distance.
            if (pixelTolerance < 0)
                throw new System.ArgumentOutOfRangeException();


            // construct the centre point geometry in the given coordinate system
			FeatureGeometry centre = new TeltaTro.Geometry.Point(csys, point);
			// Goes through the geometry overload, so the tolerance is converted at this point once
			// it is brought into the display system.
			SearchInfo searchInfo = SearchNearest(map, centre, pixelTolerance);

			return searchInfo;
        }

        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The screen point.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, Point point)
        {
            return SearchNearest(map, new PointF((float)point.X, (float)point.Y), 3);
        }

        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The screen point.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, PointF point)
        {
            return SearchNearest(map, point, 3);
        }

        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The screen point.</param>
        /// <param name="pixelTolerance">The search tolerance in pixels.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, Point point, int pixelTolerance)
        {
            if (pixelTolerance < 0)
                throw new System.ArgumentOutOfRangeException();

            return SearchNearest(map, new PointF((float)point.X, (float)point.Y), pixelTolerance);
        }

        /// <summary>
        /// Works in two stages. A square reaching pixelTolerance pixels on each side of the point
        /// filters candidates by their bounds, and ClosestSearchResultProcessor then ranks them
        /// against the point and the tolerance distance.
        /// </summary>
        private static SearchInfo SearchNearest(Map map, CoordSys csys, PointF point, int pixelTolerance)
        {
            if (pixelTolerance < 0)
                throw new System.ArgumentOutOfRangeException();

            // construct the search rectangle in display space
            TeltaTro.Geometry.DPoint mapPoint = new DPoint();
            map.DisplayTransform.FromDisplay(point, out mapPoint);
            TeltaTro.Geometry.FeatureGeometry searchGeometry = new TeltaTro.Geometry.Point(csys, mapPoint);

            // Example: point (100, 50) with tolerance 3 inflates to the 6 by 6 square from (97,
            // 47) to (103, 53).
            RectangleF searchRect = new RectangleF(point.X, point.Y, 0, 0);
            searchRect.Inflate((float)pixelTolerance, (float)pixelTolerance);
            MultiPolygon geometry = SearchInfoFactory.CreateScreenRect(map, csys, searchRect);
            
            // Unlike the square, this distance is sampled at the map center, not at the point.
            Distance distance = SearchInfoFactory.ScreenToMapDistance(map, pixelTolerance);

            SearchInfo searchInfo = new SearchInfo(new ClosestSearchResultProcessor(searchGeometry, distance) { ExcludeLegacyText = false }, 
				new QueryDefinition(new IntersectFilter(geometry, IntersectType.Bounds), new string[] { "MI_Geometry", "MI_Style", "MI_Key" }));
            searchInfo.QueryDefinition.AppendAnalysisColumns(new string[] { "MI_Geometry" });
            return searchInfo;
        }


        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="point">The screen point.</param>
        /// <param name="pixelTolerance">The search tolerance in pixels.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, PointF point, int pixelTolerance)
        {
            if (pixelTolerance < 0)
                throw new System.ArgumentOutOfRangeException();

            TeltaTro.Geometry.CoordSys csys = CSysForGeometry(map);

            return SearchNearest(map, csys, point, pixelTolerance);
        }

        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="geometry">A feature geometry with the same coordsys as the map.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, FeatureGeometry geometry)
        {
            return SearchNearest(map, geometry, 3);
        }

        /// <summary>
        /// Create a new nearest search info in map/display space.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="geometry">A feature geometry with the same coordsys as the map.</param>
        /// <param name="pixelTolerance">The search tolerance in pixels.</param>
        /// <returns>The new search info object.</returns>
        public static SearchInfo SearchNearest(Map map, FeatureGeometry geometry, int pixelTolerance)
        {
            if (geometry == null)
                throw new System.ArgumentNullException("geometry");

            if (pixelTolerance < 0)
                throw new System.ArgumentOutOfRangeException();

            // The tolerance is converted at the geometry's centroid, in display units.
            Distance distance = ScreenToMapDistance(map, geometry, pixelTolerance);
            SearchInfo searchInfo = null;
			DistanceType distanceType = DistanceType.Spherical;
			// Planar for non-earth systems and spherical otherwise, matching ScreenToMapDistance.
			if (geometry.CoordSys.Type == CoordSysType.NonEarth)
			{
				distanceType = DistanceType.Cartesian;
			}
            ClosestSearchResultProcessor closest = new ClosestSearchResultProcessor(geometry, distance);
            closest.ExcludeLegacyText = false;
			Envelope searchEnvelope = geometry.Envelope;
			searchEnvelope.GetEnvelopeEditor().ExpandByDistance(distance.Value, distance.Unit, distanceType);
            // Must follow the edit before Bounds is read below.
            searchEnvelope.EditingComplete();
			// The filter keeps every feature whose bounds touch this expanded rectangle in the
			// envelope's coordinate system.
			TeltaTro.Geometry.Rectangle searchRectangle = new TeltaTro.Geometry.Rectangle(searchEnvelope.CoordSys, searchEnvelope.Bounds);
			searchInfo = new SearchInfo(closest, new QueryDefinition(new IntersectFilter(searchRectangle, IntersectType.Bounds), 
				new string[] { "MI_Geometry", "MI_Style", "MI_Key" }));
			searchInfo.QueryDefinition.AppendAnalysisColumns(new string[] { "MI_Geometry" });
            return searchInfo;
        }
        #endregion

        /// <summary>
        /// All members are static, and the private constructor prevents instances.
        /// </summary>
        private SearchInfoFactory()
        {
        }
    }
}
