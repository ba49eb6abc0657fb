using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// This filter determines if the layer type is of the layer types matching the list or not.
	/// </summary>
	[Serializable]
	public class FilterByLayerType : IMapLayerFilter
	{
		private LayerType[] _layerTypes;

		/// <summary>
		/// Create a filter that can contain multiple layer types.
		/// </summary>
		/// <param name="layerTypes">List of layer types that are valid for this filter.</param>
		public FilterByLayerType(params LayerType[] layerTypes)
		{
			// The array is kept as passed, so later changes to it by the caller change this
			// filter.
			_layerTypes = layerTypes;
		}

		/// <summary>
		/// Tests if a layer is a valid layer type as defined by the filter.
		/// </summary>
		/// <param name="layer">Layer to tests</param>
		/// <returns></returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// A layer matches when its Type equals any listed type; an empty list includes
			// nothing.
			for(int n = 0; n < _layerTypes.Length; n ++)
			{
				if(_layerTypes[n] == layer.Type)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Get the layer types defined for this filter.
		/// </summary>
		public LayerType[] LayerTypes
		{
			get
			{
				return _layerTypes;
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

			FilterByLayerType filter = obj as FilterByLayerType;

			if(filter == null)
				return false;

			// Order matters: the same types listed in another order are not equal.
			if(_layerTypes.Length != filter._layerTypes.Length)
				return false;

			for(int n = 0, count = _layerTypes.Length; n < count; n ++)
			{
				if(!_layerTypes[n].Equals(filter._layerTypes[n]))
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
			// Order-dependent, to match Equals: each type folds in as hash*37+value from 17.
			int hash = 17;

			foreach(LayerType layerType in _layerTypes)
				hash = hash * 37 + layerType.GetHashCode();

			return hash;
		}
	}
}
