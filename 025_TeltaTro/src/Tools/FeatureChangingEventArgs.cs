#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Geometry;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information before the Feature Change Tool has finished handling an event.
    /// </summary>
    public class FeatureChangingEventArgs : ToolEndingEventArgs
    {
        private FeatureChangeMode _featureChangeMode;

        /// <summary>
        /// Only the change mode is added. The position and modifier key data come from the base.
        /// </summary>
        internal FeatureChangingEventArgs(string toolName, MouseButtons buttonTool
            , DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey
            , FeatureChangeMode featureChangeMode)
            : base(toolName, buttonTool, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            _featureChangeMode = featureChangeMode;
        }
        /// <summary>
        /// The <see cref="FeatureChangeMode"/> that is being changed.
        /// </summary>
        public FeatureChangeMode FeatureChangeMode { get { return _featureChangeMode; } }
        /// <summary>
        /// A string representation of FeatureChangingEventArgs.
        /// </summary>
        /// <returns>A string representation of FeatureChangingEventArgs.</returns>
        public override string ToString()
        {
            // The mode is shown first, followed by the base tool details.
            return _featureChangeMode.ToString() + " " + base.ToString();
        }
    }
}
