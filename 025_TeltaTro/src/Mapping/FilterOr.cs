using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Performs a logic OR on all the filters in the provided list of filters.
	/// </summary>
	[Serializable]
	public class FilterOr : IMapLayerFilter
	{
		private IMapLayerFilter[] _filters;

		/// <summary>
		/// Create a filter object composed of other filters logically ORed together.
		/// </summary>
		/// <param name="filters">List of filters to be ORed together.</param>
		public FilterOr(params IMapLayerFilter[] filters)
		{
			_filters = filters;
		}

		/// <summary>
		/// Tests if a layer should be included in this collection.
		/// </summary>
		/// <param name="layer">Layer to test.</param>
		/// <returns></returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// Stops at the first filter that says yes; an empty list includes no layer.
			foreach(IMapLayerFilter filter in _filters)
			{
				if(filter.IncludeLayer(layer))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the list of filters logically ORed together.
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

			FilterOr filter = obj as FilterOr;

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
			// Same scheme as FilterAnd, so an AND and an OR of the same children hash alike but
			// are never equal.
			int hash = 17;

			foreach(IMapLayerFilter filter in _filters)
				hash = hash * 37 + filter.GetHashCode();

			return hash;
		}
	}
}
