using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// A map image of a route or isogram, with its description.
	/// </summary>
	public class RouteMap : com.teltatro.miaware.clientsdk.common.Map
	{
		private string m_description;

		public RouteMap(RouteMapType rmt) : base(rmt)
		{
			m_description = rmt.description;
		}

		public string Description
		{
			get { return m_description; }
		}
	}
}
