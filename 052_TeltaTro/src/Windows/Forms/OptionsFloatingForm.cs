using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Forms
{
    /// <summary>
    /// Summary description for OptionsFloatingForm.
    /// </summary>
    public abstract class OptionsFloatingForm : FloatingForm
    {
        /// <summary>
        /// Every control added goes into its own box inside this single taskbar, which fills the
        /// form.
        /// </summary>
        private XPTaskBar _taskBar = new XPTaskBar();        
        /// <summary>
        /// Initializes a new instance of the OptionsFloatingForm class.
        /// </summary>
        public OptionsFloatingForm()
        {
            this._taskBar.Dock = System.Windows.Forms.DockStyle.Fill;
            // This sets the column width the taskbar uses when it is aligned horizontally.
            this._taskBar.ColWidthOnHorizontalAlignment = 156;
            this.Controls.Add(this._taskBar);
        }

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Adds a control to the options dialog.  Control will appear in it's own xp taskbar.
        /// </summary>
        /// <param name="control">Control to add ot the options dialog.</param>
        /// <param name="collapsed">True to collapse the contianer for this control, else false.</param>
        protected void AddControl(Control control, bool collapsed)
        {
            XPTaskBarBox xpBox = new XPTaskBarBox();
            xpBox.AnimationDelay=10;
            xpBox.Text = control.Text;
            // The box opens to the height the control had when it was added, so the control's size
            // must be set before this call.
            xpBox.PreferredChildPanelHeight = control.Height;
            xpBox.Collapsed = collapsed;
            // A panel sits between the box and the control so the control can fill it with
            // Dock.Fill.
            Panel panel = new Panel();
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
            xpBox.Controls.Add(panel);
            this._taskBar.Controls.Add(xpBox);
        }

        /// <summary>
        /// Returns the collapsed state of the taskbar item who's child is control
        /// </summary>
        /// <param name="control">Control to preform the collapsed test with</param>
        protected bool IsControlCollapsed(Control control)
        {
            foreach (XPTaskBarBox box in this._taskBar.Controls)
            {
                if (box.Contains(control))
                {
                    return box.Collapsed;
                }
            }

            return false;
        }
        
        #endregion

        #endregion
    }
}
