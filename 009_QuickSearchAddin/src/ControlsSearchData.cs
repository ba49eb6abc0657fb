/*
 * Search entry that wraps a ribbon control. Enabled and CanExecute read the wrapped control's
 * state. Execute may first activate the tab named by Tag and flash the shared HighLight popup over
 * the control, and then it runs the control's command. The popup is passed in through the
 * constructor, while Control and ParentControl are set afterwards and cleared on disposal.
 */
using TeltaTro.Types;
using System;
using System.Windows;

namespace QuickSearchAddin
{
    public class ControlsSearchData : SearchData
    {
        private readonly HighLight _highLightPopup;
        public ControlsSearchData(HighLight highLightPopup)
        {
            _highLightPopup = highLightPopup;
        }

        /// <summary>
        /// A control group reports whether its launcher is visible, any other control reports its
        /// own Enabled, and a missing control gives false; the setter ignores values.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Control != null)
                {
                    IRibbonControlGroup group = Control as IRibbonControlGroup;
                    if (group != null)
                    {
                        return group.IsLauncherVisible;
                    }
                    return Control.Enabled;
                }
                return false;
            }
            set { }
        }

        /// <summary>
        /// The command search item is able to execute if we have a control, and the control is enabled.
        /// </summary>
        public override bool CanExecute => Control != null && Control.Enabled;

        public override void Execute(ITeltaTroPro teltaTroApplication)
        {
            try
            {
                var highlightCommand = Settings.Default.Enable_Command_Highlight;
                // Highlighting needs the setting on, a popup, and the Ribbon category; any other
                // case goes straight to running the command.
                if (highlightCommand && _highLightPopup != null && SearchDataCategory == SearchDataCategory.Ribbon)
                {
                    teltaTroApplication.Ribbon.SetActiveTab(this.Tag);
                    // The parent, when set, is the element that gets framed, so the highlight
                    // covers the enclosing control rather than the item itself.
                    var ownerControl = (ParentControl ?? Control) as ITeltaTroControl;
                    if (ownerControl != null)
                    {
                        var pt = ownerControl.ScreenCoordinates;
                        // A coordinate of -1 on either axis skips the popup, but the command below
                        // still runs.
                        if (!pt.X.Equals(-1) && !pt.Y.Equals(-1))
                        {

                            var width = ownerControl.ActualWidth;
                            var height = ownerControl.ActualHeight;

                            _highLightPopup.BorderWidth = width;
                            _highLightPopup.BorderHeight = height;

                            // The popup is placed over the owner's screen rectangle, which matches
                            // the border size set above; for example, a control at (300, 40) sized
                            // 64 by 22 gets a 64 by 22 rectangle at that point.
                            _highLightPopup.PlacementRectangle = new Rect(pt, new Size(width, height));

                            _highLightPopup.Show();
                        }
                    }
                }
                // Command controls run directly; otherwise a control group's command runs, and any
                // other control type does nothing.
                var cmdCtrl = Control as ICommandControl;
                if (cmdCtrl != null)
                {
                    cmdCtrl.ExecuteCommand();
                }
                else
                {
                    var groupCommandCtrl = Control as IRibbonControlGroup;
                    groupCommandCtrl?.ExecuteCommand();
                } 
            }
            catch
            {
            }
        }


        internal IRibbonItem Control { get; set; }
        internal IRibbonItem ParentControl { get; set; }

        private bool _disposedControlsValue = false;

        /// <summary>
        /// Its own flag guards this, so repeated calls clear the references and reach the base
        /// cleanup only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposedControlsValue)
            {
                if (disposing)
                {
                    Control = null;
                    ParentControl = null;
                }

                _disposedControlsValue = true;
                base.Dispose(disposing);
            }
        }
        // This code added to correctly implement the disposable pattern.
        ~ControlsSearchData()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }
    }
}
