/*
 * Wraps a WPF WrapPanel as a script-facing control. Orientation, ItemHeight and ItemWidth pass
 * straight through to the panel, and HorizontalContentAlignment reads and writes the panel's own
 * HorizontalAlignment. Caption and KeyTip read as null and refuse writes. Vertical content
 * alignment, the four paddings and the four border thicknesses throw NotSupportedException on both
 * get and set. Child controls go through a collection created on first use, which is disposed
 * together with this wrapper.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Types
{
    internal class TeltaTroWrapPanel : TeltaTroControl, IWrapPanel, ITeltaTroControl
    {
        /// <summary>
        /// Not serialized; the same panel is also passed to the base control.
        /// </summary>
        [NonSerialized]
        internal readonly WrapPanel ActualControl;
        private ITeltaTroControlCollection _controlCollection;
        /// <summary>
        /// Guards Dispose so the cleanup runs only once.
        /// </summary>
        private bool _disposed;

        public TeltaTroWrapPanel(WrapPanel btnPnl)
            : base(btnPnl)
        {
            ActualControl = btnPnl;
        }

        #region IWrapPanel Members

        /// <summary>
        /// Reads always give null, and any write throws NotSupportedException with a message built
        /// from the control type and the property name.
        /// </summary>
        public string Caption
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "Caption"));
            }
        }

        public string KeyTip
        {
            get { return null; }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "KeyTip"));
            }
        }

        /// <summary>
        /// Maps to the panel's HorizontalAlignment, which places the panel itself within its parent
        /// rather than aligning its children.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return ActualControl.HorizontalAlignment; }
            set { ActualControl.HorizontalAlignment = value; }
        }

        /// <summary>
        /// Both accessors throw, so even reading this property fails.
        /// </summary>
        public VerticalAlignment VerticalContentAlignment
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "VerticalContentAlignment"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "VerticalContentAlignment"));
            }
        }

        /// <summary>
        /// A fixed value, also used to build every NotSupportedException message in this class.
        /// </summary>
        public ControlType ControlType { get { return ControlType.WrapPanel; } }

        /// <summary>
        /// Built lazily over the panel's Children, with this control's FullName passed as the
        /// collection's name prefix. Later calls reuse the same collection.
        /// </summary>
        public ITeltaTroControlCollection Controls
        {
            get { return _controlCollection ?? (_controlCollection = new TeltaTroControlCollection(ActualControl.Children, this.FullName, null, null)); }
        }

        public System.Windows.Controls.Orientation Orientation
        {
            get { return ActualControl.Orientation; }
            set { ActualControl.Orientation = value; }
        }

        /// <summary>
        /// This property and the three other paddings, along with all four border-thickness
        /// properties, throw on both get and set.
        /// </summary>
        public double LeftPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "LeftPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "LeftPadding"));
            }
        }

        public double TopPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "TopPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "TopPadding"));
            }
        }

        public double RightPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "RightPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "RightPadding"));
            }
        }

        public double BottomPadding
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "BottomPadding"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "BottomPadding"));
            }
        }

        public double LeftBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "LeftBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "LeftBorderThickness"));
            }
        }

        public double TopBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "TopBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "TopBorderThickness"));
            }
        }

        public double RightBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "RightBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "RightBorderThickness"));
            }
        }

        public double BottomBorderThickness
        {
            get
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "BottomBorderThickness"));
            }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(this.ControlType, "BottomBorderThickness"));
            }
        }
        
		/// <summary>
		/// Passes straight to WrapPanel.ItemHeight, where NaN, the WPF default, lets each item keep
		/// its own height.
		/// </summary>
		public double ItemHeight
        {
            get { return ActualControl.ItemHeight; }
            set { ActualControl.ItemHeight = value; }
        }

        public double ItemWidth
        {
            get { return ActualControl.ItemWidth; }
            set { ActualControl.ItemWidth = value; }
        }

        #endregion

        /// <summary>
        /// Passes this wrapper's ToRemove flag to the child collection before disposing it, so the
        /// collection sees the same value. A collection that was never created is skipped. The
        /// finally block still sets the flag and calls the base if that disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    var disposable = _controlCollection as CrossAppDomainObject;
                    if (disposable != null)
                    {
                        disposable.ToRemove = ToRemove;
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
