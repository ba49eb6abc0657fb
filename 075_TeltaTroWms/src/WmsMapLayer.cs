/*
 * Holds one map layer's name, style name and two bounding rectangles. The name is fixed at
 * construction and may not be null. The style can be replaced through ChangeStyle, and internal
 * code can reassign both rectangles. The copy constructor routes through the main constructor, so
 * copies pass the same null check.
 */
using System;
using TeltaTro.Geometry;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Represents a layer in a <see cref="WmsMap"/>.
	/// </summary>
	public class WmsMapLayer
	{
		private string _layerName;
		private string _styleName;
		private DRect _latLonBoundingBox;
		private DRect _boundingBox;

		//============================================================================
		#region Internal Methods
		internal WmsMapLayer(string layer, 
			string style, 
			DRect latLonBoundingBox, 
			DRect boundingBox)
		{
			// A null style or rectangle is accepted; only the name is required, since Layer and
			// ToString return it.
			if (layer == null)
				throw new ArgumentNullException("layer");
			_layerName = layer;
			_styleName = style;
			_latLonBoundingBox = latLonBoundingBox;
			_boundingBox = boundingBox;
		}

		/// <summary>
		/// Reads the source's public and internal properties and hands them to the main constructor
		/// above.
		/// </summary>
		internal WmsMapLayer(WmsMapLayer layer)
			:this(layer.Layer, layer.Style, layer.LatLonBoundingBox, layer.BoundingBox)
		{
		}

		#endregion

		//============================================================================
		#region Public Properties

		/// <summary>
		/// Gets the layer name.
		/// </summary>
		public string Layer
		{
			get { return _layerName; }
		}

		/// <summary>
		/// Gets the style name.
		/// </summary>
		public string Style
		{
			get { return _styleName; }
		}

		/// <summary>
		/// Any value, including null, is stored without checks.
		/// </summary>
		internal void ChangeStyle(string styleName)
		{
			_styleName = styleName;
		}
		#endregion

		//============================================================================
		#region Internal Properties

		internal DRect LatLonBoundingBox
		{
			get
			{
				return _latLonBoundingBox;
			}
			set
			{
				_latLonBoundingBox = value;
			}
		}

		internal DRect BoundingBox
		{
			get
			{
				return _boundingBox;
			}
			set
			{
				_boundingBox = value;
			}
		}
		#endregion

		//============================================================================
		#region Public methods

		/// <summary>
		/// Gets a string representing the instance of a <see cref="WmsMapLayer"/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Never null, because the constructor rejects a null name.
			return Layer;
		}
		#endregion
	}
}
