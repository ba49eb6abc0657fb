/*
 * Draws a rubber-band frame on the layout control while the mouse is held down. On each mouse move
 * it erases the outline from the start point to the previous point and draws a new one to the
 * current point, so _pointStart and _pointPrev must always match what is on screen.
 */
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Layout tool that tracks a frame rectangle while the mouse is dragged.
	/// </summary>
	internal class LayoutFrameTool : MapTool
	{
		#region Member fields
		/// <summary>
		/// OnMouseMove draws nothing while this is false.
		/// </summary>
		private bool _mouseIsDown;

		private System.Drawing.Point _pointStart;
		private System.Drawing.Point _pointEnd;
		private System.Drawing.Point _pointPrev;

		private TeltaTro.Layout.Windows.LayoutControl _layoutControl;
		#endregion


		internal LayoutFrameTool(TeltaTro.Layout.Windows.LayoutControl layoutControl, MapTools maptools,
			IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties) :
			base(layoutControl.LayoutDoc, iMouseToolProperties, iMapToolProperties)
		{
			_mouseIsDown = false;
			_layoutControl = layoutControl;
		}

        public override void OnMouseMove(object sender, MouseEventArgs mea)
		{	
			if (_mouseIsDown == false)
				return;

			// An unchanged position is skipped, since erasing and redrawing the same outline would
			// only cause flicker.
			if (_pointPrev.X == mea.X && _pointPrev.Y == mea.Y)
				return;
			
			using(Graphics g = _layoutControl.CreateGraphics())
			{
				//First erase old line
				TeltaTro.Geometry.LRect l = new TeltaTro.Geometry.LRect(_pointStart.X, _pointStart.Y, _pointPrev.X, _pointPrev.Y);

                _layoutControl.LayoutDoc.XorRectangle(g, ref l);

				//Draw new line
				TeltaTro.Geometry.LRect l1 = new TeltaTro.Geometry.LRect(_pointStart.X, _pointStart.Y, mea.X, mea.Y);
                
                _layoutControl.LayoutDoc.XorRectangle(g, ref l1);
			}  

			// Saving the point just drawn lets the next move erase exactly this outline.
			_pointPrev.X = mea.X;
			_pointPrev.Y = mea.Y;

		}

	}
}
