using System;


namespace TeltaTro.Types
{
    /// <summary>
    /// These events are shared with IApplicationEvents; WindowChanged and FrontWindowChanged pass
    /// an IWindowInfo directly rather than an EventArgs subclass.
    /// </summary>
    public interface IEventsCommon
    {
        /// <summary>
        /// Occurs when the window has changed.
        /// </summary>
        event EventHandler<IWindowInfo> WindowChanged;

        /// <summary>
        /// Occurs when the active window has changed.
        /// </summary>
        event EventHandler<IWindowInfo> FrontWindowChanged;

        /// <summary>
        /// Occurs when the selection has changed.
        /// </summary>
        event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when the layer selection has changed.
        /// </summary>
        event EventHandler<LayerSelectionEventArgs> LayerSelectionChanged;

        /// <summary>
        /// Occurs when a table is opened.
        /// </summary>
        event EventHandler<TableEventArgs> TableOpened;

        /// <summary>
        /// Occurs when a table is closed.
        /// </summary>
        event EventHandler<TableEventArgs> TableClosed;

        /// <summary>
        /// Occurs when a Table's Mappable property is set to NotMappable during or before the table is opened.
        /// </summary>
        event EventHandler<TableMappableChangedArg> TableMappableChanged;

        /// <summary>
        /// Occurs when a layer data has changed.
        /// </summary>
        event EventHandler<LayerEventArgs> LayerUpdated;

        /// <summary>
        /// Occurs when the status field text changed.
        /// </summary>
        event EventHandler<StatusFieldTextEventArgs> StatusFieldTextChanged;

        /// <summary>
        /// Occurs when mouse has moved.<see cref="MouseMoveEventArgs"/>.
        /// </summary>
        event EventHandler<MouseMoveEventArgs> MapWindowMouseMove;

        /// <summary>
        /// Occurs when a mouse button is released over the map.
        /// </summary>
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseUp;

        /// <summary>
        /// Occurs when a mouse button is pressed over the map.
        /// </summary>
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDown;

        /// <summary>
        /// Occurs when double clicked on map window.
        /// </summary>
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDoubleClick;

        /// <summary>
        /// The handler receives a NotificationObject directly as its argument.
        /// </summary>
        event EventHandler<NotificationObject> TaskCompleted;

        /// <summary>
        /// Occurs when the command function close all has been executed.
        /// </summary>
        event EventHandler<EventArgs> CloseAllExecuted;

        /// <summary>
        /// Occurs when the layout frame id and/or bounds change.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameChanged;

        #region Layout Events

        /// <summary>
        /// This event is triggered when a the layout text frame font changed.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutTextFrameFontChanged;

        /// <summary>
        /// This event is triggered when a frame is resized relative to its initial bounds.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameResized;

        /// <summary>
        /// This event is triggered when a frame is moved relative to its initial position.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMoved;

        /// <summary>
        /// This event is triggered when a mouse button is pushed while the mouse cursor is inside a frame.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDown;

        /// <summary>
        /// This event is triggered when a mouse button is released inside a frame.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseUp;

        /// <summary>
        /// This event is triggered when a key is depressed while a frame is on top.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyDown;

        /// <summary>
        /// This event is triggered when the user "double-clicks" (rapidly presses and releases) a mouse button inside a frame.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDoubleClicked;

        /// <summary>
        /// This event is triggered when a key is released while a frame is on top.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyUp;

        /// <summary>
        /// This event is triggered when the zoom level of a layout frame changes.
        /// </summary>
        event EventHandler<LayoutChangedEventArgs> LayoutZoomChanged;

        /// <summary>
        /// This event is triggered when the currently active layout frame is changed.
        /// </summary>
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameActivated;

        /// <summary>
        /// fires when an object, inside the layout window has been selected
        /// </summary>
        event EventHandler<IWindowInfo> LayoutSelectionChanged;
        #endregion

        ///<summary>Event fires when TeltaTro has been requested to open workspaces as a result of the command line or a workspace dropped
        /// </summary>
        event EventHandler<WorkSpaceEventArgs> WorkspacesOpened;

        /// <summary>
        /// Fires whenever the map is drawn/redrawn.
        /// </summary>
        event EventHandler<MapDrawEventArgs> MapDraw;

        /// <summary>
        /// Fires whenever a table is renamed.
        /// </summary>
        event EventHandler<TableRenameEventArgs> TableRenamed;

        /// <summary>
        /// Fires whenever the current tool is changed.
        /// </summary>
        event EventHandler<CurrentToolChangedEventArgs> CurrentToolChanged;

        /// <summary>
        /// Fires whenever the Python Programs are changed.
        /// </summary>
        event EventHandler<ProgramsChangedEventArgs> ProgramsChanged;

        /// <summary>
        /// Fires when a map is added to Maps
        /// </summary>
        event EventHandler<TeltaTro.Types.Data.IMap> MapOpened;

        /// <summary>
        /// Fires when a time settings has been changed, changes to current time or changes to the time chart.
        /// </summary>
        event EventHandler<MapTimeSettingsEventArgs> MapTimeSettingsChanged;
    }
   
}
