/*
 * Hosts a browser control that fills a document window, and pairs it with a BrowserDocument
 * holding the selection-synchronization setting, its change event and the current view, which the
 * form forwards. Both public constructors chain into the internal one. Built from data, the form
 * wraps a new control with synchronization on. Built from a view, it clones that view's control,
 * keeps its synchronization setting, then sizes the client area. Disposing the control closes the
 * form, and disposing the form unhooks that handler and disposes the document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;



namespace TeltaTro.Windows.Forms
{
    using L10N=TeltaTro.Browser.Windows.Application.ResourceManager;

    /// <summary>
    /// Default browser form.
    /// </summary>
    public class BrowserForm : DocumentForm, IBrowserDocumentView, ISupportClipboard
    {
        private static System.Drawing.Icon _formIcon;
        private static System.Drawing.Bitmap _formBitmap;
        private BrowserDocument _browserDocument;
        private BrowserControl _browserControl;

        static BrowserForm()
        {
            // Works on a clone so MakeTransparent alters this copy rather than the bitmap the
            // resource call returned; the single icon made from it is shared by every form through
            // the static field.
            _formBitmap = (Bitmap)L10N.Resources.GetBitmap("TBWinBrows").Clone();
            _formBitmap.MakeTransparent();
            _formIcon = System.Drawing.Icon.FromHandle(_formBitmap.GetHicon());
        }

        /// <overloads>
        /// Constructs a BrowserForm.
        /// </overloads>
        /// <summary>
        /// Constructs a BrowserForm.
        /// </summary>
        /// <param name="data">The data to display in the form.</param>
        public BrowserForm(IBrowserData data) : this(new BrowserControl(data), true)
        {
        }

        /// <summary>
        /// Constructs a BrowserForm.
        /// </summary>
        /// <param name="view">View from which to gather settings. In some cases, such as a BrowserLayoutPort, the
        /// client size of the browser form may be altered.</param>
        public BrowserForm(IBrowserDocumentView view) : this((BrowserControl)view.BrowserControl.Clone(),
                                                             view.SynchronizeSelection)
        {
            // Runs after the chained constructor, so the cloned control is already in place. For a
            // layout port that is not activated, the port control's size goes to Utilities.Scale
            // with 1/PaperScale as the factor, so a paper scale of 2 gives 0.5; the cast requires
            // the view's container to be a LayoutForm. Any other view gives its control's own
            // width and height.
            Layout.Windows.BrowserLayoutPort layoutView = view as Layout.Windows.BrowserLayoutPort;
            if (layoutView != null && !layoutView.Activated)
            {
                double scale = ((Layout.Windows.Application.LayoutForm)((IEmbeddedDocumentView)view).Container).LayoutControl.PaperScale;
                base.ClientSize = new Size(Utilities.Scale(layoutView.Control.Size.Width, 1d / scale),
                                            Utilities.Scale(layoutView.Control.Size.Height, 1d / scale));
            }
            else
            {
                base.ClientSize = new Size(view.BrowserControl.Width, view.BrowserControl.Height);
            }
        }

        /// <summary>
        /// The control is added to Controls before the BrowserDocument is created, so the document
        /// is built from a form whose BrowserControl is already set; the Disposed handler attached
        /// here is removed in Dispose.
        /// </summary>
        internal BrowserForm(BrowserControl control, bool synchronizeSelection)
        {
            this.Icon = _formIcon;
            this.InitialMenuId = MenuId.Browse;

            _browserControl = control;
            _browserControl.Disposed += new EventHandler(BrowserControl_Disposed);
            _browserControl.Location = new System.Drawing.Point(0, 0);
            _browserControl.Dock = DockStyle.Fill;
            _browserControl.Name = "_browserControl";
            _browserControl.TabIndex = 1;
            this.Controls.Add(_browserControl);

            _browserDocument = new BrowserDocument(this, synchronizeSelection);
        }

        /// <summary>
        /// The form icon.
        /// </summary>
        public static System.Drawing.Icon FormIcon
        {
            get
            {
                return _formIcon;
            }
            // Replaces the shared icon; forms already built keep the icon they copied in their
            // constructor, and only later ones get the new value.
            set
            {
                _formIcon = value;
            }
        }



        /// <summary>
        /// Reads the form's Text, which SetTitle fills during OnLoad.
        /// </summary>
        string IBrowserDocumentView.Title
        {
            get
            {
                return this.Text;
            }
        }


        /// <summary>
        /// The BrowserControl on this form.
        /// </summary>
        public BrowserControl BrowserControl
        {
            get
            {
                return _browserControl;
            }
        }

        /// <summary>
        /// Gets or sets whether selection in the browser is tied to selection in the underlying data.
        /// </summary>
        public bool SynchronizeSelection
        {
            get
            {
                return _browserDocument.SynchronizeSelection;
            }
            set
            {
                _browserDocument.SynchronizeSelection = value;
            }
        }

        /// <summary>
        /// Handlers go straight onto the document's own event, so the form keeps no subscriber list
        /// of its own.
        /// </summary>
        event EventHandler IBrowserDocumentView.SynchronizeSelectionChanged
        {
            add
            {
                _browserDocument.SynchronizeSelectionChanged += value;
            }
            remove
            {
                _browserDocument.SynchronizeSelectionChanged -= value;
            }
        }

        Table IBrowserDocumentView.CurrentView
        {
            get
            {
                return _browserDocument.CurrentView;
            }
        }

        /// <summary>
        /// Redraws the document.
        /// </summary>
        public override void Redraw()
        {
            // Invalidate only marks the control for repainting; drawing happens on its next paint.
            _browserControl.Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The title is built here, once, after base loading, from the data's Description.
            SetTitle();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // The handler is removed before base.Dispose disposes the child controls, so the
                // control's disposal does not call Close on a form already being torn down.
                _browserControl.Disposed -= new EventHandler(BrowserControl_Disposed);
                _browserDocument.Dispose();
            }
            base.Dispose( disposing );
        }

        private void SetTitle()
        {
            // The localized format string receives the data's Description as its only argument.
            this.Text = String.Format(L10N.Resources.GetString("WindowTitles.BrowserWinTitle"), _browserControl.Data.Description);
        }

        private void BrowserControl_Disposed(object sender, EventArgs e)
        {
            // Disposing the control from elsewhere closes the window that hosts it.
            this.Close();
        }

        /// <summary>
        /// Gets whether the browser window supports printing.
        /// </summary>
        /// <returns>False, indicating that the browser does not support printing.</returns>
        public override bool IsPrintable()
        {
            return false;
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        public override void Print()
        {
            // unattended print not supported
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        public override void PrintPreview()
        {
            // not implemented
        }

        /// <summary>
        /// Not Implemented.
        /// </summary>
        public override void PageSetup()
        {
            // not implemented
        }

        ICommand ISupportClipboard.CutCommand
        {
            get
            {
                return null;
            }
        }

        ICommand ISupportClipboard.CopyCommand
        {
            get
            {
                // Copy is the only clipboard command offered, as a shared instance; cut and paste
                // return null.
                return BrowserCopyCommand.Instance;
            }
        }

        ICommand ISupportClipboard.PasteCommand
        {
            get
            {
                return null;
            }
        }

       /// <summary>
       /// The Browser Bitmap
       /// </summary>
        public static System.Drawing.Bitmap Bitmap
        {
            // Returns the transparent clone made in the static constructor, the same instance for
            // every caller.
            get { return _formBitmap; }
        }
    }
}
