#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Geometry;
using TeltaTro.Styles;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information before a mouse-related feature has finished handling an event.
    /// </summary>
    public class FeatureAddingEventArgs : ToolEndingEventArgs
    {
        private FeatureGeometry _feature;        
        private bool _featureAltered;
        private CompositeStyle _compositestyle;
        private bool _styleAltered;

        internal FeatureAddingEventArgs(string toolName, MouseButtons buttonTool,
            DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey,
            FeatureGeometry feature, CompositeStyle compositestyle)
            : base(toolName, buttonTool, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            // The altered flags start false and are set only by the property setters, so passing
            // values here never counts as a change.
            _feature = feature;
            _compositestyle = compositestyle;
        }

        /// <summary>
        /// The object's geometry.
        /// </summary>
        public FeatureGeometry Feature { get { return _feature; } set { _feature = value; _featureAltered = true;} }
        /// <summary>
        /// True if the <see cref="Feature"/> has been altered.
        /// </summary>
        public bool FeatureAltered { get { return _featureAltered; } }
        /// <summary>
        /// The object's <see cref="Styles.CompositeStyle"/>.
        /// </summary>
        public CompositeStyle CompositeStyle { get { return _compositestyle; } set { _compositestyle = value; _styleAltered = true;} }
        /// <summary>
        /// True if the <see cref="CompositeStyle"/> has been altered.
        /// </summary>
        public bool StyleAltered { get { return _styleAltered; } }

        /// <summary>
        /// A string representation of FeatureAddingEventArgs.
        /// </summary>
        /// <returns>A string representation of FeatureAddingEventArgs.</returns>
        public override string ToString()
        {
            // Assumes a geometry was supplied. A null feature makes this call throw.
            return _feature.ToString() + " " + base.ToString();
        }
    }
}
