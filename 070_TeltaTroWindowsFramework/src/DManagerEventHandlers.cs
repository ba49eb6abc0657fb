/*
 * Delegate types for dock-state change notices and accept-or-cancel dismissal callbacks.
 */
namespace TeltaTro.Windows.Framework {
	public delegate void DockStateChangedEventHandler(object sender, DockStateChangedEventArgs e);
	public delegate void DismissHandler(bool accept);

}
