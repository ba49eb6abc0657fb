/*
 * Tracks whichever document view the window manager reports as active, asks the subclass for that
 * view's command, mirrors the command's Enabled state on the controller and runs the command on
 * activation. Start subscribes to active-view changes and refreshes at once. Stop removes both
 * subscriptions, drops the command and disables the controller, so Start must come before
 * Activate.
 */
using System;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Abstract base class for a controller which executes a command in response to a click event.
	/// </summary>
	public abstract class ActiveDocumentViewCommandController : ClickController
	{
		/// <summary>
		/// Holds the command for the current active view, or null when GetCommand gave none. Update
		/// replaces it and moves the EnabledChanged subscription along with it.
		/// </summary>
		ICommand _command;
		IWindowManager _windowManager;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ActiveDocumentViewCommandController(IWindowManager windowManager, object initiatingEventSource) : 
			base(initiatingEventSource) 
		{
			_windowManager = windowManager;
		}

		/// <summary>
		/// Start controller.
		/// </summary>
		public override void Start()
		{
			_windowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			Update();
			base.Start();
		}

		/// <summary>
		/// Stop controller.
		/// </summary>
		public override void Stop()
		{
			_windowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
			if (_command != null) 
			{
				_command.EnabledChanged -= new EventHandler(Command_EnabledChanged);
			}
			_command = null;
			Enabled = false;
			base.Stop();
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Activate()
		{
			// Throws when called before Start, after Stop, or while the active view offers no
			// command.
			if (_command == null) 
			{
				throw new InvalidOperationException();
			}
			_command.Execute();
			// Undo status and record are read after Execute, so they describe the run that just
			// finished.
			SetUndoStatus(_command.UndoStatus);
			SetUndoRecord(_command.UndoRecord);
			base.Activate();
		}

		/// <summary>
		/// Return a command.
		/// </summary>
		protected abstract ICommand GetCommand(IDocumentView view);

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e) 
		{
			Update();
		}

		private void Update() 
		{
			// Unhooking the old command first stops a previous view's command from toggling this
			// controller's Enabled state.
			if (_command != null) 
			{
				_command.EnabledChanged -= new EventHandler(Command_EnabledChanged);
			}
			_command = GetCommand(_windowManager.ActiveDocumentView);
			if (_command != null) 
			{
				_command.EnabledChanged += new EventHandler(Command_EnabledChanged);
			}
			Enabled = _command != null && _command.Enabled;
		}

		private void Command_EnabledChanged(object sender,EventArgs e) 
		{
			Enabled = _command.Enabled;
		}
	}
}
