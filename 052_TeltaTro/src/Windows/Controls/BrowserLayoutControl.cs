/*
 * Embeds a browser grid in a layout page and shows it in one of two ways. While Active, the hosted
 * BrowserControl is visible and paints and handles input itself. While inactive, the child is
 * hidden and OnPaint renders its grid through DrawControl, scaled by PaperScale or by the ratio of
 * screen to target DPI. Key, cursor and mouse events from the child and from this control are
 * re-raised through one set of events, with this control as sender. Inactive, it also answers the
 * cached data's range-of-interest requests and repaints on selection changes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using TeltaTro.Geometry;
using TeltaTro.Layout.Windows;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;


namespace TeltaTro.Windows.Controls
{
	internal class BrowserLayoutControl : Control
	{
		BrowserControl _browserControl;
		/// <summary>
		/// Supplies PaperScale, the factor between paper and grid coordinates used when drawing and
		/// when counting rows for the range of interest.
		/// </summary>
		BrowserLayoutPort _layoutPort;

		public BrowserLayoutControl(BrowserLayoutPort layoutPort, BrowserControl browserControl)
		{
			_layoutPort = layoutPort;
			_browserControl = browserControl;
			// Disposing the child also disposes this wrapper (see BrowserControl_Disposed).
			_browserControl.Disposed += new EventHandler(BrowserControl_Disposed);

			_browserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(Selection_Changed);
			// Only cached data raises RangeOfInterestChanging; other data sources get no range
			// hints from this control.
			if (_browserControl.Data is ICachedBrowserData)
			{
				(_browserControl.Data as ICachedBrowserData).RangeOfInterestChanging += 
					new RangeOfInterestChangingEventHandler(CachedData_RangeOfInterestChanging);
			}

			_browserControl.HandleKeyDown += new HandleKeyEventHandler(BrowserControl_HandleKeyDown);
			_browserControl.HandleCursorChanging += new HandleCursorChangingEventHandler(BrowserControl_HandleCursorChanging);
			_browserControl.HandleMouseDown += new HandleMouseEventHandler(BrowserControl_HandleMouseDown);
			_browserControl.HandleMouseMove += new HandleMouseEventHandler(BrowserControl_HandleMouseMove);
			_browserControl.HandleMouseUp += new HandleMouseEventHandler(BrowserControl_HandleMouseUp);
			_browserControl.HandleMouseWheel += new HandleMouseEventHandler(BrowserControl_HandleMouseWheel);

	
			// Starts inactive, with the child hidden, so painting goes through DrawControl until
			// Active is set.
			_browserControl.Visible = false;
			_browserControl.Dock = DockStyle.Fill;
			base.Controls.Add(_browserControl);
		}

		protected override void Dispose( bool disposing )
		{
			// Each subscription made in the constructor is removed here, so the child keeps no
			// delegates pointing back at this control.
			if (disposing)
			{
				_browserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(Selection_Changed);
				_browserControl.Disposed -= new EventHandler(BrowserControl_Disposed);

				if (_browserControl.Data is ICachedBrowserData)
				{
					(_browserControl.Data as ICachedBrowserData).RangeOfInterestChanging -= 
						new RangeOfInterestChangingEventHandler(CachedData_RangeOfInterestChanging);
				}
				_browserControl.HandleKeyDown -= new HandleKeyEventHandler(BrowserControl_HandleKeyDown);
				_browserControl.HandleCursorChanging -= new HandleCursorChangingEventHandler(BrowserControl_HandleCursorChanging);
				_browserControl.HandleMouseDown -= new HandleMouseEventHandler(BrowserControl_HandleMouseDown);
				_browserControl.HandleMouseMove -= new HandleMouseEventHandler(BrowserControl_HandleMouseMove);
				_browserControl.HandleMouseUp -= new HandleMouseEventHandler(BrowserControl_HandleMouseUp);
				_browserControl.HandleMouseWheel -= new HandleMouseEventHandler(BrowserControl_HandleMouseWheel);
			}
			base.Dispose (disposing);
		}

		public BrowserControl BrowserControl
		{
			get
			{
				return _browserControl;
			}
		}

		/// <summary>
		/// Active is the child's visibility: true hands painting and input to the live grid, false
		/// switches to the static rendering in OnPaint.
		/// </summary>
		public bool Active
		{
			get
			{
				return _browserControl.Visible;
			}
			set
			{
				_browserControl.Visible = value;
			}
		}

		public event HandleCursorChangingEventHandler HandleCursorChanging;
		public event HandleMouseEventHandler HandleMouseDown;
		public event HandleMouseEventHandler HandleMouseUp;
		public event HandleMouseEventHandler HandleMouseMove;
		public event HandleMouseEventHandler HandleMouseWheel;
		public event HandleKeyEventHandler HandleKeyDown;

		public void DrawControl(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
		{
			// The caller's transform and page unit are changed below and restored in finally, even
			// if drawing throws.
			GraphicsState state = graphics.Save();
			try
			{
				using (Graphics controlGraphics = CreateGraphics())
				{
					// A DPI mismatch means another device such as a printer, so coordinates are
					// rebuilt in Display units (hundredths of an inch on a printer). The pixel
					// offset becomes offset × 100 / DPI, and a scale of 100 / screen DPI sizes one
					// grid pixel like one screen pixel. With a 96 DPI screen and a 600 DPI target,
					// an offset of 600 becomes 100 and the scale is about 1.04.
					if (controlGraphics.DpiX != graphics.DpiX)
					{
						graphics.PageUnit = GraphicsUnit.Display;
						float offsetX = graphics.Transform.OffsetX * 100 / graphics.DpiX;
						float offsetY = graphics.Transform.OffsetY * 100 / graphics.DpiY;
						graphics.ResetTransform();
						graphics.TranslateTransform(offsetX, offsetY);
						graphics.ScaleTransform(100F / controlGraphics.DpiX, 100F / controlGraphics.DpiY);

						// Bounds are scaled by screen DPI / target DPI (96/600 = 0.16 in the
						// example above); this branch does not apply PaperScale.
						System.Drawing.Rectangle newBounds = new System.Drawing.Rectangle(0, 0,
							Utilities.Scale(bounds.Width, (double)(controlGraphics.DpiX / graphics.DpiX)),
							Utilities.Scale(bounds.Height, (double)(controlGraphics.DpiY / graphics.DpiY)));
						_browserControl.DrawGrid(graphics, newBounds);
					}
					else
					{
						// With matching DPI the grid is enlarged by PaperScale, so the bounds are
						// scaled by 1 / PaperScale to cover the same area; with PaperScale 2 they
						// are scaled by 0.5.
						graphics.ScaleTransform((float)_layoutPort.PaperScale, (float)_layoutPort.PaperScale);

						_browserControl.DrawGrid(graphics, Utilities.Scale(bounds, 1 / _layoutPort.PaperScale));
					}
				}
			}
			finally
			{
				graphics.Restore(state);
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// _browserControl.Visible should be true when we're in Browser mode.
			// When we're not in browser mode, this control will have the Active property set to false 
			// (and in turn, the _browserControl will be set to visible false, above)
			if (!Active)
			{
				this.DrawControl(e.Graphics, this.ClientRectangle);
			}
			else
			{
				// Active: the docked child covers the client area and paints itself.
				base.OnPaint (e);
			}
		}


		/// <summary>
		/// Subscribers see the key first; the base handling runs only if none of them marked it
		/// Handled.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			OnHandleKeyDown(e);
			if (!e.Handled)
			{
				base.OnKeyDown (e);
			}
		}

		/// <summary>
		/// Each mouse override raises its matching Handle event and skips the base handler when a
		/// subscriber set Handled.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (OnHandleMouseDown(e))
			{
				return;
			}

			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (OnHandleMouseUp(e))
			{
				return;
			}

			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (OnHandleMouseMove(e))
			{
				return;
			}

			base.OnMouseMove (e);
		}

		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			if (OnHandleMouseWheel(e))
			{
				return;
			}

			base.OnMouseWheel (e);
		}



		/// <summary>
		/// Wraps the WinForms arguments so subscribers can report Handled; with no subscribers it
		/// returns false and the base handler runs.
		/// </summary>
		bool OnHandleMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (HandleMouseDown != null)
			{
				HandleMouseEventArgs args = new HandleMouseEventArgs(e);
				HandleMouseDown(this, args);
				return args.Handled;
			}
			return false;
		}

		bool OnHandleMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (HandleMouseUp != null)
			{
				HandleMouseEventArgs args = new HandleMouseEventArgs(e);
				HandleMouseUp(this, args);
				return args.Handled;
			}
			return false;
		}

		bool OnHandleMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (HandleMouseMove != null)
			{
				HandleMouseEventArgs args = new HandleMouseEventArgs(e);
				HandleMouseMove(this, args);
				return args.Handled;
			}
			return false;
		}

		bool OnHandleMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			if (HandleMouseWheel != null)
			{
				HandleMouseEventArgs args = new HandleMouseEventArgs(e);
				HandleMouseWheel(this, args);
				return args.Handled;
			}
			return false;
		}

		void OnHandleKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (HandleKeyDown != null)
			{
				HandleKeyDown(this, e);
			}
		}



		/// <summary>
		/// Only the static rendering needs a manual repaint; child controls are invalidated too.
		/// </summary>
		private void Selection_Changed(object sender, BrowserSelectionChangedEventArgs e)
		{
			if (!Active)
			{
				this.Invalidate(true);
			}
		}

		/// <summary>
		/// The forwarding handlers pass the same argument object on with this control as sender, so
		/// changes a subscriber makes to it are seen by the child that raised it.
		/// </summary>
		private void BrowserControl_HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (HandleKeyDown != null)
			{
				HandleKeyDown(this, e);
			}
		}

		void BrowserControl_HandleCursorChanging(object sender, HandleCursorChangingEventArgs e)
		{
			if (HandleCursorChanging != null)
			{
				HandleCursorChanging(this, e);
			}
		}

		void BrowserControl_HandleMouseDown(object sender, HandleMouseEventArgs e)
		{
			if (HandleMouseDown != null)
			{
				HandleMouseDown(this, e);
			}
		}

		void BrowserControl_HandleMouseMove(object sender, HandleMouseEventArgs e)
		{
			if (HandleMouseMove != null)
			{
				HandleMouseMove(this, e);
			}
		}

		void BrowserControl_HandleMouseUp(object sender, HandleMouseEventArgs e)
		{
			if (HandleMouseUp != null)
			{
				HandleMouseUp(this, e);
			}
		}

		void BrowserControl_HandleMouseWheel(object sender, HandleMouseEventArgs e)
		{
			if (HandleMouseWheel != null)
			{
				HandleMouseWheel(this, e);
			}
		}

		void CachedData_RangeOfInterestChanging(object sender, RangeOfInterestChangingEventArgs e)
		{
			if (!Active)
			{
				// Counts the rows that fit on paper. The child's height divided by PaperScale is
				// filled with row heights, starting at the upper-left pane's top row and stopping
				// at the last row, and row ends one past the last row counted. Example: height
				// 100, rows 20 high, Top 1: rows 1 to 5 fill it and row ends at 6.
				int height = Utilities.Scale(_browserControl.Height, 1 / _layoutPort.PaperScale);
				int totalHeight = 0;
				int row = _browserControl.VisibleRanges.UpperLeft.Top;
				while (totalHeight < height && row < _browserControl.Rows.Count) 
				{
					totalHeight += _browserControl.Rows[row++].Height;
				}

				// Each visible pane adds one data row range, with grid row r as data row r - 1;
				// with Top 1 and row 6 the range is rows 0 to 5.
				ArrayList rangesOfInterest = new ArrayList();
				if (_browserControl.VisibleRanges.UpperLeft != null)
				{
					rangesOfInterest.Add(BrowserDataRange.Rows(
						_browserControl.VisibleRanges.UpperLeft.Top - 1, 
						_browserControl.VisibleRanges.UpperLeft.Top + row - 2));
				}
				if (_browserControl.VisibleRanges.LowerLeft != null)
				{
					rangesOfInterest.Add(BrowserDataRange.Rows(
						_browserControl.VisibleRanges.LowerLeft.Top - 1, 
						_browserControl.VisibleRanges.LowerLeft.Top + row - 2));
				}
				if (_browserControl.VisibleRanges.UpperRight != null)
				{
					rangesOfInterest.Add(BrowserDataRange.Rows(
						_browserControl.VisibleRanges.UpperRight.Top - 1, 
						_browserControl.VisibleRanges.UpperRight.Top + row - 2));
				}
				if (_browserControl.VisibleRanges.LowerRight != null)
				{
					rangesOfInterest.Add(BrowserDataRange.Rows(
						_browserControl.VisibleRanges.LowerRight.Top - 1, 
						_browserControl.VisibleRanges.LowerRight.Top + row - 2));
				}
				// With no visible panes the range of interest is null rather than an empty array.
				e.NewRangeOfInterest = (rangesOfInterest.Count > 0) ? rangesOfInterest.ToArray(typeof(BrowserDataRange)) as BrowserDataRange[] : null;
			}
		}

		/// <summary>
		/// Disposing the child disposes this wrapper, whose Dispose then unsubscribes from the
		/// child.
		/// </summary>
		void BrowserControl_Disposed(object sender, EventArgs e)
		{
			base.Dispose();
		}
	}
}
