/*
 * Map draw event kinds: started, ended or cancelled, numbered 0 to 2.
 */
namespace TeltaTro.Types
{
  public enum MapDrawEventType
  {
    DrawStarted = 0,
    DrawEnded = 1,
    DrawCancelled = 2
  }
}
