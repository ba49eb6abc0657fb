using System;
using System.Reflection;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Controller class is the core of the control framework. 
	/// </summary>
	public abstract class Controller
	{
		Controller _inner=null;
		Controller _outer=null;
		bool _notifyListeners=true;
        IUndoRecord _undoRecord = null;
		UndoStatus _undoStatus;

		/// <summary>
		/// Convenience constructor for controllers that do not add undo records.
		/// </summary>
		protected Controller() : this(UndoStatus.NotUndoable)
		{}

		/// <summary>
		/// Constructor for controller requiring an undo status.
		/// </summary>
		/// <param name="undoStatus"></param>
		protected Controller(UndoStatus undoStatus)
		{
			_undoStatus = undoStatus;
		}
		/// <summary>
		/// Raised when the controller is initiated.
		/// </summary>
		public event EventHandler Initiate;

		/// <summary>
		/// Utility method for event sender to fire an event.
		/// </summary>
		public void OnInitiate()
		{
			// Only the base of the chain raises Initiate, so listeners see the innermost
			// controller as the sender.
			if (Inner != null)
			{
				Inner.OnInitiate();
			}
			else
			{
				// NotifyListeners is read on the innermost controller only; setting it on an outer
				// controller passes the value down to it.
				if (NotifyListeners)
				{
					if (Initiate != null)
						Initiate(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// This is called when a controller is initiated by an external event.
		/// Default implementation simply refreshes the controller. This method should only be called
		/// via the EventSystem.
		/// </summary>
		virtual public void Activate()
		{
			Refresh();
		}

		/// <summary>
		/// Refresh is called to put the controller into a state where it is ready to execute. The head controller
		/// passes this message along the chain to the base controller. The base controller may pass this to the
		/// document currently in the window.
		/// </summary>
		public virtual void Refresh()
		{
			if (_inner != null)
			{
				_inner.Refresh();
			}
		}

		/// <summary>
		/// Whether the listeners should be notified of events. 
		/// Setting NotifyListeners to false disables event notification
		/// in this controller and all controllers in the chain, including the
		/// document in the base controller; setting NotifyListeners to true
		/// re-enables event notification in all controllers in the chain.
		/// </summary>
		virtual public bool NotifyListeners
		{
			get
			{
				return _notifyListeners;
			}
			set
			{
				_notifyListeners=value;
				if (_inner != null)
				{
					_inner.NotifyListeners = value;
				}
			}
		}

		/// <summary>
		/// Registers a TeltaTro.Windows.Framework.Controller with the event system.
		/// </summary>
		protected void Register(Controller controller)
		{
			// Without an Application on this thread, registering and unregistering do nothing.
			if (Application.GetApplication()!=null)
			{
				Application.GetApplication().Register(controller);
			}
		}

		/// <summary>
		/// Unregisters a TeltaTro.Windows.Framework.Controller with the event system.
		/// </summary>
		protected void Unregister(Controller controller)
		{
			if (Application.GetApplication()!=null)
			{
				Application.GetApplication().Unregister(controller);
			}
		}

		/// <summary>
		/// Registers this controller with the event system.
		/// </summary>
		public void Register()
		{
			Register(this);
		}

		/// <summary>
		/// Unregisters this controller with the event system.
		/// </summary>
		public void Unregister()
		{
			Unregister(this);
		}

		/// <summary>
		/// Gets the undo status of this chain of controllers.
		/// This method may be called to determine whether
		/// this controller is undoable.  @see TeltaTro.Windows.Framework.UndoStatus
		/// </summary>
		public virtual UndoStatus UndoStatus
		{
			get
			{
				// Status and record live on the innermost controller only; outer controllers read
				// and write through to it.
				if (Inner != null)
				{
					return Inner.UndoStatus;
				}
				else
				{
					return _undoStatus;
				}
			}
		}

		/// <summary>
		/// Sets the undo status of this controller.
		/// This method may be called by inner controllers to set
		/// whether the outer controller is undoable. If called for
		/// an outer controller, the status is set in the innermost
		/// controller.
		/// @see TeltaTro.Windows.Framework.UndoStatus
		/// </summary>
		protected virtual void SetUndoStatus(UndoStatus undoStatus)
		{
			if (Inner != null)
			{
				Inner.SetUndoStatus(undoStatus);
			}
			else
			{
				_undoStatus = undoStatus;
			}
		}

		/// <summary>
		/// Gets the undo record for this chain of controllers.
		/// This method may be called to retrieve the undo record
		/// for this controller.
		/// </summary>
		public virtual IUndoRecord UndoRecord
		{
			get
			{
				if (Inner != null)
				{
					return Inner.UndoRecord;
				}
				else
				{
					return _undoRecord;
				}
			}
		}

		/// <summary>
		/// Sets the undo record for this controller.  This method may
		/// be called by inner controllers to provide the undo record.
		/// If called for an outer controller, the record is set in the
		/// innermost controller.
		/// </summary>
		protected virtual void SetUndoRecord(IUndoRecord undoRecord)
		{
			if (Inner != null)
			{
				Inner.SetUndoRecord(undoRecord);
			}
			else
			{
				_undoRecord = undoRecord;
			}
		}

		/// <summary>
		/// Returns whether the specified object has a property of the specified name.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="property"></param>
		public static bool HasBoolProperty(object obj, string property)  
		{
			// Throws NullReferenceException if obj is null; this and the other helpers except
			// GetBoolProperty do not check for it.
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
			return (p!=null);  // if p is null there is no property with the specified name
		}

		public static bool GetBoolProperty(object obj, string property) 
		{
			if (obj==null)
			{
				throw new System.ArgumentNullException("obj");
			}
			if (property==null)
			{
				throw new System.ArgumentNullException("property");
			}
			// A missing property makes p null and throws NullReferenceException; a property of
			// another type throws InvalidCastException on the unbox.
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            return (bool)p.GetValue(obj, null);  // get the attribute property value
		}

		public static void SetBoolProperty(object obj, string property, bool b) 
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            p.SetValue(obj, b, null);
		}

		public static bool HasIntProperty(object obj, string property)  
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
			return (p!=null);  // if p is null there is no property with the specified name
		}

		public static int GetIntProperty(object obj, string property) 
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            return (int)p.GetValue(obj, null);  // get the attribute property value
		}

		public static void SetIntProperty(object obj, string property, int i) 
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            p.SetValue(obj, i, null);
		}

		public static bool HasStringProperty(object obj, string property)  
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
			return (p!=null);  // if p is null there is no property with the specified name
		}

		public static string GetStringProperty(object obj, string property) 
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            return (string)p.GetValue(obj, null);
		}

		public static void SetStringProperty(object obj, string property, string s) 
		{
			Type t = obj.GetType();  // Get the run-time type of the object
			PropertyInfo p = t.GetProperty(property);
            p.SetValue(obj, s, null);
		}


		/// <summary>
		/// Controller should remove itself from the event system and force
		/// everything that references the controller to release it. This method
		/// may be called to ensure the controller no longer intercepts any events.
		/// @see TeltaTro.Windows.Framework.Controller.Head
		/// @see TeltaTro.Windows.Framework.Controller.Base
		/// @see TeltaTro.Windows.Framework.Controller.Initiate
		/// </summary>
		public virtual void Close()
		{
			// Order matters: Stop detaches from the event source first, then all subscribers and
			// chain links are dropped.
			Stop();
			Initiate = null;
			Decorate(null);
		}

		/// <summary>
		/// Controller starting operations. The details of what happens can be overriden by subclasses.
		/// These should invoke this base class at some appropriate point, if NotifyListeners is true.
		/// </summary>
		public virtual void Start() { }

		/// <summary>
		/// Controller ending operations. The details of what happens can be overriden by subclasses.
		/// These should invoke this base class at some appropriate point, if NotifyListeners is true.
		/// </summary>
		public virtual void Stop() { }
	
		/// <summary>
		/// The head of the chain, the front door of all events in this chain of controllers.
		/// This is the outermost controller.
		/// </summary>
		public Controller Head
		{
			get
			{
				// Walks outward recursively; a cycle in the chain would recurse without end.
				if (_outer != null)
				{
					return _outer.Head;
				}
				else
				{
					return this;
				}
			}
		}

		/// <summary>
		/// The base of the chain; it's not decorating any other controller. This
        /// is the innermost controller.
		/// </summary>
		public Controller Base
		{
			get
			{
				if (_inner != null)
				{
					return _inner.Base;
				}
				else
				{
					return this;
				}
			}
		}

		/// <summary>
		/// The controller decorating this controller. This is the next outer controller or null
		/// if this controller doesn't have an outer controller. This is the next controller on "the way up"
		/// when going from the base to the head of the chain.
		/// </summary>
		public Controller Outer
		{
			get
			{
				return _outer;
			}
		}

		/// <summary>
		/// The controller that this controller is decorating. This is the next inner controller
		/// or null if this controller has no inner controller. This is the next controller on "the way down"
		/// when going from the head to the base of the chain.
		/// </summary>
		public Controller Inner
		{
			get
			{
				return _inner;
			}
		}

		/// <summary>
		/// Private method for setting the controller on the outer side of this controller.
		/// </summary>
		/// <param name="outer"></param>
		private void SetOuter(Controller outer)
		{
			_outer=outer;
		}

		/// <summary>
		/// Private method for setting the controller on the inner side of this controller.
		/// </summary>
		/// <param name="inner"></param>
		private void SetInner(Controller inner)
		{
			_inner=inner;
		}

		/// <summary>
		/// Sets the controller that will extend the current controller.
		/// The controller passed will decorate the current controller. The current
		/// controller may be a null controller if it has not been decorated yet.
		/// </summary>
		/// <param name="controller"></param>
		public void Decorate(Controller controller)
		{
			// Unlinks this controller first, joining its outer and inner neighbours directly, so
			// it sits in at most one chain.
			if (Inner != null)
			{
				Stop();
				if (Outer != null)
				{
					Outer.SetInner(Inner);
				}
				Inner.SetOuter(Outer);
				_inner=null;
				_outer=null;
			}
			// Inserts this controller between the given controller and its former outer, then
			// Start attaches it; passing null or this only unlinks.
			if (controller!=null && controller!=this)
			{
				SetInner(controller);
				SetOuter(controller.Outer);
				if (Outer!=null)
				{
					Outer.SetInner(this);
				}
				controller.SetOuter(this);

				Start();
			}
		}
	}
	
	/// <summary>
	/// Controller which responds to a click event. This controller raises the Initiated event
	/// when the click occurs and fires the event on its inner controller.
	/// </summary>
	public abstract class ClickController : Controller
	{
		/// <summary>
		/// Object that the controller is tied to via events.
		/// </summary>
		private object _initiatingEventSource;

		/// <summary>
		/// Convenience constructor calls full constructor with the default
		/// "Click" event binding.
		/// </summary>
		/// <param name="initiatingEventSource">Object that initiates the controller</param>
		protected ClickController(object initiatingEventSource) : this(initiatingEventSource,"Click") { }

		/// <summary>
		/// Name of the event that causes this controller to get fired
		/// </summary>
		private string _initiatingEventName = "Click";

		/// <summary>
		/// The controller must be enabled to be fired.
		/// </summary>
		private bool _enabled = true;

		/// <summary>
		/// Constructor binds a controller to a specified event on an object. The event name is the name
		/// of the event on the initiating source.
		/// </summary>
		/// <param name="initiatingEventSource">Object that raises the initiating event</param>
		/// <param name="initiatingEventName">Name of the event that starts the controller</param>
		protected ClickController(object initiatingEventSource, string initiatingEventName)
		{
			// Only the source is checked for null; a null or empty event name falls back to
			// "Click".
			if ( initiatingEventSource == null )
			{
				throw new System.ArgumentNullException( "initiatingEventSource" );
			}
			_initiatingEventSource = initiatingEventSource;
			_initiatingEventName = initiatingEventName;
			if ( _initiatingEventName == null || _initiatingEventName == "" )
			{
				_initiatingEventName = "Click";
			}
			// Make sure enabled state matches
			if ( GetBoolProperty( InitiatingEventSource, "Enabled" ) != Enabled )
			{
				SetBoolProperty( InitiatingEventSource, "Enabled", Enabled );
			}
		}

		/// <summary>
		/// Start and Stop are called by enable and disable. Enabling the controller
		/// adds the event handler to the source.
		/// </summary>
		public override void Start()
		{
			EventInfo info = GetInitiatingEventSourceInfo();
			if ( info != null )
			{
				// A source that has no event of that name is left unhooked without error.
				info.AddEventHandler( _initiatingEventSource, new EventHandler( HandleClicks ) );
			}
			base.Start();
		}

		/// <summary>
		/// Removes the event handler from the initiating source.
		/// </summary>
		public override void Stop()
		{
			EventInfo info = GetInitiatingEventSourceInfo();
			if ( info != null )
			{
				// Removal works with a new delegate because delegates to the same method on the
				// same target compare equal.
				info.RemoveEventHandler( _initiatingEventSource, new EventHandler( HandleClicks ) );
			}
			base.Stop();
		}

		/// <summary>
		/// Gets the source of the event that falls through to the event system.
		/// </summary>
		public Object InitiatingEventSource
		{
			get
			{
				return _initiatingEventSource;
			}
		}

		/// <summary>
		/// Gets the name of the event on which this controller fires. By default this is 'Click'.
		/// </summary>
		public string InitiatingEventName
		{
			get
			{
				return _initiatingEventName;
			}
		}

		/// <summary>
		/// Click events on source lead to actual controller firing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleClicks(object sender, System.EventArgs e)
		{
			// Starts the chain walk; the Initiate event itself is raised by the innermost
			// controller.
			OnInitiate();
		}

		/// <summary>
		/// Controller gets properties from the initiating source if the source has an associated property.
		/// </summary>
		public override void Refresh()
		{
			if ( InitiatingEventSource != null )
			{
				if ( GetBoolProperty( InitiatingEventSource, "Enabled" ) != Enabled )
				{
					SetBoolProperty( InitiatingEventSource, "Enabled", Enabled );
				}
			}
			base.Refresh();
		}

		/// <summary>
		/// Controllers may be turned off from firing. Enabled determines whether the controller
		/// can be fired. Changing it may change the properties of the initiating event source.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				// Pushes the new enabled state to the source at once, through the whole inner
				// chain.
				Refresh();
			}
		}

		/// <summary>
		/// Gets the event information object for the initiating event on the initiating event source.
		/// </summary>
		/// <returns></returns>
		private EventInfo GetInitiatingEventSourceInfo()
		{
			Type t = InitiatingEventSource.GetType();
			return t.GetEvent( InitiatingEventName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public );
		}
	}

	/// <summary>
	/// Confirmation controller puts up confirm message box and pauses execution if the answer
	/// is no. This controller may throw a TeltaTro.Windows.Framework.OperationCancelException
	/// </summary>
	public class ConfirmController : Controller
	{
		/// <summary>
		/// Constructor for a confirmation controller.
		/// </summary>
		/// <param name="inner"></param>
		public ConfirmController(Controller inner) 
		{
			Decorate(inner);
		}


		string _prompt="Do you want to continue?";
		string _caption="";

		/// <summary>
		/// Message to be displayed.
		/// </summary>
		public string Prompt
		{
			get
			{
				return _prompt;
			}
			set
			{
				_prompt=value;
			}
		}

		/// <summary>
		/// Caption of the message box.
		/// </summary>
		public string Caption
		{
			get
			{
				return _caption;
			}
			set
			{
				_caption=value;
			}
		}

		/// <summary>
		/// Put up the confirmation message.
		/// </summary>
		public override void Activate()
		{
			System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
			System.Windows.Forms.DialogResult result;
			// A Yes answer continues into the inner controller; No throws
			// OperationCancelException, which Application catches before adding any undo record.
			result = System.Windows.Forms.MessageBox.Show( Prompt, Caption, buttons );
			if ( result==System.Windows.Forms.DialogResult.No )
			{
				throw new OperationCancelException();
			}
			// Requires an inner controller; a ConfirmController built with null throws
			// NullReferenceException here.
			Inner.Activate();
		}
	}

	/// <summary>
	/// Exception for canceling out of activation.
	/// </summary>
	public class OperationCancelException : ApplicationException
	{
		public OperationCancelException() : base() { }
	}

}
