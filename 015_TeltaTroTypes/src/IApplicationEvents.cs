using System;

namespace TeltaTro.Types
{
    /// <summary>
    /// Adds application-level events to the window, selection, table and layout events inherited
    /// from IEventsCommon.
    /// </summary>
    public interface IApplicationEvents : IEventsCommon
    {
        /// <summary>
        /// Start up/Initialization of Teltatro event
        /// </summary>
        event EventHandler<EventArgs> ApplicationStarting;

        /// <summary>
        /// Occurs when the application is activaated event
        /// </summary>
        event EventHandler<EventArgs> ApplicationActivated;

        /// <summary>
        /// Closing of TeltaTro application event
        /// </summary>
        event EventHandler<EventArgs> ApplicationClosing;

        /// <summary>
        /// TeltaTro Application quit event.
        /// </summary>
        event EventHandler<ApplicationQuitEventArgs> ApplicationQuit;

        /// <summary>
        /// The visibility of the specified statusbar field changed event.
        /// </summary>
        event EventHandler<StatusFieldVisibilityEventArgs> StatusFieldVisibilityChanged;

        /// <summary>
        /// Status field text expression changed event.
        /// </summary>
        event EventHandler<StatusFieldConfigureEventArgs> ConfigureStatusField;

        /// <summary>
        /// Workspace Saved event.
        /// </summary>
        event EventHandler<WorkspaceSaveEventArgs> WorkspaceSaved;

        /// <summary>
        /// Post build in MapBasic command event.
        /// </summary>
        event EventHandler<string> PostCommand;

        /// <summary>
        /// Access to the single most recently used list event.
        /// </summary>
        event EventHandler<MruListEventArgs> MruListChanged;

        /// <summary>
        /// DB Connection event.
        /// </summary>
        event EventHandler<ConnectionListEventArgs> ConnectionListChanged;

        /// <summary>
        /// Preferences settings event.
        /// </summary>
        event EventHandler<EventArgs> PreferencesChanged;

        /// <summary>
        /// Paper unit changed event.
        /// </summary>
        event EventHandler<EventArgs> PaperUnitChanged;

        /// <summary>
        /// Mapper scale changed event.
        /// </summary>
        event EventHandler<MapperScaleChangedEventArgs> MapperScaleChanged;

        /// <summary>
        /// Workspace opening type event.
        /// </summary>
        event EventHandler<WorkSpaceOpeningTypeEventArgs> WorkspaceOpeningType;

        /// <summary>
        /// WorkSpace dirty handling event.
        /// </summary>
        event EventHandler<WorkSpaceDirtyHandlingEventArgs> WorkspaceDirtyHandling;

        /// <summary>
        /// Managed session preferences changed event.
        /// </summary>
        event EventHandler<ManagedSessionPreferencesChangedEventArgs> ManagedSessionPreferencesChanged;

        /// <summary>
        /// Workspace location changed event.
        /// </summary>
        event EventHandler<WorkSpaceLocationChangedEventArgs> WorkspaceLocationChanged;

        /// <summary>
        /// Subscription Changed Event.
        /// </summary>
        event EventHandler<EventArgs> SubscriptionChanged;
    }
}
