using System.Linq;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents the levels of severity that messages can have.
  /// </summary>
  [MapBasicExclude]
  public enum MessageSeverity
  {
    /// <summary>
    /// Messages that don't require user any intervention or attention and for diagnostics purpose only.
    /// Does not stop task processing.
    /// </summary>
    Informational,
    /// <summary>
    /// Messages that alert users of issues that may result in some errers in the task.
    /// Does not stop task processing.
    /// </summary>
    Warning,
    /// <summary>
    /// Messages that indicate issues that results in and stops the task from processing.
    /// Require user intervention.
    /// </summary>
    Error,
  }
}
