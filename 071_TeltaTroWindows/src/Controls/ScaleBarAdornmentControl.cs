using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Control that shows a scale bar adornment over a map control and lets the user drag it; the control
	/// keeps the adornment's location and size, as <see cref="LegendAdornmentControl"/> does for a legend.
	/// </summary>
	[ToolboxItem(false)]
	public class ScaleBarAdornmentControl : Control, IAdornmentController
	{
		private ScaleBarAdornment _scaleBar;
		private Map _map;
		private bool _isPanning;
		private Point _previousLocation;
		private Point _previousMousePosition;
		/// <summary>
		/// Set while the control copies the adornment's location, so OnLocationChanged does not push it back.
		/// </summary>
		private bool _blockingViewEvent;

		/// <summary>
		/// Constructs a control for the scale bar of the map.
		/// </summary>
		public ScaleBarAdornmentControl(ScaleBarAdornment scaleBar, Map map)
		{
			if (scaleBar == null || map == null)
				throw new ArgumentNullException();
			_map = map;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
			Adornment = scaleBar;
		}

		/// <summary>
		/// The map whose scale the bar shows.
		/// </summary>
		public Map Map
		{
			get { return _map; }
		}

		/// <summary>
		/// The scale bar adornment; only a <see cref="ScaleBarAdornment"/> is accepted.
		/// </summary>
		public IAdornment Adornment
		{
			get { return _scaleBar; }
			set
			{
				ScaleBarAdornment scaleBar = value as ScaleBarAdornment;
				if (scaleBar == null)
					throw new ArgumentException();
				if (_scaleBar != null)
					_scaleBar.ViewChangedEvent -= new ViewChangedEventHandler(OnViewChanged);
				_scaleBar = scaleBar;
				_scaleBar.ViewChangedEvent += new ViewChangedEventHandler(OnViewChanged);
				_blockingViewEvent = true;
				Location = _scaleBar.Location;
				_blockingViewEvent = false;
				if (_scaleBar.Size.Width > 0 && _scaleBar.Size.Height > 0)
					ClientSize = _scaleBar.Size;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			_scaleBar.Draw(e.Graphics, e.ClipRectangle, Point.Empty);
			base.OnPaint(e);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			if (!_blockingViewEvent)
				_scaleBar.Location = Location;
		}

		private void OnViewChanged(object sender, ViewChangedEventArgs args)
		{
			if (args.LocationChange)
			{
				_blockingViewEvent = true;
				Location = _scaleBar.Location;
				_blockingViewEvent = false;
			}
			if (args.SizeChange && _scaleBar.Size != ClientSize && _scaleBar.Size.Width > 0 && _scaleBar.Size.Height > 0)
				ClientSize = _scaleBar.Size;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_isPanning = true;
			_previousLocation = Location;
			_previousMousePosition = new Point(e.X, e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_isPanning && Parent != null)
			{
				// The bar moves only while the pointer stays inside the map.
				Point p = Parent.PointToClient(PointToScreen(new Point(e.X, e.Y)));
				if (Parent.ClientRectangle.Contains(p))
					Location = new Point(Location.X + (e.X - _previousMousePosition.X), Location.Y + (e.Y - _previousMousePosition.Y));
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Escape cancels the drag.
			if (e.KeyChar == 27)
			{
				_isPanning = false;
				Location = _previousLocation;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_isPanning = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _scaleBar != null)
				_scaleBar.ViewChangedEvent -= new ViewChangedEventHandler(OnViewChanged);
			base.Dispose(disposing);
		}
	}
}
