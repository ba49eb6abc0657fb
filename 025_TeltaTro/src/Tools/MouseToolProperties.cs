using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Tools
{
    /// <summary>
    /// <para>Holds the cursors used by a mouse tool, optionally following default mouse tool properties.</para>
    /// </summary>
    [Serializable()]
    public class MouseToolProperties : IMouseToolProperties, ISerializable
    {
        #region Variables

        /// <summary>
        /// Own cursors start as Cursors.Default and are returned only while the matching
        /// Use-default flag is false.
        /// </summary>
        private Cursor _cursor = Cursors.Default;
        private Cursor _controlCursor = Cursors.Default;
        private Cursor _shiftCursor = Cursors.Default;
        /// <summary>
        /// True means the getter reads the linked defaults and the setter refuses writes. The
        /// Use-default setters allow a change only while defaults are linked.
        /// </summary>
        private bool _useDefaultCursor;
        private bool _useDefaultControlCursor;
        private bool _useDefaultShiftCursor;
        
        // default
        private IMouseToolProperties _defaultIMouseToolProperties;
        
        // events
        private EventHandler _cursorChanged;
        private EventHandler _shiftCursorChanged;
        private EventHandler _controlCursorChanged;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance with the given cursors and no default properties.
        /// </summary>
        /// <param name="cursor"></param>
        /// <param name="controlcursor"></param>
        /// <param name="shiftcursor"></param>
        public MouseToolProperties(System.Windows.Forms.Cursor cursor
            , System.Windows.Forms.Cursor controlcursor
            , System.Windows.Forms.Cursor shiftcursor)
        {
            // The setters can be used here because the flags are still false; they raise changed
            // events, which have no subscribers yet.
            _defaultIMouseToolProperties = null;
            Cursor = cursor;
            ControlCursor = controlcursor;
            ShiftCursor = shiftcursor;
            _useDefaultCursor = false;
            _useDefaultControlCursor = false;
            _useDefaultShiftCursor = false;
        }

        /// <summary>
        /// Initializes a new instance linked to the given default mouse tool properties.
        /// </summary>
        /// <param name="defaultMouseToolProperties"></param>
        public MouseToolProperties(IMouseToolProperties defaultMouseToolProperties)
        {
            _defaultIMouseToolProperties = defaultMouseToolProperties;
            // The default cursors are copied into the own fields before the flags are turned on,
            // since the setters throw once a flag is true. These copies are what the getters
            // return if a flag is later cleared.
            Cursor = defaultMouseToolProperties.Cursor;
            ControlCursor = defaultMouseToolProperties.ControlCursor;
            ShiftCursor = defaultMouseToolProperties.ShiftCursor;
            _useDefaultCursor = true;
            _useDefaultControlCursor = true;
            _useDefaultShiftCursor = true;
            
            // Subscribing lets a change to a shared default be raised again from this instance
            // while the matching flag is on.
            _defaultIMouseToolProperties.CursorChanged += new EventHandler(DefaultCursorChanged);
            _defaultIMouseToolProperties.ControlCursorChanged += new EventHandler(DefaultControlCursorChanged);
            _defaultIMouseToolProperties.ShiftCursorChanged += new EventHandler(DefaultShiftCursorChanged);
        }

        /// <summary>
        /// Unhooks the change handlers from the default mouse tool properties.
        /// </summary>
        ~MouseToolProperties()
        {
            // A delegate made from the same method and target compares equal, so these removals
            // match the handlers added in the constructor.
            if(_defaultIMouseToolProperties != null)
            {
                _defaultIMouseToolProperties.CursorChanged -= new EventHandler(DefaultCursorChanged);
                _defaultIMouseToolProperties.ControlCursorChanged -= new EventHandler(DefaultControlCursorChanged);
                _defaultIMouseToolProperties.ShiftCursorChanged -= new EventHandler(DefaultShiftCursorChanged);
            }
        }
        #endregion


        #region IMouseToolProperties Members

        /// <summary>
        /// Gets or sets the default cursor
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get 
            {
                // The value is read from the linked defaults on every call, so later changes there
                // show through without copying.
                if (_useDefaultCursor)
                    return _defaultIMouseToolProperties.Cursor;

                return _cursor;
            }
            set 
            {
                // Writing while following the default is refused; clear UseDefaultCursor first.
                if (_useDefaultCursor)
                    throw new InvalidOperationException();

                _cursor = value;
                // Raised on every set, even when the new cursor equals the old one.
                OnCursorChanged();
            }
        }

        /// <summary>
        /// Gets or sets the control cursor
        /// </summary>
        public System.Windows.Forms.Cursor ControlCursor
        {
            get 
            {
                if (_useDefaultControlCursor)
                    return _defaultIMouseToolProperties.ControlCursor;

                return _controlCursor;
            }
            set 
            {
                if (_useDefaultControlCursor)
                    throw new InvalidOperationException();

                _controlCursor = value;
                OnControlCursorChanged();
            }
        }

        /// <summary>
        /// Gets or sets the shift cursor
        /// </summary>
        public System.Windows.Forms.Cursor ShiftCursor
        {
            get 
            {
                if (_useDefaultShiftCursor)
                    return _defaultIMouseToolProperties.ShiftCursor;

                return _shiftCursor;
            }
            set 
            {
                if (_useDefaultShiftCursor)
                    throw new InvalidOperationException();

                _shiftCursor = value;
                OnShiftCursorChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this MouseToolProperties is linked to a DefaultMouseToolProperties
        /// </summary>
        public bool HasDefaultMouseToolProperties
        {
            get { return _defaultIMouseToolProperties != null; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether these properties use the default cursor.
        /// </summary>
        public bool UseDefaultCursor
        {
            get
            {
                return _useDefaultCursor;
            }
            set
            {
                // Without linked defaults the getters would have nothing to read from, so the flag
                // may not change.
                if (!HasDefaultMouseToolProperties)
                    throw new InvalidOperationException();

                _useDefaultCursor = value;
                // Toggling the flag changes what Cursor returns, so the change is announced.
                OnCursorChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether these properties use the default control cursor.
        /// </summary>
        public bool UseDefaultControlCursor
        {
            get
            {
                return _useDefaultControlCursor;
            }
            set
            {
                if (!HasDefaultMouseToolProperties)
                    throw new InvalidOperationException();

                _useDefaultControlCursor = value;
                OnControlCursorChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether these properties use the default shift cursor.
        /// </summary>
        public bool UseDefaultShiftCursor
        {
            get
            {
                return _useDefaultShiftCursor;
            }
            set
            {
                if (!HasDefaultMouseToolProperties)
                    throw new InvalidOperationException();

                _useDefaultShiftCursor = value;
                OnShiftCursorChanged();
            }
        }


        /// <summary>
        /// Fires when the Cursor property has changed
        /// </summary>
        public event EventHandler CursorChanged
        {
            add { _cursorChanged += value; }
            remove { _cursorChanged -= value; }
        }

        /// <summary>
        /// Fires when the ControlCursor property has changed
        /// </summary>
        public event EventHandler ControlCursorChanged
        {
            add { _controlCursorChanged += value; }
            remove { _controlCursorChanged -= value; }
        }

        /// <summary>
        /// Fires when the ShiftCursor property has changed
        /// </summary>
        public event EventHandler ShiftCursorChanged
        {
            add { _shiftCursorChanged += value; }
            remove { _shiftCursorChanged -= value; }
        }


        #endregion



        #region Event Functions

        /// <summary>
        /// Raises the CursorChanged event, this will call
        /// all of the methods in _cursorChanged
        /// </summary>
        private void OnCursorChanged()
        {
            // The delegate is null when nobody has subscribed.
            if (_cursorChanged != null) {
                _cursorChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the ShiftCursorChanged event, this will call
        /// all of the methods in _shiftCursorChanged
        /// </summary>
        private void OnShiftCursorChanged()
        {
            if (_shiftCursorChanged != null) {
                _shiftCursorChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the ControlCursorChanged event, this will call
        /// all of the methods in _controlCursorChanged
        /// </summary>
        private void OnControlCursorChanged()
        {
            if (_controlCursorChanged != null) {
                _controlCursorChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when the default cursor of the default mouse tool properties
        /// is changed.  This call OnCursorChanged to signal to any tools using
        /// this instance of mouse tool properties that the default cursor
        /// changed that they should use as well.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultCursorChanged(object sender, EventArgs e)
        {
            // A default change is passed on only while this instance follows the default;
            // otherwise its own cursor is unaffected.
            if (UseDefaultCursor)
                OnCursorChanged();
        }



        /// <summary>
        /// Called when the default control cursor of the default mouse tool properties
        /// is changed.  This call OnControlCursorChanged to signal to any tools using
        /// this instance of mouse tool properties that the default control cursor
        /// changed that they should use as well.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultControlCursorChanged(object sender, EventArgs e)
        {
            if (UseDefaultControlCursor)
                OnControlCursorChanged();
        }

        /// <summary>
        /// Called when the default shift cursor of the default mouse tool properties
        /// is changed.  This call OnShiftCursorChanged to signal to any tools using
        /// this instance of mouse tool properties that the default shift cursor
        /// changed that they should use as well.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultShiftCursorChanged(object sender, EventArgs e)
        {
            if (UseDefaultShiftCursor)
                OnShiftCursorChanged();
        }

        #endregion


        #region ISerializable Members

        /// <summary>
        /// Serialization 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected MouseToolProperties(SerializationInfo info, StreamingContext context)
        {
            // Only the own cursors and the three flags are read; the link to defaults and all
            // subscribers are not serialized, so a flag stays off without linked defaults.
            _cursor = (System.Windows.Forms.Cursor)info.GetValue("_cursor", typeof(System.Windows.Forms.Cursor));
            _controlCursor = (System.Windows.Forms.Cursor)info.GetValue("_controlCursor", typeof(System.Windows.Forms.Cursor));
            _shiftCursor = (System.Windows.Forms.Cursor)info.GetValue("_shiftCursor", typeof(System.Windows.Forms.Cursor));
            _useDefaultCursor = info.GetBoolean("_useDefaultCursor") && HasDefaultMouseToolProperties;
            _useDefaultControlCursor = info.GetBoolean("_useDefaultControlCursor") && HasDefaultMouseToolProperties;
            _useDefaultShiftCursor = info.GetBoolean("_useDefaultShiftCursor") && HasDefaultMouseToolProperties;
        }

        /// <summary>
        /// Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The fields are written, not the getters, so a cursor taken from the defaults is not
            // captured.
            info.AddValue("_cursor", _cursor);
            info.AddValue("_controlCursor", _controlCursor);
            info.AddValue("_shiftCursor", _shiftCursor);
            info.AddValue("_useDefaultCursor", _useDefaultCursor);
            info.AddValue("_useDefaultControlCursor", _useDefaultControlCursor);
            info.AddValue("_useDefaultShiftCursor", _useDefaultShiftCursor);
        }
        #endregion

        internal void Set(MouseToolProperties properties)
        {
            // The flags of this instance are cleared first so the setters accept the copied
            // cursors. The source getters give its effective cursors, including ones taken from
            // its defaults.
            _useDefaultCursor = false;
            _useDefaultControlCursor = false;
            _useDefaultShiftCursor = false;
            Cursor = properties.Cursor;
            ControlCursor = properties.ControlCursor;
            ShiftCursor = properties.ShiftCursor;
            // The flags are copied directly, so no changed events are raised for them; a flag
            // stays off here when this instance has no linked defaults.
            _useDefaultCursor = properties._useDefaultCursor && HasDefaultMouseToolProperties;
            _useDefaultControlCursor = properties._useDefaultControlCursor && HasDefaultMouseToolProperties;
            _useDefaultShiftCursor = properties._useDefaultShiftCursor && HasDefaultMouseToolProperties;
        }
    }
}
