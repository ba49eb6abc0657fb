/*
 * Builds a floating options window with one collapsed panel holding a feature preview for a
 * browser view. The constructor sets localized titles for the window and the preview and gives the
 * preview a 150 by 150 size before adding it, because the base class takes the control's Text as
 * the box caption and its height as the panel height. The write-only BrowserDocumentView property
 * passes the chosen view on to the preview.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;


namespace TeltaTro.Windows.Forms
{
    using L10N=TeltaTro.Browser.Windows.Application.ResourceManager;

    /// <summary>
    /// Summary description for BrowserForm_OptionsForm.
    /// </summary>
    public class BrowserOptionsFloatingForm : OptionsFloatingForm
    {        
        private BrowserFeaturePreviewControl _previewFeatureControl = new BrowserFeaturePreviewControl();
        
        /// <summary>
        /// BrowserOptionsForm constructor
        /// </summary>
        public BrowserOptionsFloatingForm()
        {
            this.Text = L10N.Resources.GetString("BrowserOptionsFloatingForm.Title");
            this._previewFeatureControl.Text = L10N.Resources.GetString("FeaturePreviewControl.Title");
            this._previewFeatureControl.Size = new Size(150, 150);

            this.AddControl(this._previewFeatureControl, true);                        
        }
        
        /// <summary>
        /// Sets the BrowserDocumentView shown by the feature preview.
        /// </summary>
        public IBrowserDocumentView BrowserDocumentView
        {
            set
            {
                this._previewFeatureControl.BrowserDocumentView = value;
            }
        }
    }
}
