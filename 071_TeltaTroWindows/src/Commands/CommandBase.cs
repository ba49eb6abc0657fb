using System;
using System.Windows.Forms;

using TeltaTro.Windows.Application;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;


namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Utility base class that maintains:
	/// 
	/// 1. a commands enabled status for the EnabledChanged event
	/// and
	/// 2. an undo status
	/// and
	/// provides accessors to the main application and its services.
	/// </summary>
	public abstract class CommandBase : ICommand
	{
		private bool _enabled = true;
		private UndoStatus _undoStatus = UndoStatus.NotUndoable;
		private IUndoRecord _undoRecord = null;

		public abstract void Execute();

		/// <summary>
		/// The parameterless form starts disabled; subclasses must call SetEnabled(true) to become
		/// usable.
		/// </summary>
		protected CommandBase()
		: this(false)
		{
		}

		/// <summary>
		/// Initialises a new instance of the CommandBase class, with the Enabled property set to the value
		/// specified.
		/// </summary>
		/// <param name="enabled">The value to assign to Enabled.</param>
		protected CommandBase(bool enabled)
		: this(enabled, UndoStatus.NotUndoable)
		{
		}

		/// <summary>
		/// Initialises a new instance of the CommandBase class, with the Enabled and
		/// UndoStatus properties set to the values specified.
		/// </summary>
		/// <param name="enabled">The value to assign to Enabled.</param>
		/// <param name="undoStatus">The value to assign to the UndoStatus property.</param>
		protected CommandBase(bool enabled, UndoStatus undoStatus)
		{
			_enabled = enabled;
			_undoStatus = undoStatus;
		}

		#region ICommand Members

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
		}

		protected void SetEnabled(bool value)
		{
			// The event fires only on a real change, so setting the same value raises nothing.
			if (_enabled != value)
			{
				_enabled = value;
				if (_enabledChanged != null)
					_enabledChanged(this, new System.EventArgs());
			}
		}

		private EventHandler _enabledChanged;
		public event EventHandler EnabledChanged
		{
			add
			{
				_enabledChanged						+=	value;
			}
			remove
			{
				_enabledChanged						-=	value;
			}
		}

		#endregion

		#region IUndoableCommand Members
		public UndoStatus UndoStatus
		{
			get
			{
				return _undoStatus;
			}
		}

		protected void SetUndoStatus(UndoStatus undoStatus)
		{
			// No event is raised, so controllers see the new status only when they read it again.
			_undoStatus = undoStatus;
		}

		public IUndoRecord UndoRecord
		{
			get
			{
				return _undoRecord;
			}
		}

		protected void SetUndoRecord(IUndoRecord undoRecord)
		{
			_undoRecord = undoRecord;
		}
		#endregion

		#region Accesors to Main Application

		/// <summary>
		/// All accessors look up the running application each time rather than caching it, so they
		/// depend on it existing when called.
		/// </summary>
		protected TeltaTro.Windows.Application.IApplication WindowsApplication
		{
			get
			{
				return TeltaTro.Windows.Application.Application.GetApplication();
			}
		}

		protected TeltaTro.Windows.Resources Resources
		{
			get
			{
				TeltaTro.Windows.Application.IApplication app = TeltaTro.Windows.Application.Application.GetApplication();
				return app.Resources;
			}
		}

		protected TeltaTro.Windows.Framework.IWindowManager WindowManager
		{
			get
			{
				return TeltaTro.Windows.Application.Application.GetApplication().WindowManager;
			}
		}

		#endregion

		protected TeltaTro.Windows.TableManager TableManager
		{
			get
			{
				TeltaTro.Windows.Application.IApplication app = TeltaTro.Windows.Application.Application.GetApplication();
				return app.TableManager;
			}
		}

		protected TeltaTro.Engine.Selection CurrentSelection
		{
			get
			{
				// This always reads the session's default selection, not the selection of the
				// active view.
				return TeltaTro.Engine.Session.Current.Selections.DefaultSelection;
			}
		}
	}
}
