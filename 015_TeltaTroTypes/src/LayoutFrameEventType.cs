/*
 * Layout frame event kinds with explicit values that jump from 5 to 13 and 15.
 */
namespace TeltaTro.Types
{
  public enum LayoutFrameEventType
  {
    FrameChanged = 0,
    FrameAdded = 1,
    FrameRemoved = 2,
    FrameActivated = 3,
    FrameDeactivated = 4,
    TextFrameFontChanged = 5,
    FrameContentRemoved = 13,
    FrameContentRemoving = 15
  }
}
