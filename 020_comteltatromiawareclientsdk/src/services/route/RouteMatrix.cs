using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// One cell of a route matrix: the cost from a start point to an end point. Time is in the
	/// response's time unit.
	/// </summary>
	public class RouteMatrix
	{
		private WayPoint m_startPoint;
		private WayPoint m_endPoint;
		private Distance m_distance;
		private double m_time;
		private string m_sequence;
		private bool m_valid = true;

		public RouteMatrix(RouteMatrixType rmt)
		{
			if (rmt.StartPoint != null)
				m_startPoint = new WayPoint(rmt.StartPoint);
			if (rmt.EndPoint != null)
				m_endPoint = new WayPoint(rmt.EndPoint);
			if (rmt.distance != null)
				m_distance = new Distance(rmt.distance);
			m_time = rmt.time;
			m_sequence = rmt.sequence;
			// A cell without the valid attribute counts as valid.
			if (rmt.validSpecified)
				m_valid = rmt.valid;
		}

		public WayPoint StartPoint
		{
			get { return m_startPoint; }
		}

		public WayPoint EndPoint
		{
			get { return m_endPoint; }
		}

		public Distance Distance
		{
			get { return m_distance; }
		}

		public double Time
		{
			get { return m_time; }
		}

		public string Sequence
		{
			get { return m_sequence; }
		}

		public bool Valid
		{
			get { return m_valid; }
		}
	}
}
