using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary> Contains all the parameters that are needed to produce a route
	/// or route preview.
	/// </summary>
	public class RoutePlan
	{
		private AdvanceRoutePreference m_advanceRoutePreference = null;
		private WayPoint m_startPoint = null;
		private WayPoint m_endPoint = null;
		private bool m_expectedStartTimeSpecified = false;
		private bool m_expectedEndTimeSpecified = false;
		private Update[] m_updateList = null;

		/// <summary> Default constructor.</summary>
		public RoutePlan()
		{
			init();
		}

		/// <summary>
		/// Sets the defaults a new plan starts with: fastest route, no real-time traffic, and the
		/// start time marked as not specified so toXLS leaves it out.
		/// </summary>
		private void init()
		{
			m_expectedStartTime = default(System.DateTime);
			m_expectedEndTime = default(System.DateTime);
			m_routePreference = RoutePreference.PREFERENCE_FASTEST;
			m_bUseRealTimeTraffic = false;
			m_expectedStartTimeSpecified = false;
		}

		/// <summary> Specifies the way the route is to be built.</summary>
		public virtual short RoutePreferenceProperty
		{
			set
			{
				m_routePreference = value;
			}

			get
			{
				return m_routePreference;
			}

		}

		/// <summary> Specifies the advance way the  route is to be built.</summary>
		public virtual AdvanceRoutePreference AdvanceRoutePreference
		{
			set
			{
				m_advanceRoutePreference = value;
			}

			get
			{
				return m_advanceRoutePreference;
			}

		}

		/// <summary> Returns the start point for this route.</summary>
		public virtual WayPoint StartPoint
		{
			set
			{
				m_startPoint = value;
			}

			get
			{
				return m_startPoint;
			}

		}

		/// <summary> Returns the end point for this route.</summary>
		public virtual WayPoint EndPoint
		{
			set
			{
				m_endPoint = value;
			}

			get
			{
				return m_endPoint;
			}

		}
		/// <summary> Return the points to go through on the way.</summary>
		public virtual WayPoint[] ViaPoints
		{
			set
			{
				listWayPoint = value;
			}

			get
			{
				return listWayPoint;
			}

		}

		/// <summary> Specifies the arrive time of the route
		/// Get the expected end time
		/// </summary>
		public virtual System.DateTime ExpectedEndTime
		{
			set
			{
				m_expectedEndTime = value;
				// Any assignment, even default(DateTime), marks the end time as specified so toXLS
				// sends it. Set ProvideEndTimeSpecified to false afterwards to withhold it.
				this.m_expectedEndTimeSpecified = true;
			}

			get
			{
				return m_expectedEndTime;
			}
		}
		/// <summary>
		/// Set whether REALTIME traffic is to be included as a part of the route computation
		/// </summary>
		public virtual bool UseRealTimeTraffic
		{
			set
			{
				m_bUseRealTimeTraffic = value;
			}

			get
			{
				return m_bUseRealTimeTraffic;
			}

		}
		
		/// <summary>  Specifies the depart time of the route.
		/// Get the expected start time
		/// </summary>
		public virtual System.DateTime ExpectedStartTime
		{
			set
			{
				m_expectedStartTime = value;
				// Any assignment marks the start time as specified. toXLS sends it only while
				// ProvideStartTimeSpecified is true.
				m_expectedStartTimeSpecified = true;
			}

			get
			{
				return m_expectedStartTime;
			}
		}

		/// <summary>  Specifies whether the depart time of the route was specified.
		/// </summary>
		public virtual bool ProvideStartTimeSpecified
		{
			set
			{
				m_expectedStartTimeSpecified = value;
			}

			get
			{
				return m_expectedStartTimeSpecified;
			}
		}
		
		/// <summary>  Specifies whether the ExpectedEndTime time of the route was specified.
		/// </summary>
		public virtual bool ProvideEndTimeSpecified
		{
			set
			{
				m_expectedEndTimeSpecified = value;
			}

			get
			{
				return m_expectedEndTimeSpecified;
			}
		}

		/* get whether via points will be ordered when a multiple route is generated
		*/
		/// <summary>
		/// Set isViaPointOrdered
		/// </summary>
		public virtual bool isViaPointsOrdered
		{
			set
			{
				m_viaPointsOrdered = value;
			}

			get
			{
				return m_viaPointsOrdered;
			}
			
		}
		/// <summary>
		/// Get the UpdateList.
		/// </summary>
		public virtual Update[] UpdateList
		{
			set
			{
				m_updateList = value;
			}
			
			get
			{
				return m_updateList;
			}
			
		}
		
		/// <summary>
		/// Converts the values of this RoutePlan object to the equivalent XLS object for transmission to the server.
		/// </summary>
		/// <returns> RoutePlanType object </returns>
		public RoutePlanType toXLS()
		{
			RoutePlanType rp = null;

			// The extended plan type is used only when there are updates or an advance preference.
			// Otherwise the plain RoutePlanType is sent. An empty update array counts as none.
			if ((m_updateList != null && m_updateList.Length > 0) || m_advanceRoutePreference != null)
			{
				rp = new RoutePlanTypeEx();
				if (m_updateList != null && m_updateList.Length > 0)
				{
					((RoutePlanTypeEx) rp).UpdateList = new AbstractUpdateType[m_updateList.Length];
					for (int i = 0; i < m_updateList.Length; i++)
					{
						((RoutePlanTypeEx) rp).UpdateList[i] = m_updateList[i].toXLS();
					}
				}
				// A fresh RoutingPreferencesType is passed in, and the object returned by the
				// preference's toXLS replaces it.
				if (m_advanceRoutePreference != null)
				{
					((RoutePlanTypeEx) rp).AdvanceRoutePreferences = new RoutingPreferencesType();
					((RoutePlanTypeEx) rp).AdvanceRoutePreferences =
						m_advanceRoutePreference.toXLS(((RoutePlanTypeEx) rp).AdvanceRoutePreferences);
				}

			}
			else
				rp = new RoutePlanType();
			WayPointListType wplt = null;
			// The ordering flag exists only on WayPointListTypeEx, so that type is used only when
			// ordering is requested.
			if (isViaPointsOrdered)
			{
				wplt = new WayPointListTypeEx();
				((WayPointListTypeEx) wplt).viaPointsOrdered = isViaPointsOrdered;
			}
			else
				wplt = new WayPointListType();

			// StartPoint and EndPoint must both be set before calling, because they are converted
			// without a null check.
			wplt.StartPoint = StartPoint.toXLS();
			wplt.EndPoint = EndPoint.toXLS();
			// Null or empty ViaPoints leave ViaPoint unset. Otherwise the points are sent in array
			// order.
			if (ViaPoints != null && ViaPoints.Length > 0)
			{
				WayPointType[] ViaPointxls = new WayPointType[ViaPoints.Length];
				for (int i = 0; i < ViaPointxls.Length; i++)
				{
					ViaPointxls[i] = ViaPoints[i].toXLS();
				}
				wplt.ViaPoint = ViaPointxls;

			}

			rp.WayPointList = wplt;
			rp.useRealTimeTraffic = UseRealTimeTraffic;
			if (ProvideStartTimeSpecified)
			{
				rp.expectedStartTimeSpecified = true;
				rp.expectedStartTime = ExpectedStartTime;
			}

			RoutePreferenceType rpt = EnumMapper.mapRoutePreference(RoutePreferenceProperty);
			rp.RoutePreference = rpt;
			if (this.AvoidList != null)
				rp.AvoidList = this.AvoidList.toXLS();
			if (m_expectedEndTimeSpecified)
			{
				rp.expectedEndTimeSpecified = true;
				rp.expectedEndTime = ExpectedEndTime;
			}
			else
			{
				rp.expectedEndTimeSpecified = false;
			}

			return rp;
		}
		/// <summary>
		/// Return the avoidList property
		/// </summary>
		public AvoidList AvoidList
		{
			set
			{
				m_AvoidList = value;
			}
			
			get
			{
				return m_AvoidList;
			}
			
		}

		private short m_routePreference;
		private WayPoint[] listWayPoint;
		private System.DateTime m_expectedEndTime;
		private bool m_bUseRealTimeTraffic;
		private System.DateTime m_expectedStartTime;
		private bool m_viaPointsOrdered;
		private AvoidList m_AvoidList;
	} // End of class
} // End of namespace
