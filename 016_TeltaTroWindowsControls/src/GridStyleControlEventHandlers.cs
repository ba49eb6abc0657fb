/*
 * Delegate signatures for control error events and add/remove button click events.
 */
using TeltaTro.Engine;

namespace TeltaTro.Windows.Controls
{
	public delegate void ControlErrorEventHandler(object sender, ControlErrorEventArgs e);
	public delegate void AddRemoveButtonClickedEventHandler(object sender, AddRemoveEventArgs e);
}
