#region Namespaces

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information when a tool is about to handle an event.
    /// </summary>
    public class ToolActivatingEventArgs : CancelEventArgs
    {
        private string _toolName;
        private MouseButtons _buttonTool;

        /// <summary>
        /// Internal, so only this assembly raises the event. Setting Cancel, inherited from
        /// CancelEventArgs, lets a handler ask for the tool not to run.
        /// </summary>
        internal ToolActivatingEventArgs(string toolName, MouseButtons buttonTool)
        {
            _toolName = toolName;
            _buttonTool = buttonTool;
        }
        /// <summary>
        /// Name of the tool which is about to handle an event.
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
    }
}
