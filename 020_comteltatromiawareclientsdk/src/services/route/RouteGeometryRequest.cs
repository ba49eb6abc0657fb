using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Asks for the route's line: at what scale, with at most how many points, and whether each
	/// instruction's own line comes too.
	/// </summary>
	public class RouteGeometryRequest
	{
		private int m_scale = 1;
		private int m_maxPoints = 100;
		private bool m_provideStartingPortion = false;
		private bool m_provideInstructionsGeometry = false;

		public int Scale
		{
			get { return m_scale; }
			set { m_scale = value; }
		}

		public int MaxPoints
		{
			get { return m_maxPoints; }
			set { m_maxPoints = value; }
		}

		public bool ProvideStartingPortion
		{
			get { return m_provideStartingPortion; }
			set { m_provideStartingPortion = value; }
		}

		public bool ProvideInstructionsGeometry
		{
			get { return m_provideInstructionsGeometry; }
			set { m_provideInstructionsGeometry = value; }
		}

		internal RouteGeometryRequestType toXLS()
		{
			RouteGeometryRequestTypeEx rgrt = new RouteGeometryRequestTypeEx();
			rgrt.scale = m_scale.ToString();
			rgrt.maxPoints = m_maxPoints.ToString();
			rgrt.provideStartingPortion = m_provideStartingPortion;
			rgrt.provideRouteInstructionGeometry = m_provideInstructionsGeometry;
			return rgrt;
		}
	}
}
