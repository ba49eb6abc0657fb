using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Places a scale bar for the nearest map on the layout page
	/// </summary>
	internal class LayoutScaleBarTool:MapTool
	{
		/// <summary>
		/// Set only while the button is held; mouse moves with it clear draw no rubber band.
		/// </summary>
		private bool _mouseIsDown;

		private System.Drawing.Point _pointStart;
		private System.Drawing.Point _pointEnd;
		private System.Drawing.Point _pointPrev;
		private LayoutControl _layoutControl;

		internal LayoutScaleBarTool(LayoutControl layoutControl,
			MapTools maptools,
			IMouseToolProperties iMouseToolProperties,
			IMapToolProperties iMapToolProperties):
		base((FeatureViewer)layoutControl.LayoutDoc, iMouseToolProperties, iMapToolProperties)
		{
			_mouseIsDown = false;
			_layoutControl = layoutControl;
		}

		public override void OnMouseMove (object sender, MouseEventArgs mea)
		{
			// The rectangle is tracked only during a drag.
			if (!_mouseIsDown)
			{
				return;
			}
			// see if anything has changed
			if (_pointPrev.X == mea.X && _pointPrev.Y == mea.Y)
			{
				// Redrawing at the same point would erase and redraw the same pixels for nothing.
				return;
			}
			using (Graphics g = _layoutControl.CreateGraphics())
			{
				// Erase the last rectangle
				LRect rect = new LRect(_pointStart.X, _pointStart.Y, _pointPrev.X, _pointPrev.Y);
				// XOR drawing is undone by drawing the same rectangle again, so this erase only
				// works if _pointPrev still holds the last drawn corner.
				_layoutControl.LayoutDoc.XorRectangle(g, ref rect);
				// Draw the new rectangle
				rect = new LRect(_pointStart.X, _pointStart.Y, mea.X, mea.Y);
				_layoutControl.LayoutDoc.XorRectangle(g, ref rect);
			}
			// Keep the stored corner in step with what is on screen for the next erase.
			_pointPrev.X = mea.X;
			_pointPrev.Y = mea.Y;
		}

		private void InsertScaleBar(System.Drawing.Point clientOffset)
		{
			System.Drawing.Rectangle rectFrame = new System.Drawing.Rectangle(clientOffset, new Size(96,96));
			InsertScaleBar(rectFrame);
		}

		/// <summary>
		/// Only the top-left corner is used. The size comes from the scale bar itself, and it is
		/// embedded without scaling so it keeps that size.
		/// </summary>
		private void InsertScaleBar(System.Drawing.Rectangle rectFrame)
		{
			// translate from top-left client coordinates to top-left layout units
			System.Drawing.Point pointClientPos = new System.Drawing.Point(rectFrame.Left, rectFrame.Top);
			// Get the Map in which to position the graphical object
			LayoutPort layoutPort = _layoutControl.GetClosestMapLayoutPort(pointClientPos);
			// Create the scale bar for that map
			ScaleBarLayoutPort scaleBarLayoutPort = new ScaleBarLayoutPort(layoutPort);
			// Set the position of the rectangle around the scale bar
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectFrame.Left, rectFrame.Top, scaleBarLayoutPort.ScaleBar.Size.Width, scaleBarLayoutPort.ScaleBar.Size.Height);
			// Insert the graphical object into the layout page
			_layoutControl.EmbedWithoutScaling(scaleBarLayoutPort, rect);
		}
	}
}
