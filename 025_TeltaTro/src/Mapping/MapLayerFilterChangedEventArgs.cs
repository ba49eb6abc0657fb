using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Provides access to details about a change in the layer contents
	/// </summary>
	public class MapLayerFilterChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Records which constructor was used. Accessors for the other kind of change throw
		/// ArgumentException, so check SingleLayerChanged first.
		/// </summary>
		private bool _singleLayerChanged;
		private bool _addingSingleLayer;
		private bool _includeSingleLayer;
		private IMapLayer _iMapLayer;
		private IMapLayerFilter _iMapLayerFilter;

		/// <summary>
		/// Constructor for a single layer change
		/// </summary>
		/// <param name="iMapLayer">The changed layer</param>
		/// <param name="addingSingleLayer">Whether the layer has been added or removed</param>
		/// <param name="includeSingleLayer">Whether after the change this layer is included by the filter</param>
		internal MapLayerFilterChangedEventArgs(IMapLayer iMapLayer, bool addingSingleLayer, bool includeSingleLayer)
		{
			_iMapLayer = iMapLayer;
			_addingSingleLayer = addingSingleLayer;
			_includeSingleLayer = includeSingleLayer;
			_singleLayerChanged = true;
		}

		/// <summary>
		/// Constructor for a multi layer change
		/// </summary>
		/// <param name="iMapLayerFilter">The new filter</param>
		internal MapLayerFilterChangedEventArgs(IMapLayerFilter iMapLayerFilter)
		{
			// The layer and the adding and include flags keep their defaults in this mode.
			_iMapLayerFilter = iMapLayerFilter;
			_singleLayerChanged = false;
		}

		/// <summary>
		/// The changed layer (single layer change only)
		/// </summary>
		public IMapLayer MapLayer
		{
			get
			{
				if (!_singleLayerChanged)
					throw new System.ArgumentException();
				return _iMapLayer; 
			}
		}

		/// <summary>
		/// Whether the layer has been added or removed (single layer change only)
		/// </summary>
		public bool AddingSingleLayer
		{
			get 
			{
				if (!_singleLayerChanged)
					throw new System.ArgumentException();
				return _addingSingleLayer; 
			}
		}

		/// <summary>
		/// Whether after the change this layer is included by the filter (single layer change only)
		/// </summary>
		public bool IncludeSingleLayer
		{
			get 
			{
				if (!_singleLayerChanged)
					throw new System.ArgumentException();
				return _includeSingleLayer; 
			}
		}

		/// <summary>
		/// The new filter (only valid for multi layer change)
		/// </summary>
		public IMapLayerFilter MapLayerFilter
		{
			get 
			{
				// Valid only for a filter change. A single-layer change throws here.
				if (_singleLayerChanged)
					throw new System.ArgumentException();
				return _iMapLayerFilter; 
			}
		}

		/// <summary>
		/// True if the layer change was for a single layer, false if multiple layers
		/// </summary>
		public bool SingleLayerChanged
		{
			get { return _singleLayerChanged; }
		}

	}
}
