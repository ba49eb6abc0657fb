using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TeltaTro.Types
{
    /// <summary>
    /// Event args for the most recently used file list
    /// </summary>
    public class MruListEventArgs : EventArgs
    {
        /// <summary>
        /// A list of Recent Items and their corresponding file paths (if applicable) and type.
        /// </summary>
        public List<KeyValuePair<string, KeyValuePair<string, FileType>>> Items { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="items">The MRU list</param>
        public MruListEventArgs(List<KeyValuePair<string, KeyValuePair<string, FileType>>> items)
        {
            // The list is stored by reference, not copied, and may be null. Each item maps a
            // display name to a path and FileType pair. Unlike most args here, this class is not
            // [Serializable].
            Items = items;
        }
    }

    /// <summary>
    /// Event args for the list of connection strings
    /// </summary>
    public class ConnectionListEventArgs : EventArgs
    {
        /// <summary>
        /// A list of connection strings
        /// </summary>
        public List<string> Connections { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connections">List of connections</param>
        public ConnectionListEventArgs(List<string> connections)
        {
            // Stored by reference, with no null check. This class is not [Serializable] either.
            Connections = connections;
        }
    }

    /// <summary>
    /// Event args for the app quit event
    /// </summary>
    public class ApplicationQuitEventArgs : EventArgs
    {
        /// <summary>
        /// If true, you will be asked to save work before quitting
        /// </summary>
        public bool Interactive
        {
            // Settable, so a handler can change whether the user is asked to save before quitting.
            get;
            set;
        }

        /// <summary>
        /// Constructs a Application Quit Event Args
        /// </summary>
        /// <param name="interactive">If true, you will be asked to save work before quitting</param>
        public ApplicationQuitEventArgs(bool interactive)
        {
            Interactive = interactive;
        }
    }

    /// <summary>
    /// Event args for weather or not to ignore workspace saved events
    /// </summary>
    [Serializable]
    public class WorkSpaceEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a Workspace Event Args with the path that was saved or opened.
        /// </summary>
        /// <param name="path">The path that was opened or saved</param>
        public WorkSpaceEventArgs(string path)
        {
            // With this overload AutoLoad stays false.
            this.Path = path;
        }

        /// <summary>
        /// Constructs a Workspace Event Args with the path that was saved or opened.
        /// </summary>
        /// <param name="path">The path that was opened or saved</param>
        /// <param name="bAutoLoad">Autoload for the workspace</param>
        public WorkSpaceEventArgs(string path, bool bAutoLoad)
        {
            this.Path = path;
            this.AutoLoad = bAutoLoad;
        }

        /// <summary>
        /// The Path for the workspace event
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// AutoLoad
        /// </summary>
        public bool AutoLoad { get; private set; }
    }

    /// <summary>
    /// Specfies how to treat this workspace
    /// </summary>
    [Serializable]
    public class WorkSpaceOpeningTypeEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a Workspace Event Args with the handling for multiple saved workspaces
        /// </summary>
        /// <param name="multiplesAsUntitled"></param>
        /// <param name="startup"></param>
        public WorkSpaceOpeningTypeEventArgs(bool multiplesAsUntitled, bool startup)
        {
            // Both flags are fixed at construction, because the setters are private.
            this.MultiplesAsUntitled = multiplesAsUntitled;
            this.Startup = startup;
        }


        /// <summary>
        /// Indicates if unsaved workspaces should be opened as untitled workspaces
        /// </summary>
        public bool MultiplesAsUntitled { get; private set; }
        /// <summary>
        /// Ignore the directory as the workspace start up directory
        /// </summary>
        public bool Startup { get; private set; }
    }
        
    /// <summary>
    /// Specifies whether dirty flags should be ignored or not
    /// </summary>
    [Serializable]
    public class WorkSpaceDirtyHandlingEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a Workspace Dirty Event Args with a dirty ignore flag
        /// </summary>
        /// <param name="ignore">The dirty ignore flag: True to ignore dirty flags, False otherwise</param>
        public WorkSpaceDirtyHandlingEventArgs(bool ignore)
        {
            // Read-only after construction. True means dirty flags are ignored.
            IgnoreEvents = ignore;
        }

        /// <summary>
        /// Gets whether dirty flags should be ignored
        /// </summary>
        public bool IgnoreEvents { get; private set; }
    }

    /// <summary>
    /// Workspace location changed event args
    /// </summary>
    [Serializable]
    public class WorkSpaceLocationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Workspace location changed event args
        /// </summary>
        /// <param name="path">The full path of the workspace</param>
        public WorkSpaceLocationChangedEventArgs(string path)
        {
            // The path is not validated and may be null.
            this.Path = path;
        }

        /// <summary>
        /// The full path of the workspace
        /// </summary>
        public string Path { get; private set; }
    }

    /// <summary>
    /// Represents the preview event args for opening a workspace
    /// </summary>
    [Serializable]
    public class PreviewWorkSpaceOpenEventArgs : EventArgs
    {
        /// <summary>
        /// Instantiates a new instance of the preview workspace open event
        /// </summary>
        /// <param name="path">The path to the workspace to open</param>
        public PreviewWorkSpaceOpenEventArgs(string path)
        {
            // Cancelled starts false and is the only settable member. A handler sets it to true to
            // stop the open, and the raiser reads it once the handlers have run.
            this.Path = path;
            this.Cancelled = false;
        }

        /// <summary>
        /// The path to the workspace to open
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Whether to prevent opening the workspace or not
        /// </summary>
        public bool Cancelled { get; set; }
    }

    /// <summary>
    /// Represents the event args for a Sense License (LiAPI) event.
    /// </summary>
    [Serializable]
    public class LiApiCredentialsEventArgs : EventArgs
    {
        /// <summary>
        /// The type of Sense license event - Login or Logout
        /// </summary>
        public enum LiApiEventType
        {
            /// <summary>
            /// Login of Sense license
            /// </summary>
            Login,
            /// <summary>
            /// Logout of Sense license
            /// </summary>
            Logout
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="email">The email of the sense user</param>
        /// <param name="eventType">The type of event - Login or Logout</param>
        public LiApiCredentialsEventArgs(string email, LiApiEventType eventType)
        {
            // Neither argument is validated, and the email may be null. Both properties are
            // get-only, so the args are immutable after construction.
            Email = email;
            EventType = eventType;
        }

        /// <summary>
        /// The email for the Sense license
        /// </summary>
        public string Email { get; }

        /// <summary>
        /// The event type - Login or Logout
        /// </summary>
        public LiApiEventType EventType { get; }
    }

    /// <summary>
    /// Task event args
    /// </summary>
    public class TaskEventArgs : EventArgs
    {
        /// <summary>
        /// Task title
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// Task message
        /// </summary>
        public string Message { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="title">Task title</param>
        /// <param name="message">Task message</param>
        public TaskEventArgs(string title, string message)
        {
            // Not [Serializable], unlike the workspace and status-bar args.
            Title = title;
            Message = message;
        }
    }

    /// <summary>
    /// Represents the event argument for display text in a particular field of the status bar.
    /// </summary>
    [Serializable]
    public class StatusFieldTextEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StatusFieldText event.
        /// </summary>
        /// <param name="nField">Field number to configure.</param>
        /// <param name="text">Text to display.</param>
        public StatusFieldTextEventArgs(StatusFields nField, string text)
        {
            // There is no range check, so a value cast to StatusFields outside its defined members
            // passes through unchanged.
            Field = nField;
            StatusFieldText = text;
        }

        /// <summary>
        /// Gets the status field to configure the text for.
        /// </summary>
        public StatusFields Field { get; private set; }

        /// <summary>
        /// Gets the text to display in the status field
        /// </summary>
        public string StatusFieldText { get; private set; }
    }

    /// <summary>
    /// Represents the event argument for status field visibility on a status bar.
    /// </summary>
    [Serializable]
    public class StatusFieldVisibilityEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StatusFieldVisibility event.
        /// </summary>
        /// <param name="nField">Field number to configure.</param>
        /// <param name="bShow">true to show; false to hide.</param>
        public StatusFieldVisibilityEventArgs(StatusFields nField, bool bShow)
        {
            Field = nField;
            // True shows the field and false hides it. The value is fixed at construction.
            Show = bShow;
        }

        /// <summary>
        /// Status field to configure the visibility for.
        /// </summary>
        public StatusFields Field { get; private set; }

        /// <summary>
        /// Indicates whether the status field to configure is to be shown or not.
        /// </summary>
        public bool Show { get; private set; }
    }

    /// <summary>
    /// Represents the event argument for configuring the status bar.
    /// </summary>
    [Serializable]
    public class StatusFieldConfigureEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes an instance of the StatusFieldConfigure event.
        /// </summary>
        /// <param name="info">Indicates the current active window.</param>
        /// <param name="type">Indicates the current active window type.</param>
        public StatusFieldConfigureEventArgs(IWindowInfo info, WindowType type)
        {
            // Serializing these args only succeeds if the IWindowInfo instance is itself
            // serializable. Info may be null.
            WinInfo = info;
            WinType = type;
        }

        /// <summary>
        /// Gets the active window's window information.
        /// </summary>
        public IWindowInfo WinInfo { get; private set; }

        /// <summary>
        /// Gets the current active wndow to configure the status bar for.
        /// </summary>
        public WindowType WinType { get; private set; }
    }
}
