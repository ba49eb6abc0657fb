using System;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Contains distance information from a DistanceTool distance computed event.
	/// </summary>
    [Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.")]
	public sealed class DistanceToolEventArgs : EventArgs
	{
		double _distance;
	
        /// <summary>
        /// Gets the distance information associated with the distance computed event
        /// </summary>
        /// <value></value>
		public double Distance
		{
			get { return _distance; }
		}

		/// <summary>
		/// The value is stored unchanged, with no range or unit check.
		/// </summary>
		internal DistanceToolEventArgs(double d)
		{
			_distance = d;
		}
	}
}
