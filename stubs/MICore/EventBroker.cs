// Stand-in for the host's native core: the broker through which it raises its events, and the
// event data it hands the managed side. An engine: not rebuilt. The stand-in core raises nothing.
using System;
using System.Collections.Generic;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Preferences;

namespace MICore
{
    /// <summary>
    /// The core's events.
    /// </summary>
    public class CoreEventBroker
    {
#pragma warning disable 67
        public event EventHandler<WindowEventArgs> WindowTitleChanged;
        public event LayerEventHandler LayerAdded;
        public event LayerEventHandler LayerRemoved;
        public event LayerEventHandler LayerChanged;
        public event LayerEventHandler LayerFilterChanged;
        public event LayerEventHandler GroupLayerChanged;
        public event LayerEventHandler GroupLayerRemoved;
        public event LayerEventHandler MapOpened;
        public event EventHandler<bool> LcStateChanged;
        public event EventHandler<TableEventArgs> TableOpened;
        public event EventHandler<MultipleTableEventArgs> MultipleTablesOpened;
        public event EventHandler<TableEventArgs> TableClosed;
        public event EventHandler<TableRenameEventArgs> TableRenamed;
        public event EventHandler<TablePropertyChangeEventArgs> TableChanged;
        public event EventHandler<TableEventArgs> TableBeginPack;
        public event EventHandler<TableEventArgs> TableEndPack;
        public event EventHandler<TableEventArgs> TempColumnAddedToTable;
        public event EventHandler ApplicationClosing;
        public event EventHandler<bool> ApplicationQuit;
        public event EventHandler ApplicationStarting;
        public event EventHandler<LayerSelectionChangedEventArgs> LayerSelectionChanged;
        public event EventHandler<MultipleWindowEventArgs> CloseAllExecuted;
        public event EventHandler<FrameEventArgs> LayoutFrameChanged;
        public event EventHandler<FrameEventArgs> LayoutTextFrameFontChanged;
        public event EventHandler<WindowEventArgs> LayoutSelectionChanged;
        public event EventHandler<FrameEventArgs> LayoutFrameResized;
        public event EventHandler<FrameEventArgs> LayoutFrameMoved;
        public event EventHandler<FrameEventArgs> LayoutFrameMouseUp;
        public event EventHandler<FrameEventArgs> LayoutFrameMouseDown;
        public event EventHandler<FrameEventArgs> LayoutFrameKeyUp;
        public event EventHandler<FrameEventArgs> LayoutFrameKeyDown;
        public event EventHandler<FrameEventArgs> LayoutFrameMouseDoubleClicked;
        public event EventHandler<LayoutEventArgs> LayoutZoomChanged;
        public event EventHandler<CommandEventArgs> CommandExecuted;
        public event EventHandler PaperUnitChanged;
        public event EventHandler<WindowEventArgs> MapperScaleChanged;
        public event EventHandler<ManagedSessionPreferencesChangedEventArgs> ManagedSessionPreferenceChanged;
        public event MapTimeSettingsChangedEventHandler MapTimeSettingsChanged;
        public event EventHandler<MapDrawEventArgs> MapDraw;
#pragma warning restore 67
    }
}

namespace TeltaTro.MelsaNex
{
    public delegate void LayerEventHandler(object sender, LayerEventArgs args);

    public delegate void MapTimeSettingsChangedEventHandler(object sender, MapTimeSettingsChangedEventArgs args);

    /// <summary>
    /// An event of one window (by its id in the script language).
    /// </summary>
    public class WindowEventArgs : EventArgs
    {
        public WindowEventArgs(int windowId)
        {
            MapBasicWindowID = windowId;
        }

        public int MapBasicWindowID { get; }
    }

    public class MultipleWindowEventArgs : EventArgs
    {
        public MultipleWindowEventArgs(bool suspendEvents)
        {
            SuspendEvents = suspendEvents;
        }

        public bool SuspendEvents { get; }
    }

    /// <summary>
    /// A menu command the core is about to run; Handled keeps the core from running it too.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(int commandId)
        {
            CommandID = commandId;
        }

        public int CommandID { get; }

        public bool Handled { get; set; }
    }

    public class TableEventArgs : EventArgs
    {
        private readonly string _alias;

        public TableEventArgs(string alias)
        {
            _alias = alias;
        }

        public string GetTableAlias() { return _alias; }
    }

    /// <summary>
    /// A table event that may be passed on outside the core.
    /// </summary>
    public class TableExternalEventArgs : TableEventArgs
    {
        private readonly bool _raiseExternalEvent;

        public TableExternalEventArgs(string alias, bool raiseExternalEvent)
            : base(alias)
        {
            _raiseExternalEvent = raiseExternalEvent;
        }

        public bool RaiseExternalEvent() { return _raiseExternalEvent; }
    }

    public class MultipleTableEventArgs : EventArgs
    {
    }

    public class TableRenameEventArgs : EventArgs
    {
        private readonly string _oldAlias;
        private readonly string _newAlias;

        public TableRenameEventArgs(string oldAlias, string newAlias)
        {
            _oldAlias = oldAlias;
            _newAlias = newAlias;
        }

        public string GetOldTableAlias() { return _oldAlias; }

        public string GetNewTableAlias() { return _newAlias; }
    }

    /// <summary>
    /// A change of a table's properties, as a set of property bits.
    /// </summary>
    public class TablePropertyChangeEventArgs : EventArgs
    {
        private readonly string _alias;
        private readonly long _properties;

        public TablePropertyChangeEventArgs(string alias, long properties)
        {
            _alias = alias;
            _properties = properties;
        }

        public string GetTableAlias() { return _alias; }

        public long GetTableProperties() { return _properties; }
    }

    public class LayerEventArgs : EventArgs
    {
        private readonly int _layerId;
        private readonly bool _isGroup;
        private readonly bool _ungroupAll;
        private readonly bool _privateTableBased;
        private readonly TeltaTro.Types.LayerEventTypes _eventType;
        private readonly bool _overridesChanged;

        public LayerEventArgs(int windowId, int layerId, bool isGroup, bool ungroupAll, bool privateTableBased, TeltaTro.Types.LayerEventTypes eventType, bool overridesChanged)
        {
            MapBasicWindowID = windowId;
            _layerId = layerId;
            _isGroup = isGroup;
            _ungroupAll = ungroupAll;
            _privateTableBased = privateTableBased;
            _eventType = eventType;
            _overridesChanged = overridesChanged;
        }

        public int MapBasicWindowID { get; }

        public int GetLayerID() { return _layerId; }

        public bool GetIdIsGroup() { return _isGroup; }

        public bool IsUngroupAll() { return _ungroupAll; }

        public bool IsPrivateTableBased() { return _privateTableBased; }

        public TeltaTro.Types.LayerEventTypes GetLayerEventType() { return _eventType; }

        public bool GetOverridesChanged() { return _overridesChanged; }
    }

    public class LayerSelectionChangedEventArgs : EventArgs
    {
        public LayerSelectionChangedEventArgs(IEnumerable<KeyValuePair<int, int>> items)
        {
            Items = items;
        }

        /// <summary>
        /// The selected layers: map window id and layer number.
        /// </summary>
        public IEnumerable<KeyValuePair<int, int>> Items { get; }
    }

    public class MapTimeSettingsChangedEventArgs : EventArgs
    {
        public MapTimeSettingsChangedEventArgs(int windowId, long whatChanged)
        {
            MapBasicWindowID = windowId;
            WhatChanged = whatChanged;
        }

        public int MapBasicWindowID { get; }

        public long WhatChanged { get; }
    }

    /// <summary>
    /// A stage of drawing a map; Cancel set by a handler goes back to the core.
    /// </summary>
    public class MapDrawEventArgs : EventArgs
    {
        private readonly int _layerId;
        private readonly double _zoom;
        private readonly double _scale;
        private readonly string _distanceUnit;
        private readonly double _clientWidth;
        private readonly double _clientHeight;
        private readonly string _title;
        private readonly int _drawEventType;

        public MapDrawEventArgs(int windowId, int layerId, double zoom, double scale, string distanceUnit, double clientWidth, double clientHeight, string title, int drawEventType)
        {
            MapBasicWindowID = windowId;
            _layerId = layerId;
            _zoom = zoom;
            _scale = scale;
            _distanceUnit = distanceUnit;
            _clientWidth = clientWidth;
            _clientHeight = clientHeight;
            _title = title;
            _drawEventType = drawEventType;
        }

        public int MapBasicWindowID { get; }

        public bool Cancel { get; set; }

        public int GetLayerID() { return _layerId; }

        public double GetZoomValue() { return _zoom; }

        public double GetScaleValue() { return _scale; }

        public string GetMapDistanceUnit() { return _distanceUnit; }

        public double GetWindowClientWidth() { return _clientWidth; }

        public double GetWindowClientHeight() { return _clientHeight; }

        public string GetWindowTitle() { return _title; }

        public int GetDrawEventType() { return _drawEventType; }
    }

    /// <summary>
    /// An event of one frame of a layout (indexes from 0).
    /// </summary>
    public class FrameEventArgs : EventArgs
    {
        public FrameEventArgs(int windowId, int frameIndex, int layoutPageIndex, string uniqueFrameId, TeltaTro.Types.LayoutFrameEventType eventType)
        {
            MapBasicWindowID = windowId;
            FrameIndex = frameIndex;
            LayoutPageIndex = layoutPageIndex;
            UniqueFrameId = uniqueFrameId;
            EventType = eventType;
        }

        public int MapBasicWindowID { get; }

        public int FrameIndex { get; }

        public int LayoutPageIndex { get; }

        public string UniqueFrameId { get; }

        public TeltaTro.Types.LayoutFrameEventType EventType { get; }
    }

    public class LayoutEventArgs : EventArgs
    {
        public LayoutEventArgs(int windowId, double scale)
        {
            MapBasicWindowID = windowId;
            Scale = scale;
        }

        public int MapBasicWindowID { get; }

        public double Scale { get; }
    }

    public class ManagedSessionPreferencesChangedEventArgs : EventArgs
    {
        public ManagedSessionPreferencesChangedEventArgs(ManagedPreferenceType preferenceType)
        {
            PreferenceType = preferenceType;
        }

        public ManagedPreferenceType PreferenceType { get; }
    }
}
