using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// The spatial filter defines a subset of data within a database,
	/// for example only  those cities that are within Asia.
	/// </summary>
	public interface SpatialFilter
	{	
		/// <summary>
		/// Gets/Sets the naem of the spatial filter
		/// </summary>
		string FilterName
		{
			get;set;
		}
		
		/// <summary>
		/// Gets/Sets the bounding area for the spatial filter
		/// </summary>
		Geometry FilterGeometry
		{
			// Only data inside this geometry passes the filter.
			get;set;
		}

		/// <summary>
		/// Constructs the XLS equivalent of SpatialFilter
		/// for XLS construction
		/// </summary>
		/// <returns>LayerPropertySetType. The XLS SpatialFilter object </returns>
		LayerPropertySetType toXLS();
	}
}
