namespace TeltaTro.Types
{
  /// <summary>
  /// Notification type.
  /// </summary>
  public enum NotificationType
  {
    /// <summary>
    /// The none notification.
    /// </summary>
    None,
    /// <summary>
    /// The error notification.
    /// </summary>
    Error,
    /// <summary>
    /// The warning notification.
    /// </summary>
    Warning,
    /// <summary>
    /// The notification information.
    /// </summary>
    Info,
    /// <summary>
    /// The custom notification.
    /// </summary>
    Custom,
    /// <summary>
    /// The success notification.
    /// </summary>
    Succeeded,
  }
}
