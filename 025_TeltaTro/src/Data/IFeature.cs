using System;

namespace TeltaTro.Data
{
	/// <summary> 
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// 
	/// Base class implemented by SharqFeature.
	/// </summary>
	///	<remarks>
	///	SourceFeatureAccessor and SimpleFeatureCollection take ownership of the
	///	SimpleFeature object when Add() is called. At this point the collection class
	///	is responsible for the disposition of the SimpleFeature object and the Data 
	///	layer user should never assume that the SimpleFeature object instance used by the 
	///	user to construct a feature collection will remain usable after the Add() call 
	///	has been made.
	/// </remarks>
	public interface IFeature : ICloneable
	{
		/// <summary> 
		/// Metadata property.
		/// </summary>
		IFeatureMetadata Metadata { get; }
		/// <summary> 
		/// Description property.
		/// </summary>
		string Description { get; }
		/// <summary> 
		/// IsTransient property.
		/// </summary>
		bool IsTransient { get; }
		/// <summary> 
		/// IsReadOnly property.
		/// </summary>
		bool IsReadOnly { get; }
		/// <summary> 
		/// Key property.
		/// </summary>
		IKey Key { get; }
		/// <summary> 
		/// Clone. Create a deep copy of the object.
		/// </summary>
		new IFeature Clone();
		/// <summary> 
		/// Attributes property.
		/// </summary>
		IAttributeValues Attributes { get; }
	}
}
