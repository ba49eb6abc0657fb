/*
 * Lets the user drag out a frame and place editable ReplaceableText items on a layout control.
 * While _mouseIsDown is set, each mouse move erases the previous rubber rectangle and draws the
 * new one with one-shot XOR drawing. The two InsertReplaceableText overloads build a text item
 * from either a point or a rectangle, embed it in the layout control and activate it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.L10N;

namespace TeltaTro.Tools {
    internal class ReplaceableTextTool : MapTool {
        private bool _mouseIsDown;
        /// <summary>
        /// _pointStart anchors the rubber rectangle; _pointPrev holds the corner last drawn, so the
        /// next move can erase exactly that rectangle.
        /// </summary>
        private System.Drawing.Point _pointStart, _pointEnd, _pointPrev;
        private System.Drawing.Font _defaultFont = new System.Drawing.Font("Microsoft Sans Serif", 12);
        private System.Drawing.Color _defaultTextColor = System.Drawing.Color.Black;
        private TeltaTro.Layout.Windows.LayoutControl _layoutControl;

        internal ReplaceableTextTool(TeltaTro.Layout.Windows.LayoutControl layoutControl, TeltaTro.Tools.MapTools maptools,
            TeltaTro.Tools.IMouseToolProperties iMouseToolProperties, TeltaTro.Tools.IMapToolProperties iMapToolProperties)
            : base(layoutControl.LayoutDoc, iMouseToolProperties, iMapToolProperties) {

            _mouseIsDown = false;
            _layoutControl = layoutControl;
        }


        /// <summary>
        /// Rubber line from the point on mouse down to the point on mouse up.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs mea) {
            if (_mouseIsDown) {
                // Skipping unchanged positions avoids erasing and redrawing the same rectangle for
                // nothing.
                if (_pointPrev.X != mea.X || _pointPrev.Y != mea.Y) {
                    using (var graphics = _layoutControl.CreateGraphics()) {

                        // erase (one shot xor) of the previous rect
                        TeltaTro.Geometry.LRect lr = new LRect(_pointStart.X, _pointStart.Y, _pointPrev.X, _pointPrev.Y);
                        // XOR drawing the same rectangle twice restores the original pixels, so
                        // this erase only works if _pointPrev still matches the rectangle drawn
                        // last.
                        _layoutControl.LayoutDoc.XorRectangle(graphics, ref lr);
                        // redraw (one shot xor) of the new rect
                        TeltaTro.Geometry.LRect lr2 = new LRect(_pointStart.X, _pointStart.Y, mea.X, mea.Y);
                        _layoutControl.LayoutDoc.XorRectangle(graphics, ref lr2);
                    }

                    _pointPrev.X = mea.X;
                    _pointPrev.Y = mea.Y;
                }
            }
        }


        /// <summary>
        /// Creates a new ReplaceableText onto the control.
        /// </summary>
        private TeltaTro.Layout.Windows.ReplaceableText InsertReplaceableText(System.Drawing.Point clientOffset) {

            // The point constructor sizes the control to fit the default placeholder tag, so the
            // embed bounds are read back from text.Control.
            var text = new TeltaTro.Layout.Windows.ReplaceableText(clientOffset, _defaultFont, _defaultTextColor);
            _layoutControl.Embed(text, text.Control.Bounds);
            // Outside placeholder editing mode, Activate shows the edit control and deactivates
            // any other active port, so the new text is ready for typing.
            text.Activate();
            return text;
        }


        /// <summary>
        /// Creates a new ReplaceableText onto the control.
        /// </summary>
        private TeltaTro.Layout.Windows.ReplaceableText InsertReplaceableText(System.Drawing.Rectangle rectFrame) {

            // The rectangle constructor keeps the dragged frame as the control bounds instead of
            // auto-sizing to the text.
            var text = new ReplaceableText(rectFrame, _defaultFont, _defaultTextColor);
            _layoutControl.EmbedWithoutScaling(text, text.Control.Bounds);
            text.Activate();
            return text;
        }
    }
}
