using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Tools
{
    /// <summary>
    /// Layout tool class that can be used to draw a rectangle on screen 
    /// that, when mouse up occurs, inserts a north arrow in that rectangle.
    /// </summary>
    internal class LayoutNorthArrowTool : MapTool
    {
        #region Member fields
        private bool _mouseIsDown;

        private System.Drawing.Point _pointStart;
        private System.Drawing.Point _pointEnd;
        private System.Drawing.Point _pointPrev;

        private TeltaTro.Layout.Windows.LayoutControl _layoutControl;
        #endregion


        internal LayoutNorthArrowTool(TeltaTro.Layout.Windows.LayoutControl layoutControl, MapTools maptools,
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties) :
            base(layoutControl.LayoutDoc, iMouseToolProperties, iMapToolProperties)
        {
            _mouseIsDown = false;
            _layoutControl = layoutControl;
        }

        /// <summary>
        /// Constrains a client control point so that the dragged rectangle
        /// stays square.
        /// </summary>
        System.Drawing.Point ConstrainPoint(System.Drawing.Point point)
        {
            // Both deltas take the larger magnitude and keep their own sign: a drag of (+30,-10)
            // gives (+30,-30).
            int deltaX = point.X - _pointStart.X;
            int deltaY = point.Y - _pointStart.Y;

            int constrainedDeltaX = deltaX;
            int constrainedDeltaY = deltaY;

            constrainedDeltaX = Math.Max(Math.Abs(deltaX), Math.Abs(deltaY));
            constrainedDeltaY = constrainedDeltaX;

            if (deltaX < 0)
            {
                constrainedDeltaX = -constrainedDeltaX;
            }

            if (deltaY < 0)
            {
                constrainedDeltaY = -constrainedDeltaY;
            }

            return new System.Drawing.Point(_pointStart.X + constrainedDeltaX, _pointStart.Y + constrainedDeltaY);
        }

        public override void OnMouseMove(object sender, MouseEventArgs mea)
        {
            if (_mouseIsDown == false)
                return;

            // This compares the raw mouse point with the last constrained point, so repeated moves
            // can still redraw the same outline.
            if (_pointPrev.X == mea.X && _pointPrev.Y == mea.Y)
                return;

            System.Drawing.Point point = ConstrainPoint(new System.Drawing.Point(mea.X, mea.Y));

            using (Graphics g = _layoutControl.CreateGraphics())
            {
                //First erase old outline
                TeltaTro.Geometry.LRect l = new TeltaTro.Geometry.LRect(_pointStart.X, _pointStart.Y, _pointPrev.X, _pointPrev.Y);

                _layoutControl.LayoutDoc.XorRectangle(g, ref l);

                //Draw new outline
                TeltaTro.Geometry.LRect l1 = new TeltaTro.Geometry.LRect(_pointStart.X, _pointStart.Y, point.X, point.Y);

                _layoutControl.LayoutDoc.XorRectangle(g, ref l1);
            }

            _pointPrev.X = point.X;
            _pointPrev.Y = point.Y;

        }
        /// <summary>
        /// Embed a new north arrow of default size at the given point, linked to the
        /// closest Map LayoutPort in the layout. Without mouse drag.
        /// </summary>
        void InsertNorthArrow(System.Drawing.Point clientOffset)
        {
            // A click without dragging embeds a 96 by 96 frame whose top-left corner is at the
            // click point.
            System.Drawing.Rectangle rectFrame = new System.Drawing.Rectangle(clientOffset, new Size(96,96));
            System.Drawing.Point topLeft = new System.Drawing.Point(rectFrame.Left, rectFrame.Top);
            LayoutPort container = _layoutControl.GetClosestMapLayoutPort(topLeft);
            
            NorthArrowLayoutPort northArrow = new NorthArrowLayoutPort(container);

            // This path uses Embed, while a dragged frame uses EmbedWithoutScaling.
            _layoutControl.Embed(northArrow, rectFrame);
        }

		/// <summary>
		/// Insert a north arrow LayoutPort
		/// </summary>
		/// <param name="rectFrame"></param>
		void InsertNorthArrow(System.Drawing.Rectangle rectFrame)
		{
			System.Drawing.Point topLeft = new System.Drawing.Point(rectFrame.Left, rectFrame.Top);
			LayoutPort container = _layoutControl.GetClosestMapLayoutPort(topLeft);
			NorthArrowLayoutPort northArrow = new NorthArrowLayoutPort(container);

			_layoutControl.EmbedWithoutScaling(northArrow, rectFrame);
		}

        public override void OnMouseUp(object sender, MouseEventArgs mea)
        {
            if (_mouseIsDown == false)
                return;
            
            // The end point is squared the same way as while dragging, so the inserted frame
            // matches the outline that was shown.
            _pointEnd = ConstrainPoint(new System.Drawing.Point(mea.X, mea.Y));

            using (Graphics g = _layoutControl.CreateGraphics())
            {
                TeltaTro.Geometry.LRect l = new TeltaTro.Geometry.LRect(_pointStart.X, _pointStart.Y, _pointPrev.X, _pointPrev.Y);

                // The last outline drawn is XORed once more to erase it before the arrow is
                // inserted.
                _layoutControl.LayoutDoc.XorRectangle(g, ref l);
            }
            
            // Width and height can be negative when the drag goes up or left; they are passed on
            // as they are.
            System.Drawing.Rectangle frameRectangle = new System.Drawing.Rectangle(_pointStart.X, _pointStart.Y, 
                _pointEnd.X - _pointStart.X, _pointEnd.Y - _pointStart.Y);

            // If the mouse rectangle is bigger than 5 px insert ala c/s
            // otherwise insert using default settings.
            if(Math.Abs(frameRectangle.Width) > 5 && Math.Abs(frameRectangle.Height) > 5)
            {
                InsertNorthArrow(frameRectangle);
            }
            else
            {
                InsertNorthArrow(_pointStart);
            }
            
            _mouseIsDown = false;
        }
    }
}
