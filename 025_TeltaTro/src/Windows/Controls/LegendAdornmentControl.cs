/*
 * Shows a Legend as a movable window over a map and keeps the control's position and the legend's
 * position in step in both directions. Pressing the mouse starts a drag, moving it shifts the
 * control by the pointer's offset, releasing it ends the drag, and Escape puts the control back
 * where the drag began. Legend view-change events move or resize the control, and a flag stops
 * that move from being written back to the legend.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Mapping.Legends;

namespace TeltaTro.Windows.Controls
{

	/// <summary>
	/// Control for editing legend style properties.
	/// </summary>
	[ToolboxItem(false)]
	public class LegendAdornmentControl : LegendControl, TeltaTro.Mapping.IAdornmentController
	{
		bool				_isPanning;
		bool				_bAutoResize = true;
		Point				_previousLocation;
		Point				_previousMousePosition;
		/// <summary>
		/// True only while OnViewChanged copies the legend's location into the control, so
		/// OnLocationChanged does not send it back.
		/// </summary>
		bool				_blockingViewEvent;
		/// <summary>
		/// Constructs a new instance of LegendAdornmentControl.
		/// </summary>
		/// <param name="legend">Legend.</param>
		/// <param name="map">Map.</param>
		public LegendAdornmentControl(Legend legend, TeltaTro.Mapping.Map map)
			: base(map, legend, false)
		{
			// The base constructor has already received these arguments, so this check runs after
			// base setup.
			if (legend == null || map == null)
				throw new ArgumentNullException();

			Location = legend.Location;

			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint , true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint , true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer , true);
			this.UpdateStyles();

			// resize
			AdjustSize(legend);

			// update
			legend.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(OnViewChanged);
		}

		/// <summary>
		/// Specifies location.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged (e);
			// A move that came from the legend itself must not be written back to it.
			if (_blockingViewEvent)
				return;

			if (Legend!=null)
				Legend.Location = Location;

		}

		private void OnViewChanged(object sender, TeltaTro.Mapping.ViewChangedEventArgs args)
		{
			if (args.LocationChange)
			{
				_blockingViewEvent = true;
				Location = Legend.Location;
				_blockingViewEvent = false;
			}
			if (args.SizeChange)
				AdjustSize(sender as Legend);
		}

		private void AdjustSize(Legend legend)
		{
			if (legend == null)
				return;

			if (_bAutoResize)
			{
				this.ClientSize = legend.Size;
				// Applies the legend size to the client area only while AutoResize is true;
				// otherwise the control keeps its current size.
				SetClientSizeCore(ClientSize.Width, ClientSize.Height);
			}

		}

		/// <summary>
		/// Specifies if the control is to resize automatically.
		/// </summary>
		public bool AutoResize
		{
			get
			{
				return _bAutoResize;
			}
			set
			{
				_bAutoResize = value;
			}
		}

		#region Mouse Event Handlers

		override protected void OnMouseDown(MouseEventArgs mea)
		{
			base.OnMouseDown (mea);

			_isPanning = true;
			Cursor = Cursors.Arrow;

			_previousLocation = Location;
			_previousMousePosition = new Point(mea.X, mea.Y);
		}

		override protected void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			

			if (_isPanning)
			{
				// Converts the pointer position to parent coordinates so the move is skipped when
				// the pointer leaves the parent's client area.
				Point p = this.Parent.PointToClient( PointToScreen( new Point(e.X, e.Y) ) );
				bool contains = this.Parent.ClientRectangle.Contains(p);
				// The pointer's position within the control is unchanged after each move, so the
				// stored position works as the anchor. For example, pressing at (10,5) and moving
				// to (14,5) shifts the control 4 pixels right.
				if (contains)
					Location = new Point(Location.X+(e.X-_previousMousePosition.X),Location.Y+(e.Y-_previousMousePosition.Y)); 
			}
		}

		override protected void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			// Character 27 is Escape; it cancels the drag and restores the location saved on mouse
			// down.
			if (e.KeyChar == 27)
			{
				_isPanning = false;
				Location = _previousLocation;
			}
		}

		override protected void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			
			_isPanning = false;

		}

		#endregion // Mouse Event Handlers

		#region IAdornmentController Members

		public TeltaTro.Mapping.IAdornment Adornment
		{
			get
			{
				return Legend;
			}
			set
			{
				Legend _checkLegend = value as Legend;
				if (_checkLegend == null)
					throw new ArgumentException();
				else
				{
					// Detaches from the previous legend first so its view changes no longer move
					// or resize this control.
					if (Legend != null)
						Legend.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(OnViewChanged);
					Legend = _checkLegend;
					_checkLegend.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(OnViewChanged);
				}

			}
		}

		#endregion
	}
}
#pragma warning restore 1591
