using System;

using Geometry = TeltaTro.Geometry;

namespace TeltaTro.Wms
{
	/// <summary>
	/// WmsBounds is part of the Wms module.
	/// This is the class that holds the Bounds information that is returned from reading
	/// a WMS server's Capabilities Document.  
	/// </summary>

	public class WmsBounds
	{
		/// <summary>
		/// Immutable pairing of an SRS with its extent and an optional resolution.
		/// </summary>
		private readonly string _srs;
		private readonly Geometry.DRect _bounds;
		private readonly WmsResolution _resolution;

		/// <summary>
		/// Null when built with the two-argument constructor.
		/// </summary>
		public WmsResolution Resolution 
		{
			get
			{
				return _resolution;
			}
		}

		/// <summary>
		/// Access the bounds in this SRS.  
		/// </summary>
		public string Srs
		{
			get
			{
				return _srs;
			}
		}

		/// <summary>
		/// Gets the bounds for the object.
		/// </summary>
		public Geometry.DRect Bounds
		{
			get
			{
				return _bounds;
			}
		}

		/// <summary>
		/// Constructor to be used externally by WmsCapabiliites class.
		/// </summary>
		/// <param name="srs">Initial SRS</param>
		/// <param name="bounds">Bounds associated with the SRS</param>

		internal WmsBounds(string srs, Geometry.DRect bounds)
		{
			// The SRS is the key in a layer's bounds table, so null is rejected.
			if (srs == null)
				throw new ArgumentNullException("srs");
			this._srs = srs;
			this._bounds = bounds;
		}

		/// <summary>
		/// Constructor to be used externally by WmsCapabiliites class (resolution enable)
		/// </summary>
		/// <param name="bounds">Bounds associated with the SRS</param>
		/// <param name="resolution">WmsResolution object</param>
		internal WmsBounds(string srs, Geometry.DRect bounds, WmsResolution resolution) 
			: this(srs, bounds) 
		{
			this._resolution = resolution;
		}
	}
}
