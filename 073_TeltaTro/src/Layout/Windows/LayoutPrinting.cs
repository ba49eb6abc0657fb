using System;
using System.Drawing.Printing;
using TeltaTro.Layout.Windows;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// LayoutPrinting provides the classes necessary to print a Layout.
	/// </summary>
	public class LayoutPrinting : TeltaTro.Printing.FeatureViewerPrinting
	{

		/// <summary>
		/// Create a LayoutPrinting instance without a layoutControl.
		/// </summary>
		public LayoutPrinting() : this(null)
		{
		}
        private LayoutControl _layoutControl = null;
        private LayoutPrintDocument _layoutPrintDocument = null;

		/// <summary>
		/// Create a LayoutPrinting instance for the given layoutControl.
		/// </summary>
		/// <param name="layoutControl">LayoutControl</param>
		public LayoutPrinting(LayoutControl layoutControl) : base()
		{
			this.LayoutControl = layoutControl;
		}


		/// <summary>
		/// Destructor called by garbage collector.  Cleans up the print document.
		/// </summary>
		~LayoutPrinting() 
		{
			// Runs on the finalizer thread, so the print document may be disposed at a time the
			// caller does not control.
			CleanupPrintDocument();
		}

        /// <summary>
        /// Printing document.
        /// </summary>
        public override System.Drawing.Printing.PrintDocument PrintDocument 
		{
			get
            {
                return _layoutPrintDocument;
            }
		}


        /// <summary>
        /// The PrinterSettings for the layoutpagesize and printerstate
        /// </summary>
        public override PrinterSettings PrinterSettings
        {
            get 
            {
                // Reads from the layout control when one is attached, else from the base.
                return _layoutControl != null ? _layoutControl.PrinterSettings : base.PrinterSettings  ;
            }

            set 
            {
                base.PrinterSettings = value;
                // Passed on to the layout control only when one is attached.
                if (_layoutControl != null)
                    _layoutControl.PrinterSettings = base.PrinterSettings;
            }
        }

 
        /// <summary>
        /// Clean up the printDocument if exists.
        /// </summary>
        protected override void CleanupPrintDocument()
        {
            if (_layoutPrintDocument != null)
			{
				_layoutPrintDocument.Dispose();
				_layoutPrintDocument = null;
			}
		}


		/// <summary>
		/// Get or set the LayoutControl.
		/// </summary>
        public LayoutControl LayoutControl 
		{
			get 
			{
				return _layoutControl;
			}
			set
			{
				_layoutControl = value;
				// A print document is created once on first assignment and then only re-pointed,
				// so the PrintDocument handed out earlier stays the same object.
				if (_layoutPrintDocument == null)
				{
					_layoutPrintDocument = new LayoutPrintDocument(_layoutControl);
				}
				else
				{
					_layoutPrintDocument.LayoutControl = _layoutControl;
				}
			}
		}


        /// <summary>
        /// Print the LayoutControl associated with this LayoutPrinting instance.
        /// </summary>
        /// <remarks>If the ShowDialog property is true, 
        /// a Print Dialog will be shown before
        /// the standard .Net PrintDocument.Print is called.</remarks>
        public override void Print()
        {
            try
            {
                if (ShowDialog)
                {
                    System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                    printDialog.Document = _layoutPrintDocument;
                    // Printing starts only on OK; a cancelled dialog prints nothing and shows no
                    // error.
                    if (System.Windows.Forms.DialogResult.OK == printDialog.ShowDialog())
                    {
                        PrintInBackground();
                    }
                }
                else
                {
                    PrintInBackground();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so callers never see a print
                // failure.
                TeltaTro.Windows.MessageBox.ShowError(ex.Message);
            }
        }

 
        /// <summary>
        /// Print the layout print document.
        /// </summary>
        private void PrintInBackground()
        {
            try
            {
                _layoutPrintDocument.Print();
            }
            catch (Exception ex)
            {
                TeltaTro.Windows.MessageBox.ShowError(ex.Message);
            }
        }


		/// <summary>
        /// Preview the output of the Print job.
		/// </summary>
		/// <remarks>Pop-up a PrintPreviewDialog that shows how the
		/// output of the print job will appear.</remarks>
        public override void PrintPreview()
		{
			try
			{
				System.Windows.Forms.PrintPreviewDialog ppViewer = new System.Windows.Forms.PrintPreviewDialog();
				ppViewer.Document = _layoutPrintDocument;
				ppViewer.ShowDialog();
				// Skipped if ShowDialog throws; the catch below only reports the message.
				ppViewer.Dispose();

			}
			catch (Exception ex)
			{
                TeltaTro.Windows.MessageBox.ShowError(ex.Message);
			}
		}
   }
}
