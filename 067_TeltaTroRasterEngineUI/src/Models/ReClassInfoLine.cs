/*
 * One plain reclassification mapping from an old value and label to a new value, label and color,
 * with an option to set the result to null.
 */
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class ReClassInfoLine
    {
        public string OldLabel { get; set; }
        public uint OldValue { get; set; }
        public string NewLabel { get; set; }
        public uint NewValue { get; set; }
        public Color NewColor { get; set; }
        public bool SetNull { get; set; }
        /// <summary>
        /// The defaults are null labels, zero values, opaque white and no nulling.
        /// </summary>
        public ReClassInfoLine()
        {
            OldLabel = null;
            OldValue = 0;
            NewLabel = null;
            NewValue = 0;
            NewColor = Color.FromArgb(255, 255, 255, 255);
            SetNull = false;
        }
    }
}
