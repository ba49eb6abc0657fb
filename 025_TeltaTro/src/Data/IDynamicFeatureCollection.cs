using System.Runtime.Serialization;

namespace TeltaTro.Data
{
	/// <summary> 
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// 
	/// A interface for a list of features
	/// </summary>
	public interface IDynamicFeatureCollection : IFeatureCollection, ISerializable
	{
		///<summary>
		/// Gets the Count,
		/// the number of Features in the collection.
		///<br/>
		///<para>
		/// WARNING: Some implementations of this interface (TabularFeatureCollection) are extensible. Counting the features in such collections may be time intensive.
		/// </para>
		///</summary>
		int Count{get;}
		///<summary>
		/// Ordinal based indexer. Same as the Item property.
		/// </summary>
		Feature this[int index]{get;}
		/// <summary>
		/// Remove a Feature by its index
		/// </summary>
		void Remove(int index);
	}
}
