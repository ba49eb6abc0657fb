#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Engine;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information after a mouse-related feature has finished handling an event.
    /// </summary>
    public class FeatureSelectedEventArgs : ToolUsedEventArgs
    {
        private TeltaTro.Engine.Selection _selection;
        private SelectionMode _selectionMode;

        internal FeatureSelectedEventArgs(string toolName, MouseButtons buttonTool,
            TeltaTro.Geometry.DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey,
            TeltaTro.Engine.Selection selection, SelectionMode selectionMode)
            : base(toolName, buttonTool, Tools.ToolStatus.End, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            _selection = selection;
            _selectionMode = selectionMode;
        }

        /// <summary>
        /// The resulting <see cref="Engine.Selection"/> after the select tool has completed processing.
        /// </summary>
        public TeltaTro.Engine.Selection Selection { get { return _selection; } }
        /// <summary>
        /// The <see cref="SelectionMode"/> used to modify the <see cref="Engine.Selection"/>.
        /// </summary>
        public SelectionMode SelectionMode { get { return _selectionMode; } }
        /// <summary>
        /// A string representation of FeatureSelectedEventArgs.
        /// </summary>
        /// <returns>A string representation of FeatureSelectedEventArgs.</returns>
        public override string ToString()
        {
            // Assumes a selection was supplied. A null selection makes this call throw.
            return _selection.ToString() + " " + _selectionMode.ToString() + " " + base.ToString();
        }
    }
}
