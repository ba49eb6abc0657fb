/*
 * Wraps a WPF or Syncfusion separator control so it can be handled through the same ribbon item
 * interfaces as other controls. Only content alignment does real work, passing straight through to
 * the wrapped control. Caption, key tip and tooltip read as null and refuse writes. Padding and
 * border thickness refuse both reads and writes. Every refusal is a NotSupportedException whose
 * message is built from ControlType and the property name, so the message names the kind of
 * separator worked out from the wrapped control's runtime type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// Provides a API wrapper for the separator control.
    /// </summary>
    internal class TeltaTroSeperator : TeltaTroControl, ITeltaTroControl, IRibbonItem, IControl
    {
        #region Class Datamembers

        /// <summary>
        /// actual control instance
        /// </summary>
        [NonSerialized]
        internal readonly System.Windows.Controls.Control ActualControl;

        #endregion Class Datamembers

        #region Constructor
        /// <summary>
        /// Constructor for TeltaTroSeperator
        /// </summary>
        /// <param name="separator"></param>
        public TeltaTroSeperator(Control separator)
            : base(separator)
        {
            // Kept so ControlType can test its runtime type and the alignment properties can
            // forward to it; being readonly, the wrapped instance cannot change after
            // construction.
            ActualControl = separator;
        }

        #endregion Constructor

        #region Interface Methods

        /// <summary>
        /// Get or Set the caption of the separator.
        /// </summary>
        public String Caption
        {
            // Reading gives null instead of throwing, so code that only reads a caption can treat
            // a separator like any captioned item; only writing is rejected.
            get { return null; }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "Caption")); }
        }

        /// <summary>
        /// Gets or sets the key tip.
        /// </summary>
        /// <value>The key tip.</value>
        public String KeyTip
        {
            // Same pattern as Caption: a read gives null and a write throws.
            get { return null; }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "KeyTip")); }
        }

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public IRibbonToolTip ToolTip
        {
            // Reads give null, so callers should expect no tooltip object rather than an empty
            // one.
            get { return null; }
            set
            {
                throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "ToolTip"));
            }
        }

        /// <summary>
        /// Returns Control Type of the separator.
        /// </summary>
        public ControlType ControlType
        {
            get
            {
                // The checks run top to bottom and the first match wins, so a control that matched
                // more than one of these types would be classed by the earliest branch.
                if (ActualControl is MenuItemSeparator)
                {
                    return ControlType.MenuItemSeparator;
                }
                else if (ActualControl is BackStageSeparator)
                {
                    return ControlType.BackStageSeparator;
                }
                else if (ActualControl is Separator)
                {
                    // A control of the WPF Separator type that matched neither earlier check is
                    // reported as a context menu separator.
                    return ControlType.ContextMenuSeparator;
                }
                else
                {
                    // Any control matching none of the three types falls through to this value.
                    return ControlType.RibbonSeparator;
                }
            }
        }

        /// <summary>
        /// Passes straight through to the wrapped control with no checks, so the value takes effect
        /// as soon as it is set.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return ActualControl.HorizontalContentAlignment; }
            set { ActualControl.HorizontalContentAlignment = value; }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { return ActualControl.VerticalContentAlignment; }
            set { ActualControl.VerticalContentAlignment = value; }
        }

        /// <summary>
        /// Unlike Caption, even reading throws, so code that copies layout values across items
        /// generically must catch NotSupportedException for separators.
        /// </summary>
        public double LeftPadding
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftPadding")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftPadding")); }
        }

        public double TopPadding
        {
            // The exception message pairs the ControlType result with the property name, for
            // example a MenuItemSeparator together with "TopPadding".
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopPadding")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopPadding")); }
        }

        public double RightPadding
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightPadding")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightPadding")); }
        }

        public double BottomPadding
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomPadding")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomPadding")); }
        }

        /// <summary>
        /// Border thickness follows the padding rule: every side refuses both reads and writes.
        /// </summary>
        public double LeftBorderThickness
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftBorderThickness")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "LeftBorderThickness")); }
        }

        public double TopBorderThickness
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopBorderThickness")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "TopBorderThickness")); }
        }

        public double RightBorderThickness
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightBorderThickness")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "RightBorderThickness")); }
        }

        /// <summary>
        /// The last side behaves the same, so no padding or border side can be read or changed
        /// through this wrapper.
        /// </summary>
        public double BottomBorderThickness
        {
            get { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomBorderThickness")); }
            set { throw new NotSupportedException(ControlExtension.GetExceptionMessage(ControlType, "BottomBorderThickness")); }
        }

        #endregion Interface Methods
    }
}
