namespace TeltaTro.Mapping
{
	/// <summary>
	/// Controls the mouse wheel behaviour for a <see cref="FeatureViewer"/> instance.
	/// </summary>
	/// <remarks>
	/// Usage:<para></para>
	/// <code>mapControl1.Map.MouseWheelSupport =  new MouseWheelSupport(MouseWheelBehavior.ZoomAndScroll, 1.0, 0 );</code>
	/// </remarks>
	public struct MouseWheelSupport
	{
		/// <summary>
		/// The zoom factor sign selects the direction: 0.0 keeps the zoom, positive zooms out,
		/// negative zooms in; 0.1 zooms out by 10%.
		/// </summary>
		private double _dZoomFactor;
		/// <summary>
		/// Measured in map units, not screen pixels.
		/// </summary>
		private double _dScrollFactor;
		/// <summary>
		/// A default struct holds zero for every field: no zoom change, no scroll, and the enum
		/// member whose value is 0.
		/// </summary>
		private MouseWheelBehavior _mousewheelbehavior;

		/// <summary>
		/// Used to create a MouseWheelSupport object. 
		/// </summary>
		/// <param name="mousebehavior">The mouse wheel behavior required.</param>
		/// <param name="zoomfactor">Value representing how much to zoom in or out.
		/// 0.0 for no change of zoom , +ve to zoom out , -ve to zoom in.
		/// A positive 0.1 zooms out by 10% etc.</param>
		/// <param name="scrollfactor">The scroll factor in map units.</param>
		/// <example>
		/// <code>MouseWheelSupport MouseWheelSupport( MouseWheelBehavior.ZoomAndScroll, 1.2, 170 );</code>
		/// </example>
		public MouseWheelSupport(MouseWheelBehavior mousebehavior,double zoomfactor,double scrollfactor)
		{
			// No range checks are made, so any double, including negative or NaN, is stored as
			// given.
			_dZoomFactor=zoomfactor;
			_dScrollFactor=scrollfactor;
			_mousewheelbehavior=mousebehavior;
		}

		/// <summary>
		/// The MouseWheelBehavior enums.
		/// </summary>
		/// <value>Either disabled or, Zoom in and out, scroll in and out, or zoom and scroll.</value>
		public MouseWheelBehavior MouseWheelBehavior
		{
			get { return _mousewheelbehavior; }
			set { _mousewheelbehavior = value; }
		}

		/// <summary>
		/// ZoomFactor is a double representing how much to zoom in or out.
		/// </summary>
		/// <value>0.0 for no change of zoom , +ve to zoom out , -ve to zoom in.
		/// A positive 0.1 zooms out by 10% etc.</value>
		/// <remarks>Setting a MouseWheelBehaviour to no zoom prevents this property being used.</remarks>
		public double ZoomFactor
		{
			get { return _dZoomFactor; }
			set { _dZoomFactor = value; }
		}

		/// <summary>
		/// ScrollFactor is a double representing how much to scroll, in map units.
		/// </summary>
		/// <value>The scroll factor in map units. </value>
		public double ScrollFactor
		{
			get { return _dScrollFactor; }
			set { _dScrollFactor = value; }
		}
	}
}
