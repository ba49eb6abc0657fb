/*
 * Adapts a BrowserForm to IBrowserWindow, turning write-only row, column and grid settings into
 * scroll and grid changes on the form's browser control.
 */
namespace TeltaTro.MapBasic.Engine
{
    using TeltaTro.Windows.Forms;

    internal class BrowserWindow : IBrowserWindow
    {
        /// <summary>
        /// Set only by the constructor; every setter writes through it.
        /// </summary>
        BrowserForm _form;

        public BrowserWindow(BrowserForm form)
        {
            _form = form;
        }

        #region IBrowserWindow Members
        int IBrowserWindow.Row
        {
            set
            {
                // Row scrolls the upper pane of the vertical split.
                _form.BrowserControl.Navigation.VerticalSplit.UpperScrollPosition = value;
            }
        }

        int IBrowserWindow.Column
        {
            set
            {
                // Column scrolls the left pane of the horizontal split.
                _form.BrowserControl.Navigation.HorizontalSplit.LeftScrollPosition = value;
            }
        }

        bool IBrowserWindow.Grid
        {
            set
            {
                _form.BrowserControl.ShowGrid = value;
            }
        }
        #endregion
    }
}
