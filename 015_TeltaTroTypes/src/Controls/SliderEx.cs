/*
 * Extends the WPF Slider so the automatic value tooltip shown while dragging gets its text from an
 * optional formatter. On drag start and on each drag step, the base handling runs first. Then the
 * Slider's private _autoToolTip field, read through reflection and cached once found, has its
 * content replaced with the formatted Value.
 */
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace TeltaTro.Types.Controls
{
    public class SliderEx: Slider
    {
        private System.Windows.Controls.ToolTip _autoToolTip;
        public ISliderToolTipFormatter ToolTipFormatter { get; set; }

        protected override void OnThumbDragDelta(DragDeltaEventArgs e)
        {
            base.OnThumbDragDelta(e);
            FormatAutoToolTipContent();
        }

        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            base.OnThumbDragStarted(e);
            FormatAutoToolTipContent();
        }

        private void FormatAutoToolTipContent()
        {
            // Without a formatter or a found tooltip, the Slider's default tooltip text is left
            // unchanged.
            if (ToolTipFormatter != null && AutoToolTip != null)
            {
                AutoToolTip.Content = ToolTipFormatter.GetFormattedToolTip(this.Value, true);
            }
        }
        private System.Windows.Controls.ToolTip AutoToolTip
        {
            get
            {
                if (_autoToolTip == null)
                {
                    FieldInfo fi = typeof(Slider).GetField("_autoToolTip", BindingFlags.Instance | BindingFlags.NonPublic);
                    _autoToolTip = fi.GetValue(this) as System.Windows.Controls.ToolTip;
                }
                return _autoToolTip;

            }
        }
    }
}
