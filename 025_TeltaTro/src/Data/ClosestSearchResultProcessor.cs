using System;
using System.Collections;
using System.ComponentModel;
using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// Determines which features are closest to a search geometry.
	/// </summary>
	public class ClosestSearchResultProcessor : SearchResultProcessor
	{
		/// <summary>
		/// The options are flags and are tested bitwise in EndProcessingTable.
		/// </summary>
		ClosestSearchOptions _options = ClosestSearchOptions.ReturnAll;
		FeatureGeometry _geometry;
		DistanceUnit _distanceUnit;
		DistanceType _distanceType;
		int _nClosest;
		/// <summary>
		/// Throughout this class -1 means "not yet set" for the distance fields.
		/// </summary>
		double _closestDistance = -1;
		double _localClosestDistance = -1;
		double _localNthClosestDistance = -1;
		double _minDistance = -1;
		double _maxDistance = -1;
		SortedList _sortedList;
		Envelope _searchBounds;
		bool _bExcludeSame = false;
		bool _bExcludeText = true;
		
		/// <summary>
		/// Creates a closest search result processor.
		/// </summary>
		/// <param name="searchGeometry">The search geometry (point or line).</param>
		public ClosestSearchResultProcessor(FeatureGeometry searchGeometry) 
		{
			if (searchGeometry == null)
				throw new ArgumentNullException("geometry");

			// The processor keeps its own copy, so changes made by the caller to the geometry
			// after construction have no effect.
			_geometry = searchGeometry.CopyFeatureGeometry();
			
			if (_geometry.CoordSys.Type == CoordSysType.Nonearth)
			{
				_distanceType = DistanceType.Cartesian;
				// A non-earth system takes its distance unit from the coordinate system, because
				// the constructor has no distance to supply one.
				_distanceUnit = _geometry.CoordSys.Units;
			}
		}

		/// <summary>
		/// Creates a closest search result processor that limits the closest range to a maximum distance.
		/// </summary>
		/// <param name="searchGeometry">The search geometry (point or line).</param>
		/// <param name="maxDistance">The maximum distance that will be used.</param>
		public ClosestSearchResultProcessor(FeatureGeometry searchGeometry, Distance maxDistance) 
		{
			if (searchGeometry == null)
				throw new ArgumentNullException("geometry");
			if (maxDistance.Value <= 0.0)
				throw new ArgumentOutOfRangeException();

			_geometry = searchGeometry.CopyFeatureGeometry();
			
			if (_geometry.CoordSys.Type == CoordSysType.Nonearth)
				_distanceType = DistanceType.Cartesian;

			_maxDistance = maxDistance.Value;
			_distanceUnit = maxDistance.Unit;
		}

		/// <summary>
		/// Gets or sets the DistanceUnit to use when determining the closest distance.  This value is also used when specifying a maximum distance.
		/// </summary>
		public DistanceUnit DistanceUnit
		{
			get { return _distanceUnit; }
			set 
			{
				if (!Enum.IsDefined(typeof(DistanceUnit), value))
					throw new InvalidEnumArgumentException();
				_distanceUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the DistanceType to use when calculating the distance.
		/// </summary>
		public DistanceType DistanceType
		{
			get { return _distanceType; }
			set 
			{
				if (!Enum.IsDefined(typeof(DistanceType), value))
					throw new InvalidEnumArgumentException();

				// A Cartesian distance in long/lat and a spherical distance in a non-earth system
				// are both refused.
				if (_geometry.CoordSys.Type == CoordSysType.LongLat &&
					value == DistanceType.Cartesian)
					throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

				if (_geometry.CoordSys.Type == CoordSysType.Nonearth &&
					value == DistanceType.Spherical)
					throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

				_distanceType = value;
			}
		}


		/// <summary>
		/// Gets or sets the number of features that will be retrieved.  If set to zero, the Nearest feature will be retrieved.
		/// </summary>
		public int FeatureCount
		{
			get { return _nClosest; }
			set 
			{ 
				if (value < 0)
					throw new ArgumentOutOfRangeException("FeatureCount");
				_nClosest = value; 
			}
		}

		/// <summary>
		/// Gets or sets the minimum distance (in DistanceUnit) that a feature must be greater than in order to be a possible result.
		/// </summary>
		public double MinDistance
		{
			get { return _minDistance; }
			set 
			{
				// A non-positive value on either side turns that limit off, so only two positive
				// limits are checked against each other.
				if (_maxDistance > 0 && value > 0 && value >= _maxDistance)
					throw new ArgumentOutOfRangeException("MinDistance");
				_minDistance = value; 
			}
		}

		/// <summary>
		/// Gets or sets the maximum distance (in DistanceUnit) that a feature can have and still be a possible result.
		/// </summary>
		public double MaxDistance
		{
			get { return _maxDistance; }
			set 
			{ 
				if (_minDistance > 0 && value > 0 && value <= _minDistance)
					throw new ArgumentOutOfRangeException("MaxDistance");
				_maxDistance = value; 
			}
		}

		/// <summary>
		/// Gets or sets the search geometry that the closest distance to features is determined.
		/// </summary>
		public FeatureGeometry SearchGeometry
		{
			// Both getting and setting copy the geometry, so callers can never change the internal
			// search geometry.
			get { return _geometry.CopyFeatureGeometry(); }
			set 
			{
				if (value == null)
					throw new ArgumentNullException("geometry");
				_geometry = value.CopyFeatureGeometry();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the same object as the search geometry can be a possible result.
		/// </summary>
		public bool ExcludeSame
		{
			get { return _bExcludeSame; }
			set { _bExcludeSame = value;  }
		}

		/// <summary>
		/// Gets or sets a value indicating what features can be returned in the result processor's FeatureCollection.
		/// </summary>
		public ClosestSearchOptions Options
		{
			get { return _options; }
			set 
			{
				if ((Convert.ToInt64(value) & ~AllOptionFlags()) != 0)
					throw new InvalidEnumArgumentException();

				_options = value; 
			}
		}

		private static long AllOptionFlags()
		{
			long mask = 0;
			foreach (ClosestSearchOptions option in Enum.GetValues(typeof(ClosestSearchOptions)))
				mask |= Convert.ToInt64(option);
			return mask;
		}

		/// <summary>
		/// Gets or sets a value indicating whether legacy text is considered for closest options.
		/// </summary>
		public bool ExcludeLegacyText
		{
			get { return _bExcludeText; }
			set	{ _bExcludeText = value;}
		}

		/// <summary>
		/// Performs required initialization before records are read.
		/// </summary>
		public override void BeginProcessing()
		{
			_closestDistance = -1;
			// With FeatureCount 0 no list is made, and ProcessRow keeps only the ties at the
			// single nearest distance.
			if (_nClosest > 0)
				_sortedList = new SortedList(_nClosest);
		}

		/// <summary>
		/// Performs required initialization before a predicate has been applied to a table.
		/// </summary>
		/// <param name="features">The IResultSetFeatureCollection that should be populated with the search result.</param>
		public override void BeginProcessingTable(IResultSetFeatureCollection features)
		{
			_localClosestDistance = -1;
			_localNthClosestDistance = -1;
			// Without a maximum distance the bounds start as null, and every row is measured until
			// a first candidate narrows the search.
			if (_maxDistance > 0)
			{
				_searchBounds = _geometry.Envelope;
				_searchBounds.GetEnvelopeEditor().ExpandByDistance(_maxDistance, _distanceUnit, _distanceType);
				_searchBounds.EditingComplete();
			}
			else
				_searchBounds = null;
		}


		/// <summary>
		/// Processes the row in the SearchInfo object and determines whether the row should be returned to the result cursor.
		/// </summary>
		/// <param name="reader">The reader that holds the row to process.</param>
		/// <param name="features">The IResultSetFeatureCollection that should be populated with the search result.</param>
		/// <returns>True indicates to continue, False indicates to stop processing rows.</returns>
		public override bool ProcessRow(MIDataReader reader,  IResultSetFeatureCollection features)
		{
			if (reader.Current.Geometry == null)
				throw new FeatureException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.Feature.NoGeometryColumn"));
			// A row whose geometry equals the search geometry is skipped, so the search object
			// cannot be returned as its own nearest.
			if ( _bExcludeSame && _geometry.Equals(reader.Current.Geometry))
				return true;
			if (_searchBounds == null || _searchBounds.Intersects(reader.Current.Geometry.Envelope))
			{
				FeatureGeometry featureToTest = reader.Current.Geometry;
				if (featureToTest.Type != GeometryType.LegacyText || !_bExcludeText)
				{
					if (featureToTest.Type == GeometryType.LegacyText)
					{
						LegacyText text = featureToTest as LegacyText;
						// Legacy text is measured by its text bounds rectangle rather than by the
						// text object itself.
						featureToTest = new Rectangle(text.CoordSys, text.TextBounds);
						
					}
					double distance = _geometry.Distance(featureToTest, _distanceUnit, _distanceType, true);
				
					// The minimum is exclusive and the maximum inclusive; e.g. with a minimum of 1
					// and a maximum of 5, a row at 1 is dropped and a row at 5 is kept.
					if ((_minDistance < 0 || distance > _minDistance) && 
						(_maxDistance < 0 || distance <= _maxDistance))
					{
						if (_nClosest <= 0)
						{

							if (_localClosestDistance == -1 || distance <= _localClosestDistance)
							{
								// A strictly nearer row clears the earlier ties and shrinks the
								// bounds to its distance, so later rows that are farther are
								// culled by their envelope alone.
								if (distance < _localClosestDistance)
								{
									features.Clear();
									_searchBounds = _geometry.Envelope;
									_searchBounds.GetEnvelopeEditor().ExpandByDistance(distance, _distanceUnit, _distanceType);
									_searchBounds.EditingComplete();
								}
								features.Add(reader.GetKey());
								_localClosestDistance = distance;
							}
						}
						else
						{
							if (_sortedList.Count < _nClosest)
							{
								// SortedList throws on a duplicate key, so two rows at the same
								// distance depend on SearchDistance keys never comparing as equal.
								_sortedList.Add(new SearchDistance(distance), reader.GetKey());
								_localNthClosestDistance = Math.Max(_localNthClosestDistance, distance);
							}
							else if (distance < _localNthClosestDistance)
							{
								// With the list full, the last entry is the current Nth nearest;
								// it is dropped and the Nth distance is read back once the new
								// entry has been placed in order.
								_sortedList.RemoveAt(_nClosest - 1);
								_sortedList.Add(new SearchDistance(distance), reader.GetKey());
								_localNthClosestDistance = ((SearchDistance)_sortedList.GetKey(_nClosest - 1)).Value;
							}
							if (_localClosestDistance == -1 || distance < _localClosestDistance)
								_localClosestDistance = distance;
							// Once N candidates are held, only rows within the Nth distance can
							// still get in, so the bounds are tightened to that distance.
							if(_sortedList.Count == _nClosest)
							{
								_searchBounds = _geometry.Envelope;
								_searchBounds.GetEnvelopeEditor().ExpandByDistance(_localNthClosestDistance, _distanceUnit, _distanceType);
								_searchBounds.EditingComplete();
							}
						}
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Performs additional processing required to end data processing on a given layer.
		/// </summary>
		/// <param name="features">The IResultSetFeatureCollection that should be populated with the search result.</param>
		/// <returns>True indicates to continue (processing more layers), False indicates to stop processing rows (no more layers).</returns>
		public override bool EndProcessingTable(IResultSetFeatureCollection features)
		{
			if (_nClosest > 0)
			{
				// iterate through records and populate the results with the N closest (avoid sorting and possibly retrieving same level multiple times)
				
				foreach (Key key in _sortedList.Values)
				{
					features.Add(key);
				}
				_sortedList.Clear();
			}

			// Note: if we want to return one closest, and no closest was found, the Value of result will return null.
			if (multiFeatureCollection != null && ((_options &  ClosestSearchOptions.ReturnClosestOnly) > 0))
			{
				if (_localClosestDistance != -1 && (_closestDistance < 0 || _localClosestDistance < _closestDistance))
				{
					multiFeatureCollection.Clear();
					_closestDistance = _localClosestDistance;
				}
				else
					features.Clear();
			} 
			// StopWhenClosest ends processing at the first table that produced any candidate.
			if ((_options & ClosestSearchOptions.StopAtFirstMatch) > 0)
				return (_localClosestDistance == -1);

			return true;

		}

		/// <summary>
		/// Performs additional processing required to end data processing on all layers.
		/// </summary>
		public override void EndProcessing()
		{
			// This information is no longer needed, stop holding onto memory.
			_sortedList = null;
		}
	}

}
