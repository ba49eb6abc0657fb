/*
 * Base class for wrappers that expose a WPF FrameworkElement to add-in code. Most properties read
 * or write the element itself, its margin or attached properties such as the help id, phrases, tag
 * and ribbon flags. Dispose removes the element's key bindings from the main window, disposes its
 * command, clears the command through reflection and drops the control id from
 * AddInControlsEnumerator. AttachKeyGestureToCommand parses a gesture string and registers one
 * KeyBinding in both a given collection and the main window. UpdateTooltip then appends the first
 * binding's gesture to the tooltip description.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    internal abstract class TeltaTroControl : CrossAppDomainObject
    {
        [NonSerialized]
        internal readonly FrameworkElement internalControl;
        /// <summary>
        /// Makes Dispose run its cleanup at most once.
        /// </summary>
        private bool _disposed;

        protected TeltaTroControl(FrameworkElement control)
        {
            internalControl = control;
        }

        public string Name
        {
            get
            {
                // Only Name checks for a missing element. The other members use internalControl
                // directly and throw when it is null.
                return internalControl != null ? internalControl.Name : "";
            }
        }

        public string FullName
        {
            get
            {
                var ns = TeltaTroControlCustomProperties.GetNamespace(internalControl);
                // A namespace "ns" with Name "btn" gives "ns:btn". If either part is blank, Name
                // is returned alone.
                return string.IsNullOrWhiteSpace(ns) == false && string.IsNullOrWhiteSpace(Name) == false ? ns + ":" + Name : Name;
            }
        }

        public bool Enabled
        {
            get
            {
                return internalControl.IsEnabled;
            }
            set
            {
                internalControl.IsEnabled = value;
            }
        }

        public IRibbonToolTip ToolTip
        {
            get
            {
                return ControlExtension.GetScreenTip(internalControl);
            }
            set
            {
                ControlExtension.SetScreenTip(internalControl, value);
            }
        }

        public int ControlId
        {
            get
            {
                return TeltaTroControlCustomProperties.GetControlId(internalControl);
            }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return internalControl.HorizontalAlignment;
            }
            set
            {
                internalControl.HorizontalAlignment = value;
            }
        }

        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return internalControl.VerticalAlignment;
            }
            set
            {
                internalControl.VerticalAlignment = value;
            }
        }

        public double Width
        {
            get
            {
                return internalControl.Width;
            }
            set
            {
                internalControl.Width = value;
            }
        }

        public double Height
        {
            get
            {
                return internalControl.Height;
            }
            set
            {
                internalControl.Height = value;
            }
        }

        public double ActualWidth
        {
            get
            {
                return internalControl.ActualWidth;
            }
        }

        public double ActualHeight
        {
            get
            {
                return internalControl.ActualHeight;
            }
        }

        public bool Visible
        {
            get
            {
                return internalControl.Visibility == Visibility.Visible;
            }
            set
            {
                // False maps to Collapsed, which frees layout space, not to Hidden. The getter
                // reports false for both Hidden and Collapsed.
                internalControl.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility Visibility
        {
            get
            {
                return internalControl.Visibility;
            }
            set {
                internalControl.Visibility = value;
            }
        }

        public object ContextHelpIdentifier
        {
            get
            {
                return internalControl.GetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty);
            }
            set
            {
                internalControl.SetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty, value);
            }
        }

        public string Keywords
        {
            get
            {
                // The default value is an empty string, not null.
                return TeltaTroControlCustomPropertiesExtended.GetPhrases(internalControl);
            }
            set
            {
                internalControl.SetValue(TeltaTroControlCustomPropertiesExtended.PhrasesProperty, value);
            }
        }

        public object Tag
        {
            get
            {
                return internalControl.GetValue(TeltaTroControlCustomProperties.TeltaTroControlTagProperty);
            }
            set
            {
                internalControl.SetValue(TeltaTroControlCustomProperties.TeltaTroControlTagProperty, value);
            }
        }

        public double LeftMargin
        {
            get
            {
                return internalControl.Margin.Left;
            }
            set
            {
                // Thickness is a struct, so the margin is copied, changed and assigned back.
                // Changing a field of the returned copy would leave the element unchanged.
                var thickness = internalControl.Margin;
                thickness.Left = value;
                internalControl.Margin = thickness;
            }
        }

        public double TopMargin
        {
            get
            {
                return internalControl.Margin.Top;
            }
            set
            {
                var thickness = internalControl.Margin;
                thickness.Top = value;
                internalControl.Margin = thickness;
            }
        }

        public double RightMargin
        {
            get
            {
                return internalControl.Margin.Right;
            }
            set
            {
                var thickness = internalControl.Margin;
                thickness.Right = value;
                internalControl.Margin = thickness;
            }
        }

        public double BottomMargin
        {
            get
            {
                return internalControl.Margin.Bottom;
            }
            set
            {
                var thickness = internalControl.Margin;
                thickness.Bottom = value;
                internalControl.Margin = thickness;
            }
        }

        public virtual bool IsQatItem
        {
            get
            {
                return Ribbon.GetIsQATItem(internalControl);
            }
            set
            {
                // The unique item name is the FullName at the moment of setting, so Name and
                // namespace should be set before this flag.
                Ribbon.SetIsQATItem(internalControl, value);
                RibbonCommandManager.SetUniqueItemName(internalControl, FullName);
            }
        }

        public virtual bool ShowInMoreCommands
        {
            get
            {
                return Ribbon.GetShowInMoreCommands(internalControl);
            }
            set
            {
                Ribbon.SetShowInMoreCommands(internalControl, value);
            }
        }

        public bool IsAutoSizeFormEnabled
        {
            get
            {
                return Ribbon.GetIsAutoSizeFormEnabled(internalControl);
            }
            set
            {
                Ribbon.SetIsAutoSizeFormEnabled(internalControl, value);
            }
        }

        public Point ScreenCoordinates
        {
            get { return internalControl.GetScreenCoordinate(false); }
        }

        public bool IsUserAdded
        {
            // The unboxing cast assumes the stored value is a bool and throws otherwise.
            get { return (bool)internalControl.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty); }
        }

        public UIntPtr OwnerHandle
        {
            get { return (UIntPtr)internalControl.GetValue(TeltaTroControlCustomProperties.OwnerHandleProperty); }
        }

        private void RemoveCommandControl(int id)
        {
            AddInControlsEnumerator.Instance.Remove(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            try
            {
                // Bindings, command and registry entry are only cleaned up on explicit disposal
                // when ToRemove holds.
                if (disposing && ToRemove)
                {
                    // The main window's bindings are touched only when the application and its
                    // main window exist. The element's own bindings are left as they are.
                    if (TeltaTroProApplication.ApplicationInstance != null && TeltaTroProApplication.ApplicationInstance.MainWindow != null)
                    {
                        foreach (InputBinding ib in internalControl.InputBindings)
                        {
                            TeltaTroProApplication.ApplicationInstance.MainWindow.InputBindings.Remove(ib);
                        }
                    }
                    var item = internalControl as ICommandSource;
                    if (item != null && item.Command is IDisposable)
                    {
                        (item.Command as IDisposable).Dispose();
                        try
                        {
                            // Looks up a public Command property on the runtime type and sets it
                            // to null. A missing property gives null and is skipped, and any
                            // exception here is swallowed.
                            PropertyInfo prop = internalControl.GetType().GetProperty("Command");
                            if (prop != null)
                            {
                                prop.SetValue(internalControl, null);
                            }
                        }
                        catch {}
                    }

                    // Runs whether or not the control had a command.
                    RemoveCommandControl(ControlId);
                }
            }
            finally
            {
                // Runs even when cleanup throws, so the object is marked disposed and the base
                // class still disposes.
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Returns true when command is null, since there is nothing to bind, or when a binding was
        /// added. It returns false for a blank gesture, a null collection, text that parses to no
        /// KeyGesture, a missing main window, a gesture already present, or any exception.
        /// </summary>
        internal static bool AttachKeyGestureToCommand(string gesture, ICommand command, IList bindingCollection)
        {
            if (command == null) return true;
            if (!string.IsNullOrWhiteSpace(gesture) && bindingCollection != null)
            {
                // Parsing throws for text the converter cannot read, and the empty catch turns
                // that into a false result.
                try
                {
                    // configure the command to execute via accelerator key
                    KeyGesture keyGesture = new KeyGestureConverter().ConvertFromString(gesture) as KeyGesture;
                    if (keyGesture != null && TeltaTroProApplication.ApplicationInstance != null && TeltaTroProApplication.ApplicationInstance.MainWindow != null)
                    {
                        // check if key gesture is already registered for this control, first
                        foreach (var item in bindingCollection)
                        {
                            if (item is KeyBinding)
                            {
                                var registeredGesture = (item as KeyBinding).Gesture as KeyGesture;
                                // The display string in the current UI culture is compared with
                                // the raw text, ignoring case, so "ctrl+s" and "Ctrl+S" count as
                                // the same gesture.
                                if (registeredGesture != null && string.Compare(registeredGesture.GetDisplayStringForCulture(CultureInfo.CurrentUICulture), gesture, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // already registered, skip...
                                    return false;
                                }
                            }
                        }
                        var localized = TeltaTroInternal.LocalizeKeyGesture(gesture, keyGesture);
                        // Uses the localized gesture when LocalizeKeyGesture returns one,
                        // otherwise the parsed gesture.
                        var keyBinding = new KeyBinding(command, localized ?? keyGesture);
                        bindingCollection.Add(keyBinding);
                        // The same KeyBinding instance goes into both collections, so a later
                        // removal by reference also finds it in the main window.
                        TeltaTroProApplication.ApplicationInstance.MainWindow.InputBindings.Add(keyBinding);
                        return true;
                    }
                }
                catch { }
            }
            return false;
        }

        protected internal void UpdateTooltip(InputBindingCollection bindingCollection)
        {
            // Does nothing without a tooltip or bindings, and only the first binding is used.
            if (ToolTip != null && bindingCollection != null && bindingCollection.Count > 0)
            {
                KeyBinding inputBinding;
                if ((inputBinding = bindingCollection[0] as KeyBinding) != null)
                {
                    KeyGesture keyGesture;
                    if ((keyGesture = inputBinding.Gesture as KeyGesture) != null)
                    {
                        // The regex cuts a trailing parenthesized part, so "Save File (Ctrl+O)"
                        // becomes "Save File", and the current gesture is then added, giving "Save
                        // File (Ctrl+S)". Text without a parenthesis is kept whole, so repeated
                        // calls do not stack suffixes. A null description becomes "".
                        string toolTipText = string.Format(
                            "{0} ({1})",
                            Regex.Replace(ToolTip.ToolTipDescription ?? "", @"([\w\s]+\w+)([\s]*)(\()(.+)", "$1"),
                            keyGesture.GetDisplayStringForCulture(CultureInfo.CurrentCulture));
                        // A new tooltip replaces the old one, and only description, text and
                        // disabled text are set on it.
                        var toolTip = new TeltaTroRibbonToolTip
                        {
                            ToolTipDescription = toolTipText,
                            ToolTipText = ToolTip.ToolTipText,
                            ToolTipDisabledText = ToolTip.ToolTipDisabledText
                        };
                        ToolTip = toolTip;
                    }
                }
            }
        }
    }
}
