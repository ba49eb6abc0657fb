using System;
using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

using TeltaTro.Tools;
using TeltaTro.Layout.Windows;

namespace TeltaTro.Layout.Windows
{
#region RulerControl

    /// <summary>
    /// Abstract class that encapsulates common functionality for Horizontal and Vertical 
    /// Layout ruler controls
    /// </summary>
    internal abstract class RulerControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// Layout control to which ruler is registered
        /// </summary>
        protected LayoutControl _layoutControl;

        /// <summary>
        /// Resize event handler method signature
        /// </summary>
        /// <param name="sender">Layout control</param>
        /// <param name="e">Empty event arguments</param>
        public abstract void ParentResizeHandler(object sender, EventArgs e);
        /// <summary>
        /// View changed handler method signature
        /// </summary>
        /// <param name="sender">Layout document</param>
        /// <param name="e">View changed event arguments</param>
        public abstract void ViewChangedHandler(object sender, TeltaTro.Mapping.ViewChangedEventArgs e);
        /// <summary>
        /// Scrolled event handler method signature
        /// </summary>
        /// <param name="sender">Layout control</param>
        /// <param name="e">Scrolled event arguments</param>
        public abstract void LayoutScrolledHandler(object sender, LayoutScrolledEventArgs e);
        
        /// <summary>
        /// Constructor. Registers event handlers to layout control
        /// </summary>
        /// <param name="layoutControl">The LayoutControl</param>
        internal RulerControl(LayoutControl layoutControl)
        {
            // The ruler adds itself to the layout control's child controls, so the caller does not
            // place it.
            this._layoutControl = layoutControl;
            this._layoutControl.Controls.Add(this);

            // Each ruler listens to resize, view, scroll and visibility changes on the layout
            // control and its document; nothing shown here removes these handlers.
            this._layoutControl.Resize += new EventHandler(this.ParentResizeHandler);
            this._layoutControl.LayoutDoc.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(ViewChangedHandler);
            this._layoutControl.LayoutDoc.Scrolled += new LayoutScrolledEventHandler(this.LayoutScrolledHandler);
            this._layoutControl.LayoutDoc.RulerVisibilityChanged += new LayoutRulerVisibilityChangedEventHandler(LayoutRulerVisibilityChangedHandler);

            // The default cursor is set so the ruler does not show the cursor of the layout
            // control beneath it.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Event handler for Visibility Changed event
        /// </summary>
        /// <param name="sender">layout</param>
        /// <param name="e">event argunents</param>
        public void LayoutRulerVisibilityChangedHandler(object sender, LayoutRulerVisibilityChangedEventArgs e)
        {
            // Both rulers follow the document's ShowRulers flag together, since each registers
            // this same handler.
            Visible = e.ShowRulers;
        }
    }

#endregion // RulerControl

#region HorizontalRulerControl

    /// <summary>
    /// Derived class that encapsulates horizontal Layout ruler functionality
    /// </summary>
    internal class HorizontalRulerControl : RulerControl
    {
        internal HorizontalRulerControl(LayoutControl layoutControl)
            : base(layoutControl)
        {
        }

        /// <summary>
        /// The horizontal ruler spans the full width of the layout control at the top, with the
        /// document's RulerHeight as its height.
        /// </summary>
        public override void ParentResizeHandler(object sender, EventArgs e)
        {
            this.Bounds = new System.Drawing.Rectangle(0, 0, this._layoutControl.Bounds.Width,
                this._layoutControl.LayoutDoc.RulerHeight);
        }

        public override void ViewChangedHandler(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
        {
            // Drawing goes straight to the window handle, so the ruler updates at once without
            // waiting for a paint message.
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                _layoutControl.LayoutDoc.DrawHorizontalRuler(g, 0);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this._layoutControl.LayoutDoc.DrawHorizontalRuler(e.Graphics, 0);
        }

        public override void LayoutScrolledHandler(object sender, LayoutScrolledEventArgs e)
        {
            // Only horizontal scrolling moves this ruler; a purely vertical scroll leaves it
            // untouched.
            if (e.xDisplacement != 0)
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    _layoutControl.LayoutDoc.DrawHorizontalRuler(g, e.xDisplacement);
                }
            return;
        }
    }
#endregion // HorizontalRulerControl

#region VerticalRulerControl

    /// <summary>
    /// Derived class that encapsulates vertical Layout ruler functionality
    /// </summary>
    internal class VerticalRulerControl : RulerControl
    {
        internal VerticalRulerControl(LayoutControl layoutControl)
            : base(layoutControl)
        {
        }
        /// <summary>
        /// The vertical ruler runs down the full height of the layout control on the left, with the
        /// document's RulerWidth as its width.
        /// </summary>
        public override void ParentResizeHandler(object sender, EventArgs e)
        {
            this.Bounds = new System.Drawing.Rectangle(0, 0, this._layoutControl.LayoutDoc.RulerWidth , this._layoutControl.Bounds.Height);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            this._layoutControl.LayoutDoc.DrawVerticalRuler(e.Graphics, 0);
        }

        public override void ViewChangedHandler(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
        {
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                _layoutControl.LayoutDoc.DrawVerticalRuler(g, 0);
            }
        }
        
        public override void LayoutScrolledHandler(object sender, LayoutScrolledEventArgs e)
        {
            // Only vertical scrolling moves this ruler; a purely horizontal scroll leaves it
            // untouched.
            if (e.yDisplacement != 0)
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    _layoutControl.LayoutDoc.DrawVerticalRuler(g, e.yDisplacement);
                }
            return;
        }
    }
#endregion // VerticalRulerControl
}
