#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Geometry;
using TeltaTro.Styles;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information after a mouse-related feature has finished handling an event.
    /// </summary>
    public class FeatureAddedEventArgs : ToolUsedEventArgs
    {
        private FeatureGeometry _feature;
        private CompositeStyle _compositestyle;

        /// <summary>
        /// The tool status is always End, because this event is raised only after the feature has
        /// been added.
        /// </summary>
        internal FeatureAddedEventArgs(string toolName, MouseButtons buttonTool,
            DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey,
            FeatureGeometry feature, CompositeStyle compositestyle)
            : base(toolName, buttonTool, Tools.ToolStatus.End, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            _feature = feature;
            _compositestyle = compositestyle;
        }

        /// <summary>
        /// The object's geometry.
        /// </summary>
        public FeatureGeometry Feature { get { return _feature; } }
        /// <summary>
        /// The object's <see cref="Styles.CompositeStyle"/>.
        /// </summary>
        public CompositeStyle CompositeStyle { get { return _compositestyle; } }
        /// <summary>
        /// A string representation of FeatureAddedEventArgs.
        /// </summary>
        /// <returns>A string representation of FeatureAddedEventArgs.</returns>
        public override string ToString()
        {
            // Assumes a geometry was supplied. A null feature makes this call throw.
            return _feature.ToString() + " " + base.ToString();
        }
    }
}
