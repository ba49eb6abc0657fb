using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MiPro = TeltaTro.MelsaNex;

namespace TeltaTro.Types
{
	/// <summary>
	/// This class is used for passing information about any window in TeltaTro Pro.
	/// </summary>
	[Serializable]
    public class WindowInfoEventArgs : EventArgs
    {
    /// <summary>
    /// Constructor
    /// </summary>
    public WindowInfoEventArgs()
    {
      // The parameterless constructor leaves WinInfo null, so handlers have to allow for a missing
      // window.
      WinInfo = null;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo object</param>
    public WindowInfoEventArgs(IWindowInfo winInfo)
  	{
  		WinInfo = winInfo;
  	}
    /// <summary>
    /// Gets or sets the IWindowInfo object.
    /// </summary>
    public IWindowInfo WinInfo { get; set; }
	}

	/// <summary>
	/// This class is used for passing information about TeltaTro Pro window activation and
	/// deactivation events.
	/// </summary>
	[Serializable]
  public class WindowActivatedEventArgs : EventArgs
	{
    /// <summary>
    /// Constructor
    /// </summary>
    public WindowActivatedEventArgs()
    {
      // Both window infos stay null with this constructor.
      ActivatedWinInfo = null;
      DeactivatedWinInfo = null;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="activatedWinInfo">IWindow object</param>
    /// <param name="deactivatedWinInfo">IWindow object</param>
    public WindowActivatedEventArgs(IWindowInfo activatedWinInfo, IWindowInfo deactivatedWinInfo)
    {
      // The activated window comes first and the deactivated one second. Both have the same type,
      // so a swapped call still compiles.
      ActivatedWinInfo = activatedWinInfo;
      DeactivatedWinInfo = deactivatedWinInfo;
    }
    /// <summary>
    /// Gets the IWindowInfo object of the activated window
    /// </summary>
    public IWindowInfo ActivatedWinInfo { get; private set; }
    /// <summary>
    /// Gets the IWindowInfo object of the deactivated window
    /// </summary>
    public IWindowInfo DeactivatedWinInfo { get; private set; }
	}

	/// <summary>
	/// This class is used for passing information about TeltaTro Pro window state changed event.
	/// </summary>
	[Serializable]
  public class WindowStateChangedEventArgs : EventArgs
	{
    /// <summary>
    /// Parameters run new state, then old state. Both are WindowDockState, so swapping them at a
    /// call site compiles silently.
    /// </summary>
    public WindowStateChangedEventArgs(IWindowInfo winInfo, WindowDockState newState, WindowDockState oldState)
    {
      WinInfo = winInfo;
      NewWindowState = newState;
      OldWindowState = oldState;
    }
    /// <summary>
    /// Gets or sets the IWindowInfo object.
    /// </summary>
    public IWindowInfo WinInfo { get; set; }
    public WindowDockState NewWindowState { get; set; }
    public WindowDockState OldWindowState { get; set; }
  }

	/// <summary>
	/// This class is used for passing information about TeltaTro Pro table events.
	/// </summary>
	[Serializable]
	public class TableEventArgs : EventArgs
	{
	  /// <summary>
	  /// Constructor
	  /// </summary>
	  /// <param name="alias">Alias of the table.</param>
	  public TableEventArgs(string alias)
	  {
	    TableAlias = alias;
	  }

	  /// <summary>
	  /// Gets the alias of the table.
	  /// </summary>
	  public string TableAlias { get; private set; }
	}

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro table mappable property changed events.
  /// </summary>
  [Serializable]
  public class TableMappableChangedArg : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="alias">Alias of the table.</param>
    public TableMappableChangedArg(string alias)
    {
      TableAlias = alias;
    }

    /// <summary>
    /// Gets the alias of the table.
    /// </summary>
    public string TableAlias { get; private set; }
  }

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro table rename events.
  /// </summary>
  [Serializable]
	public class TableRenameEventArgs : EventArgs
	{
	  /// <summary>
	  /// Constructor
	  /// </summary>
	  /// <param name="oldTableAlias">The original alias of the table.</param>
	  /// <param name="newTableAlias">The new alias of the table.</param>
	  public TableRenameEventArgs(string oldTableAlias, string newTableAlias)
	  {
	    // Both aliases are strings, and the old one comes first. Swapped arguments compile without
	    // warning.
	    OldTableAlias = oldTableAlias;
	    NewTableAlias = newTableAlias;
	  }

	  /// <summary>
	  /// Gets the original alias of the table.
	  /// </summary>
	  public string OldTableAlias { get; private set; }

	  /// <summary>
	  /// Gets the new alias of the table.
	  /// </summary>
	  public string NewTableAlias { get; private set; }
	}

  /// <summary>
  /// This class is used for passing information about TeltaTro layer related events.
  /// </summary>
  [Serializable]
  public class LayerEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IMapper interface</param>
    /// <param name="layerNumber">Layer number</param>
    /// <param name="isGroupLayer">Group layer</param>
    /// <param name="bUngroupAll">An indication if the group layer is being ungrouped.</param>
    /// <param name="bPrivateTableBased">An indication if the removed layer is based on a table created or modified in the MapBasic program.</param>
    /// <param name="eventType">Event type</param>
    public LayerEventArgs(IWindowInfo winInfo, int layerNumber, bool isGroupLayer, bool bUngroupAll, bool bPrivateTableBased, LayerEventTypes eventType)
    {
      // The three bool parameters (isGroupLayer, bUngroupAll, bPrivateTableBased) are positional
      // and easy to reorder unnoticed. eventType comes last. Each property is set independently,
      // so the assignment order here has no effect.
      WindowInfo = winInfo;
      LayerNumber = layerNumber;
      IsGroupLayer = isGroupLayer;
      EventType = eventType;
      IsUnGroupAll = bUngroupAll;
      IsPrivateTableBased = bPrivateTableBased;
    }

    /// <summary>
    /// Gets window interface
    /// </summary>
    public IWindowInfo WindowInfo { get; private set; }

    /// <summary>
    /// Gets weather the layer is a group layer
    /// </summary>
    public bool IsGroupLayer { get; private set; }
    
    /// <summary>
    /// Gets type of layer events 
    /// </summary>
    public LayerEventTypes EventType { get; private set; }

    /// <summary>
    /// Gets layer number.
    /// </summary>
    public int LayerNumber { get; private set; }

    /// <summary>
    /// Gets an indication if the group layer is being ungrouped.
    /// </summary>
    public bool IsUnGroupAll { get; private set; }

    /// <summary>
    /// Gets an indication if the remove layer is based on a table created or modified in the MapBasic program.
    /// </summary>
    public bool IsPrivateTableBased { get; private set; }
  }

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro layout events related to frames.
  /// </summary>
  [Serializable]
  public class LayoutFrameChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo object</param>
    /// <param name="frameIndex">Index of the changed frame in Layout.</param>
    /// <param name="layoutPageNum">One-based page number in Layout.</param>
    /// <param name="uniqueFrameId">Unique Frame Id</param>
    /// <param name="eventType">Event type</param>
    public LayoutFrameChangedEventArgs(IWindowInfo winInfo, int frameIndex,int layoutPageNum, string uniqueFrameId, LayoutFrameEventType eventType)
    {
      WindowInfo = winInfo;
      FrameIndex = frameIndex;
      // Page number and frame index are stored exactly as given, with no base conversion. Callers
      // supply the page number one-based, as its documentation states.
      LayoutPageNumber = layoutPageNum;
      EventType = eventType;
      UniqueFrameId = uniqueFrameId;
    }
    /// <summary>
    /// Gets IWindowInfo object
    /// </summary>
    public IWindowInfo WindowInfo { get; private set; }
    /// <summary>
    /// Gets type of layout frame events
    /// </summary>
    public LayoutFrameEventType EventType { get; private set; }
    /// <summary>
    /// Gets index of the changed frame in Layout.
    /// </summary>
    public int FrameIndex { get; private set; }
    /// <summary>
    /// Gets the unique frame ID for the changed frame.
    /// </summary>
    public string UniqueFrameId { get; private set; }
    /// <summary>
    /// Gets One-based page number in Layout.
    /// </summary>
    public int LayoutPageNumber { get; private set; }
  }

  /// <summary>
  /// This class is used for passing the information about the scale of the Current Layout
  /// </summary>
  [Serializable]
  public class LayoutChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo object</param>
    /// <param name="scale">scale of the Current Layout</param>
    public LayoutChangedEventArgs(IWindowInfo winInfo, System.Double scale)
    {
      WindowInfo = winInfo;
      Scale = scale;
    }

    /// <summary>
    /// Gets IWindowInfo object
    /// </summary>
    public IWindowInfo WindowInfo { get; private set; }
    /// <summary>
    /// Gets the scale of the Current Layout
    /// </summary>
    public System.Double Scale { get; private set; }
  }

  /// <summary>
  /// This class is used for passing information about a context menu request.
  /// </summary>
  public class ContextMenuEventArgs : EventArgs
  {
    /// <summary>
    /// WindowInfo
    /// </summary>
    public WindowInfo WinInfo { get; private set; }
    /// <summary>
    /// Point
    /// </summary>
    public System.Windows.Point Point { get; private set; }
    /// <summary>
    /// Context Menu structure for Pro Modules
    /// </summary>
    public List<MiPro.ContextMenuStruct> ContextMenuStruct { get; private set; }

    /// <summary>
    /// ContextMenuEventArgs Constructor
    /// </summary>
    /// <param name="winInfo">WindowInfo object</param>
    /// <param name="point">Point</param>
    /// <param name="contextMenuStruct">Context Menu structure for Pro Modules</param>
    public ContextMenuEventArgs(WindowInfo winInfo, System.Windows.Point point, List<MiPro.ContextMenuStruct> contextMenuStruct)
    {
      WinInfo = winInfo;
      Point = point;
      // The list is stored by reference, not copied. The private setter only stops it being
      // replaced, so a handler adding or removing entries changes the caller's list. This class is
      // not marked Serializable.
      ContextMenuStruct = contextMenuStruct;
    }
  }

  /// <summary>
  /// This class is used for passing information about a TeltaTro window created.
  /// </summary>
  [Serializable]
  public class WindowCreatedEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo object</param>
    /// <param name="properties">Instance properties of the window.</param>
    public WindowCreatedEventArgs(IWindowInfo winInfo, IEnumerable<KeyValuePair<string,string>> properties)
    {
      WinInfo = winInfo;
      // The sequence is kept as given. A lazily evaluated sequence is run again on every
      // enumeration, and changes to an underlying collection show through.
      Properties = properties;
    }
    /// <summary>
    /// Gets or sets the IWindowInfo object.
    /// </summary>
    public IWindowInfo WinInfo { get; internal set; }
    /// <summary>
    /// Gets the instance properties of the window.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Properties { get; internal set; }
  }

  /// <summary>
  /// This class is used for exchanging information about mouse events.
  /// </summary>
  [Serializable]
  public class MapMouseEventArgs : InOutEventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo interface</param>
    /// <param name="mouseCoord">Screen coordinates</param>
    /// <param name="mapCoord">Map Coordinates</param>
    public MapMouseEventArgs(IWindowInfo winInfo, System.Windows.Point mouseCoord, System.Windows.Point mapCoord)
    {
      // Handled is not set here and starts false. WindowInfo has a public setter, while the two
      // coordinates can only be changed by this assembly after construction.
      WindowInfo = winInfo;
      MouseCoordinate = mouseCoord;
      MapCoordinate = mapCoord;
    }
    /// <summary>
    /// Gets and sets the IWindowInfo interface
    /// </summary>
    public IWindowInfo WindowInfo { get; set; }
    /// <summary>
    /// Gets current mouse position especified in screen coordinates 
    /// </summary>
    public Point MouseCoordinate { get; internal set; }
    /// <summary>
    /// Gets current mouse position especified in map coordinates 
    /// </summary>
    public Point MapCoordinate { get; internal set; }
    /// <summary>
    /// Gets or sets a value indicating whether the KeyDown/KeyUp/MouseDown event is handled by the tool.
    /// Setting this property to true will indicate the window process will not process the event further, not allowing it to process the event for pan/zoom events, popup menu etc...
    /// </summary>
    public bool Handled { get; set; }

    /// <summary>
    /// Inherited from MarshalByRefObject
    /// </summary>
    /// <returns></returns>
    public override object InitializeLifetimeService()
    {
      System.Runtime.Remoting.Lifetime.ILease obj = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
      // base.InitializeLifetimeService runs the InOutEventArgs override first, which sets 30, 20
      // and 20 seconds while the lease is Initial. The state is still Initial afterwards, so the
      // assignments below replace those values.
      if (obj != null && obj.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
      {
        // Mouse event args therefore live one minute after marshalling, and each call tops the
        // remaining time up to one minute. Sponsors get one minute to answer. MouseMoveEventArgs
        // and MapMouseButtonEventArgs inherit these values.
        obj.InitialLeaseTime = TimeSpan.FromMinutes(1);
        obj.SponsorshipTimeout = TimeSpan.FromMinutes(1);
        obj.RenewOnCallTime = TimeSpan.FromMinutes(1);
      }
      return obj;
    }
  }

  /// <summary>
  /// This class is used for passing the mouse move args for in process TeltaTro.Tools based tools
  /// </summary>
  [Serializable]
  public class MouseMoveEventArgs : MapMouseEventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo interface</param>
    /// <param name="mouseCoord">Screen coordinates</param>
    /// <param name="mapCoord">Map Coordinates</param>
    public MouseMoveEventArgs(IWindowInfo winInfo, System.Windows.Point mouseCoord, System.Windows.Point mapCoord) : base(winInfo, mouseCoord, mapCoord)
    {
    }
  }

  /// <summary>
  /// This class is used for exchanging information about mouse events.
  /// </summary>
  [Serializable]
  public class MapMouseButtonEventArgs : MapMouseEventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winInfo">IWindowInfo interface</param>
    /// <param name="mouseCoord">Screen coordinates</param>
    /// <param name="mapCoord">Map Coordinates</param>
    /// <param name="mouseBtn">Mouse Button</param>
    public MapMouseButtonEventArgs(IWindowInfo winInfo, System.Windows.Point mouseCoord, System.Windows.Point mapCoord, MouseButton mouseBtn) : base(winInfo, mouseCoord, mapCoord)
    {
      MouseButton = mouseBtn;
    }
    /// <summary>
    /// Gets MouseButton
    /// </summary>
    public MouseButton MouseButton { get; private set; }
  }

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro window activation and
  /// selection changes.
  /// </summary>
  [Serializable]
  public class SelectionChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public SelectionChangedEventArgs() { }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="type">SelectionType</param>
    /// <param name="rowId">Row Id</param>
    /// <param name="bInt">If event is interrupted or not</param>
    /// <param name="rowCnt">Number of rows</param>
    /// <param name="baseTab">Table Name</param>
    public SelectionChangedEventArgs(SelectionType type, int rowId, bool bInt, int rowCnt, string baseTab)
    {
      // The parameterless constructor leaves RowId and RowCount at 0, IsInterrupted false and
      // BaseTable null. Outside this assembly only SelectionType can be changed afterwards.
      SelectionType = type;
      RowId = rowId;
      IsInterrupted = bInt;
      BaseTable = baseTab;
      RowCount = rowCnt;
    }
    /// <summary>
    /// Gets or sets SelectionType
    /// </summary>
    public SelectionType SelectionType { get; set; }
    /// <summary>
    /// Gets row id
    /// </summary>
    public int RowId { get; internal set; }
    /// <summary>
    /// Gets if event is interrupted or not 
    /// </summary>
    public bool IsInterrupted { get; internal set; }
    /// <summary>
    /// gets table name
    /// </summary>
    public String BaseTable { get; internal set; }
    /// <summary>
    /// Gets number of rows 
    /// </summary>
    public int RowCount { get; internal set; }
  }

  /// <summary>
  /// This class is used for notifying map scale changed
  /// </summary>
  [Serializable]
  public class MapperScaleChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="winId">Window id</param>
    public MapperScaleChangedEventArgs(int winId)
    {
      // Only the window id travels with this event. Handlers read the new scale from the window
      // themselves.
      WindowId = winId;
    }
    /// <summary>
    /// Gets or sets window Id
    /// </summary>
    public int WindowId { get; set; }
  }

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro layer item selection/unselection.
  /// </summary>
  [System.Serializable]
  public class LayerSelectionEventArgs : System.EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="items">Selected item IDs.</param>
    public LayerSelectionEventArgs(IEnumerable<KeyValuePair<int,int>> items)
    {
      // The sequence is kept as given, so a lazy or mutable source is seen as it is at enumeration
      // time, not at construction.
      Items = items;
    }

    /// <summary>
    /// Gets or sets selected item IDs.
    /// </summary>
    public IEnumerable<KeyValuePair<int, int>> Items { get; set; }
  }

  /// <summary>
  /// This class is used to send notification from C#
  /// </summary>
  [Serializable]
  public class NotificationEventArgs : EventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="notification">Notification objects</param>
    /// <param name="eventName">Requested notification action(Add/ Remove/ Move)</param>
    public NotificationEventArgs(NotificationObject notification, string eventName)
    {
      Notification = notification;
      // EventName can be replaced by any handler, while Notification can only be replaced inside
      // this assembly.
      EventName = eventName;
    }
    /// <summary>
    /// Notification Detail Object
    /// </summary>
    public NotificationObject Notification { get; internal set; }

    /// <summary>
    /// Name of the request
    /// </summary>
    public string EventName { get; set; }
  }

  /// <summary>
  /// This class is used for passing information about TeltaTro Pro workspace events related to workspace save.
  /// </summary>
  [Serializable]
  public class WorkspaceSaveEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets workspace path
    /// </summary>
    public string WorspacePath { get; set; }
    /// <summary>
    /// Gets or sets windows list that getting saved in workspace
    /// </summary>
    public List<int> WindowList { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public WorkspaceSaveEventArgs(string path, List<int> worWinList, bool bChangeCurrentWorkspace)
    {
      WorspacePath = path;
      // The list is stored by reference, so changes made through WindowList after construction are
      // shared with whoever passed it in.
      WindowList = worWinList;
      ChangeCurrentWorkspace = bChangeCurrentWorkspace;
    }
    /// <summary>
    /// Gets or sets the boolean value for change in the current Workspace location and name
    /// </summary>
    public bool ChangeCurrentWorkspace { get; set; }
  };

  /// <summary>
  /// Denotes either a direction in/out of the current AppDomain. 
  /// Classes that have a direction of out can subscribe to any public in direction. Classes with a direction of in can subscribe to any public out direction.
  /// </summary>
  public class InOutEventArgs : MarshalByRefObject
  {
    /// <summary>
    /// Derived classes are marshalled by reference. A handler in another AppDomain works on a proxy
    /// to this same instance, and a Handled or Cancel value it sets is read back by the raiser.
    /// This flag makes Dispose do its work at most once.
    /// </summary>
    private bool _disposed = false;

    /// <summary>
    /// Destructor called by the GC when the object is being collected. 
    /// </summary>
    ~InOutEventArgs()
    {
      // The finalizer passes false, so the remoting disconnect runs only from an explicit Dispose
      // call, never on the finalizer thread.
      Dispose(false);
    }

    /// <summary>
    /// Disconnect this object's marshal connection so that this object can be collected.
    /// </summary>
    void Disconnect()
    {
      // Disconnecting removes the remoting identity, so proxies held in other AppDomains stop
      // reaching this object and it can be collected. Any exception is swallowed so that Dispose
      // still marks the object disposed.
      try
      {
        System.Runtime.Remoting.RemotingServices.Disconnect(this);
      }
      catch (Exception)
      {
        // ignore exceptions on disconnect
      }
    }

    /// <summary>
    /// Public implementation of Dispose pattern callable by consumers. 
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);// Without this the finalizer would be called on garbage collect even if Dispose has been called.
    }

    /// <summary>
    /// Protected implementation of Dispose pattern. 
    /// </summary>
    /// <param name="disposing">True if called by user as opposed to being run by the Garbage collector</param>
    protected virtual void Dispose(bool disposing)
    {
      // A second Dispose returns here without disconnecting again.
      if (_disposed) return;

      // After this, calls through existing proxies fail. Handlers in other domains must be done
      // with the args before the raiser disposes them.
      if (disposing)
      {
        Disconnect();
      }

      _disposed = true;
    }


    /// <summary>
    /// Explicit implementation using base class to give event lifetime more time for clients to handle event.
    /// </summary>
    /// <returns>Lifetime</returns>
    public override object InitializeLifetimeService()
    {
      System.Runtime.Remoting.Lifetime.ILease obj = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
      // Lease properties can only be changed while the lease is still in its Initial state, and
      // setting them later throws a RemotingException. This check keeps repeated or late calls
      // from failing. A null result, which gives the object an unlimited lifetime, is passed back
      // untouched.
      if (obj != null && obj.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
      {
        // The object stays reachable for 30 seconds after it is marshalled. Each remote call tops
        // the remaining time up to at least 20 seconds, so a call with 5 seconds left extends it
        // to 20. At expiry the lease waits up to 20 seconds for a sponsor before the object is
        // released. A handler that keeps using its proxy after that gets a RemotingException.
        obj.InitialLeaseTime = TimeSpan.FromSeconds(30);
        obj.SponsorshipTimeout = TimeSpan.FromSeconds(20);
        obj.RenewOnCallTime = TimeSpan.FromSeconds(20);
      }
      return obj;
    }
  }

  /// <summary>
  /// This class is used to pass the settings changed in the Map Time dialog.
  /// </summary>
  [Serializable]
  public class MapTimeSettingsEventArgs : WindowInfoEventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="windowInfo">IWindowInfo object</param>
    /// <param name="nWhatChanged">A long to identify what settings values changed.See the <see cref="MapTimeSettingsChangeType">MapTimeSettingsChangeType</see> enumeration for more information.</param>
    public MapTimeSettingsEventArgs(IWindowInfo windowInfo, long nWhatChanged) : base(windowInfo)
    {
      // WhatChanged has no setter, so this constructor is the only place it is assigned.
      WhatChanged = nWhatChanged;
    }

    /// <summary>
    /// A long to identify what settings values changed.See the <see cref="MapTimeSettingsChangeType">MapTimeSettingsChangeType</see> enumeration for more information.
    /// </summary>
    public long WhatChanged { get; }

    /// <summary>
    /// Return TRUE if the setting changed value is same as the input bitmask
    /// </summary>
    /// <param name="mask">A bitmask from the <see cref="MapTimeSettingsChangeType">MapTimeSettingsChangeType</see> enumeration</param>
    /// <returns>TRUE if the setting changed value is same as the input bitmask</returns>
    public bool
    IsSettingChanged(MapTimeSettingsChangeType mask)
    {
      // A WhatChanged of zero does not mean nothing changed. It makes every mask report true.
      // Otherwise every bit of the mask must be set in WhatChanged, not just one. For example,
      // with WhatChanged 6 (binary 110), mask 2 gives true, but mask 3 gives false because 6 & 3
      // is 2. Mask 0 always gives true.
      if (WhatChanged == 0)//Special case when Remote all settings are true
        return true;
      else
        return ((WhatChanged & (long)mask) == (long)mask);
    }
  }

  /// <summary>
  /// An event that is thrown when a keyboard key on the TeltaTro Pro mapper is pressed or released.
  /// Note the MapBasic Key values 30018 or 30019 will cause this event to deliver the appropriate key values to the client
  /// Note that if the mouse has focus the application may treat some keys specially, i.e. no button event will be delivered if the key press
  /// Results in a function for example User Distance being used to create markers
  /// Note disabling keyboard support can be performed via the MapperFacade NotifyKeyDown/NotifyKeyUp functions
  /// If there is a requirement to get keyboard input when the mapper does not have focus, that is handled via the
  /// IApplication integration
  /// </summary>
  public class KeyBoardEventArgs : InOutEventArgs
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="key">Keyboard values as defined in 
    /// https://msdn.microsoft.com/en-us/library/system.windows.input.key%28v=vs.110%29.aspx</param>
    /// <param name="win">Associated windowinfo interface</param>
    public KeyBoardEventArgs(Key key, IWindowInfo win)
    {
      Key = key;
      Window = win;
      // Handled starts false, so the mapper goes on processing the key (pan, zoom, popup menu)
      // unless a handler sets it. Because the args are marshalled by reference, a handler in
      // another AppDomain can set it too.
      Handled = false;
    }

    /// <summary>
    /// Gets or sets the key
    /// </summary>
    public Key Key { get; internal set; }

    /// <summary>
    /// Gets or sets the IWindowInfo interface
    /// </summary>
    public IWindowInfo Window { get; internal set; }

    /// <summary>
    /// Gets or sets a value indicating whether the KeyDown/KeyUp/MouseDown event is handled by the tool.
    /// Setting this property to true will indicate the window process will not process the event further, not allowing it to process the event for pan/zoom events, popup menu etc...
    /// </summary>
    public bool Handled { get; set; }
  }

  /// <summary>
  /// This event is delivered when TeltaTro Pro is preparing to draw a map.
  /// The Cancel flag can be set to skip the draw.
  /// </summary>
  public class MapDrawEventArgs : InOutEventArgs
  {
    /// <summary>
    /// Initialize the MapDrawEventArgs object.
    /// </summary>
    /// <param name="windowId">IWindowInfo referencing the mapper that is drawing</param>
    /// <param name="layerId">ID of the layer being drawn, if non-zero, otherwise </param>
    /// <param name="zoom">Zoom level when drawing initiated</param>
    /// <param name="scale">Scale when drawing initiated</param>
    /// <param name="mapDistanceUnit">Map's default distance unit </param>
    /// <param name="windowClientWidth">Full size of the mapper VIEW WINDOW (client area) width in pixels at the start of draw. Note that this value may be changed later with the MapperFacade's MoveMap method, which, for instance. Is how the CSharp-based legend window and seasonal legend update the mapper's client area size..</param>
    /// <param name="windowClientHeight">Full size of the mapper, VIEW WINDOW, (client area) height in pixels at the start of draw. Note that this value may be changed later with the MapperFacade's MoveMap method, which, for instance. Is how the CSharp-based legend window and seasonal legend update the mapper's client area size..</param>
    /// <param name="windowTitle">Mapper window title at the time of creation of this event.</param>
    /// <param name="drawEventType">The type of draw event: full window draw, invalidate draw, individual layer draw</param>
    public MapDrawEventArgs(IWindowInfo windowId, int layerId, double zoom, double scale, string mapDistanceUnit, double windowClientWidth, double windowClientHeight, string windowTitle, MapDrawEventType drawEventType)
    {
      // Cancel is not set here and starts false, so the draw goes ahead unless a handler sets it.
      Window = windowId;
      // A LayerId of 0 stands for the full mapper window rather than a single layer.
      LayerId = layerId;
      Zoom = zoom;
      Scale = scale;
      MapDistanceUnit = mapDistanceUnit;
      // Width and height are captured once, when the args are built. A later MoveMap call that
      // resizes the client area is not reflected in these properties.
      WindowClientWidth = windowClientWidth;
      WindowClientHeight = windowClientHeight;
      WindowTitle = windowTitle;
      DrawEventType = drawEventType;
    }

    /// <summary>
    /// Gets the IWindowInfo referencing the mapper that is drawing 
    /// </summary>
    public IWindowInfo Window { get; private set; }

    /// <summary>
    /// Gets the ID of the layer being predrawn. If 0, it is predrawing the full mapper window.
    /// </summary>
    public int LayerId { get; private set; }

    /// <summary>
    /// Gets the zoom level when drawing was initiated
    /// </summary>
    public double Zoom { get; private set; }

    /// <summary>
    /// Gets the scale when drawing was initiated
    /// </summary>
    public double Scale { get; private set; }

    /// <summary>
    /// Gets the map distance unit 
    /// </summary>
    public String MapDistanceUnit { get; private set; }

    /// <summary>
    /// Gets the width of the full client area of the mapper window in pixels before the predraw event.
    /// Note that this value may be changed during the draw, by the MapperFacade.MoveMap method
    /// which for instance is how the CSharp based Legends window and seasonal legend update 
    /// the mapper client area size 
    /// </summary>
    public double WindowClientWidth { get; private set; }

    /// <summary>
    /// Gets the height of the full client area of the mapper window in pixels before the predraw event.
    /// Note that this value may be changed during the draw, by the MapperFacade.MoveMap method
    /// which for instance is how the CSharp based Legends window and seasonal legend update 
    /// the mapper client area size 
    /// </summary>
    public double WindowClientHeight { get; private set; }

    /// <summary>
    /// Gets window title of the mapper window
    /// </summary>
    public String WindowTitle { get; private set; }

    /// <summary>
    /// Gets the type of draw event: full window, invalidate, individual layer draw 
    /// </summary>
    public MapDrawEventType DrawEventType { get; private set; }

    /// <summary>
    /// If true, draw is cancelled.
    /// </summary>
    public bool Cancel { get; set; }
  }
  
  /// <summary>
  /// EventArgs for the OnProExiting event
  /// </summary>
  public class TeltaTroProExitingEventArgs : InOutEventArgs
  {
    /// <summary>
    /// Create the object
    /// </summary>
    /// <param name="bInteractive">When the event is raised, the TeltaTro Pro GUI is still active, so that
    /// modules can interact with the user if desired</param>
    public TeltaTroProExitingEventArgs(bool bInteractive)
    {
      // Shutdown continues unless some handler sets Cancel. Since the args cross AppDomains by
      // reference, a handler in another domain can also cancel it.
      Cancel = false;
      Interactive = bInteractive;
    }

    /// <summary>
    /// Set to true the cancel the shutdown of TeltaTro Pro.
    /// </summary>
    public bool Cancel { get; set; }

    /// <summary>
    /// If the user already confirmed the shutdown (e.g. when closing the last window), then
    /// the notification will pass Interactive=true, indicating that modules should not prompt the
    /// user again.
    /// </summary>
    public bool Interactive { get; private set; }
  }

  /// <summary>
  /// Supporting class for <see cref="ApplicationServices.NotifyCloseAll"/>, listed in the event EventList.
  /// Modules must set Cancel to true if they want to CAP CloseAll to indicate that the CloseAll should not continue.
  /// </summary>
  /// <remarks>For developer use.</remarks>
  internal class CloseAllEventArgs : EventArgs
  {
    /// <summary>
    /// Construct a CloseAllEventArgs instance with Cancel set to false.
    /// </summary>
    /// <param name="interactive">True if the user should be prompted, or false if the request
    /// comes from MapBasic.</param>
    public CloseAllEventArgs(bool interactive)
    {
      // This class is neither serializable nor marshal-by-ref, so it only reaches handlers in the
      // same AppDomain. Cancel starts false, so the close continues unless a listener sets it.
      Interactive = interactive;
      Cancel = false;
    }

    /// <summary>
    /// Contains whether or not the user should be prompted by a dialog or whether this command
    /// was issued programmatically (i.e. from MapBasic)
    /// </summary>
    public Boolean Interactive { get; set; }

    /// <summary>
    /// Set fo true by a listener to cancel the process of closing a workspace in TeltaTro Pro, false otherwise.
    /// </summary>
    public Boolean Cancel { get; set; }
  }

  /// <summary>
  /// EventArgs for the ManagedSessionPreferencesChanged event
  /// </summary>
  [Serializable]
  public class ManagedSessionPreferencesChangedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Create the event args
    /// </summary>
    /// <param name="prefType">The type of preferences that have changed</param>
    public ManagedSessionPreferencesChangedEventArgs(MiPro.Preferences.ManagedPreferenceType prefType)
    {
      PreferenceType = prefType;
    }

    /// <summary>
    /// The type of preference along with extra information in a [key, value] pair where applicable
    /// </summary>
    public MiPro.Preferences.ManagedPreferenceType PreferenceType { get; private set; }
  }

  /// <summary>
  /// An event which is raised when the list of MiTab programs changes.
  /// </summary>
  [Serializable]
  public class ProgramsChangedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Create an instance of ProgramsChangedEventArgs
    /// </summary>
    public ProgramsChangedEventArgs()
    {
    }
  }

  /// <summary>
  /// EventArgs for the CurrentToolChangedEvent. Note this event is currently only raised when the Line, Ellipse, Rectangle or Region tool changes.
  /// </summary>
  [Serializable]
  public class CurrentToolChangedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Gets the draw mode of the tool
    /// </summary>
    public int ToolDrawMode { get; private set; }

    /// <summary>
    /// Gets the tool ID
    /// </summary>
    public int ToolId { get; private set; }

    /// <summary>
    /// Creates an instance of CurrentToolChangedEventArgs
    /// </summary>
    /// <param name="drawMode">Draw mode of the map tool.</param>
    /// <param name="toolId">ID of the map tool.</param>
    public CurrentToolChangedEventArgs(int drawMode, int toolId)
    {
      // Both arguments are ints, so swapping drawMode and toolId compiles unnoticed.
      ToolDrawMode = drawMode;
      ToolId = toolId;
    }
  }
}
