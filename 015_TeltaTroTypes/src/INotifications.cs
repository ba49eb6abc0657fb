using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

namespace TeltaTro.Types
{
  /// <summary>
  /// Disposable and observable through INotifyPropertyChanged. Guid is the key used by
  /// INotifications.
  /// </summary>
  [MapBasicExclude]
  public interface INotification : INotifyPropertyChanged, IDisposable
	{
    /// <summary>
    /// Gets the notification guid.
    /// </summary>
    string Guid { get; }

    /// <summary>
    /// Gets the type of the notification.
    /// </summary>
    NotificationType Type { get; }

    /// <summary>
    /// Gets the owner of the notification.
    /// </summary>
    string Owner { get; } 

    /// <summary>
    /// Gets the title.
    /// </summary>
    string Title { get; } 

    /// <summary>
    /// Gets the message.
    /// </summary>
    string Message { get; } 

    /// <summary>
    /// Gets the notification location on the screen.
    /// </summary>
    Point NotificationLocation { get; } 

    /// <summary>
    /// Gets the rich text message.
    /// </summary>
    string RichTextMessage { get; } 

    /// <summary>
    /// Gets Notification display time
    /// </summary>
    int TimeToShow { get; }

    /// <summary>
    /// Gets image name for notification.
    /// </summary>
    string Image { get; } 

    /// <summary>
    /// Gets or sets if the notification is read or not.
    /// </summary>
    bool Unread { get; set; }

    /// <summary>
    /// Gets the notification time.
    /// </summary>
    DateTime NotificationTime { get; } 

    /// <summary>
    /// Gets the command URI for the notification.
    /// </summary>
    string CommandUri { get; } 

    /// <summary>
    /// Gets the command description. Normally this is used to show the command URI as a user friendly link.
    /// </summary>
    string CommandDescription { get; }

    /// <summary>
    /// Indicates whether the notifications object is persisted in notification list.
    /// </summary>
    bool AddToList { get; }
  }

    /// <summary>
    /// Read-only list of notifications. Add and remove only through these methods, and remove by
    /// Guid, not by index.
    /// </summary>
    [MapBasicExclude]
    public interface INotifications : IReadOnlyList<INotification>
    {
        /// <summary>
        /// Adds the notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        void AddNotification(INotification notification);
        
        /// <summary>
        /// Removes the notification.
        /// </summary>
        /// <returns><c>true</c>, if notification was removed, <c>false</c> otherwise.</returns>
        /// <param name="notificationGuid">The notification identifier to delete.</param>
        bool RemoveNotification(string notificationGuid);
        
        /// <summary>
        /// Gets the notification by identifier.
        /// </summary>
        /// <returns>The notification by identifier.</returns>
        /// <param name="notificationGuid">Notification identifier.</param>
        INotification GetNotificationById(string notificationGuid);
    }
}
