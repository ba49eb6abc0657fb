/*
 * Wraps a title-bar StackPanel so its children can be managed as a control collection, which is
 * created on first access to Controls under the name MainWindowTitleBar.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Controls;

namespace TeltaTro.Types
{
    internal class TeltaTroTitleBar : MarshalByRefObject, ITitleBar
    {
        [NonSerialized]
        internal readonly StackPanel ActualControl;
        private ITeltaTroControlCollection _controlCollection;

        public TeltaTroTitleBar(StackPanel panel)
        {
            ActualControl = panel;
            // to fill the width of the main window
            panel.Width = double.NaN;
        }

        #region IControlGroup Members

        public ITeltaTroControlCollection Controls
        {
            get { return _controlCollection ?? (_controlCollection = new TeltaTroControlCollection(ActualControl.Children, "MainWindowTitleBar", null, null)); }
        }

        #endregion

        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the proxy stays valid for the life
        /// of the app domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
