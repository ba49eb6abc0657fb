using System;
using TeltaTro.Types;

namespace TeltaTro.Events
{
    /// <summary>
    /// The host's events that add-ins subscribe to.
    /// </summary>
    public interface ITeltaTroEvents
    {
        event EventHandler<TableEventArgs> TableOpened;

        event EventHandler<TableEventArgs> TableClosed;

        event EventHandler<TableRenameEventArgs> TableRenamed;

        event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        event EventHandler<EventArgs> CloseAllExecuted;

        event EventHandler<WorkSpaceEventArgs> WorkspacesOpened;

        event EventHandler<WindowActivatedEventArgs> WindowActivated;

        event EventHandler<IWindowInfo> PreviewWindowClosing;

        event EventHandler<KeyBoardEventArgs> KeyPressed;

        event EventHandler<ITeltaTroControl> HelpExecuted;

        event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged;

        event EventHandler<ProgramsChangedEventArgs> ProgramsChanged;
    }

    /// <summary>
    /// The host's events for one add-in: each subscription goes straight to the host's
    /// application events (tables, selection, workspaces) or to its main window (windows, keys,
    /// help, sign-in).
    /// </summary>
    public class TeltaTroEvents : MarshalByRefObject, ITeltaTroEvents
    {
        private readonly IApplicationEvents _application;
        private readonly ITeltaTroProHost _host;

        private TeltaTroEvents(IApplicationEvents application, ITeltaTroProHost host)
        {
            _application = application;
            _host = host;
        }

        /// <summary>
        /// The events of the host the add-in was given (its ITeltaTroPro) for the add-in's own
        /// application.
        /// </summary>
        public static ITeltaTroEvents InitializeEvents(ITeltaTroPro teltaTroPro, IMapBasicApplication application)
        {
            var host = teltaTroPro as TeltaTroProApplicationImpl;
            if (host == null)
            {
                throw new ArgumentException("The host gives no events.", nameof(teltaTroPro));
            }
            return new TeltaTroEvents(host.Application.Events, host.Host);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public event EventHandler<TableEventArgs> TableOpened
        {
            add { _application.TableOpened += value; }
            remove { _application.TableOpened -= value; }
        }

        public event EventHandler<TableEventArgs> TableClosed
        {
            add { _application.TableClosed += value; }
            remove { _application.TableClosed -= value; }
        }

        public event EventHandler<TableRenameEventArgs> TableRenamed
        {
            add { _application.TableRenamed += value; }
            remove { _application.TableRenamed -= value; }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged
        {
            add { _application.SelectionChanged += value; }
            remove { _application.SelectionChanged -= value; }
        }

        public event EventHandler<EventArgs> CloseAllExecuted
        {
            add { _application.CloseAllExecuted += value; }
            remove { _application.CloseAllExecuted -= value; }
        }

        public event EventHandler<WorkSpaceEventArgs> WorkspacesOpened
        {
            add { _application.WorkspacesOpened += value; }
            remove { _application.WorkspacesOpened -= value; }
        }

        public event EventHandler<WindowActivatedEventArgs> WindowActivated
        {
            add { _host.WindowActivated += value; }
            remove { _host.WindowActivated -= value; }
        }

        public event EventHandler<IWindowInfo> PreviewWindowClosing
        {
            add { _host.PreviewWindowClosing += value; }
            remove { _host.PreviewWindowClosing -= value; }
        }

        public event EventHandler<KeyBoardEventArgs> KeyPressed
        {
            add { _host.KeyPressed += value; }
            remove { _host.KeyPressed -= value; }
        }

        public event EventHandler<ITeltaTroControl> HelpExecuted
        {
            add { _host.HelpExecuted += value; }
            remove { _host.HelpExecuted -= value; }
        }

        public event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged
        {
            add { _host.LiApiCredentialsChanged += value; }
            remove { _host.LiApiCredentialsChanged -= value; }
        }

        public event EventHandler<ProgramsChangedEventArgs> ProgramsChanged
        {
            add { _application.ProgramsChanged += value; }
            remove { _application.ProgramsChanged -= value; }
        }
    }
}
