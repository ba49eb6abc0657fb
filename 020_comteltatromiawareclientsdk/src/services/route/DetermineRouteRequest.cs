using System;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	//通过路由请求获取路由的结果

	public class DetermineRouteRequest : Request
	{
		//1
		private RoutePlan m_RoutePlan;

		/// <summary>
		/// Only sent when ProvideRouteHandle is also true; a handle set alone never reaches the
		/// message.
		/// </summary>
		private RouteHandle m_routeHandle = null;
		//2
		private bool m_bProvideRouteHandle = false;
		//3
		private RouteInstructionsRequest m_routeInstructionsRequest = null;
		//4
		private RouteGeometryRequest m_routeGeometryRequest;
	
		//6
		private bool m_hasTimeUnit = false;
		/// <summary>
		/// Sent only once hasTimeUnit is true, which the TimeUnit setter switches on; the minute
		/// default alone is never sent.
		/// </summary>
		private TimeUnitType m_timeUnit = TimeUnitType.MIN;
		//7
		private RouteMapRequest[] m_routeMapRequest;
		//7x	
		private bool m_showViaPoint = true;
		/// <summary>
		/// The Specified flags are set only by the property setters, so assigning the default value
		/// still counts as specified and makes the extended map request be sent.
		/// </summary>
		private bool m_isShowViaPointSpecified = false;
		private string m_viaPointStylePrefix = "ViaPoint";
		private bool m_isviaPointStylePrefixSpecified = false;

		//8
		private DistanceUnitType m_distanceUnit = DistanceUnitType.KM;
		/// <summary>
		/// Left at its enum default until InitBlock runs, so both constructors set it to fastest.
		/// </summary>
		private RoutePreferenceType m_routePreference;

		private bool m_isProvideRouteHandleSpecified = false;
		/// <summary>
		/// These two flags are not read by toXLS.
		/// </summary>
		private bool m_isDistanceUnitSpecified = false;

		/// <summary>
		/// default constructor for DetermineRouteRequest class
		/// </summary>
		public DetermineRouteRequest() : base()
		{
			InitBlock();
		}

		/// <summary>
		/// constructor for DetermineRouteRequest class
		/// </summary>
		/// <param name="methodName">The method name</param>
		/// <param name="version">The version string</param>
		/// <param name="requestId">The requestId string</param>
		public DetermineRouteRequest(string methodName, string version, string requestId) : base(methodName, version, requestId)
		{
			InitBlock();
		}

		private void  InitBlock()
		{
			RoutePreferenceProperty = RoutePreferenceType.Fastest;
		}

		/// <summary>
		/// Gets or sets the RouteHandle property
		/// </summary>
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
		/// Gets or sets the ProvideRouteHandle property
		/// </summary>
		public virtual bool ProvideRouteHandle
		{
			get
			{
				return m_bProvideRouteHandle;
			}		
			set
			{
				m_bProvideRouteHandle = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RoutePlan
		/// </summary>
		/// <returns>a RoutePlan object.</returns>
		public RoutePlan RoutePlan
		{
			get
			{
				return m_RoutePlan;
			}
			
			set
			{
				m_RoutePlan = value;
			}
		}

		/// <summary>
		/// Gets or sets the RouteInstructionsRequest property
		/// </summary>
		/// <returns>
		/// The RouteInstructionsRequest
		/// </returns>
		public virtual RouteInstructionsRequest RouteInstructionsRequest
		{
			get
			{
				return m_routeInstructionsRequest;
			}		
			set
			{
				m_routeInstructionsRequest = value;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteGeometryRequest
		/// </summary>
		/// <returns>
		/// The RouteGeometryRequest property.
		/// </returns>
		public virtual RouteGeometryRequest RouteGeometryRequest
		{
			get
			{
				return m_routeGeometryRequest;
			}		
			set
			{
				m_routeGeometryRequest = value;
			}		
		}

		/// <summary>
		/// Gets or sets the hasTimeUnit property
		/// </summary>
		public bool hasTimeUnit
		{
			get
			{
				return m_hasTimeUnit;
			}		
			set
			{
				m_hasTimeUnit = value;
			}		
		}

		/// <summary>
		/// Gets or sets the TimeUnit property
		/// </summary>
		/// <returns>
		/// The time unit type
		/// </returns>
		public  virtual TimeUnitType TimeUnit
		{
			get
			{
				return m_timeUnit;
			}		
			set
			{
				m_timeUnit = value;
				m_hasTimeUnit = true;
			}		
		}

		/// <summary>
		/// Gets or sets the RouteMapRequest.
		/// </summary>
		/// <returns>
		/// The Map request.
		/// </returns>
		public virtual RouteMapRequest[] RouteMapRequest
		{
			get
			{
				return m_routeMapRequest;
			}		
			set
			{
				m_routeMapRequest = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets the showViaPoint property
		/// </summary>
		public virtual bool showViaPoint
		{
			get
			{
				return m_showViaPoint;
			}		
			set
			{
				m_showViaPoint = value;
				m_isShowViaPointSpecified = true;
			}		
		}


		/// <summary>
		/// Gets or sets the viaPointStylePrefix property
		/// </summary>
		public virtual string viaPointStylePrefix
		{
			get
			{
				return m_viaPointStylePrefix;
			}		
			set
			{
				m_viaPointStylePrefix = value;
				m_isviaPointStylePrefixSpecified = true;
			}		
		}


		/// <summary>
		/// Gets or sets the DistanceUnit property.
		/// </summary>
		/// <returns>
		/// The distuance unit type.
		/// </returns>
		public virtual DistanceUnitType DistanceUnitProperty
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
		/// Gets or sets the user preference for the determine route  
		/// </summary>
		/// <returns>RoutePreferenceType</returns>
		public virtual RoutePreferenceType RoutePreferenceProperty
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
		/// Builds the service message. Any set time unit switches to the extended parameter type,
		/// and a distance unit set on the instructions request overrides the request-level one.
		/// </summary>
		public override RequestType toXLS()
		{
			RequestType request = new RequestType();

			request.methodName = MethodName;
			request.requestID = RequestID;
			request.version = Version;
			request.maximumResponses = MaximumResponses;

			
			//整个请求的参数定义
			DetermineRouteRequestType drrt = null;
			// The time unit has a field only on the extended type, so the choice of type must be
			// made before any other field is filled.
			if (hasTimeUnit) 
			{
				drrt = new DetermineRouteRequestTypeEx();
				((DetermineRouteRequestTypeEx)drrt).timeUnit = TimeUnit;		
			} else 
			{
				drrt = new DetermineRouteRequestType();
			}
            
			//1	1	RoutePlan
			//route request.
			if (this.RoutePlan != null) 
			{
				RoutePlanType rpt = this.RoutePlan.toXLS();
				drrt.RoutePlan = rpt;
				// The preference is written after RoutePlan.toXLS, so this request's preference
				// replaces whatever the plan produced.
				drrt.RoutePlan.RoutePreference = RoutePreferenceProperty;
			}

			//2	0	无内容，provideRouteHandle 是用于设置RouteResponse是否有RouteHandle，该参数主要用于获取ISO和actuallyTraversed，此时该参数应设置为true
			drrt.provideRouteHandle = ProvideRouteHandle;


			//3	0	RouteHandle	
			if ((bool)(ProvideRouteHandle && this.RouteHandle != null)) 
			{
				RouteHandleType rht = this.RouteHandle.toXLS();
				drrt.RouteHandle = rht;
			}

			//4	0	RouteInstructionsRequest
			if (this.RouteInstructionsRequest != null) 
			{
				RouteInstructionsRequestType rirt = this.RouteInstructionsRequest.toXLS();
				drrt.RouteInstructionsRequest = rirt;
			}

			//5 0	RouteGeometryRequest
			if (this.RouteGeometryRequest != null) 
			{
				RouteGeometryRequestType rgrt = this.RouteGeometryRequest.toXLS();
				drrt.RouteGeometryRequest = rgrt;
			}

			//6 0-1	MapRequest
			if ((bool)((this.RouteMapRequest != null && this.RouteMapRequest.Length > 0) || (m_isShowViaPointSpecified == true) || (m_isviaPointStylePrefixSpecified == true))) 
			{
				RouteMapOutputType[] rmot = new RouteMapOutputType[this.RouteMapRequest != null ? this.RouteMapRequest.Length : 0];
				for (int i = 0; i < (int) (rmot.Length); i++) 
				{
					rmot[i] = this.RouteMapRequest[i].toXLS();
				}
				// The extended map type carries both via-point values together, so an unset one
				// goes out with its default, true or the style prefix.
				if ((bool)(m_isShowViaPointSpecified == true) || (m_isviaPointStylePrefixSpecified == true)) 
				{
					RouteMapRequestTypeEx rmrtex = new RouteMapRequestTypeEx();
					rmrtex.showViaPoint = showViaPoint;		
					rmrtex.viaPointStylePrefix = viaPointStylePrefix;		
					drrt.RouteMapRequest = rmrtex;
				} else 
				{
					drrt.RouteMapRequest = new RouteMapRequestType();
				}
				drrt.RouteMapRequest.Output = rmot;
			}
			//7 0	DistanceUnit
			drrt.distanceUnit = DistanceUnitProperty;
			// Runs after the request-level assignment so that a distance unit specified on the
			// instructions request wins.
			if (this.RouteInstructionsRequest != null) 
			{
				if (this.RouteInstructionsRequest.m_isDistanceUnitSpecifed) 
				{
					drrt.distanceUnit = this.RouteInstructionsRequest.DistanceUnitProperty;
				}
			}

			request._RequestParameters = drrt;

			return request;
		}

		/// <summary>
		/// 判断是否设置provideRouteHandle
		/// </summary>
		/// <returns>isProvideRouteHandleSpecified</returns>
		public bool isProvideRouteHandleSpecified
		{		
			get
			{
				return m_isProvideRouteHandleSpecified;
			}		
			set
			{
				m_isProvideRouteHandleSpecified = value;
			}		
		}
		/// <summary>
		/// 判断是否设置DistanceUnit
		/// </summary>
		/// <returns>isDistanceUnitSpecified</returns>
		public bool isDistanceUnitSpecified
		{		
			get
			{
				return m_isDistanceUnitSpecified;
			}		
			set
			{
				m_isDistanceUnitSpecified = value;
			}		
		}
	}
}
