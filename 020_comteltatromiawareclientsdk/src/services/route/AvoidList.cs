/*
 * Holds what a route must avoid (areas of interest, locations, avoid features, route excludes and
 * segment ids) and builds the stub avoid list from them. toXLS picks the plain or extended stub
 * type depending on whether any extended-only field is set. toXLSEx always builds the extended
 * type. Both then fill areas, locations and features the same way. The feature and route-exclude
 * arrays are handed over as the same array references, while areas and locations are converted
 * element by element.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// AvoidList.
	/// </summary>
	public class AvoidList
	{
		public AvoidList()
		{
		}

		private AreaOfInterest[] m_AreaOfInterest;

		/// <summary>
		/// Gets or sets the area of interest.
		/// </summary>
		/// <value>The area of interest.</value>
		public virtual AreaOfInterest[] AreaOfInterest
		{
			get
			{
				return m_AreaOfInterest;
			}
			set
			{
				m_AreaOfInterest = value;
			}
		}

		private Location[] m_Location;

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		public virtual Location[] Location
		{
			get
			{
				return m_Location;
			}
			set
			{
				m_Location = value;
			}
		}

		private com.teltatro.miaware.clientsdk.stub.AvoidFeatureType[] m_AvoidFeatureType;

		/// <summary>
		/// Gets or sets the type of the avoid feature.
		/// </summary>
		/// <value>The type of the avoid feature.</value>
		public com.teltatro.miaware.clientsdk.stub.AvoidFeatureType[] AvoidFeature
		{
			get
			{
				return m_AvoidFeatureType;
			}
			set
			{
				m_AvoidFeatureType = value;
			}
		}
		private RouteExcludeType[] m_RouteExcludeType = null;

		/// <summary>
		/// Gets or sets the type of the route exclude.
		/// </summary>
		/// <value>The type of the route exclude.</value>
		public RouteExcludeType[] RouteExcludeType
		{
			get
			{
				return m_RouteExcludeType;
			}
			set
			{
				m_RouteExcludeType = value;
			}
		}
		private string[] m_segment = null;

		/// <summary>
		/// Gets or sets the segment.
		/// </summary>
		/// <value>The segment.</value>
		public string[] Segment
		{
			get
			{
				return m_segment;
			}
			set
			{
				m_segment = value;
			}
		}
		public virtual AvoidListType toXLS()
		{
			AvoidListType avoidList = null;
			// Route excludes and segments exist only on AvoidListTypeEx, so the extended type is
			// built when either is set. Segment is copied even when null, because only one of the
			// two needs to be present.
			if (m_RouteExcludeType != null || m_segment != null)
			{
				avoidList = new AvoidListTypeEx();
				if (m_RouteExcludeType != null)
					((AvoidListTypeEx)avoidList).routeExclude = RouteExcludeType;
				((AvoidListTypeEx)avoidList).Segment = m_segment;
			}
			else
				avoidList = new AvoidListType();

			// An empty array is treated like null, so the stub field stays unset rather than
			// receiving an empty list.
			if (AreaOfInterest != null && AreaOfInterest.Length > 0)
			{
				AreaOfInterestType[] aois = new AreaOfInterestType[AreaOfInterest.Length];
				for (int i = 0; i < aois.Length; i++)
				{
					aois[i] = AreaOfInterest[i].toXLS();
				}
				avoidList.AOI = aois;
			}
			if (Location != null && Location.Length > 0)
			{
				stub.AbstractLocationType[] locations = new stub.AbstractLocationType[Location.Length];
				for (int i = 0; i < locations.Length; i++)
				{
					// Each location is converted by its runtime type, tested in the order Address,
					// PointOfInterest, Position. Any other Location type leaves null at that
					// index.
					if (Location[i] is Address)
						locations[i] = ((Address)Location[i]).toXLS();
					else if (Location[i] is PointOfInterest)
						locations[i] = ((PointOfInterest)Location[i]).toXLS();
					else if (Location[i] is Position)
						locations[i] = ((Position)Location[i]).toXLS();
				}
				avoidList._Location = locations;
			}
			// Avoid features are already stub values, so they are copied without conversion, null
			// included.
			avoidList.AvoidFeature = AvoidFeature;
			return avoidList;
		}

		/// <summary>
		/// Same mapping as toXLS, except the extended type is always built. The result's
		/// routeExclude and Segment fields can then be read without a cast.
		/// </summary>
		internal virtual AvoidListTypeEx toXLSEx()
		{
			AvoidListTypeEx avoidList = null;
			
			avoidList = new AvoidListTypeEx();

			if (m_RouteExcludeType != null || m_segment != null)
			{
				if (m_RouteExcludeType != null)
					avoidList.routeExclude = RouteExcludeType;
				avoidList.Segment = m_segment;
			}

			if (AreaOfInterest != null && AreaOfInterest.Length > 0)
			{
				AreaOfInterestType[] aois = new AreaOfInterestType[AreaOfInterest.Length];
				for (int i = 0; i < aois.Length; i++)
				{
					aois[i] = AreaOfInterest[i].toXLS();
				}
				avoidList.AOI = aois;
			}
			if (Location != null && Location.Length > 0)
			{
				stub.AbstractLocationType[] locations = new stub.AbstractLocationType[Location.Length];
				for (int i = 0; i < locations.Length; i++)
				{
					if (Location[i] is Address)
						locations[i] = ((Address)Location[i]).toXLS();
					else if (Location[i] is PointOfInterest)
						locations[i] = ((PointOfInterest)Location[i]).toXLS();
					else if (Location[i] is Position)
						locations[i] = ((Position)Location[i]).toXLS();
				}
				avoidList._Location = locations;
			}
			avoidList.AvoidFeature = AvoidFeature;
			return avoidList;
		}
	}
}
