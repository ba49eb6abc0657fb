using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Asks for turn-by-turn instructions: their text format, geometry, bounding boxes,
	/// direction preferences and distance unit.
	/// </summary>
	public class RouteInstructionsRequest
	{
		private string m_format = "text/plain";
		private bool m_provideGeometry = false;
		private bool m_provideBoundingBox = false;
		private RouteDirectionsPreferences m_routeDirectionsPreferences;
		private DistanceUnitType m_distanceUnit = DistanceUnitType.M;
		internal bool m_isDistanceUnitSpecifed = false;

		public string Format
		{
			get { return m_format; }
			set { m_format = value; }
		}

		public bool provideGeometry
		{
			get { return m_provideGeometry; }
			set { m_provideGeometry = value; }
		}

		public bool provideBoundingBox
		{
			get { return m_provideBoundingBox; }
			set { m_provideBoundingBox = value; }
		}

		public RouteDirectionsPreferences routeDirectionsPreferences
		{
			get { return m_routeDirectionsPreferences; }
			set { m_routeDirectionsPreferences = value; }
		}

		/// <summary>
		/// The unit of the instructions' distances; once set it also becomes the route's unit.
		/// </summary>
		public DistanceUnitType DistanceUnitProperty
		{
			get { return m_distanceUnit; }
			set { m_distanceUnit = value; m_isDistanceUnitSpecifed = true; }
		}

		internal RouteInstructionsRequestType toXLS()
		{
			RouteInstructionsRequestTypeEx rirt = new RouteInstructionsRequestTypeEx();
			rirt.format = m_format;
			rirt.provideGeometry = m_provideGeometry;
			rirt.provideBoundingBox = m_provideBoundingBox;
			if (m_routeDirectionsPreferences != null)
				rirt.RouteDirectionsPreferences = m_routeDirectionsPreferences.toXLS();
			return rirt;
		}
	}
}
