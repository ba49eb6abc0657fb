using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// Singleton registry of ribbon and menu controls keyed by control id. A second table holds
    /// tool-button parameters under the same ids.
    /// </summary>
    internal class AddInControlsEnumerator : Dictionary<int, FrameworkElement>
    {
        private static AddInControlsEnumerator _instance;

        private readonly Dictionary<int, ToolButtonCommandParameter> _toolButton = new Dictionary<int, ToolButtonCommandParameter>();

        public readonly Dictionary<string, object> AddinControlNames = new Dictionary<string, object>();

        static AddInControlsEnumerator()
        {
            _instance = new AddInControlsEnumerator();
        }

        public Dictionary<int, ToolButtonCommandParameter> ToolButtons
        {
            get
            {
                return _toolButton;
            }
        }

        public static AddInControlsEnumerator Instance
        {
            get
            {
                // The static constructor already creates the instance, so this fallback only runs
                // if _instance has been cleared.
                return _instance ?? (_instance = new AddInControlsEnumerator());
            }
        }

        public void AddToolButton(int key, ToolButtonCommandParameter value)
        {
            try
            {
                // Assigning through the indexer replaces an existing entry for the key instead of
                // throwing. The replaced parameter is not disposed.
                _toolButton[key] = value;
            }
            catch (Exception) { }
        }

        public bool RemoveToolButton(int key)
        {
            try
            {
                bool retVal = false;
                ToolButtonCommandParameter value = null;
                // The parameter is disposed before it leaves the table, so callers must not use it
                // after removal. Unknown keys and exceptions both return false.
                if (TryGetToolButtonValue(key, out value))
                {
                    if (value != null)
                        value.Dispose();
                    retVal = _toolButton.Remove(key);
                }
                return retVal;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool TryGetToolButtonValue(int key, out ToolButtonCommandParameter value)
        {
            return _toolButton.TryGetValue(key, out value);
        }

        public bool IsToolButton(int id)
        {
            return _toolButton.ContainsKey(id);
        }

        public bool IsToolButton(FrameworkElement control)
        {
            return TeltaTroControlCustomProperties.GetIsToolButton(control);
        }

        public bool IsToolButtonEnabled(int id)
        {
            ToolButtonCommandParameter toolButtonParam = null;
            // True only when a non-null parameter is registered for the id and it is enabled.
            return ((TryGetToolButtonValue(id, out toolButtonParam)) && (toolButtonParam != null) && (toolButtonParam.Enabled));
        }

        /// <summary>
        /// Remove from QAT
        /// </summary>
        /// <param name="key"></param>
        private void RemoveFromQat(int key)
        {
            FrameworkElement ctrl;
            if (TeltaTroProApplication.Instance != null && TryGetValue(key, out ctrl))
            {
                TeltaTroRibbonQuickAccessToolbar ribbonQat = TeltaTroProApplication.Instance.QuickAccessToolbar as TeltaTroRibbonQuickAccessToolbar;
                if ((ribbonQat != null) && (TeltaTroControlCustomProperties.GetIsQatItem(ctrl)))
                    ribbonQat.RemoveFromQat(ctrl.Name);
            }
        }

        /// <summary>
        /// Remove a control from enumerator
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Remove(int key)
        {
            try
            {
                // Must run before base.Remove, because the QAT lookup needs the control to still
                // be in this dictionary.
                RemoveFromQat(key);
                RemoveToolButton(key);
                return base.Remove(key);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clear enumerator
        /// </summary>
        public void Clear()
        {
            try
            {
                // Unlike Remove, this neither disposes tool-button parameters nor removes controls
                // from the QAT.
                _toolButton.Clear();
                base.Clear();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Remove a menu / UI control from enumerator
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public bool Remove(FrameworkElement ctrl)
        {
            // GetProxyControl may return null, and Remove(ITeltaTroControl) then returns false.
            return Remove(ctrl.GetProxyControl());
        }

        /// <summary>
        /// Remove a menu / UI control from enumerator
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public bool Remove(ITeltaTroControl ctrl)
        {
            return ((ctrl == null) ? false : Remove(ctrl.ControlId));
        }

        /// <summary>
        /// Get control by a calling Command (if any) or return the one by passing the id when it doesn't exist as command.
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        public Control[] GetControlsByCallingId(int commandId)
        {
            try
            {
                // -1 is used when the id is unknown, so the parent test matches nothing unless
                // some key is -1.
                int parentControlId = -1;
                FrameworkElement control;
                if(TryGetValue(commandId, out control))
                {
                    parentControlId = TeltaTroControlCustomProperties.GetCallingId(control);
                }
                // Returns the control itself, every control whose calling id is commandId, and the
                // control it was called from. Example: id 5 with calling id 3 yields 5, 3 and any
                // control calling 5. Returns an empty array if nothing matches and null on an
                // exception.
                return this.Where(x => (x.Key == commandId) || (TeltaTroControlCustomProperties.GetCallingId(x.Value) == commandId) || (x.Key == parentControlId)).Select(x => x.Value as Control).ToArray();

            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Get the controls based on the MapBasic handler
        /// </summary>
        /// <param name="mbHandler"></param>
        /// <returns></returns>
        public Control[] GetControlsByHandler(string mbHandler)
        {
            try
            {
                // Return all controls that match the handler.
                // OLE / DDE will have multiple controls with same handlers as one control could collide with another
                // We return all the controls here but the caller will check if the control is in valid state.
                if (mbHandler == null)
                    return null;

                return this.Values.Where(x =>
                {
                    ICommandControl proxyControl = x.GetProxyControl() as ICommandControl;
                    if (proxyControl != null)
                    {
                        CallBackHandlerCommandParam cmdParm = proxyControl.CommandParameter as CallBackHandlerCommandParam;
                        // The topic match ignores case, so "MyHandler" matches "myhandler".
                        return cmdParm != null && cmdParm.Topic.Equals(mbHandler, StringComparison.OrdinalIgnoreCase);
                    }
                    return false;
                }).Select(x => x as Control).ToArray();
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Get Controls by its associated command object
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public Control[] GetControlsByCommand(ICommand command)
        {
            try
            {
                if (command == null)
                    return null;

                // Matches on command type, not instance, so every control sharing a command class
                // is returned. Sources with a null Command are skipped.
                return this.Values.Where(x => x is ICommandSource && (x as ICommandSource).Command != null && (x as ICommandSource).Command.GetType() == command.GetType()).Select(x => x as Control).ToArray();
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether the control is the selected value
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        public bool IsCheckedById(int commandId)
        {
            try
            {
                FrameworkElement control;
                if (TryGetValue(commandId, out control))
                {
                    // Only RibbonButton and MenuItem carry a checked state. Any other control type
                    // reports false.
                    if (control is RibbonButton)
                        return (control as RibbonButton).IsSelected;
                    else if (control is MenuItem)
                        return (control as MenuItem).IsChecked;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Sets the item checked value
        /// </summary>
        /// <param name="commandId"></param>
        /// <param name="bChecked"></param>
        public void SetCheckedById(int commandId, bool bChecked)
        {
            try
            {
                SetChecked(GetControlsByCallingId(commandId), bChecked);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Set checked based on the MapBasic Handler
        /// </summary>
        /// <param name="name"></param>
        /// <param name="bChecked"></param>
        public void SetCheckedByHandler(string name, bool bChecked)
        {
            try
            {
                // Handler names containing OLE or DDE anywhere, in any case, are skipped because
                // several controls can share such handlers. A null name throws, and the exception
                // is swallowed.
                if (name.IndexOf("OLE", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("DDE", StringComparison.OrdinalIgnoreCase) >= 0)
                    return;
                else
                    SetChecked(GetControlsByHandler(name), bChecked);
            }
            catch (Exception) { }
        }

        private void SetChecked(IEnumerable<Control> toolBtn, bool bChecked)
        {
            if (toolBtn != null)
            {
                foreach (Control ctrl in toolBtn)
                {
                    if (ctrl is RibbonButton)
                    {
                        RibbonButton control = ctrl as RibbonButton;
                        control.IsSelected = bChecked;

                        // Check the ICommandWrapper also
                        if (control.Command is CommandWrapper)
                            (control.Command as CommandWrapper).IsChecked = bChecked;
                    }
                    else if (ctrl is MenuItem)
                    {
                        (ctrl as MenuItem).IsChecked = bChecked;
                        MenuItem control = ctrl as MenuItem;
                        control.IsChecked = bChecked;
                        // Check the ICommandWrapper also
                        if (control.Command is CommandWrapper)
                            (control.Command as CommandWrapper).IsChecked = bChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Sets enable value based on MapBasic Handler
        /// </summary>
        /// <param name="mbHandler"></param>
        /// <param name="bEnabled"></param>
        public void SetEnabledByHandler(string mbHandler, bool bEnabled)
        {
            try
            {
                Control[] toolBtn = GetControlsByHandler(mbHandler);
                if (toolBtn != null)
                {
                    foreach (Control ctrl in toolBtn)
                        ctrl.IsEnabled = bEnabled;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sets enabled value based on command id
        /// </summary>
        /// <param name="commandId"></param>
        /// <param name="bEnabled"></param>
        public void SetEnabledById(int commandId, bool bEnabled)
        {
            try
            {
                int parentControlId = -1;
                FrameworkElement control;
                if(TryGetValue(commandId, out control))
                {
                    // The tool-button parameter is looked up by the control's calling id, so
                    // IsToolButtonEnabled for that parent reflects this change.
                    parentControlId = TeltaTroControlCustomProperties.GetCallingId(control);
                    ToolButtonCommandParameter toolButtonParam = null;
                    if ((TryGetToolButtonValue(parentControlId, out toolButtonParam)) && (toolButtonParam != null))
                    {
                        toolButtonParam.Enabled = bEnabled;
                    }
                }
                // Uses the same matching as GetControlsByCallingId. ToList takes a snapshot before
                // the enabled flags are set.
                this.Where(x => (x.Key == commandId) || (TeltaTroControlCustomProperties.GetCallingId(x.Value) == commandId) || (x.Key == parentControlId)).ToList()
                    .ForEach(x => x.Value.IsEnabled = bEnabled);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Return the control enabled state
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        public bool IsEnabledById(int commandId)
        {
            try
            {
                FrameworkElement control;
                // An id that is not registered reports false, the same as a disabled control.
                if (TryGetValue(commandId, out control))
                    return control.IsEnabled;
            }
            catch (Exception) { }
            return false;
        }
    }
}
