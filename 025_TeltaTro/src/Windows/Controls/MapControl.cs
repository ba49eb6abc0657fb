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
		private MapTools _tools;
		private MouseWheelSupport _mouseWheelSupport = new MouseWheelSupport(MouseWheelBehavior.Zoom, 2.0, 0.0);
		private bool _infoTipsEnabled = true;

		/// <summary>Creates the control with a new empty map.</summary>
		public MapControl()
		{
			InitMapControl(Session.Current.MapFactory.CreateEmptyMap(Handle, ClientSize));
		}

		/// <summary>For derived controls that show a map of their own: creates no map.</summary>
		protected MapControl(int unused)
		{
		}

		/// <summary>Shows the map in the control and gives it the control's tools.</summary>
		protected void InitMapControl(Map map)
		{
			Viewer = map;
			if (_tools == null)
				_tools = new MapTools(this);
		}

		/// <summary>The map the control shows.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map Map
		{
			get { return Viewer as Map; }
		}

		/// <summary>The map tools of the control's buttons.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MapTools Tools
		{
			get { return _tools; }
		}

		public MouseWheelSupport MouseWheelSupport
		{
			get { return _mouseWheelSupport; }
			set { _mouseWheelSupport = value; }
		}

		/// <summary>Whether tool tips of the features under the mouse are shown.</summary>
		public bool InfoTipsEnabled
		{
			get { return _infoTipsEnabled; }
			set { _infoTipsEnabled = value; }
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Map map = Map;
			if (map == null || _mouseWheelSupport.MouseWheelBehavior == MouseWheelBehavior.None)
				return;
			int notches = e.Delta / SystemInformation.MouseWheelScrollDelta;
			if (notches == 0)
				return;
			if (_mouseWheelSupport.MouseWheelBehavior == MouseWheelBehavior.ZoomScroll && (ModifierKeys & Keys.Control) == 0)
			{
				// Without Ctrl the wheel scrolls the view up and down by ScrollFactor pixels a notch.
				DPoint center;
				map.DisplayTransform.FromDisplay(new System.Drawing.Point(ClientSize.Width / 2,
					ClientSize.Height / 2 - (int)(notches * _mouseWheelSupport.ScrollFactor)), out center);
				map.Center = center;
				return;
			}
			// Forward zooms in, backward out, by ZoomFactor a notch.
			Distance zoom = map.Zoom;
			double factor = Math.Pow(_mouseWheelSupport.ZoomFactor, -notches);
			map.Zoom = new Distance(zoom.Value * factor, zoom.Unit);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _components != null)
				_components.Dispose();
			base.Dispose(disposing);
		}
	}
}
