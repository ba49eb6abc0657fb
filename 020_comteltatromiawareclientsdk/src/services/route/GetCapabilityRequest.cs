/*
 * Builds the outgoing route-capabilities request: toXLS copies the method name, request ID and
 * version onto a new RequestType, skipping any that are null, then converts each held
 * RouteCapability through its own toXLS into a GetRouteCapabilitiesRequestType, which becomes the
 * request parameters.
 */
using System;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	
	public class GetCapabilityRequest : Request
	{

		private RouteCapability[] m_RouteCapabilityType;
		public RouteCapability[] RouteCapability
		{
			get
			{
				return m_RouteCapabilityType;
			}
          
			set
			{
				m_RouteCapabilityType = value;
			}
		}

		public GetCapabilityRequest() : base()
		{
            
		}

		//基于ExtRouteRequest写一个ToXLS功能函数
		public override RequestType toXLS()
		{
			RequestType request = new RequestType();
			if (MethodName != null)
				request.methodName = MethodName;
			if (RequestID != null)
				request.requestID = RequestID;
			if (Version != null)
				request.version = Version;

			GetRouteCapabilitiesRequestType gcrt = new GetRouteCapabilitiesRequestType();
			//进行RouteCapability的设置
			if (this.RouteCapability!= null && this.RouteCapability.Length>0) 
			{
				// Only reached for a non-empty array, so a null or empty RouteCapability leaves
				// gcrt.RouteCapability unset instead of assigning an empty array.
				RouteCapabilityType[] rct = new RouteCapabilityType[this.RouteCapability.Length];
				for (int i = 0; i < (int) (this.RouteCapability.Length); i++) 
				{
					rct[i] = this.RouteCapability[i].toXLS();
				}
				gcrt.RouteCapability = rct;
			}
            
			request._RequestParameters = gcrt;

			return request;
		}

	}
}
