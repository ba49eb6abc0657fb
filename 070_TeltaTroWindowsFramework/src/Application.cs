using System;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// The application class initializes various objects to manage the user interface of
	/// the application.  This class is designed to have subclasses.
	/// </summary>
	public class Application : IApplication
	{
		/// <summary>
		/// Created before the form and managers so that undo records can be pushed as soon as any
		/// controller registered by them fires.
		/// </summary>
		readonly UndoStack _undoStack;

		readonly IApplicationForm _applicationForm = null;
		readonly IWindowManager _windowManager = null;
		readonly IMenuManager _menuManager = null;
        /// <summary>
        /// One instance per thread: each UI thread may own its own Application, and a second
        /// constructor call on the same thread throws.
        /// </summary>
        [ThreadStatic]
        private static Application _theApp = null; // there is a singleton, but we allow client apps to subclass (for example, when creating a nondefault controller set)

		public Application() : this(null, null, null)
		{
		}

		/// <summary>
		/// Constructor.  If parameter null, default implementation is used.
		/// </summary>
		/// <param name="applicationForm"></param>
		/// <param name="windowManager"></param>
		/// <param name="menuManager"></param>
        public Application(IApplicationForm applicationForm, IWindowManager windowManager, IMenuManager menuManager)
		{
			// Guards the per-thread singleton; Dispose must clear it before another Application
			// can be built on this thread.
			if (_theApp != null) 
			{
				throw new ApplicationException("TeltaTro.Windows.Framework.Application object already created on this thread");
			}
			// Set before the factory methods run, so GetApplication already returns this instance
			// while the form and managers are being created.
			_theApp = this;
			_undoStack = new UndoStack(this);

			// Order matters: the default window manager and menu manager are built from
			// ApplicationForm, so the form must be assigned first.
			if (applicationForm == null)
			{
				_applicationForm = CreateApplicationForm();
			}
			else
			{
				_applicationForm = applicationForm;
			}

			if (windowManager == null)
			{
				_windowManager = CreateWindowManager();
			}
			else
			{
				_windowManager = windowManager;
			}

			if (menuManager == null)
			{
				_menuManager = CreateMenuManager();
			}
			else
			{
				_menuManager = menuManager;
			}
		}

		/// <summary>
		/// Disposes objects created on this thread and marks thread as available for a new TeltaTro.Windows.Framework.Application.
		/// </summary>
		public virtual void Dispose()
		{
			// Only releases the thread slot; the form, managers and undo stack are not disposed
			// here.
			_theApp = null;
		}

		/// <summary>
		/// Returns the current TeltaTro.Windows.Framework.IApplication object.
		/// </summary>
		static public IApplication GetApplication()
		{
			return _theApp;
		}

		#region Public Implementation of IApplication

		/// <summary>
		/// Returns a reference to the application main form.
		/// </summary>
		public IApplicationForm ApplicationForm
		{
			get
			{
				return _applicationForm;
			}
		}

		/// <summary>
		/// Returns a reference to the window manager object.
		/// </summary>
		public IWindowManager WindowManager
		{
			get
			{
				return _windowManager;
			}
		}

		/// <summary>
		/// Returns a reference to the menu manager for this application.
		/// </summary>
		public IMenuManager MenuManager
		{
			get
			{
				return _menuManager;
			}
		}

		/// <summary>
		/// Returns a reference to the undo stack for this thread.
		/// </summary>
		protected UndoStack UndoStack
		{
			get
			{
				return _undoStack;
			}
		}

		/// <summary>
		/// Starts the application's dispatch thread; any thread may start the application,
		/// but should not do so until the application is ready to run (i.e., state is consistent).
		/// </summary>
		virtual public void Start()
		{
			// Blocks until the main form closes; ApplicationForm must be a Windows Forms Form or
			// the cast throws InvalidCastException.
			System.Windows.Forms.Application.Run((System.Windows.Forms.Form)ApplicationForm);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Creates the object to represent the main window.
		/// This method is called by the constructor.
		/// </summary>
		/// <returns></returns>
		private IApplicationForm CreateApplicationForm()
		{
			return new ApplicationForm();
		}

		/// <summary>
		/// Creates the window manager object.
		/// This method is called by the constructor.
		/// </summary>
		private IWindowManager CreateWindowManager()
		{
			return new WindowManager(ApplicationForm);
		}

		/// <summary>
		/// Creates the menu manager object.
		/// This method is called by the constructor.
		/// </summary>
		private IMenuManager CreateMenuManager()
		{
			// Reads the field directly; it is already assigned because CreateApplicationForm runs
			// earlier in the constructor.
			return new MenuManager(this, _applicationForm);
		}
		#endregion

		#region Public methods for registering and unregistering controllers
		/// <summary>
		/// Unregisters a TeltaTro.Windows.Framework.Controller with the event system.
		/// </summary>
		/// <param name="controller"></param>
		public void Unregister(Controller controller)
		{
			// Stop runs after the handler is removed, so a click arriving during Stop cannot start
			// a new activation.
			controller.Initiate -= new EventHandler(HandleControllerActivation);
			controller.Stop();
		}

		/// <summary>
		/// Registers a TeltaTro.Windows.Framework.Controller with the event system.
		/// </summary>
		public void Register(Controller controller)
		{
			// Subscribes before Start so the first event raised once Start attaches to the source
			// is already handled.
			controller.Initiate += new EventHandler(HandleControllerActivation);
			controller.Start();
		}
		#endregion

		#region Private methods for handling controller activation
		/// <summary>
		/// Always acts on the head of the chain, whichever controller in the chain raised Initiate.
		/// </summary>
		private void HandleControllerActivation(object sender, EventArgs e)
		{
			Controller controller = sender as Controller; 
			if (controller != null)
			{
				try
				{
					controller.Head.Activate();
					// The status is read after Activate, so an inner controller may change it
					// while running; a NotUndoable action empties the whole stack.
					switch(controller.Head.UndoStatus)
					{
						case UndoStatus.Undoable:
							_undoStack.AddUndoRecord(controller.Head.UndoRecord);
							break;
						case UndoStatus.NotUndoable:
							_undoStack.ClearUndoStack();
							break;
						default:
							break;
					}
					// Only click controllers tell the menu manager which item fired; others leave
					// the menu selection unchanged.
					ClickController click = controller as ClickController;
					if (click != null) 
					{
						_menuManager.SelectItem(click.InitiatingEventSource);
					}
				}
					//This exception handling should not be necessary because the Controller should
					//put itself back in the correct condition based on the project load etc.
					//If the controller cannot, the Map etc is foobar and there is not much we can about
					//it, like it or loose your data !
				catch(OperationCancelException)
				{
					// A cancelled confirmation adds no undo record and leaves the stack untouched;
					// Refresh restores the controller's ready state.
					controller.Refresh();
				}
			}
		}
		#endregion

		#region Public undo stack methods
		/// <summary>
		/// Turns the undo subsystem on (true) or off (false). The undo subsystem should be turned off when 
		/// performing a block of operations that should not to be placed on the undo stack (e.g., undoing or redoing
		/// a set of actions).
		/// </summary>
		public bool UndoSystemIsOn
		{
			get
			{
				return _undoStack.StackIsActive;
			}
			set
			{
				_undoStack.StackIsActive = value;
			}
		}

		/// <summary>
		/// Undoes the last change made on the active document window.
		/// </summary>
		public void Undo()
		{
			_undoStack.Undo();
		}

		/// <summary>
		/// Redoes the last change undone on the active document window.
		/// </summary>
		public void Redo()
		{
			_undoStack.Redo();
		}

		/// <summary>
		/// Event raised when the last undo record on the undo stack is removed because its 
		/// reversibility has expired.
		/// </summary>
		public event UndoStackChangedHandler UndoStackChanged
		{
			add
			{
				_undoStack.UndoStackChanged += value;
			}
			remove
			{
				_undoStack.UndoStackChanged -= value;
			}
		}

		/// <summary>
		/// Clears all undo record associated with the given document view
		/// </summary>
		/// <param name="documentView"></param>
		public void RemoveUndoRecords(IDocumentView documentView)
		{
			_undoStack.Remove(documentView);
		}

		/// <summary>
		/// Is the undo button enabled (that is, can the last change made to the active document window be undone)
		/// </summary>
		public bool UndoEnabled
		{
			get
			{
				return _undoStack.UndoEnabled;
			}
		}

		/// <summary>
		/// Is the redo button enabled (that is, can the last change undone on the active document window be redone)
		/// </summary>
		public bool RedoEnabled
		{
			get
			{
				return _undoStack.RedoEnabled;
			}
		}

		/// <summary>
		/// Gets the next record that will be undone.
		/// </summary>
		public IUndoRecord NextUndoRecord
		{
			get
			{
				return _undoStack.NextUndoRecord;
			}
		}

		/// <summary>
		/// Gets the next record that will be redone.
		/// </summary>
		public IUndoRecord NextRedoRecord
		{
			get
			{
				return _undoStack.NextRedoRecord;
			}
		}
		#endregion
	}
}
