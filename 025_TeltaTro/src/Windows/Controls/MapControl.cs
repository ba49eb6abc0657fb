using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Tools;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A Windows Forms control that shows a feature viewer (a map, a layout or a legend): it gives
	/// the viewer its window and size, paints it, and runs its map tools.
	/// </summary>
	public class FeatureViewerControl : UserControl
	{
		private FeatureViewer _viewer;
		private MapTools _tools;
		private MouseWheelSupport _mouseWheelSupport = new MouseWheelSupport(MouseWheelBehavior.Zoom, 2.0, 0.0);

		public FeatureViewerControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>The viewer the control shows.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FeatureViewer Viewer
		{
			get { return _viewer; }
			set
			{
				_viewer = value;
				if (_viewer != null)
				{
					if (IsHandleCreated)
						_viewer.Handle = Handle;
					_viewer.Size = ClientSize;
				}
				Invalidate();
			}
		}

		/// <summary>The map tools of the control's buttons.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MapTools Tools
		{
			get { return _tools; }
			set { _tools = value; }
		}

		/// <summary>How the mouse wheel zooms or scrolls the viewer (maps and layouts).</summary>
		public MouseWheelSupport MouseWheelSupport
		{
			get { return _mouseWheelSupport; }
			set { _mouseWheelSupport = value; }
		}

		/// <summary>
		/// Zooms or scrolls the viewer for a turn of the mouse wheel as MouseWheelSupport says; delta is
		/// the wheel's delta negated, so it is positive when the wheel turns backward.
		/// </summary>
		protected void ZoomAndScroll(int delta)
		{
			FeatureViewer viewer = Viewer;
			int notches = -delta / SystemInformation.MouseWheelScrollDelta;
			if (viewer == null || notches == 0 || _mouseWheelSupport.MouseWheelBehavior == MouseWheelBehavior.None)
				return;
			if (_mouseWheelSupport.MouseWheelBehavior == MouseWheelBehavior.ZoomScroll && (ModifierKeys & Keys.Control) == 0)
			{
				// Without Ctrl the wheel scrolls the view up and down by ScrollFactor pixels a notch.
				DPoint center;
				viewer.DisplayTransform.FromDisplay(new System.Drawing.Point(ClientSize.Width / 2,
					ClientSize.Height / 2 - (int)(notches * _mouseWheelSupport.ScrollFactor)), out center);
				viewer.Center = center;
				return;
			}
			// Forward zooms in, backward out, by ZoomFactor a notch.
			Distance zoom = viewer.Zoom;
			double factor = Math.Pow(_mouseWheelSupport.ZoomFactor, -notches);
			viewer.Zoom = new Distance(zoom.Value * factor, zoom.Unit);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			if (_viewer != null)
				_viewer.Handle = Handle;
			base.OnHandleCreated(e);
		}

		protected override void OnResize(EventArgs e)
		{
			if (_viewer != null && ClientSize.Width > 0 && ClientSize.Height > 0)
				_viewer.Size = ClientSize;
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_viewer != null)
				_viewer.Draw(e.Graphics, e.ClipRectangle);
			base.OnPaint(e);
		}
	}

	/// <summary>
	/// A Windows Forms control that shows a <see cref="Map"/> and runs its map tools; the mouse
	/// wheel zooms or scrolls the map as <see cref="MouseWheelSupport"/> says.
	/// </summary>
	public class MapControl : FeatureViewerControl
	{
		protected IContainer _components;
		private bool _infoTipsEnabled = true;
		private bool _ignoreLostFocusEvent;

		/// <summary>Set when the control owns its map: disposing the control removes the map from the session's map factory.</summary>
		protected bool ownsMap;

		/// <summary>Creates the control with a new empty map.</summary>
		public MapControl()
		{
			InitMapControl(Session.Current.MapFactory.CreateEmptyMap(Handle, ClientSize));
		}

		/// <summary>Creates the control showing the given map.</summary>
		public MapControl(Map map)
		{
			InitMapControl(map);
		}

		/// <summary>For derived controls that show a map of their own: creates no map.</summary>
		protected MapControl(int unused)
		{
		}

		/// <summary>
		/// Shows the map in the control and gives it the control's tools. The control's window is made
		/// first: the map draws into it, and the tools load their stock tools (Select, Pan ...) on it.
		/// </summary>
		protected void InitMapControl(Map map)
		{
			if (!IsHandleCreated)
				CreateHandle();
			Viewer = map;
			if (Tools == null)
				Tools = new MapTools(this);
		}

		/// <summary>The map the control shows.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map Map
		{
			get { return Viewer as Map; }
		}

		/// <summary>Whether tool tips of the features under the mouse are shown.</summary>
		public bool InfoTipsEnabled
		{
			get { return _infoTipsEnabled; }
			set { _infoTipsEnabled = value; }
		}

		/// <summary>When set, the control raises no LostFocus (e.g. while its window closes).</summary>
		public bool IgnoreLostFocusEvent
		{
			get { return _ignoreLostFocusEvent; }
			set { _ignoreLostFocusEvent = value; }
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (!_ignoreLostFocusEvent)
				base.OnLostFocus(e);
		}

		/// <summary>
		/// Adds the adornment to the map's adornments (once) and shows the control that edits it over the map.
		/// </summary>
		public void AddAdornment(IAdornment adornment, Control adornmentControl)
		{
			if (adornment == null || adornmentControl == null)
				throw new ArgumentNullException();
			Map map = Map;
			if (map != null && !map.Adornments.Contains(adornment))
				map.Adornments.Append(adornment);
			if (!Controls.Contains(adornmentControl))
				Controls.Add(adornmentControl);
			adornmentControl.BringToFront();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (Map != null)
				ZoomAndScroll(-e.Delta);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _components != null)
				_components.Dispose();
			if (disposing && ownsMap && Map != null && Session.Current.MapFactory.Contains(Map))
				Session.Current.MapFactory.Remove(Map);
			base.Dispose(disposing);
		}
	}
}
