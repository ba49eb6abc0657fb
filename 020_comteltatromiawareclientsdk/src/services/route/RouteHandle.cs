using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Names a route kept by the service, so a later request can refer to it.
	/// </summary>
	public class RouteHandle
	{
		private string m_serviceID;
		private string m_routeID;

		public RouteHandle(string serviceID, string routeID)
		{
			m_serviceID = serviceID;
			m_routeID = routeID;
		}

		public RouteHandle(RouteHandleType rht) : this(rht.serviceID, rht.routeID)
		{
		}

		public string ServiceID
		{
			get { return m_serviceID; }
			set { m_serviceID = value; }
		}

		public string RouteID
		{
			get { return m_routeID; }
			set { m_routeID = value; }
		}

		public RouteHandleType toXLS()
		{
			RouteHandleType rht = new RouteHandleType();
			rht.serviceID = m_serviceID;
			rht.routeID = m_routeID;
			return rht;
		}
	}
}
