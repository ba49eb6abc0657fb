#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Engine;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information before a mouse-related feature has finished handling an event.
    /// </summary>
    public class FeatureSelectingEventArgs : ToolEndingEventArgs
    {
        /// <summary>
        /// Read-only reference: a handler can change the contents of the selection but cannot
        /// replace it with another object.
        /// </summary>
        private Selection _selection;
        private SelectionMode _selectionMode;

        internal FeatureSelectingEventArgs(string toolName, MouseButtons buttonTool,
            Geometry.DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey,
            Selection selection, SelectionMode selectionMode)
            : base(toolName, buttonTool, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            _selection = selection;
            _selectionMode = selectionMode;
        }

        /// <summary>
        /// The <see cref="Engine.Selection"/> to be modified.
        /// </summary>
        public Selection Selection { get { return _selection; } }
        /// <summary>
        /// The <see cref="SelectionMode"/> to be used during the selection.
        /// </summary>
        public SelectionMode SelectionMode { get { return _selectionMode; } }

        /// <summary>
        /// A string representation of FeatureSelectingEventArgs.
        /// </summary>
        /// <returns>A string representation of FeatureSelectingEventArgs.</returns>
        public override string ToString()
        {
            // Assumes a selection was supplied. A null selection makes this call throw.
            return _selection.ToString() + " " + _selectionMode.ToString() + " " + base.ToString();
        }
    }
}
