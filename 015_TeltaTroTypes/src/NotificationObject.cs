using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TeltaTro.Types
{
    /// <summary>
    /// A notification that an add-in or the host shows (ITeltaTroPro.ShowNotification,
    /// INotifications.AddNotification). It crosses application domains by value.
    /// </summary>
    [Serializable]
    public class NotificationObject : INotification
    {
        private bool _unread = true;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Guid { get; set; } = System.Guid.NewGuid().ToString();

        public NotificationType Type { get; set; }

        public string Owner { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public Point NotificationLocation { get; set; }

        public string RichTextMessage { get; set; }

        public int TimeToShow { get; set; }

        public string Image { get; set; }

        public bool Unread
        {
            get => _unread;
            set
            {
                if (_unread != value)
                {
                    _unread = value;
                    OnPropertyChanged();
                }
            }
        }

        public DateTime NotificationTime { get; set; } = DateTime.Now;

        public string CommandUri { get; set; }

        public string CommandDescription { get; set; }

        public bool AddToList { get; set; }

        public void Dispose()
        {
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
