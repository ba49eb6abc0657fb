using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.Types
{
    /// <summary>
    /// The part of the wrappers of WPF controls: content alignment, padding and border thickness.
    /// </summary>
    internal abstract class TeltaTroBorderedControl : TeltaTroControl
    {
        [NonSerialized]
        private readonly Control _control;

        protected TeltaTroBorderedControl(Control control)
            : base(control)
        {
            _control = control;
        }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return _control.HorizontalContentAlignment; }
            set { _control.HorizontalContentAlignment = value; }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get { return _control.VerticalContentAlignment; }
            set { _control.VerticalContentAlignment = value; }
        }

        public double LeftPadding
        {
            get { return _control.Padding.Left; }
            set { var t = _control.Padding; t.Left = value; _control.Padding = t; }
        }

        public double TopPadding
        {
            get { return _control.Padding.Top; }
            set { var t = _control.Padding; t.Top = value; _control.Padding = t; }
        }

        public double RightPadding
        {
            get { return _control.Padding.Right; }
            set { var t = _control.Padding; t.Right = value; _control.Padding = t; }
        }

        public double BottomPadding
        {
            get { return _control.Padding.Bottom; }
            set { var t = _control.Padding; t.Bottom = value; _control.Padding = t; }
        }

        public double LeftBorderThickness
        {
            get { return _control.BorderThickness.Left; }
            set { var t = _control.BorderThickness; t.Left = value; _control.BorderThickness = t; }
        }

        public double TopBorderThickness
        {
            get { return _control.BorderThickness.Top; }
            set { var t = _control.BorderThickness; t.Top = value; _control.BorderThickness = t; }
        }

        public double RightBorderThickness
        {
            get { return _control.BorderThickness.Right; }
            set { var t = _control.BorderThickness; t.Right = value; _control.BorderThickness = t; }
        }

        public double BottomBorderThickness
        {
            get { return _control.BorderThickness.Bottom; }
            set { var t = _control.BorderThickness; t.Bottom = value; _control.BorderThickness = t; }
        }
    }

    /// <summary>
    /// The part that the wrappers of command-running controls (buttons, check boxes, menu and
    /// gallery items, split buttons) share: the command, its parameter, id, calling handler and
    /// key gesture, and the control's padding and border, all kept on the wrapped element.
    /// </summary>
    internal abstract class TeltaTroCommandControl : TeltaTroBorderedControl, ICommandControl
    {
        [NonSerialized]
        private readonly Control _control;

        protected TeltaTroCommandControl(Control control)
            : base(control)
        {
            _control = control;
        }

        /// <summary>
        /// The command the wrapped element runs (each element type keeps it in its own property).
        /// </summary>
        protected abstract ICommand ElementCommand { get; set; }

        protected abstract object ElementCommandParameter { get; set; }

        /// <summary>
        /// The gesture is kept on the element, as the wrapper is made anew for each read.
        /// </summary>
        public string KeyGesture
        {
            get { return (string)_control.GetValue(KeyGestureProperty); }
            set
            {
                // A rejected gesture leaves the old value in place.
                if (AttachKeyGestureToCommand(value))
                {
                    _control.SetValue(KeyGestureProperty, value);
                }
            }
        }

        private static readonly DependencyProperty KeyGestureProperty =
            DependencyProperty.RegisterAttached("KeyGesture", typeof(string), typeof(TeltaTroCommandControl));

        private bool AttachKeyGestureToCommand(string gesture)
        {
            if (AttachKeyGestureToCommand(gesture, ElementCommand, _control.InputBindings))
            {
                UpdateTooltip(_control.InputBindings);
                return true;
            }
            return false;
        }

        public ICommandContract Command
        {
            get { return CommandAdapters.ViewToContractAdapter(ElementCommand); }
            set
            {
                try
                {
                    // The adapter being replaced is disposed first.
                    var old = ElementCommand as CommandContractToViewAddInAddInAdapter;
                    if (old != null)
                    {
                        old.Dispose();
                    }
                    ElementCommand = null;
                }
                finally
                {
                    var command = CommandAdapters.ContractToViewAdapter(value);
                    if (command is CommandContractToViewAddInAddInAdapter)
                    {
                        ((CommandContractToViewAddInAddInAdapter)command)._target = _control;
                    }
                    ElementCommand = command;
                    AttachKeyGestureToCommand(KeyGesture);
                }
            }
        }

        public object CommandParameter
        {
            get { return ElementCommandParameter; }
            set { ElementCommandParameter = value; }
        }

        public int CommandId
        {
            get { return TeltaTroInternal.GetCommandIdFromCommandSource((ICommandSource)_control); }
            set
            {
                ICommand command;
                object commandParam;
                int commandId = TeltaTroInternal.GetCommandByControlId(value, out command, out commandParam);
                ElementCommand = command;
                ElementCommandParameter = commandParam;
                TeltaTroControlCustomProperties.SetCallingId(_control, commandId);
            }
        }

        public string CallingHandler
        {
            get { return TeltaTroInternal.GetHandlerFromCallBackParam(CommandParameter as CallBackHandlerCommandParam); }
            set
            {
                // An empty name leaves the command as it is.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                CommandParameter = TeltaTroInternal.GetCallbackHandlerCommandParam(value, ControlId, Name, FullName);
                ElementCommand = new CommandWrapper(CommandParameter, _control, CommandWrapper.CmdType.Calling);
                AttachKeyGestureToCommand(KeyGesture);
            }
        }

        public void ExecuteCommand()
        {
            var command = ElementCommand;
            var parameter = ElementCommandParameter;
            var routed = command as RoutedCommand;
            if (routed != null)
            {
                if (routed.CanExecute(parameter, _control))
                {
                    routed.Execute(parameter, _control);
                }
            }
            else if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
