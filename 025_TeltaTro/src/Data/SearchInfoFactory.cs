using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	/// <summary>
	/// Creates SearchInfo objects for common kinds of searches.
	/// </summary>
	public sealed class SearchInfoFactory
	{
		/// <summary>
		/// Creates a SearchInfo object that will search all records in a table.
		/// </summary>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchAll()
		{
            // A filter with a null expression gives no where clause, so every row is returned.
            return new SearchInfo(null, new QueryDefinition(new SqlExpressionFilter(null), new string[] { "MI_Geometry", "MI_Style", "MI_Key" }));
		}

		/// <summary>
		/// Creates a SearchInfo object that filters the rows in a table using a specified where clause.
		/// </summary>
		/// <param name="whereClause">The where clause that will limit the rows returned by a search.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWhere(string whereClause)
		{
			return new SearchInfo(null, new QueryDefinition(new SqlExpressionFilter(whereClause)));
		}

		/// <summary>
		/// Creates a SearchInfo object that searches for all features that are contained within a search geometry.
		/// </summary>
		/// <param name="geometry">The geometry to search within.</param>
		/// <param name="searchType">The type of containment that is to be used to filter the search.  Contains means that the bounds of a row must intersect the
		/// interior of the search geometry.  Within means that the bounds of a row must be intersected by the interior of the search geometry.  Centroid indicates that
		/// the centroid of the row must be contained within the search geometry.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinGeometry(FeatureGeometry geometry, ContainsType searchType)
		{
			if (geometry == null)
				throw new System.ArgumentNullException("geometry");

			return new SearchInfo(null, new QueryDefinition(new ContainsFilter(geometry, searchType), new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
		}

		/// <summary>
		/// Creates a SearchInfo object that searches for all features that are contained within a sepcific feature.  This is the equivalent
		/// of passing in the feature's geometry.
		/// </summary>
		/// <param name="feature">The feature that contains the search geometry.</param>
		/// <param name="searchType">The type of containment that is to be used to filter the search.  Contains means that the bounds of a row must intersect the
		/// interior of the search geometry.  Within means that the bounds of a row must be intersected by the interior of the search geometry.  Centroid indicates that
		/// the centroid of the row must be contained within the search geometry.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinFeature(Feature feature, ContainsType searchType)
		{
			if (feature == null)
				throw new System.ArgumentNullException("feature");
			if (feature.Geometry == null)
				throw new System.ArgumentNullException("feature.Geometry");

			return SearchWithinGeometry(feature.Geometry, searchType);
		}

		/// <summary>
		/// Creates a SearchInfo object that searches for all features that are contained within a search rectangle.
		/// </summary>
		/// <param name="rect">The bounds of the search rectangle.</param>
		/// <param name="csys">The coordinate system of the search rectangle.</param>
		/// <param name="searchType">The type of containment that is to be used to filter the search.  Contains means that the bounds of a row must intersect the
		/// interior of the search rectangle.  Within means that the bounds of a row must be intersected by the interior of the search rectangle.  Centroid indicates that
		/// the centroid of the row must be contained within the search rectangle.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinRect(DRect rect, CoordSys csys, ContainsType searchType)
		{
			// Rectangles with zero width or height are rejected before the coordinate system is
			// checked.
			if ((rect.Width() == 0) || (rect.Height() == 0))
				throw new System.ArgumentException("rect");
			if (csys == null)
				throw new System.ArgumentNullException("csys");

			return SearchWithinGeometry(new Rectangle(csys, rect), searchType);
		}

		/// <summary>
		/// Creates a SearchInfo object that searches for all features that intersect in the geometry.
		/// </summary>
		/// <param name="geometry">The geometry to search within.</param>
		/// <param name="searchType">The type of intersection (index envelope or actual geometry).</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchIntersectsGeometry(FeatureGeometry geometry, IntersectType searchType)
		{
			if (geometry == null)
				throw new System.ArgumentNullException("geometry");

			return new SearchInfo(null, new QueryDefinition(new IntersectFilter(geometry, searchType),
				new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
		}

		/// <summary>
		/// Creates a SearchInfo object that searches for all features that intersect with the feature.  This is the equivalent
		/// of passing in the feature's geometry.
		/// </summary>
		/// <param name="feature">The feature that contains the search geometry.</param>
		/// <param name="searchType">The type of intersection (index envelope or actual geometry).</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchIntersectsFeature(Feature feature, IntersectType searchType)
		{
			if (feature == null)
				throw new System.ArgumentNullException("feature");
		
			if (feature.Geometry == null)
				throw new System.ArgumentNullException("feature.Geometry");

            return new SearchInfo(null, new QueryDefinition(new IntersectFilter(feature.Geometry, searchType),
				new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
		}

		/// <summary>
		/// Creates a SearchInfo object that will determine if features are within a specified distance from a  geometry.
		/// </summary>
		/// <param name="searchGeometry">The geometry to search from.</param>
		/// <param name="distance">The distance to use.</param>
		/// <param name="searchType">The extent to which features must be contained within the search distance.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinDistance(FeatureGeometry searchGeometry, Distance distance, ContainsType searchType)
		{
			if (searchGeometry == null)
				throw new System.ArgumentNullException("feature");
			if (distance.Value <= 0)
				throw new System.ArgumentOutOfRangeException();
			// The processor checks the arguments again, and its expanded SearchBounds becomes the
			// coarse query rectangle, so the database only returns candidates whose envelope is
			// near enough.
			WithinDistanceResultProcessor sp = new WithinDistanceResultProcessor(searchGeometry, distance, searchType);

			// Get the query bounds
			Envelope rEnv = sp.SearchBounds; 

			// Only the bounds filter runs as SQL; the precise within-distance test is done per row
			// in the processor.
			Rectangle query = new Rectangle(rEnv.CoordSys, rEnv.Bounds);

			// Create QueryDefinition
			return new SearchInfo(sp, new QueryDefinition(new IntersectFilter(query, IntersectType.Bounds),
				new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
		}

		/// <summary>
		/// Creates a SearchInfo object that will determine if features are within a specified distance from a rectangle.
		/// </summary>
		/// <param name="searchRectangle">The search rectangle (in coordinates as defined by the coordinate system.</param>
		/// <param name="coordSys">The coordinate system of the rectangle.</param>
		/// <param name="distance">The distance to use.</param>
		/// <param name="searchType">The extent to which features must be contained within the search distance.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinDistance(DRect searchRectangle, CoordSys coordSys, Distance distance, ContainsType searchType)
		{
			if ((searchRectangle.Width() == 0) || (searchRectangle.Height() == 0))
				throw new System.ArgumentException("rectangle");
			if (coordSys == null)
				throw new System.ArgumentNullException("coordSys");

			if (distance.Value <= 0)
				throw new System.ArgumentOutOfRangeException();

			DPoint[] pCorners = new DPoint[4];
			searchRectangle.GetCornersOfRect(pCorners);
			// The four corners are passed as a linear polygon, so the distance is measured from
			// the edges of the rectangle as well as its area.
			return SearchWithinDistance(new MultiPolygon(coordSys, CurveSegmentType.Linear, pCorners), distance, searchType);
		}

		/// <summary>
		/// Creates a SearchInfo object that will determine if features are within a specified distance from a point.
		/// </summary>
		/// <param name="searchPoint">The point (in coordinates as defined by the coordinate system) to search from.</param>
		/// <param name="coordSys">The coordinate system of the point.</param>
		/// <param name="distance">The distance to use.</param>
		/// <param name="searchType">The extent to which features must be contained within the search distance.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchWithinDistance(DPoint searchPoint, CoordSys coordSys, Distance distance, ContainsType searchType)
		{
			if (coordSys == null)
				throw new System.ArgumentNullException("coordSys");
			if (distance.Value <= 0)
				throw new System.ArgumentOutOfRangeException();
			return SearchWithinDistance(new TeltaTro.Geometry.Point(coordSys, searchPoint), distance, searchType);
		
		}

		/// <summary>
		/// Creates a SearchInfo object that will return the nearest features from a geometry.
		/// </summary>
		/// <param name="point">The point to search from.</param>
		/// <param name="coordSys">The coordinate system of the point.</param>
		/// <param name="maxDistance">The maximum distance to use when searching.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchNearest(DPoint point, CoordSys coordSys, Distance maxDistance)
		{
			if (coordSys == null)
				throw new System.ArgumentNullException("coordSys");

			Point inPoint = new Point(coordSys, point);
			// The point is built before the distance is checked, so an invalid coordinate system
			// surfaces from the Point constructor first.
			if (maxDistance.Value <= 0)
				throw new System.ArgumentOutOfRangeException();

			return SearchNearest(inPoint, maxDistance);
		}

		/// <summary>
		/// Creates a SearchInfo object that will return the nearest features from a geometry.
		/// </summary>
		/// <param name="searchGeometry">The geometry to search from.</param>
		/// <param name="maxDistance">The maximum distance to use when searching.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchNearest(FeatureGeometry searchGeometry, Distance maxDistance)
		{
			if (searchGeometry == null)
				throw new System.ArgumentNullException("geometry");

			if (maxDistance.Value <= 0)
				throw new System.ArgumentOutOfRangeException();

			SearchInfo result = null;
			// This distance type only expands the query bounds; the processor keeps its own type,
			// which is Cartesian for non-earth systems and the enum default otherwise.
			DistanceType dType = DistanceType.Spherical;
			if (searchGeometry.CoordSys.Type == CoordSysType.Nonearth)
				dType = DistanceType.Cartesian;

			ClosestSearchResultProcessor sp = new ClosestSearchResultProcessor(searchGeometry, maxDistance);

			// Get the query bounds
			Envelope env = searchGeometry.Envelope; 
			// The database filter uses the same maximum distance as the processor, so rows outside
			// it are never read at all.
			env.GetEnvelopeEditor().ExpandByDistance(maxDistance.Value, maxDistance.Unit, dType);
			env.EditingComplete();
			Rectangle query = new Rectangle(env.CoordSys, env.Bounds);

			result = new SearchInfo(sp, new QueryDefinition(new IntersectFilter(query, IntersectType.Bounds),
				new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
			
			//Append $geometry for easy retrieval
			result.QueryDefinition.AppendAnalysisColumns(new string[] {"MI_Geometry"});

			return result;
		}

		/// <summary>
		/// Creates a SearchInfo object that will return the nearest features from a geometry.
		/// </summary>
		/// <param name="searchGeometry">The geometry to search from.</param>
		/// <returns>The SearchInfo object.</returns>
		public static SearchInfo SearchNearest(FeatureGeometry searchGeometry)
		{
			if (searchGeometry == null)
				throw new System.ArgumentNullException("geometry");


			SearchInfo result = null;
			DistanceType dType = DistanceType.Spherical;
			if (searchGeometry.CoordSys.Type == CoordSysType.Nonearth)
				dType = DistanceType.Cartesian;

			// Without a maximum distance, every row in the table is read and the processor does
			// all the culling.
			ClosestSearchResultProcessor sp = new ClosestSearchResultProcessor(searchGeometry);
			// The setter is used rather than the field so that the coordinate system check on the
			// distance type still applies.
			sp.DistanceType = dType;

			result = new SearchInfo(sp, new QueryDefinition(new SqlExpressionFilter(null),
				new string[] {"MI_Geometry", "MI_Style", "MI_Key"}));
			
			//Append $geometry for easy retrieval
			result.QueryDefinition.AppendAnalysisColumns(new string[] {"MI_Geometry"});

			return result;
		}

		// Can't instantiate
		private SearchInfoFactory()
		{
		}
	}
}
