using System;
using TeltaTro.Geometry;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Event Argument for the <see cref="WmsLayerCollection.WmsLayerAdded"/> event.
	/// </summary>
	public class WmsLayerAddedEventArgs : EventArgs
	{
		private readonly WmsMapLayer _layer;

		/// <summary>
		/// The <see cref="WmsMapLayer"/> that was added.
		/// </summary>
		public WmsMapLayer Layer
		{
			get { return _layer; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WmsLayerAddedEventArgs"/> class.
		/// </summary>
		/// <param name="layer">The <see cref="WmsMapLayer"/> that was added.</param>
		public WmsLayerAddedEventArgs(WmsMapLayer layer)
		{
			_layer = layer;
		}
	}

	/// <summary>
	/// Carries the position of the changed layer; what the index refers to depends on the code that
	/// raises the event.
	/// </summary>
	public class WmsLayerChangedEventArgs : EventArgs
	{
		private readonly int _index;
		public int Index
		{
			get { return _index; }
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="WmsLayerChangedEventArgs"/> class.
		/// </summary>
		/// <param name="index"></param>
		public WmsLayerChangedEventArgs(int index)
		{
			_index = index;
		}
	}

	/// <summary>
	/// Event Argument for the <see cref="WmsClientLayer.SrsChanged"/> event.
	/// </summary>
	public class WmsClientSrsChangedEventArgs : EventArgs
	{
		private readonly string _srs;


		/// <summary>
		/// The Spatial Reference System of the <see cref="WmsClientLayer"/> that has been changed.
		/// </summary>
		public string Srs
		{
			get { return _srs; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WmsClientSrsChangedEventArgs"/> class.
		/// </summary>
		/// <param name="srs">The Spatial Reference System of the <see cref="WmsClientLayer"/> that has been changed.</param>
		public WmsClientSrsChangedEventArgs(string srs)
		{
			_srs = srs;
		}
	}
}
