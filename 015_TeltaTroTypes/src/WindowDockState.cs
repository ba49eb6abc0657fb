/*
 * Window dock states with implicit values 0 to 4 in declared order.
 */
namespace TeltaTro.Types
{
  public enum WindowDockState
  {
		Dock,
    Float,
		Hidden,
    AutoHidden,
    Document
  }
}
