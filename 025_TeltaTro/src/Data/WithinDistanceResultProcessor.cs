using System;
using System.ComponentModel;
using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// Determines which features lie within a specified distance of a search geometry.
	/// </summary>
	public class WithinDistanceResultProcessor : SearchResultProcessor
	{
		FeatureGeometry _geometry;
		/// <summary>
		/// The unit default only matters until the constructor runs, because the constructor always
		/// overwrites it with a positive distance.
		/// </summary>
		Distance _distance = new Distance(0, DistanceUnit.Mile);
		Envelope _searchBounds;
		ContainsType _searchType;
		/// <summary>
		/// Stays at the enum default unless the coordinate system is non-earth, in which case the
		/// constructor forces Cartesian.
		/// </summary>
		DistanceType _distanceType;

		/// <summary>
		/// Creates a within distance result processor that will determine if a features are within a specified distance of
		/// a specified search geometry.
		/// </summary>
		/// <param name="searchGeometry">The geometry used to search for features that are within distance from.</param>
		/// <param name="distance">The distance value and distance unit used to determine the search distance.</param>
		/// <param name="searchType">The extend to which features must be contained by the search distance.</param>
		public WithinDistanceResultProcessor(FeatureGeometry searchGeometry, Distance distance, ContainsType searchType)
		{
			if (searchGeometry == null)
				throw new ArgumentNullException("geometry");
			// Zero or negative distances are rejected, so the envelope expansion below always
			// grows the bounds.
			if (distance.Value <= 0)
				throw new ArgumentOutOfRangeException();
			_geometry = searchGeometry;
			_distance = distance;
			if (!Enum.IsDefined(typeof(ContainsType), searchType))
				throw new InvalidEnumArgumentException();
			_searchType = searchType;

			// Used to cache the a priori bounds.
			if (searchGeometry.CoordSys.Type == CoordSysType.Nonearth)
				_distanceType = DistanceType.Cartesian;

			// Bounds are computed here from the constructor arguments and again when Distance or
			// SearchGeometry is set; later changes to DistanceType do not move SearchBounds.
			_searchBounds = searchGeometry.Envelope;
			_searchBounds.GetEnvelopeEditor().ExpandByDistance(distance.Value, distance.Unit, _distanceType);
			_searchBounds.EditingComplete();
		}

		/// <summary>
		/// Gets or sets the distance from the SearchGeometry that will be used as the distance tolerance.
		/// </summary>
		public Distance Distance
		{
			get { return _distance; }
			set
			{
				if (value.Value <= 0)
					throw new ArgumentOutOfRangeException();
				_distance = value;
				_searchBounds = _geometry.Envelope;
				_searchBounds.GetEnvelopeEditor().ExpandByDistance(_distance.Value, _distance.Unit, _distanceType);
				_searchBounds.EditingComplete();
			}
		}

		/// <summary>
		/// Gets or sets the DistanceType that is used for the SearchDistance.
		/// </summary>
		public DistanceType DistanceType
		{
			get { return _distanceType; }
			set
			{
				if (!Enum.IsDefined(typeof(DistanceType), value))
					throw new InvalidEnumArgumentException();
				_distanceType = value;
			}
		}

		/// <summary>
		/// Gets or sets the extend to which features must be contained by the search distance.
		/// </summary>
		public ContainsType SearchType
		{
			get { return _searchType; }
			set
			{
				if (!Enum.IsDefined(typeof(ContainsType), value))
					throw new InvalidEnumArgumentException();
				_searchType = value;
			}
		}

		/// <summary>
		/// Gets or sets the geometry that is to have its distance determined from the rows that are processed.
		/// </summary>
		public FeatureGeometry SearchGeometry
		{
			get { return _geometry; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				_geometry = value;
				_searchBounds = _geometry.Envelope;
				_searchBounds.GetEnvelopeEditor().ExpandByDistance(_distance.Value, _distance.Unit, _distanceType);
				_searchBounds.EditingComplete();
			}
		}

		/// <summary>
		/// Gets the rectangular bounds used when searching for features.  The rectangle is based on the SearchGeometry and expanded by the Distance.
		/// </summary>
		internal Envelope SearchBounds
		{
			get { return _searchBounds; }
		}

		/// <summary>
		/// Distances are memoised per corner pair, and -1 marks an entry not yet computed, so a
		/// real distance can never be -1.
		/// </summary>
		double EdgeDistance(int from, int to, DPoint[] fromBounds, DPoint[] toBounds, double[][] distCache)
		{
			// The coordinate system of the search geometry measures every pair, so both corner
			// sets must already be in that system.
			if (distCache[from][to] == -1)
				distCache[from][to] = this.SearchGeometry.CoordSys.Distance(this._distanceType, this._distance.Unit, fromBounds[from], toBounds[to]);
			return distCache[from][to];
		}

		/// <summary>
		/// Use bounding rectangles to perform a quick test to see if the features are "possibly" within the given distance.
		/// By "possibly", it is really "absolutely must be within distance unless proven otherwise".
		/// </summary>
		/// <param name="geometry">The feature geometry to test.</param>
		/// <param name="bWithinDistance">Indicates whether the bounds are within the distance. If the bounds do not intersect, bWithinDistance will be false.</param>
		/// <returns>Whether the expanded search bounds intersect the feature.  If they do not, the feature is not within distance and
		/// is not added to the processed results.</returns>
		bool DistanceCullTest(FeatureGeometry geometry, out bool bWithinDistance)
		{
			// First use bounds, which uses fine-tuned in-memory spatial index intersection. If objects don't even intersect bounds, they can not be "within" datanece.			
			if (TeltaTro.GeoObjectWrapper.mGeoObject.ObjBoundsIntersect(this.SearchBounds.GetInternal(), geometry.GetInternal()))
			{
				// Even if the feature is within the expanded query bounds, it's nearest side can be farther than the searchRectangle.nearestdDistance so those nearestdon't pass.
				// Consider the cill test failed if the nearest side is more than the query distance away.
				if (SearchGeometry.Type == GeometryType.Point && geometry.Type == GeometryType.Point)
				{
					// these can not be compared here.  They should go into the subsequent test loop below.
					bWithinDistance = false;
				}
				else
				{
					// The four corners of each bounding rectangle stand in for the shapes when
					// bounding how far apart they can be.
					DPoint[] thisBounds = new DPoint[4];
					DPoint[] otherBounds = new DPoint[4];
					SearchGeometry.Bounds.GetCornersOfRect(thisBounds);
					geometry.Bounds.GetCornersOfRect(otherBounds);
					CoordSys coordSys = this.SearchGeometry.CoordSys;

					// quit edge distance test when distance decreases to that of search region, and also after the 4th iteration.
					double nearestd = _distance.Value * 4;

					// Create a cache of distances since those are very expensive so we want to minimize evaluation
					double[][] distCache = new double[4][];
					// Every entry starts at -1, the value EdgeDistance treats as not yet computed.
					for (int k = 0; k < 4; k++) { distCache[k] = new double[4]; for (int l = 0; l < 4; l++) distCache[k][l] = -1; }


					// Both loops stop as soon as some corner pairing proves the feature within
					// distance, which saves further expensive distance calls.
					for (int i = 0; i < 4 && nearestd > _distance.Value; i++)
					{
						for (int j = 0; j < 4 && nearestd > _distance.Value; j++)
						{
							int jnext, inext;
							// Corner 3 wraps to corner 0, so each index together with its next
							// index names one edge of the rectangle.
							if (j == 3) jnext = 0; else jnext = j + 1;
							if (i == 3) inext = 0; else inext = i + 1;
							// need to do all combinations here, including the diagonal edges
							double d = EdgeDistance(i, j, thisBounds, otherBounds, distCache);
							// A point has no edges, so the neighbouring corner is only taken into
							// account when the shape has an extent.
							if (geometry.Type != GeometryType.Point)
								d = Math.Max(d, EdgeDistance(i, jnext, thisBounds, otherBounds, distCache));
							if (SearchGeometry.Type != GeometryType.Point)
							{
								d = Math.Max(d, EdgeDistance(inext, j, thisBounds, otherBounds, distCache));
								if (geometry.Type != GeometryType.Point)
									d = Math.Max(d, EdgeDistance(inext, jnext, thisBounds, otherBounds, distCache));
							}
							// d is the largest distance over the corner pairing, so it is an upper
							// bound for that pairing; a bound at or under the search distance
							// shows the feature is within distance.
							nearestd = Math.Min(nearestd, d);
						}
					}
					// Features that are only close enough near their edges get false here, and
					// ProcessRow then settles them with the precise distance.
					bWithinDistance = nearestd <= _distance.Value ? true : false;
				}
				// All done here.
				return true;
			}
			else
			{
				// The feature does not touch the expanded bounds, so it cannot lie within the
				// distance and ProcessRow skips it.
				bWithinDistance = false;
				return false;
			}
		}

		public override bool ProcessRow(MIDataReader reader, IResultSetFeatureCollection features)
		{
			if (reader.Current.Geometry == null)
				throw new FeatureException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.Feature.NoGeometryColumn"));
			bool bWithinDistance;
			FeatureGeometry featureToTest;
			// In a centroid search only the centroid point of the feature is tested, not its whole
			// shape.
			if (_searchType == ContainsType.Centroid)
			{
				// create a centroid point from existing object.

				TeltaTro.Geometry.Point pt = new TeltaTro.Geometry.Point(reader.Current.Geometry.CoordSys, reader.Current.Geometry.Centroid);
				// The feature is brought into the coordinate system of the search geometry first,
				// because the cull test and the distance are both measured there.
				if (pt.CoordSys.Equals(_geometry.CoordSys))
					featureToTest = pt;
				else
					featureToTest = pt.CopyPoint(_geometry.CoordSys);
			}
			else
			{
				if (reader.Current.Geometry.CoordSys.Equals(_geometry.CoordSys))
					featureToTest = reader.Current.Geometry;
				else
					featureToTest = reader.Current.Geometry.CopyFeatureGeometry(_geometry.CoordSys);
			}



			//First - cull test
			if (DistanceCullTest(featureToTest, out bWithinDistance))
			{

				// If not distance culled, then use search type and precise distance function

				if (!bWithinDistance && (_geometry.Distance(featureToTest, _distance.Unit, _distanceType, true) <= _distance.Value))
					bWithinDistance = true;
				// Only keys that pass the test are added, and true is always returned so that
				// every row is read.
				if (bWithinDistance)
					features.Add(reader.GetKey());
			}
			return true;
		}
	}
}
