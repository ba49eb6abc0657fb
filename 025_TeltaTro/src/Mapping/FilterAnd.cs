using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Performs a logical AND on all the filters in the provided list of filters.
	/// </summary>
	[Serializable]
	public class FilterAnd : IMapLayerFilter
	{
		private IMapLayerFilter[] _filters;

		/// <summary>
		/// Create a filter object composed of other filters logically ANDed together.
		/// </summary>
		/// <param name="filters">List of filters to be ANDed together.</param>
		public FilterAnd(params IMapLayerFilter[] filters)
		{
			_filters = filters;
		}

		/// <summary>
		/// Tests if a layer should be included in the collection.
		/// </summary>
		/// <param name="layer"></param>
		/// <returns></returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// Stops at the first filter that says no; an empty list includes every layer.
			foreach(IMapLayerFilter filter in _filters)
			{
				if(!filter.IncludeLayer(layer))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the list of filters logically ANDed together.
		/// </summary>
		public IMapLayerFilter[] Filters
		{
			get
			{
				return _filters;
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

			FilterAnd filter = obj as FilterAnd;

			if(filter == null)
				return false;

			// Child filters are compared in order, so the same filters reordered are not equal.
			if(filter._filters.Length != _filters.Length)
				return false;

			for(int n = 0, count = filter._filters.Length; n < count; n ++)
			{
				if(!Object.Equals(filter._filters[n], _filters[n]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the hash code for the object, allowing it to be used in Hashtable objects.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Each child folds in as hash*37+value from 17, so the order of the children matters
			// as in Equals.
			int hash = 17;

			foreach(IMapLayerFilter filter in _filters)
				hash = hash * 37 + filter.GetHashCode();

			return hash;
		}
	}
}
