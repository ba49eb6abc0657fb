using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using TeltaTro.ToolsWrapper;
using TeltaTro.GeoObjectDocWrapper;
using windowWrapper = TeltaTro.WindowWrapper;

namespace TeltaTro.Tools
{
	/// <summary>
	/// MouseTool is the base class for all mouse tools for TeltaTro Professional - derive your own
	/// custom mouse tool from this class
	/// </summary>
	[Serializable()]
	public abstract class MouseTool : IMouseToolProperties, ISerializable, IDisposable
	{
        /// <summary>
        /// All cursor state and change notification lives in this object; the tool's cursor members
        /// only forward to it.
        /// </summary>
        private MouseToolProperties _mouseToolProperties;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the MouseTool class with default cursors and default tool status.
		/// </summary>
		protected MouseTool(IMouseToolProperties defaultMouseToolProperties)
		{
            // The tool starts linked to these defaults with all three Use-default flags on, so its
            // cursors follow the defaults until a flag is cleared. A null argument fails inside
            // the MouseToolProperties constructor, which reads the default cursors at once.
            _mouseToolProperties = new MouseToolProperties(defaultMouseToolProperties);
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		protected MouseTool(SerializationInfo info, StreamingContext context)
		{}
		#endregion

		#region Destructor
		/// <summary>
		/// Runs only when Dispose was not called, and passes false so overrides leave managed
		/// objects alone.
		/// </summary>
		~MouseTool() 
		{
			Dispose(false);
		}
		#endregion


		#region IDisposable Members

		/// <summary>
		/// Disposes resources held by the mouse tool.
		/// </summary>
		public void Dispose() 
		{
			// Once suppressed, the finalizer will not call Dispose(false) on a tool that has
			// already been disposed.
			GC.SuppressFinalize(this);
			// Overrides receive true here and may release managed objects; the base implementation
			// does nothing.
			Dispose(true);
		}
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        ///
        protected virtual void Dispose(bool disposing)
        { }

        /// <summary>
        /// Gets and sets the default cursor.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public System.Windows.Forms.Cursor Cursor
        {
            // Reading returns the linked default while UseDefaultCursor is true; writing then
            // throws InvalidOperationException.
            get { return _mouseToolProperties.Cursor; }
            set { _mouseToolProperties.Cursor = value; }
        }

        /// <summary>
        /// Gets the cursor that is displayed while the pointer is over the viewer and the mouse tool is active with the control key pressed down.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public System.Windows.Forms.Cursor ControlCursor
        {
            get { return _mouseToolProperties.ControlCursor; }
            set { _mouseToolProperties.ControlCursor = value; }
        }

        /// <summary>
        /// Gets the cursor that is drawn while the pointer is over the viewer and the mouse tool is active with the shift key pressed.
        /// </summary>
        [Browsable(false)]
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public System.Windows.Forms.Cursor ShiftCursor
        {
            get { return _mouseToolProperties.ShiftCursor; }
            set { _mouseToolProperties.ShiftCursor = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this MouseTool is linked to default mouse tool properties
        /// </summary>
        [Browsable(false)]
        public bool HasDefaultMouseToolProperties
        {
            // When false, setting any Use-default flag throws InvalidOperationException.
            get { return _mouseToolProperties.HasDefaultMouseToolProperties; }
        }

        /// <summary>
        /// Gets a value indicating whether the check box marked "Use default cursor" was checked when using
        /// the Options->Tool Options dialog box.
        /// </summary>
        [Browsable(false)]
        public bool UseDefaultCursor
        {
            get { return _mouseToolProperties.UseDefaultCursor; }
            // Each set raises CursorChanged, even when the flag keeps its value, because the
            // effective cursor may differ.
            set { _mouseToolProperties.UseDefaultCursor = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the check box marked "Use default shift cursor" was checked when using
        /// the Options->Tool Options dialog box.
        /// </summary>
        [Browsable(false)]
        public bool UseDefaultShiftCursor
        {
            get { return _mouseToolProperties.UseDefaultShiftCursor; }
            set { _mouseToolProperties.UseDefaultShiftCursor = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the check box marked "Use default control cursor" was checked when using
        /// the Options->Tool Options dialog box.
        /// </summary>
        [Browsable(false)]
        public bool UseDefaultControlCursor
        {
            get { return _mouseToolProperties.UseDefaultControlCursor; }
            set { _mouseToolProperties.UseDefaultControlCursor = value; }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="IMouseToolProperties.Cursor"/> property changes.
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public event EventHandler CursorChanged
        {
            // Handlers are held by the properties object, so the sender they receive is that
            // object rather than the tool.
            add { _mouseToolProperties.CursorChanged += value; }
            remove { _mouseToolProperties.CursorChanged -= value; }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="IMouseToolProperties.ShiftCursor"/> property changes.
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public event EventHandler ShiftCursorChanged
        {
            add { _mouseToolProperties.ShiftCursorChanged += value; }
            remove { _mouseToolProperties.ShiftCursorChanged -= value; }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="IMouseToolProperties.ControlCursor"/> property changes.
        /// </summary>
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public event EventHandler ControlCursorChanged
        {
            add { _mouseToolProperties.ControlCursorChanged += value; }
            remove { _mouseToolProperties.ControlCursorChanged -= value; }
        }

        /// <summary>
        /// Sets all of the cursors.
        /// </summary>
        /// <param name="cursor">Resource cursor for cursor</param>
        /// <param name="controlcursor">Resource cursor for control cursor</param>
        /// <param name="shiftcursor">Resource cursor for shift cursor</param>
        [Obsolete("This member is obsolete.  Use the version of this member that takes no parameters instead.", false)]
        public void SetCursors(Cursor cursor, Cursor controlcursor, Cursor shiftcursor)
        {
            // The flags must be cleared before the cursors are assigned, because each cursor
            // setter throws InvalidOperationException while its Use-default flag is on. The flags
            // are only touched when defaults are linked, since their setters throw when there are
            // none.
            if (HasDefaultMouseToolProperties)
            {
                UseDefaultCursor = false;
                UseDefaultControlCursor = false;
                UseDefaultShiftCursor = false;
            }

            // Each assignment raises its own changed event, so listeners see three separate
            // notifications.
            Cursor = cursor;
            ControlCursor = controlcursor;
            ShiftCursor = shiftcursor;
        }

        /// <summary>
        /// Sets all of this mouse tool properties to the default mouse tool properties.
        /// </summary>
        public void SetDefaultCursors()
        {
            // Throws InvalidOperationException when the tool has no linked defaults. Each flag
            // raises its matching changed event.
            UseDefaultCursor = true;
            UseDefaultControlCursor = true;
            UseDefaultShiftCursor = true;
        }

        /// <summary>
        /// IMPLEMENTED BY CHILD CLASSES
        /// Handles mouse down messages for the mouse tool.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="mea">MouseEventArgs event</param>
        public abstract void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs mea);

        /// <summary>
        /// IMPLEMENTED BY CHILD CLASSES
        /// Handles mouse move messages for the mouse tool.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="mea">MouseEventArgs event</param>
        public abstract void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs mea);

        /// <summary>
        /// IMPLEMENTED BY CHILD CLASSES
        /// Handles mouse up messages for the mouse tool
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="mea">MouseEventArgs event</param>
        public abstract void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs mea);

        /// <summary>
        /// IMPLEMENTED BY CHILD CLASSES
        /// Handles key down messages for the mouse tool
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="kea">KeyEventArgs event</param>
        public abstract void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs kea); 
        
        /// <summary>
        /// IMPLEMENTED BY CHILD CLASSES
        /// Handles key up messages for the mouse tool
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="kea">KeyEventArgs event</param>
        public abstract void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs kea);
 
        /// <summary>
        /// This method is not supported.
        /// member of ISerializable
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{ 
		}

        /// <summary>
        /// This method is not supported.
        /// member of ISerializable
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
		public virtual void SetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		 
	}
}
