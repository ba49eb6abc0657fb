#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Geometry;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information after a tool has handled an event.
    /// </summary>
    public class ToolUsedEventArgs : EventArgs
    {
        private string _toolName;
        private MouseButtons _buttonTool;
        private ToolStatus _toolstatus;
        private DPoint _currentMapCoordinate;
        private PointF _currentClientCoordinate;
        /// <summary>
        /// When the short constructor is used, these start as empty lists, so the start coordinate
        /// properties never return null from it.
        /// </summary>
        private List<DPoint> _startMapCoordinate = new List<DPoint>();
        private List<PointF> _startClientCoordinate = new List<PointF>();
        private bool _shiftKey;
        private bool _ctrlKey;

        internal ToolUsedEventArgs(string toolName, MouseButtons buttonTool, ToolStatus toolstatus, DPoint currentMapCoordinate,
            PointF currentClientCoordinate, List<DPoint> startMapCoordinate, List<PointF> startClientCoordinate, bool shiftKey, bool ctrlKey)
        {
            _toolName = toolName;
            _buttonTool = buttonTool;
            _toolstatus = toolstatus;
            _currentMapCoordinate = currentMapCoordinate;
            _currentClientCoordinate = currentClientCoordinate;            
            // The caller's lists are stored, not copied, so later changes by either side are
            // visible to both.
            _startClientCoordinate = startClientCoordinate;
            _startMapCoordinate = startMapCoordinate;
            _shiftKey = shiftKey;
            _ctrlKey = ctrlKey;
        }
        /// <summary>
        /// Used by single-position events. The start coordinate lists stay empty.
        /// </summary>
        internal ToolUsedEventArgs(string toolName, MouseButtons buttonTool, ToolStatus toolstatus, DPoint currentMapCoordinate,
            PointF currentClientCoordinate, bool shiftKey, bool ctrlKey)
        {
            _toolName = toolName;
            _buttonTool = buttonTool;
            _toolstatus = toolstatus;
            _currentMapCoordinate = currentMapCoordinate;
            _currentClientCoordinate = currentClientCoordinate;            
            _shiftKey = shiftKey;
            _ctrlKey = ctrlKey;
        }
        /// <summary>
        /// Name of the tool which just completed processing an event.
        /// </summary>
        public virtual string ToolName
        {
            get { return _toolName; }
        }
        /// <summary>
        /// The <see cref="MouseButtons"/> to which the tool is assigned.
        /// </summary>
        public virtual MouseButtons ButtonTool
        {
            get { return _buttonTool; }
        }
        /// <summary>
        /// The ToolStatus structure of the tool.
        /// </summary>
        public virtual ToolStatus ToolStatus
        {
            get { return _toolstatus; }
        }
        /// <summary>
        ///  The x and y coordinates of the current mouse position in the map coordinate system.
        /// </summary>
        public virtual DPoint MapCoordinate
        {
            get { return _currentMapCoordinate; }
        }
        /// <summary>
        /// The x and y coordinates of the current mouse position in the client area coordinate system.
        /// </summary>
        public virtual PointF ClientCoordinate
        {
            get { return _currentClientCoordinate; }
        }

        /// <summary>
        /// The x and y coordinates of the start position in the map coordinate system.
        /// </summary>
        public virtual List<DPoint> StartMapCoordinate
        {
            get
            {
                // Returns the stored list itself, so a handler that modifies it changes the data
                // the tool sees.
                return _startMapCoordinate;
            }
        }
        /// <summary>
        /// The x and y coordinates of the start position in the client area coordinate system.
        /// </summary>
        public virtual List<PointF> StartClientCoordinate
        {
            get
            {
                return _startClientCoordinate;
            }
        }
        /// <summary>
        /// True if the SHIFT key is down.
        /// </summary>
        public virtual bool ShiftKey { get { return _shiftKey; } }

        /// <summary>
        /// True if the CTRL key is down.
        /// </summary>
        public virtual bool CtrlKey { get { return _ctrlKey; } }

        /// <summary>
        /// A string representation of ToolUsedEventArgs.
        /// </summary>
        /// <returns>A string representation of ToolUsedEventArgs.</returns>
        public override string ToString()
        {
            // The format matches ToolEndingEventArgs, with the tool status inserted after the
            // button.
            return ToolName + " " + _buttonTool.ToString() + " " + _toolstatus.ToString()
                + " (" + _currentMapCoordinate.x.ToString() + ", " + _currentMapCoordinate.y.ToString() + ") "
                + _currentClientCoordinate.ToString() + (_shiftKey ? " Shift" : "") + (_ctrlKey ? " Ctrl" : "");

        }
    }
}
