#region Namespaces

using System;
using System.Windows.Forms;

#endregion

namespace TeltaTro.Tools
{
	/// <summary>
	/// Event information after a tool has handled an event.
	/// </summary>
	public class ToolActivatedEventArgs : EventArgs
	{
		private string _toolName;
		private MouseButtons _buttonTool;
		/// <summary>
		/// Internal, so only this assembly creates these. The event can no longer be cancelled,
		/// since it is raised after the tool has acted.
		/// </summary>
		internal ToolActivatedEventArgs(string toolName, MouseButtons buttonTool)
		{
			_toolName = toolName;
			_buttonTool = buttonTool;
		}
		/// <summary>
		/// Name of the tool which has just handled an event.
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
