using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// DockProperties provides access to the docking properties for a dockable window.
	/// DockProperties is returned by calling <see cref="IApplication.GetDockProperties"/>.
	/// </summary>
	/// <example>
	/// The following example makes the map window float in its default size.
	/// <code lang="C#">
	/// IApplication app = Application.GetApplication();
	/// IDocumentForm mapForm = app.WindowManager.ActiveDocumentForm;
	/// DockProperties dockProperties = (DockProperties) app.GetDockProperties(mapForm);
	/// dockProperties.Float(mapForm.Bounds);
	/// 
	/// </code>
	/// </example>
	internal class DockProperties : IDockProperties
	{
		/// <summary>
		/// The control is only registered with the docking manager by the first Dock or Float.
		/// </summary>
		public DockProperties(Control control, Syncfusion.Windows.Forms.Tools.DockingManager dockingManager)
		{
			_control = control;
			_dockingManager = dockingManager;
			SubscribeToDmEvents(true);
		}

		public bool AutoHideButtonVisible
		{
			get	{
					// Before the first Dock or Float the docking manager does not yet hold this
					// control's settings, so each property reads and writes a local buffer.
					if (!_neverDocked)
					{
						return _dockingManager.GetAutoHideButtonVisibility(_control);
					}
					else
					{
						return _autoHideButtonVisibleBuffer;
					}
				}
			set	{
					if (_neverDocked)
					{
						_autoHideButtonVisibleBuffer = value;
						// The Set flag records that a value was given, so ApplyBuffers pushes only
						// values the caller chose and leaves the manager's defaults alone.
						_autoHideButtonVisibleBufferSet = true;
					}
					else
					{
						_dockingManager.SetAutoHideButtonVisibility(_control, value);
					}
				}
		}

		/// <summary>
		/// Returns true if the form is auto hidden, otherwise 
		/// returns false.
		/// </summary>
		public bool AutoHidden
		{
			get {
					if (!_neverDocked)
					{
						return _dockingManager.GetAutoHideMode(_control);
					}
					else
					{
						return _autoHiddenBuffer;
					}
				}
			set {
					if (_neverDocked)
					{
						_autoHiddenBuffer = value;
						_autoHiddenBufferSet = true;
					}
					else
					{
						_dockingManager.SetAutoHideMode(_control, value);
					}
				}
		}

		public bool CloseButtonVisible
		{
			get {
					if (!_neverDocked)
					{
						return _dockingManager.GetCloseButtonVisibility(_control);
					}
					else
					{
						return _closeButtonVisibleBuffer;
					}
				}
		
			set	{
					if (_neverDocked)
					{
						_closeButtonVisibleBuffer = value;
						_closeButtonVisibleBufferSet = true;
					}
					else
					{
						_dockingManager.SetCloseButtonVisibility(_control, value);
					}
				}
		}

		public Size MinimumSize
		{
			get	{
					if (!_neverDocked)
					{
						return _dockingManager.GetControlMinimumSize(_control);
					}
					else
					{
						return _minimumSizeBuffer;
					}
				}

			set	{
					if (_neverDocked)
					{
						_minimumSizeBuffer = value;
						_minimumSizeBufferSet = true;
					}
					else
					{
						_dockingManager.SetControlMinimumSize(_control, value);
					}
				}
		}

		public Icon Icon
		{
			get	{
					// Icon always reads the buffer; after docking, a new icon goes only to the
					// docking manager and this getter keeps returning the earlier value.
					return _iconBuffer;
				}

			set	{
					if (_neverDocked)
					{
						_iconBuffer = value;
						_iconBufferSet = true;
					}
					else
					{
						_dockingManager.SetDockIcon(_control, value);
					}
				}
		}

		public string Text
		{
			get {
					if (!_neverDocked)
					{
						return _dockingManager.GetDockLabel(_control);
					}
					else
					{
						return _textBuffer;
					}
				}
			
			set {
					if (_neverDocked)
					{
						_textBuffer = value;
						_textBufferSet = true;
					}
					else
					{
						_dockingManager.SetDockLabel(_control, value);
					}
				}
		}

		public bool Visible
		{
			get	{
					if (!_neverDocked)
					{
						return _dockingManager.GetDockVisibility(_control);
					}
					else
					{
						return _visibleBuffer;
					}
				}

			set	{
					if (_neverDocked)
					{
						_visibleBuffer = value;
						_visibleBufferSet = true;
					}
					else
					{
						_dockingManager.SetDockVisibility(_control, value);
					}
				}
		}
		
		public bool FloatOnly
		{
			get	{
					if (!_neverDocked)
					{
						return _dockingManager.GetFloatOnly(_control);
					}
					else
					{
						return _floatOnlyBuffer;
					}
				}

			set	{
					if (_neverDocked)
					{
						_floatOnlyBuffer = value;
						_floatOnlyBufferSet = true;
					}
					else
					{
						_dockingManager.SetFloatOnly(_control, value);
					}
				}
		}
		
		/// <summary>
		/// Returns true if the dockable window is floating, otherwise returns false.
		/// </summary>
		public bool Floating
		{
			// A window that has never been docked or floated is reported as not floating.
			get { return !_neverDocked && _dockingManager.IsFloating(_control); }
		}

		/// <summary>
		/// Returns true if the dockable window is docked, otherwise returns false.
		/// </summary>
		public bool Docked
		{
			// This is true once the window has been docked or floated, including while it floats.
			get {return !_neverDocked;}
		}

		/// <summary>
		/// Docks a dockable window. If the window is not dockable, 
		/// Dock has no effect.
		/// </summary>
		/// <param name="dockStyle">The DockingStyle.</param>
		/// <param name="size">The size of the dock.</param>
		public void Dock(DockingStyle dockStyle, int size)
		{
			Dock(dockStyle, size, null);
		}

		/// <summary>
		/// Docks a dockable window. If the window is not dockable, 
		/// Dock has no effect.
		/// </summary>
		/// <param name="dockStyle">The DockingStyle.</param>
		/// <param name="size">The size of the dock.</param>
		/// <param name="containerForm">Parent form of the dock.</param>
		public void Dock(DockingStyle dockStyle, int size, IFloatingForm containerForm)
		{
			// A null containerForm docks into the docking manager's host form.
			Control container = (containerForm == null) ? _dockingManager.HostForm : containerForm.Control;
			// The DockingStyle value is cast to the Syncfusion enum, so the two enums must keep
			// matching numeric values.
			_dockingManager.DockControl(_control, container, (Syncfusion.Windows.Forms.Tools.DockingStyle)dockStyle, size);

			if (_neverDocked)
			{
				// The flag is cleared before ApplyBuffers so that the property setters write
				// through to the docking manager instead of back into the buffers.
				_neverDocked = false;
				ApplyBuffers();
				// DockStateChanged is raised here only on the first dock; after that, changes
				// arrive through the docking manager handler.
				if(_dockStateChanged != null)
					_dockStateChanged(_control, new EventArgs());
			}
		}

		/// <summary>
		/// Floats a dockable window. If the window is not dockable, Float 
		/// has no effect.
		/// </summary>
		/// <param name="bounds">The floating bounds for the dockable window.</param>
		public void Float(Rectangle bounds)
		{
			_dockingManager.FloatControl(_control, bounds);

			if (_neverDocked)
			{
				_neverDocked = false;
				ApplyBuffers();
				if(_dockStateChanged != null)
					_dockStateChanged(_control, new EventArgs());
			}
		}

		/// <summary>
		/// Activates a dockable window.
		/// </summary>
		public void Activate()
		{
			// Activate and SetAsMdiChild do nothing until the control is registered with the
			// docking manager.
			if (_neverDocked)
				return;

			_dockingManager.ActivateControl(_control); 
		}
		
		public void SetAsMdiChild (bool isMdiChild)
		{
			if (_neverDocked)
				return;

			_dockingManager.SetAsMDIChild(_control, isMdiChild); 
		}
		#region IDisposable
		/// <summary>
		/// Dispose
		/// </summary>
		public virtual void Dispose()
		{
			// Handlers are removed first so no events reach this object while it is torn down.
			SubscribeToDmEvents(false);

			if (Docked)
			{
				// Docking is turned off only if the manager still lists the control, since it may
				// already have been removed.
				System.Collections.IEnumerator ceEnumerator = _dockingManager.Controls;
				bool found = false;
				while (ceEnumerator.MoveNext())
				{
					Control control = (Control)ceEnumerator.Current;
					if (control == _control)
					{
						found = true;
						break;
					}
				}
				if (found)
					_dockingManager.SetEnableDocking(_control, false);
			}

			// Nulling the references makes any later use of this object fail instead of acting on
			// the manager.
			_dockingManager = null;
			_control = null;
		}
		#endregion

		#region Events
		/// <summary>
		/// This event is raised when the dockable window is activated.
		/// </summary>
		public event System.EventHandler Activated
		{
			add		{_activated += value;}
			remove	{_activated -= value;}
		}

		/// <summary>
		/// This event is raised when the dockable window is deactivated.
		/// </summary>
		public event System.EventHandler Deactivated
		{
			add		{_deactivated += value;}
			remove	{_deactivated -= value;}
		}

		/// <summary>
		/// This event is raised when the dockable window is becomes visible or invisible.
		/// </summary>
		public event System.EventHandler VisibleChanged
		{
			add		{_visibleChanged += value;}
			remove	{_visibleChanged -= value;}
		}

		/// <summary>
		/// This event is raised when the dockable window is docked or floated.
		/// </summary>
		public event System.EventHandler DockStateChanged
		{
			add		{_dockStateChanged += value;}
			remove	{_dockStateChanged -= value;}
		}

		/// <summary>
		/// This event is raised when the dockable window starts to auto-hide.
		/// </summary>
		public event System.EventHandler AutoHideStart
		{
			add		{_autoHideStart += value;}
			remove	{_autoHideStart -= value;}
		}

		/// <summary>
		/// This event is raised when the dockable window stops to auto-hide.
		/// </summary>
		public event System.EventHandler AutoHideStop
		{
			add		{_autoHideStop += value;}
			remove	{_autoHideStop -= value;}
		}
		#endregion

		#region Event Handlers
		private void _dockingManager_DockControlActivated(object sender, DockActivationChangedEventArgs arg) 
		{
			// The docking manager raises these events for every control it manages, so each
			// handler filters for its own control.
			if (arg.Control == _control)
			{
				if (_activated != null)
				{
					_activated(_control, new EventArgs());
				}
			}
		}

		private void _dockingManager_DockControlDeactivated(object sender, DockActivationChangedEventArgs arg) 
		{
			if (arg.Control == _control)
			{
				if (_deactivated != null)
				{
					_deactivated(_control, new EventArgs());
				}
			}
		}

		private void _dockingManager_DockVisibilityChanged(object sender, DockVisibilityChangedEventArgs arg) 
		{
			if (arg.Control == _control)
			{
				if (_visibleChanged != null)
				{
					_visibleChanged(_control, new EventArgs());
				}
			}
		}

		private void _dockingManager_DockStateChanged(object sender, DockStateChangeEventArgs arg) 
		{
			if (_dockStateChanged == null)
				return;

			// One state change can cover several controls; the event is raised once even if this
			// control appears more than once.
			foreach (Control c in arg.Controls)
			{
				if (c == this._control)
				{
					this._dockStateChanged(this._control, new EventArgs());
					break;
				}
			}
		}

		private void _dockingManager_AutoHideAnimationStart(object sender, AutoHideAnimationEventArgs arg) 
		{
			if (arg.Control == this._control)
			{
				if (this._autoHideStart != null)
				{
					this._autoHideStart(this._control, new EventArgs());
				}
			}
		}

		private void _dockingManager_AutoHideAnimationStop(object sender, AutoHideAnimationEventArgs arg) 
		{
			if (arg.Control == this._control)
			{
				if (this._autoHideStop != null)
				{
					this._autoHideStop(this._control, new EventArgs());
				}
			}
		}
		#endregion

		#region private
		private void SubscribeToDmEvents(bool subscribe)
		{
			if (subscribe)
			{
				_dockingManager.DockControlActivated += new DockActivationChangedEventHandler(_dockingManager_DockControlActivated);
				_dockingManager.DockControlDeactivated += new DockActivationChangedEventHandler(_dockingManager_DockControlDeactivated);
				_dockingManager.DockVisibilityChanged += new DockVisibilityChangedEventHandler(_dockingManager_DockVisibilityChanged);
				_dockingManager.DockStateChanged += new DockStateChangeEventHandler(_dockingManager_DockStateChanged);
				_dockingManager.AutoHideAnimationStart += new AutoHideAnimationEventHandler(_dockingManager_AutoHideAnimationStart);
				_dockingManager.AutoHideAnimationStop += new AutoHideAnimationEventHandler(_dockingManager_AutoHideAnimationStop);
			}
			else
			{
				_dockingManager.DockControlActivated -= new DockActivationChangedEventHandler(_dockingManager_DockControlActivated);
				_dockingManager.DockControlDeactivated -= new DockActivationChangedEventHandler(_dockingManager_DockControlDeactivated);
				_dockingManager.DockVisibilityChanged -= new DockVisibilityChangedEventHandler(_dockingManager_DockVisibilityChanged);
				_dockingManager.DockStateChanged -= new DockStateChangeEventHandler(_dockingManager_DockStateChanged);
				_dockingManager.AutoHideAnimationStart -= new AutoHideAnimationEventHandler(_dockingManager_AutoHideAnimationStart);
				_dockingManager.AutoHideAnimationStop -= new AutoHideAnimationEventHandler(_dockingManager_AutoHideAnimationStop);
			}
		}

		/// <summary>
		/// If we haven't docked this window then these values have been stored 
		/// in the form of a 'buffer', which we then want to transfer to the DM.
		/// </summary>
		private void ApplyBuffers()
		{
			// Each setter runs with _neverDocked false, so every value in the buffer goes to the
			// docking manager.
			if (_autoHideButtonVisibleBufferSet)
				AutoHideButtonVisible = _autoHideButtonVisibleBuffer;

			if (_autoHiddenBufferSet)
				AutoHidden = _autoHiddenBuffer;

			if (_closeButtonVisibleBufferSet)
				CloseButtonVisible = _closeButtonVisibleBuffer;

			if (_minimumSizeBufferSet)
				MinimumSize = _minimumSizeBuffer;

			if (_iconBufferSet)
				Icon = _iconBuffer;

			if (_visibleBufferSet)
				Visible = _visibleBuffer;

			if (_textBufferSet)
				Text = _textBuffer;

			if (_floatOnlyBufferSet)
				FloatOnly = _floatOnlyBuffer;
		}
		#endregion private

		#region Fields
		private Syncfusion.Windows.Forms.Tools.DockingManager _dockingManager;
		private Control _control;
		
		// this flag changes to false when we dock the window.
		// Until we dock the window for the first time the settings
		// of the properties are not correct in the DM and therefore
		// we store them until we need them.
		private bool _neverDocked = true;

		// Buffers
		private bool _autoHideButtonVisibleBuffer = false;
		private bool _autoHideButtonVisibleBufferSet = false;
		private bool _autoHiddenBuffer = false;
		private bool _autoHiddenBufferSet = false;
		private bool _closeButtonVisibleBuffer = false;
		private bool _closeButtonVisibleBufferSet = false;
		private System.Drawing.Size _minimumSizeBuffer;
		private bool _minimumSizeBufferSet = false;
		private System.Drawing.Icon _iconBuffer;
		private bool _iconBufferSet = false;
		private bool _visibleBuffer = false;
		private bool _visibleBufferSet = false;
		private string _textBuffer = "";
		private bool _textBufferSet = false;
		private bool _floatOnlyBuffer = false;
		private bool _floatOnlyBufferSet = false;

		// Events
		private System.EventHandler _activated;
		private System.EventHandler _deactivated;
		private System.EventHandler _visibleChanged;
		private System.EventHandler _dockStateChanged;
		private System.EventHandler _autoHideStart;
		private System.EventHandler _autoHideStop;
		#endregion Fields
	}
}
