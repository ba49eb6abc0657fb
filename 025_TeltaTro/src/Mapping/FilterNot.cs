using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Performs a logic NOT (!) on the result of the IncludeLayer method in the provided filter.
	/// </summary>
	[Serializable]
	public class FilterNot : IMapLayerFilter
	{
		private IMapLayerFilter _filter;

		/// <summary>
		/// Given a filter, the FilterNot object performs a logical NOT (!) on the result of the
		/// IncludeLayer call on that filter. 
		/// </summary>
		/// <param name="filter">Filter to NOT</param>
		public FilterNot(IMapLayerFilter filter)
		{
			_filter = filter;
		}

		/// <summary>
		/// Tests if a layer should be included in the collection.
		/// </summary>
		/// <param name="layer">Layer to test</param>
		/// <returns></returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// Passes the layer to the wrapped filter and inverts the result.
			return !_filter.IncludeLayer(layer);
		}

		/// <summary>
		/// Gets the filter that was provided to the constructor.
		/// </summary>
		public IMapLayerFilter Filter
		{
			get
			{
				return _filter;
			}
		}

		/// <summary>
		/// Tests to see if two filter objects are the same.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj == this)
				return true;

			FilterNot filter = obj as FilterNot;

			if(filter == null)
				return false;

			// Equal when the wrapped filters are equal.
			return Object.Equals(filter._filter, _filter);
		}

		/// <summary>
		/// Returns the hash code for the object, allowing it to be used in Hashtable objects.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// 629 is 17*37, the same seed step the other filters use for one child.
			return 629 + _filter.GetHashCode();
		}
	}
}
