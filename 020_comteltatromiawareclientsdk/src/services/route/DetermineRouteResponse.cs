using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// 路径返回的类，继承Response类
	/// </summary>

	public class DetermineRouteResponse : Response
	{
		/// <summary>
		/// Filled only by the constructor from a service response; fields absent in the response
		/// stay null or keep their defaults.
		/// </summary>
		private RouteSummary m_routeSummary;
		private RouteHandle m_routeHandle;
		private RouteGeometry m_routeGeometry;
		private RouteInstructionsList m_routeInstructionsList;
		private com.teltatro.miaware.clientsdk.common.Map[] m_routeMap;
		private DistanceUnitType m_distanceUnit = DistanceUnitType.KM;
		private TimeUnitType m_timeUnit = TimeUnitType.MIN;
		/// <summary>
		/// Kept so toXLS can hand back the exact object this response was read from.
		/// </summary>
		private DetermineRouteResponseType routeResponseType;
		public bool m_userPrefsOverridden = false;
		private short m_routePreference = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_FASTEST;
		private bool m_fellBackToMajorRoads = false;
		private RouteGeometry m_intersectionGeometry;
		private AdvanceRoutePreference m_advanceRoutePreferences;

		/// <summary>
		/// Gets or sets the TimeUnit property.
		/// </summary>
		/// <returns>
		/// The time unit type.
		/// </returns>
		public virtual TimeUnitType TimeUnit
		{
			get
			{
				return m_timeUnit;
			}		
			set
			{
				m_timeUnit = value;
			}		
		}

		/// <summary>
		/// Gets or sets the DistanceUnit property.
		/// </summary>
		/// <returns>
		/// The distance unit type.
		/// </returns>
		public virtual DistanceUnitType DistanceUnit
		{
			get
			{
				return m_distanceUnit;
			}		
			set
			{
				m_distanceUnit = value;
			}		
		}
       
		/// <summary>
		/// Gets or sets the RouteSummery
		/// </summary>
		/// <returns>
		/// a route summery object.
		/// </returns>
		public virtual RouteSummary RouteSummary
		{
			get
			{
				return m_routeSummary;
			}		
			set
			{
				m_routeSummary = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteHandle property
		/// </summary>
		/// <returns>
		/// The route handle.
		/// </returns>
		public virtual RouteHandle RouteHandle
		{
			get
			{
				return m_routeHandle;
			}		
			set
			{
				m_routeHandle = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteGeometry property
		/// </summary>
		/// <returns>
		/// The route geometry,
		/// </returns>
		public virtual RouteGeometry RouteGeometry
		{
			get
			{
				return m_routeGeometry;
			}		
			set
			{
				m_routeGeometry = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteInstructionsList property.
		/// </summary>
		/// <returns>
		/// The route instructions list.
		/// </returns>
		public virtual RouteInstructionsList RouteInstructionsList
		{
			get
			{
				return m_routeInstructionsList;
			}		
			set
			{
				m_routeInstructionsList = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteMap property
		/// </summary>
		/// <returns>
		/// The route map.
		/// </returns>
		public virtual com.teltatro.miaware.clientsdk.common.Map[] RouteMap
		{
			get
			{
				return m_routeMap;
			}		
			set
			{
				m_routeMap = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets the IntersectionGeometry property
		/// </summary>
		public virtual RouteGeometry IntersectionGeometry
		{
			get
			{
				return m_intersectionGeometry;
			}		
			set
			{
				m_intersectionGeometry = value;
			}		
		}

		/// <summary>
		/// Gets or sets the userPrefsOverridden property
		/// </summary>
		public virtual bool UserPrefsOverridden
		{
			get
			{
				return m_userPrefsOverridden;
			}		
			set
			{
				m_userPrefsOverridden = value;
			}		
		}


		/// <summary>
		/// Gets or sets the routePreference property
		/// </summary>
		public virtual short RoutePreference
		{
			get
			{
				return m_routePreference;
			}		
			set
			{
				m_routePreference = value;
			}		
		}

		
		/// <summary>
		/// Gets or sets the fellBackToMajorRoads property
		/// </summary>
		public virtual bool FellBackToMajorRoads
		{
			get
			{
				return m_fellBackToMajorRoads;
			}		
			set
			{
				m_fellBackToMajorRoads = value;
			}		
		}


		/// <summary>
		/// 高级路由偏好
		/// </summary>
		public virtual AdvanceRoutePreference AdvanceRoutePreferences
		{
			get
			{
				return m_advanceRoutePreferences;
			}		
			set
			{
				m_advanceRoutePreferences = value;
			}		
		}

		//基于ExtDetermineRouteResponse写一个ToXLS,是为了完成转换功能
		public DetermineRouteResponseType toXLS()
		{
			// Returns the stored service object itself, not a copy; later changes to this
			// response's properties do not show up in it.
			return routeResponseType;
		}

		/// <summary>
		///从路由返回ExtDetermineRouteResponse得到DetermineRouteResponse.
		/// </summary>
		/// <param name="_rrt"></param>
		public DetermineRouteResponse(DetermineRouteResponseType _rrt)
		{
			// Throws if the argument is null, since _rrt is read before any check.
			routeResponseType = _rrt;
			//0-1	RouteHandle
			RouteHandleType rht = _rrt.RouteHandle;
			if (rht != null)
				this.RouteHandle = new RouteHandle(rht.serviceID,rht.routeID);

			//0-1	RouteGeometry
			RouteGeometryType _rgt =_rrt.RouteGeometry;
			if (_rgt != null)
				this.RouteGeometry = new RouteGeometry(_rgt);

			//0-1	RouteInstructionsList
			RouteInstructionsListType rilt =_rrt.RouteInstructionsList;
			if (rilt!= null)
				this.RouteInstructionsList = new RouteInstructionsList(rilt);

			//0-1	RouteMap
			RouteMapType[] rmt = _rrt.RouteMap;
			if (rmt!= null && rmt.Length>0) 
			{
				this.RouteMap = new com.teltatro.miaware.clientsdk.common.Map[rmt.Length];
				for (int i = 0; i < (int) (rmt.Length); i++) 
				{
					this.RouteMap[i] = new com.teltatro.miaware.clientsdk.common.Map((MapType)rmt[i]);
				}
			}

			//1	RouteSummary	The route summary object, containing the time, distance and bounding box for the total route
			RouteSummaryType _r = _rrt.RouteSummary;
			if (_r != null) 
			{
				this.RouteSummary = new RouteSummary(_r);
				DistanceType myDT = _r.TotalDistance;
				EnvelopeType env = _r.BoundingBox;
				// Reads env.pos without a null check, so a summary without a bounding box throws
				// here.
				DirectPositionType[] dpt = env.pos;
			}
			//基于RouteResponse构建ref_RouteResponse

			if (_rrt.GetType()==typeof(DetermineRouteResponseTypeEx))
			{
			
				TimeUnit = ((DetermineRouteResponseTypeEx)_rrt).timeUnit;
				DistanceUnit = ((DetermineRouteResponseTypeEx)_rrt).distanceUnit;

				if (((DetermineRouteResponseTypeEx)_rrt).IntersectionGeometry != null) 
				{
					m_intersectionGeometry = new RouteGeometry(((DetermineRouteResponseTypeEx)_rrt).IntersectionGeometry);
				}

				UserPrefsOverridden = ((DetermineRouteResponseTypeEx)_rrt).userPrefsOverridden;

				// Only these three preferences are mapped; any other value keeps the fastest
				// default.
				if (((DetermineRouteResponseTypeEx)_rrt).routePreference == RoutePreferenceType.Fastest) 
				{
					m_routePreference = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_FASTEST;					
				} 
				 else if (((DetermineRouteResponseTypeEx)_rrt).routePreference == RoutePreferenceType.Shortest) 
				{
					m_routePreference = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_SHORTEST;					
				} 
				 else if (((DetermineRouteResponseTypeEx)_rrt).routePreference == RoutePreferenceType.Pedestrian) 
				{	
					m_routePreference = com.teltatro.miaware.clientsdk.common.RoutePreference.TRANSPORT_PEDESTRIAN; 
				}

				FellBackToMajorRoads = ((DetermineRouteResponseTypeEx)_rrt).fellBackToMajorRoads;
				//使用高级路由偏好替代路由偏好
				if (((DetermineRouteResponseTypeEx)_rrt).AdvanceRoutePreferences != null) 
				{	
					m_advanceRoutePreferences = new AdvanceRoutePreference(((DetermineRouteResponseTypeEx)_rrt).AdvanceRoutePreferences); 
				}
			}

			
		}
	}
}
