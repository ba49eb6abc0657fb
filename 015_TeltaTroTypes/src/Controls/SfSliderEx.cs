/*
 * Extends a Syncfusion range slider by reading the base class's private horizontal thumb, tooltip
 * and track fields through reflection, then restyling and wiring those parts once the template is
 * applied. OnApplyTemplate assigns shared styles from ControlStyleRef. It keeps the end-thumb
 * tooltip's offset and text current when the tooltip opens and while the end thumb is dragged. It
 * also lets the active track hold the mouse capture between button down and button up. Dispose
 * unhooks the handlers and clears the cached parts.
 */
using Syncfusion.Windows.Controls.Input;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
namespace TeltaTro.Types.Controls
{
    public class SfSliderEx : Syncfusion.Windows.Controls.Input.SfRangeSlider
    {
        /// <summary>
        /// Caches for the four reflected parts. Each stays null until its property's lookup yields
        /// an object of the expected type, so a failed lookup is retried on every access.
        /// </summary>
        private System.Windows.Controls.ToolTip _rangeEndThumbToolTip;
        private Thumb _rangeEndThumb;
        private Thumb _rangeStartThumb;
        private Rectangle _activeTrack;
        /// <summary>
        /// Optional source of tooltip text; when null, the end-thumb tooltip keeps whatever content
        /// it already has.
        /// </summary>
        public ISliderToolTipFormatter ToolTipFormatter { get; set; }   

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each part lookup below may return null, and a null part simply skips its setup.
            if (RangeStartThumb != null)
            {
                RangeStartThumb.Style = ControlStyleRef._startThumbSliderStyle ;
            }
            if (RangeEndThumb != null)
            {
                RangeEndThumb.Style = ControlStyleRef._endThumbSliderStyle;
                // Removing before adding keeps one handler per thumb when the template is applied
                // more than once.
                RangeEndThumb.DragDelta -= RangeEndThumb_DragDelta;
                RangeEndThumb.DragDelta += RangeEndThumb_DragDelta;

                if (RangeEndThumbToolTip != null)
                {
                    RangeEndThumbToolTip.Opened += RangeEndThumbToolTip_Opened;
                    // A null shared style leaves the tooltip's current style in place instead of
                    // clearing it.
                    if (ControlStyleRef._topSliderToolTipStyle != null)
                        RangeEndThumbToolTip.Style = ControlStyleRef._topSliderToolTipStyle;
                }
            }
            if (ActiveTrack != null)
            {
                // Same remove-then-add pattern, so repeated template application does not stack
                // track handlers.
                ActiveTrack.MouseLeftButtonDown -= ActiveTrack_MouseLeftButtonDown;
                ActiveTrack.MouseLeftButtonDown += ActiveTrack_MouseLeftButtonDown;

                ActiveTrack.MouseLeftButtonUp -= ActiveTrack_MouseLeftButtonUp;
                ActiveTrack.MouseLeftButtonUp += ActiveTrack_MouseLeftButtonUp;
            }


        }

        private void ActiveTrack_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releases only a capture the track holds; a button-up without a prior capture does
            // nothing.
            if (ActiveTrack.IsMouseCaptured)
            {
                ActiveTrack.ReleaseMouseCapture();
            }
        }

        private void ActiveTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            

            // Captures only when both thumbs were found and neither is being dragged. If either
            // thumb lookup failed, the track never captures. The capture routes mouse input to the
            // track until the button-up handler releases it.
            if (!ActiveTrack.IsMouseCaptured && RangeEndThumb!=null && !RangeEndThumb.IsDragging && RangeStartThumb!=null && !RangeStartThumb.IsDragging)
            {
                ActiveTrack.CaptureMouse();                
            }
        }

        private void RangeEndThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Reuses the Opened handler, which ignores its arguments, so the tooltip text follows
            // RangeEnd on every drag step and not only when the tooltip first opens.
            RangeEndThumbToolTip_Opened(null, null);
        }
        private void RangeEndThumbToolTip_Opened(object sender, RoutedEventArgs e)
        {

            if (RangeEndThumbToolTip != null)
            {
                // A negative offset lifts the tooltip 60 device-independent units above its
                // default placement, and this is reapplied on every call.
                RangeEndThumbToolTip.VerticalOffset = -60;
                if (ToolTipFormatter != null)
                {

                    string f = ToolTipFormatter.GetFormattedToolTip(this.RangeEnd, false);
                    // A null or blank formatted string leaves the previous content shown.
                    if (!string.IsNullOrWhiteSpace(f))
                        RangeEndThumbToolTip.Content = f;
                }
            }
        }

        private System.Windows.Controls.ToolTip RangeEndThumbToolTip
        {
            get
            {
                if (_rangeEndThumbToolTip == null)
                {
                    // Reads a non-public instance field declared on SfRangeSlider by name. If no
                    // such field exists, or its value is not a ToolTip, the property returns null.
                    FieldInfo fi = typeof(Syncfusion.Windows.Controls.Input.SfRangeSlider).GetField("horizontalRangeEndThumbToolTip", BindingFlags.Instance | BindingFlags.NonPublic);
                    _rangeEndThumbToolTip = fi?.GetValue(this) as ToolTip;                    
                }

                return _rangeEndThumbToolTip;

            }
        }
        internal Thumb RangeEndThumb
        {
            get
            {
                if (_rangeEndThumb == null)
                {
                    FieldInfo fi = typeof(Syncfusion.Windows.Controls.Input.SfRangeSlider).GetField("horizontalRangeEndThumb", BindingFlags.Instance | BindingFlags.NonPublic);
                    _rangeEndThumb = fi?.GetValue(this) as Thumb;
                }
                return _rangeEndThumb;
            }
        }

        internal Thumb RangeStartThumb
        {
            get
            {
                if (_rangeStartThumb == null)
                {
                    FieldInfo fi = typeof(Syncfusion.Windows.Controls.Input.SfRangeSlider).GetField("horizontalRangeStartThumb", BindingFlags.Instance | BindingFlags.NonPublic);
                    _rangeStartThumb = fi?.GetValue(this) as Thumb;
                }
                return _rangeStartThumb;
            }
        }

        internal Rectangle ActiveTrack
        {
            get
            {
                if (_activeTrack == null)
                {
                    // The active track is the base class's horizontal decrease rectangle.
                    FieldInfo fi = typeof(Syncfusion.Windows.Controls.Input.SfRangeSlider).GetField("horizontalDecreaseRect", BindingFlags.Instance | BindingFlags.NonPublic);
                    _activeTrack = fi?.GetValue(this) as Rectangle;
                }

                return _activeTrack;
            }
        }

        #region IDisposable Support
        private bool _disposed = false; // To detect redundant calls

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            try
            {
                // Handlers are unhooked only on the disposing path. The getters used here run a
                // fresh reflection lookup if a cache is still null.
                if (disposing)
                {
                    if (RangeEndThumb != null)
                    {
                        RangeEndThumb.DragDelta -= RangeEndThumb_DragDelta;
                    }
                    if (RangeEndThumbToolTip != null)
                    {
                        RangeEndThumbToolTip.Opened -= RangeEndThumbToolTip_Opened;
                    }
                    if(ActiveTrack != null)
                    {
                        ActiveTrack.MouseLeftButtonDown -= ActiveTrack_MouseLeftButtonDown;
                        ActiveTrack.MouseLeftButtonUp -= ActiveTrack_MouseLeftButtonUp;
                    }
                }
                // Caches are cleared on both paths, so this object no longer references the parts
                // after disposal.
                _rangeEndThumb = null;
                _rangeEndThumbToolTip = null;
                _rangeStartThumb = null;
                _activeTrack = null;
            }
            finally
            {
                // Marks disposal and runs the base Dispose even if unhooking throws; later calls
                // return at once.
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
