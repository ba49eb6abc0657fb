using System;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
	/// <summary>
	/// Identifies the types of data sets the Geometry Service can generate 
	/// as responses to its calls.
	/// </summary>
	public enum ResponseCalculationType {
		/// <summary>
		/// Returns an ordered slist of points for each request item with its index and
		/// diastance from the previous point in meters. Preference spheroid and 
		/// vertex interpolation interval factors are used when calcualting point to point
		/// distance distances.
		/// </summary>
		PointToPointDistance,
		/// <summary>
		/// Tests whether each requested point contains or is containded by the 
		/// response region. This is used for both point in polygon and polygon in
		/// polygon containment test.
		/// </summary>
		Containment,
		/// <summary>
		/// Area/perimeter measurement of shape is returned. 
		/// </summary>
		Measurement,
		/// <summary>
		/// Returns a buffer polygon as defined by the bufferType, radius,
		/// and maskRadius properties.
		/// </summary>
		Buffer
	};
}
