using System;
using System.Text;
using TeltaTro.Geometry;

#region Namespace Documentation

namespace TeltaTro.Routing
{
	#endregion
	/// <summary>
	/// Provides a summary of a <see cref="RouteResponse" />.
	/// </summary>
	public class RouteSummary
	{
		private readonly TimeSpan _totalTime;
		private readonly Distance _totalDistance;

		/// <summary>
		/// The start and end times are set after construction and stay null until then; ToString
		/// leaves them out.
		/// </summary>
		TravelTime _startTime;
		TravelTime _endTime;

		/// <summary>
		/// Total time and distance are fixed when the summary is created and cannot change
		/// afterwards.
		/// </summary>
		internal RouteSummary(TimeSpan totalTime, Distance totalDistance)
		{
			_totalTime = totalTime;
			_totalDistance = totalDistance;
		}

		/// <summary>
		/// Gets the total time for the route as hours, minutes and seconds.
		/// </summary>
		public TimeSpan TotalTime
		{
			get { return _totalTime; }
		}

		/// <summary>
		/// Gets the total distance for the route in the units configured for this instance.
		/// </summary>
		public Distance TotalDistance
		{
			get { return _totalDistance; }
		}

		/// <summary>
		/// Gets a TravelTime object representing the start time from the routing service.
		/// </summary>
		public TravelTime StartTime
		{
			get { return _startTime; }
		}

		/// <summary>
		/// Gets a TravelTime object representing the end time from the routing service.
		/// </summary>
		public TravelTime EndTime
		{
			get { return _endTime; }
		}

		internal void SetStartTime(TravelTime time)
		{
			_startTime = time;
		}

		internal void SetEndTime(TravelTime time)
		{
			_endTime = time;
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();		
			
			sb.Append("TotalTime=");
			sb.Append(_totalTime.ToString());
			sb.Append(",TotalDistance=");
			sb.Append(_totalDistance.ToString());
			
			return sb.ToString();
		}
	}
}
