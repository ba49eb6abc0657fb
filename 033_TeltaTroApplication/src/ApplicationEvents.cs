/*
 * Relays application notifications to add-in subscribers as .NET events, pairing most events with
 * an On-prefixed method that raises it. Suspendable raisers first pass a TeltaTroEvent key to the
 * static TeltaTroProApplicationImpl.CheckIfEventSuspended, then test for handlers. The other
 * raisers only test for handlers. The four map-window mouse events keep no handlers here and
 * forward each subscription to a static event on XvtHwndHost. MapDraw keeps its handlers in a
 * private event and subscribes TeltaTroApplication.Instance.EventBroker_MapDraw to the MICore
 * event broker only while that private event holds handlers. Besides the delegate fields, the only
 * state involved is the suspension state, which lives behind the static check and is shared
 * application-wide rather than held per instance.
 */
using System;
using TeltaTro.Types;

namespace TeltaTro.Application
{
	/// <summary>
	/// Relays application events to add-in subscribers. Most raisers first ask
	/// TeltaTroProApplicationImpl.CheckIfEventSuspended for their TeltaTroEvent key and skip raising
	/// while it is suspended. Raisers without that check always reach their handlers.
	/// </summary>
	internal class ApplicationEvents : TeltaTro.Types.IApplicationEvents, TeltaTro.Types.IEventsCommon
    {
        #region IApplicationEvents Members

        /// <summary>
        /// This is a field-like event: its handlers are stored in a compiler-generated delegate
        /// field on this instance, and the field is null whenever no handler is attached.
        /// </summary>
        public event EventHandler<StatusFieldTextEventArgs> StatusFieldTextChanged;

        /// <summary>
        /// Raises StatusFieldTextChanged with the caller's args passed through unchanged. While its
        /// key is suspended, this method drops the call; it neither queues nor retries it, so
        /// handlers miss that text update entirely.
        /// </summary>
        internal virtual void OnSetStatusFieldTextChanged(StatusFieldTextEventArgs e)
        {
            // CheckIfEventSuspended is called through the type name, so suspension is decided once
            // for the whole application and not per ApplicationEvents instance.
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.StatusFieldTextChanged))
            {
                // The null test is needed because invoking a delegate field that holds no handlers
                // throws NullReferenceException.
                if (StatusFieldTextChanged != null)
                {
                    // Handlers run synchronously on the caller's thread in subscription order. An
                    // exception thrown by one handler stops the remaining handlers and propagates
                    // out of this raiser to its caller.
                    StatusFieldTextChanged(this, e);
                }
            }
        }

        /// <summary>
        /// There is no backing field here. add and remove go straight to the static
        /// XvtHwndHost.ViewWindowMouseMove event, so the handler is stored and raised there and
        /// gets no suspension check from this class. Because the target is static, one subscription
        /// is shared across every ApplicationEvents instance.
        /// </summary>
        public event EventHandler<MouseMoveEventArgs> MapWindowMouseMove
        {
            add
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseMove += value;
            }
            // Removal only detaches a delegate equal to one that was added; passing any other
            // delegate leaves the static event unchanged, and the original handler stays reachable
            // from it.
            remove
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseMove -= value;
            }
        }
        /// <summary>
        /// MapWindowMouseUp, MapWindowMouseDown and MapWindowMouseDoubleClick forward to their own
        /// static XvtHwndHost events in the same way as MapWindowMouseMove, with no handler storage
        /// and no suspension check here.
        /// </summary>
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseUp
        {
            add
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseUp += value;
            }
            remove
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseUp -= value;
            }
        }
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDown
        {
            add
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseDown += value;
            }
            remove
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseDown -= value;
            }
            
        }
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDoubleClick
        {
            add
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseDoubleClick += value;
            }
            remove
            {
                TeltaTro.Application.XvtHwndHost.ViewWindowMouseDoubleClick -= value;
            }
        }

        public event EventHandler<IWindowInfo> WindowChanged;

        /// <summary>
        /// Accepts the concrete WindowInfo but hands handlers the IWindowInfo view of it, because
        /// WindowChanged is declared with that interface type. It is gated by the WindowChanged
        /// key.
        /// </summary>
        internal virtual void OnWinChangedEvent(TeltaTro.Types.WindowInfo e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.WindowChanged))
            {
                if (WindowChanged != null)
                {
                    WindowChanged (this, (IWindowInfo) e); 
                }
            }
        }

        /// <summary>
        /// PostCommand has no TeltaTroEvent key, so it cannot be suspended.
        /// </summary>
        public event EventHandler<string> PostCommand;

        internal virtual void OnPostCommand(string e)
        {
            if (PostCommand != null)
            {
                PostCommand(this, e);
            }
        }

        public event EventHandler<IWindowInfo> FrontWindowChanged;

        /// <summary>
        /// Unlike OnWinChangedEvent, this method already receives an IWindowInfo and passes it
        /// through without a cast. It is gated by its own FrontWindowChanged key, so front-window
        /// and window changes can be suspended independently.
        /// </summary>
        internal virtual void OnFrontWindowChanged(IWindowInfo e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.FrontWindowChanged))
            {
                if (FrontWindowChanged != null)
                {
                    FrontWindowChanged(this, e);
                }
            }
        }

        public event EventHandler<WorkSpaceEventArgs> WorkspacesOpened;

        /// <summary>
        /// The suspension key is TeltaTroEvent.WorkspaceOpened, in the singular, while the event is
        /// WorkspacesOpened. Suspending that key is what silences this raiser.
        /// </summary>
        internal virtual void OnWorkspacesOpened(WorkSpaceEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.WorkspaceOpened))
            {
                if (WorkspacesOpened != null)
                {
                    WorkspacesOpened(this, e);
                }
            }
        }

        public event EventHandler<WorkSpaceOpeningTypeEventArgs> WorkspaceOpeningType;

        /// <summary>
        /// WorkspaceOpeningType, WorkspaceDirtyHandling and WorkspaceLocationChanged have no
        /// suspension check, so they reach their handlers whenever any are attached, even while
        /// WorkspaceOpened is suspended.
        /// </summary>
        internal virtual void OnWorkspaceOpeningType(WorkSpaceOpeningTypeEventArgs e)
        {
            if (WorkspaceOpeningType != null)
            {
                WorkspaceOpeningType(this, e);
            }
        }

        public event EventHandler<WorkSpaceDirtyHandlingEventArgs> WorkspaceDirtyHandling;

        internal virtual void OnWorkspaceDirtyEventHandling(WorkSpaceDirtyHandlingEventArgs e)
        {
            if (WorkspaceDirtyHandling != null)
            {
                WorkspaceDirtyHandling(this, e);
            }
        }

        public event EventHandler<WorkSpaceLocationChangedEventArgs> WorkspaceLocationChanged;

        /// <summary>
        /// The raiser is spelled OnWorksapceLocationChanged, which differs from the event name, and
        /// callers must use that spelling as written.
        /// </summary>
        internal virtual void OnWorksapceLocationChanged(WorkSpaceLocationChangedEventArgs e)
        {
            if (WorkspaceLocationChanged != null)
            {
                WorkspaceLocationChanged(this, e);
            }
        }
        public event EventHandler<EventArgs> CloseAllExecuted;
        /// <summary>
        /// Gated by the WorkspaceClosed key, so suspending WorkspaceClosed silences
        /// CloseAllExecuted. OnCloseAllExecutedForWorkspace has no check and still fires during
        /// that suspension. Handlers always receive EventArgs.Empty, never per-call data.
        /// </summary>
        internal virtual void OnCloseAllExecuted()
        {
            if (!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.WorkspaceClosed))
            {
                if (CloseAllExecuted != null)
                {
                    CloseAllExecuted(this, EventArgs.Empty );
                }
            }
        }

        public event EventHandler<CloseAllEventArgs> CloseAllExecutedForWorkspace;

        internal virtual void OnCloseAllExecutedForWorkspace(CloseAllEventArgs e)
        {
            if (CloseAllExecutedForWorkspace != null)
            {
                CloseAllExecutedForWorkspace(this, e);
            }
        }

       
        public event EventHandler<NotificationObject> TaskCompleted;

        internal virtual void OnTaskCompleted(NotificationObject e)
        {
            if (!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.TaskCompleted))
            {
                if (TaskCompleted != null)
                {
                    TaskCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// Private store for the MapDraw handlers. MapDraw has custom accessors, so it cannot be
        /// invoked directly; OnMapDraw raises this field instead. Whether the field is null also
        /// decides whether the MICore broker is hooked.
        /// </summary>
        private event EventHandler<TeltaTro.Types.MapDrawEventArgs> MapDrawEvent;
        public event EventHandler<TeltaTro.Types.MapDrawEventArgs> MapDraw
        {
            add
            {
                // Checked before the handler is added, so the broker is hooked only when the store
                // is still empty. Example: with no handlers, adding A hooks EventBroker_MapDraw
                // and stores A; adding B then finds A present and only stores B.
                if (MapDrawEvent == null)
                {
                    // The delegate attached to the MICore broker is the single
                    // TeltaTroApplication.Instance.EventBroker_MapDraw, not the subscriber's own
                    // handler, so subscribers never attach to the broker directly.
                    MICore.Instance.EventBroker.MapDraw += TeltaTroApplication.Instance.EventBroker_MapDraw;
                }
                MapDrawEvent += value;
            }
            remove
            {
                MapDrawEvent -= value;
                // Re-checked after removal, so the broker is unhooked only when the last handler
                // leaves. Continuing the example: removing B leaves A and keeps the hook; removing
                // A empties the store and unhooks EventBroker_MapDraw.
                if (MapDrawEvent == null)
                {
                    MICore.Instance.EventBroker.MapDraw -= TeltaTroApplication.Instance.EventBroker_MapDraw;
                }
            }
        }

        /// <summary>
        /// Raises the private MapDrawEvent. While MapDraw is suspended, the broker hook stays in
        /// place and calls can still arrive here, but handlers receive nothing.
        /// </summary>
        internal virtual void OnMapDraw(TeltaTro.Types.MapDrawEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.MapDraw))
            {
                if (MapDrawEvent != null)
                {
                    MapDrawEvent(this, e);
                }
            }
        }

        public event EventHandler<MapTimeSettingsEventArgs> MapTimeSettingsChanged;

        internal virtual void OnMapTimeSettingsChanged(MapTimeSettingsEventArgs e)
        {
            if (MapTimeSettingsChanged != null)
            {
                MapTimeSettingsChanged(this, e);
            }
        }

        public event EventHandler<TeltaTro.Types.Data.IMap> MapOpened;

        /// <summary>
        /// Reports only whether MapOpened currently has handlers. It ignores suspension, so a true
        /// result does not mean OnMapOpened will reach them.
        /// </summary>
        internal bool IsMapOpenedSubscribed()
        {
            return MapOpened != null;
        }

        internal virtual void OnMapOpened(TeltaTro.Types.Data.IMap e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.MapOpened))
            {
                if (MapOpened != null)
                {
                    // e is already typed as IMap, so this cast does not change the object that
                    // handlers receive.
                    MapOpened(this, (TeltaTro.Types.Data.IMap)e);
                }
            }
        }

		
        public event EventHandler<WorkspaceSaveEventArgs> WorkspaceSaved;

        /// <summary>
        /// WorkspaceSaved has no suspension key and fires whenever handlers exist.
        /// </summary>
        internal virtual void OnWorkspaceSaved(WorkspaceSaveEventArgs e)
        {
            if (WorkspaceSaved != null)
            {
                WorkspaceSaved(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members


        /// <summary>
        /// MruListChanged, ConnectionListChanged and ConfigureStatusField follow the plain pattern
        /// with no suspension key, so suspending other events has no effect on them.
        /// </summary>
        public event EventHandler<MruListEventArgs> MruListChanged;

        internal virtual void OnMruListChanged(MruListEventArgs e)
        {
            if (MruListChanged != null)
            {
                MruListChanged(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<ConnectionListEventArgs> ConnectionListChanged;

        internal virtual void OnConnectionListChanged(ConnectionListEventArgs e)
        {
            if (ConnectionListChanged != null)
            {
                ConnectionListChanged(this, e);
            }
        }


        #endregion

        #region IApplicationEvents Members

        public event EventHandler<StatusFieldVisibilityEventArgs> StatusFieldVisibilityChanged;

        /// <summary>
        /// Unlike OnSetStatusFieldTextChanged, visibility changes are not gated. While
        /// StatusFieldTextChanged is suspended, text updates are dropped but visibility changes
        /// still arrive.
        /// </summary>
        internal virtual void OnSetStatusFieldVisibilityChanged(StatusFieldVisibilityEventArgs e)
        {
            if (StatusFieldVisibilityChanged != null )
            {
                StatusFieldVisibilityChanged(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<StatusFieldConfigureEventArgs> ConfigureStatusField;

        internal virtual void OnConfigureStatusField(StatusFieldConfigureEventArgs e)
        {
            if (ConfigureStatusField != null)
            {
                ConfigureStatusField(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members

        /// <summary>
        /// The start-up, activation, closing and quit events have no TeltaTroEvent key and are always
        /// raised when handlers exist.
        /// </summary>
        public event EventHandler<EventArgs> ApplicationStarting;

        internal virtual void OnApplicationStarting()
        {
            if (ApplicationStarting != null)
            {
                ApplicationStarting(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ApplicationActivated;

        internal virtual void OnApplicationActivated()
        {
            if (ApplicationActivated != null)
            {
                ApplicationActivated(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ApplicationClosing;

        internal virtual void OnApplicationClosing()
        {
            if (ApplicationClosing != null)
            {
                ApplicationClosing(this, EventArgs.Empty);
            }
        }

        public event EventHandler<ApplicationQuitEventArgs> ApplicationQuit;

        /// <summary>
        /// Wraps the interactive flag in a new ApplicationQuitEventArgs, which is built only when
        /// handlers exist. Every handler receives that one instance.
        /// </summary>
        internal virtual void OnApplicationQuit(bool interactive)
        {
            if (ApplicationQuit != null)
            {
                ApplicationQuit(this, new ApplicationQuitEventArgs(interactive));
            }
        }

        #endregion
        #region IApplicationEvents Members

        public event EventHandler<TeltaTro.Types.SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Gated by the SelectionChanged key. LayerSelectionChanged uses a separate key, so either
        /// one can be suspended without the other.
        /// </summary>
        internal virtual void OnSelectionChanged(TeltaTro.Types.SelectionChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.SelectionChanged))
            {
                 if (SelectionChanged != null)
                {
                    SelectionChanged(this, e);
                }
            }
        }
        #endregion


        #region IApplicationEvents Members

        public event EventHandler<EventArgs> PaperUnitChanged;

        /// <summary>
        /// PaperUnitChanged carries no data: handlers get EventArgs.Empty and learn only that a
        /// change happened.
        /// </summary>
        internal virtual void OnPaperUnitChanged()
        {
            if (PaperUnitChanged != null)
            {
                PaperUnitChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IApplicationEvents Members

        /// <summary>
        /// Occurs when Mapper Scale changes in the map window.
        /// </summary>
        public event EventHandler<MapperScaleChangedEventArgs> MapperScaleChanged;
        /// <summary>
        /// Get called when mapper scale has been changed.
        /// </summary>
        /// <param name="e"></param>
        internal virtual void OnMapperScaleChanged(MapperScaleChangedEventArgs e)
        {
            // There is no suspension check, so scale changes reach handlers even while MapDraw or
            // other map events are suspended.
            if (MapperScaleChanged != null)
            {
                MapperScaleChanged(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayerSelectionEventArgs> LayerSelectionChanged;

        internal virtual void OnLayerSelectionChanged(LayerSelectionEventArgs e)
        {
            // Gated by the LayerSelectionChanged key, which is separate from SelectionChanged.
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayerSelectionChanged))
            {
                if (LayerSelectionChanged != null)
                {
                    LayerSelectionChanged(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayerEventArgs> LayerUpdated;

        /// <summary>
        /// The raiser is named OnLayerUpdateEvent but raises LayerUpdated, gated by the
        /// LayerUpdated key.
        /// </summary>
        internal virtual void OnLayerUpdateEvent(LayerEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayerUpdated))
            {
                if (LayerUpdated != null)
                {
                    LayerUpdated(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        /// <summary>
        /// TableOpened, TableClosed, TableMappableChanged and TableRenamed each have their own key,
        /// so suspending one table event leaves the other three firing.
        /// </summary>
        public event EventHandler<TableEventArgs> TableOpened;

        internal virtual void OnTableOpened(TableEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.TableOpened))
            {
                if (TableOpened != null)
                {
                    TableOpened(this, e);
                }
            }
        }

        public event EventHandler<TableEventArgs> TableClosed;

        internal virtual void OnTableClosed(TableEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.TableClosed))
            {
                if (TableClosed != null)
                {
                    TableClosed(this, e);
                }
            }
        }

        public event EventHandler<TableMappableChangedArg> TableMappableChanged;

        internal virtual void OnTableMappableChanged(TableMappableChangedArg e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.TableMappableChanged))
            {
                if (TableMappableChanged != null)
                {
                    TableMappableChanged(this, e);
                }
            }
        }

        public event EventHandler<TableRenameEventArgs> TableRenamed;

        internal virtual void OnTableRenamed(TableRenameEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.TableRenamed))
            {
                if (TableRenamed != null)
                {
                    TableRenamed(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

		/// <summary>
		/// Occurs when settings are changed.
		/// </summary>
		public event EventHandler<EventArgs> PreferencesChanged;
		
		/// <summary>
		/// To fire PreferencesChanged event.
		/// </summary>
		/// <param name="e"></param>
		internal virtual void OnPreferencesChanged( EventArgs e)
		{
			// Written as a one-line guard. It behaves like the other plain raisers: there is no
			// suspension check, and the caller's EventArgs are passed through unchanged.
			if(null != PreferencesChanged) PreferencesChanged(this, e);
		}

        public event EventHandler<TableEventArgs> TempColumnAddedToTable;

        /// <summary>
        /// This is the only raiser here that is not virtual, so a derived class cannot override how
        /// TempColumnAddedToTable is raised. It is also not gated.
        /// </summary>
        internal void OnTempColumnAddedToTable(TableEventArgs e)
        { 
            if(null != TempColumnAddedToTable) TempColumnAddedToTable(this, e);
        }

        public event EventHandler<string> WorkspaceOpening;

        /// <summary>
        /// WorkspaceOpening carries only a string, passed through as given. Unlike
        /// WorkspacesOpened, it has no suspension check.
        /// </summary>
        internal virtual void OnWorkspaceOpening(string e)
        {
            if (null != WorkspaceOpening)
            {
                WorkspaceOpening(this, e);
            }
        }

        /// <summary>
        /// Declared internal, so it cannot implement a member of the IApplicationEvents interface,
        /// and only code with access to this assembly's internals can subscribe. It is not gated.
        /// </summary>
        internal event EventHandler<PreviewWorkSpaceOpenEventArgs> PreviewWorkspaceOpening;

        internal virtual void OnPreviewWorkspaceOpening(PreviewWorkSpaceOpenEventArgs e)
        {
            if (PreviewWorkspaceOpening != null)
            {
                PreviewWorkspaceOpening(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Like PreviewWorkspaceOpening, this event is internal and has no suspension key. Handlers
        /// receive whatever EventArgs the caller passes.
        /// </summary>
        internal event EventHandler<System.EventArgs> ResetWorkspaceStatus;

        internal virtual void OnResetWorkspaceStatus(EventArgs e)
        {
            if (ResetWorkspaceStatus != null)
            {
                ResetWorkspaceStatus(this, e);
            }
        }

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameChanged;

        /// <summary>
        /// The layout frame events each have their own TeltaTroEvent key. Suspending
        /// LayoutFrameChanged does not silence resize, move, mouse or key notifications, and the
        /// reverse also holds.
        /// </summary>
        internal virtual void OnLayoutFrameChanged(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameChanged))
            {
                if (LayoutFrameChanged != null)
                {
                    LayoutFrameChanged(this, e);
                }
            }
        }

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutTextFrameFontChanged;

        /// <summary>
        /// Font changes use the same LayoutFrameChangedEventArgs type as frame changes but a
        /// separate key, so they can be suspended on their own.
        /// </summary>
        internal virtual void OnLayoutTextFrameFontChanged(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutTextFrameFontChanged))
            {
                if (LayoutTextFrameFontChanged != null)
                {
                    LayoutTextFrameFontChanged(this, e);
                }
            }
        }

        public event EventHandler<IWindowInfo> LayoutSelectionChanged;

        /// <summary>
        /// Carries the IWindowInfo of the layout rather than frame args, and is gated by the
        /// LayoutSelectionChanged key.
        /// </summary>
        internal virtual void OnLayoutSelectionChanged (IWindowInfo e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutSelectionChanged))
            {
                if (LayoutSelectionChanged != null)
                {
                    LayoutSelectionChanged (this, e);
                }
            }
        }

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameResized;

        internal virtual void OnLayoutFrameResized(LayoutFrameChangedEventArgs e)
        {
            // Types.TeltaTroEvent resolves to the same TeltaTro.Types enum that the other raisers name
            // in full.
            if (!TeltaTroProApplicationImpl.CheckIfEventSuspended(Types.TeltaTroEvent.LayoutFrameResized))
            {
                if (LayoutFrameResized != null)
                {
                    LayoutFrameResized(this, e);
                }
            }
        }

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMoved;

        internal virtual void OnLayoutFrameMoved(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameMoved))
            {
                if (LayoutFrameMoved != null)
                {
                    LayoutFrameMoved(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<ManagedSessionPreferencesChangedEventArgs> ManagedSessionPreferencesChanged;

        /// <summary>
        /// ManagedSessionPreferencesChanged has no suspension key, so it fires whenever handlers
        /// exist.
        /// </summary>
        internal virtual void OnManagedSessionPreferencesChanged(ManagedSessionPreferencesChangedEventArgs e)
        {
            if (ManagedSessionPreferencesChanged != null)
            {
                ManagedSessionPreferencesChanged(this, e);
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<System.EventArgs> SubscriptionChanged;

        /// <summary>
        /// Always sends System.EventArgs.Empty and has no suspension key.
        /// </summary>
        internal virtual void OnSubscriptionChanged()
        {
            if (SubscriptionChanged != null)
            {
                SubscriptionChanged(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDown;

        /// <summary>
        /// Gated by the LayoutFrameMouseDown key. The mouse-up, key and double-click raisers that
        /// follow use their own keys.
        /// </summary>
        internal virtual void OnLayoutFrameMouseDown(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameMouseDown))
            {
                if (LayoutFrameMouseDown != null)
                {
                    LayoutFrameMouseDown(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseUp;

        /// <summary>
        /// Public rather than internal, like the layout and later raisers below. The class itself
        /// is internal, so these public methods are reachable only where the class is.
        /// </summary>
        public virtual void OnLayoutFrameMouseUp(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameMouseUp))
            {
                if (LayoutFrameMouseUp != null)
                {
                    LayoutFrameMouseUp(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyDown;

        public virtual void OnLayoutFrameKeyDown(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameKeyDown))
            {
                if (LayoutFrameKeyDown != null)
                {
                    LayoutFrameKeyDown(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyUp;

        public virtual void OnLayoutFrameKeyUp(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameKeyUp))
            {
                if (LayoutFrameKeyUp != null)
                {
                    LayoutFrameKeyUp(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDoubleClicked;

        public virtual void OnLayoutFrameMouseDoubleClicked(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameMouseDoubleClicked))
            {
                if (LayoutFrameMouseDoubleClicked != null)
                {
                    LayoutFrameMouseDoubleClicked(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutChangedEventArgs> LayoutZoomChanged;

        /// <summary>
        /// Zoom changes carry LayoutChangedEventArgs rather than frame args, and are gated by the
        /// LayoutZoomChanged key.
        /// </summary>
        public virtual void OnLayoutZoomChanged(LayoutChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutZoomChanged))
            {
                if (LayoutZoomChanged != null)
                {
                    LayoutZoomChanged(this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameActivated;

        public virtual void OnLayoutFrameActivated(LayoutFrameChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.LayoutFrameActivated))
            {
                if (LayoutFrameActivated != null)
                {
                    LayoutFrameActivated (this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<CurrentToolChangedEventArgs> CurrentToolChanged;

        /// <summary>
        /// Gated by the CurrentToolChanged key. A suspended tool change is dropped here rather than
        /// deferred.
        /// </summary>
        public virtual void OnCurrentToolChanged (CurrentToolChangedEventArgs e)
        {
            if(!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.CurrentToolChanged))
            {
                if (CurrentToolChanged != null)
                {
                    CurrentToolChanged (this, e);
                }
            }
        }

        #endregion

        #region IApplicationEvents Members

        public event EventHandler<ProgramsChangedEventArgs> ProgramsChanged;

        /// <summary>
        /// Gated by the ProgramsChanged key. As with every gated raiser, the suspension test comes
        /// before the handler test, so nothing is invoked while the key is suspended, even when
        /// handlers exist.
        /// </summary>
        public virtual void OnProgramsChanged(ProgramsChangedEventArgs e)
        {
            if (!TeltaTroProApplicationImpl.CheckIfEventSuspended(TeltaTro.Types.TeltaTroEvent.ProgramsChanged))
            {
                if (ProgramsChanged != null)
                {
                    ProgramsChanged(this, e);
                }
            }
        }

        #endregion
    }
}
