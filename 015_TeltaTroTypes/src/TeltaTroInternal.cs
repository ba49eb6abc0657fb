using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTroPro;

namespace TeltaTro.Types
{
    /// <summary>
    /// The host's side of the control proxies: its commands, icons and key gestures (set by the
    /// host application as _teltaTro), the file of its dynamic resources, and the helpers that
    /// turn command ids and script handler names into what a control runs.
    /// </summary>
    internal static class TeltaTroInternal
    {
        /// <summary>
        /// The host application's command controller; null until the host has started.
        /// </summary>
        internal static ITeltaTroInternal _teltaTro;

        /// <summary>
        /// The XML file of the host's dynamic resources (key shortcuts, context menus).
        /// </summary>
        internal static string DynamicResourceFile { get; set; }

        internal static KeyGesture LocalizeKeyGesture(string gesture, KeyGesture keyGesture)
        {
            return _teltaTro != null ? _teltaTro.LocalizeKeyGesture(gesture, keyGesture) : null;
        }

        /// <summary>
        /// The id the control runs: its calling id when one was given, else the host's id of its
        /// command (-1 for none).
        /// </summary>
        internal static int GetCommandIdFromCommandSource(ICommandSource source)
        {
            var callingId = source is DependencyObject ? TeltaTroControlCustomProperties.GetCallingId((DependencyObject)source) : -1;
            if (callingId != -1)
            {
                return callingId;
            }
            return _teltaTro != null && source.Command != null ? _teltaTro.GetCommandId(source.Command) : -1;
        }

        /// <summary>
        /// What a control given the id runs: the command (and parameter) of the add-in control or
        /// custom tool registered under the id, else the host command with that id.
        /// </summary>
        internal static int GetCommandByControlId(int id, out ICommand command, out object commandParam)
        {
            ToolButtonCommandParameter tool;
            FrameworkElement control;
            if (AddInControlsEnumerator.Instance.TryGetToolButtonValue(id, out tool) && tool != null)
            {
                command = tool.Command;
                commandParam = tool.CommandParameter;
            }
            else if (AddInControlsEnumerator.Instance.TryGetValue(id, out control) && control is ICommandSource)
            {
                command = ((ICommandSource)control).Command;
                commandParam = ((ICommandSource)control).CommandParameter;
            }
            else
            {
                command = _teltaTro != null ? _teltaTro.GetCommand(id) : null;
                commandParam = null;
            }
            return id;
        }

        /// <summary>
        /// The parameter of a control whose command calls a handler of the running script
        /// application (the one the core is running now).
        /// </summary>
        internal static CallBackHandlerCommandParam GetCallbackHandlerCommandParam(string handler, int controlId, string name, string fullName)
        {
            var controller = _teltaTro != null ? _teltaTro.Controller : null;
            return new CallBackHandlerCommandParam(handler, controlId, name, fullName,
                controller != null ? controller.GetCurrentMbProgramHandle() : UIntPtr.Zero);
        }

        internal static string GetHandlerFromCallBackParam(CallBackHandlerCommandParam param)
        {
            return param != null ? param.Topic : null;
        }

        /// <summary>
        /// Makes a registered custom tool the current tool of the core, with its draw mode, cursor
        /// and modifier keys; false when the id is no enabled custom tool.
        /// </summary>
        internal static bool SetCurrentCustomTool(int id, ICoreController controller)
        {
            ToolButtonCommandParameter tool;
            if (controller == null || !AddInControlsEnumerator.Instance.TryGetToolButtonValue(id, out tool) || tool == null || !tool.Enabled)
            {
                return false;
            }
            var element = tool.Control as DependencyObject;
            return element != null
                ? controller.SetCurrentCustomTool(id, TeltaTroControlCustomProperties.GetDrawMode(element), TeltaTroControlCustomProperties.GetCursorId(element), TeltaTroControlCustomProperties.GetToolButtonModifierKeys(element))
                : controller.SetCurrentCustomTool(id, 33, -1, false);
        }

        /// <summary>
        /// Removes the user-added controls inside a control group (recursively); built-in ones stay.
        /// </summary>
        internal static void ClearIControl(IControl control)
        {
            var group = control as IControlGroup;
            if (group != null)
            {
                ClearITeltaTroControlCollection(group.Controls);
            }
        }

        internal static void ClearITeltaTroControlCollection(ITeltaTroControlCollection controls)
        {
            if (controls == null)
            {
                return;
            }
            foreach (var control in controls.ToList())
            {
                ClearIControl(control);
            }
            controls.Clear();
        }

        /// <summary>
        /// Removes the user-added controls and groups of a ribbon tab.
        /// </summary>
        internal static void ClearTab(IRibbonTab tab)
        {
            if (tab == null)
            {
                return;
            }
            foreach (var group in tab.Groups.ToList())
            {
                ClearIControl(group);
            }
            tab.Groups.Clear();
        }
    }

    /// <summary>
    /// The parameter of a control that calls a script handler: the handler (Topic), the control,
    /// and the script application that registered it.
    /// </summary>
    [Serializable]
    public class CallBackHandlerCommandParam
    {
        public CallBackHandlerCommandParam(string topic, int controlId, string name, string fullName, UIntPtr programHandle)
        {
            Topic = topic;
            ControlId = controlId;
            Name = name;
            FullName = fullName;
            ProgramHandle = programHandle;
        }

        public string Topic { get; }

        public int ControlId { get; }

        public string Name { get; }

        public string FullName { get; }

        public UIntPtr ProgramHandle { get; }
    }

    /// <summary>
    /// The command of a control that calls a script handler: running it has the core call the
    /// handler for the control. IsChecked mirrors the control's checked state.
    /// </summary>
    public class CommandWrapper : ICommand
    {
        public enum CmdType
        {
            Calling
        }

        private readonly IInputElement _target;

        public CommandWrapper(object commandParameter, IInputElement target, CmdType type)
        {
            CommandParameter = commandParameter;
            _target = target;
            Type = type;
        }

        public object CommandParameter { get; }

        public CmdType Type { get; }

        public bool IsChecked { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _target == null || _target.IsEnabled;
        }

        public void Execute(object parameter)
        {
            var param = (parameter ?? CommandParameter) as CallBackHandlerCommandParam;
            var controller = TeltaTroInternal._teltaTro != null ? TeltaTroInternal._teltaTro.Controller : null;
            if (Type == CmdType.Calling && param != null && controller != null)
            {
                controller.ExecuteCallbackHandler(param.ProgramHandle, param.Topic, param.ControlId);
            }
        }
    }
}
