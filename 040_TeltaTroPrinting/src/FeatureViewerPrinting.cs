using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using TeltaTro.Windows;
using TeltaTro.Engine;

namespace TeltaTro.Printing
{
	/// <summary>
	/// Shared base for map and legend printing. Subclasses own the PrintDocument and decide how it
	/// is created and released.
	/// </summary>
	public abstract class FeatureViewerPrinting
	{
		bool _showDialog = true;

		public FeatureViewerPrinting() : base()
		{
			_showDialog = true;
		}

		public virtual PrinterSettings PrinterSettings
		{
			get
			{
		  	return PrintDocument.PrinterSettings;
			}
			set
			{
				PrintDocument.PrinterSettings = value;
			}
		}

		public void PageSettingsDialog()
		{
			try
			{
				PageSetupDialog dlg = new PageSetupDialog();

				// Need to setup the page settings before setting the printer settings.
				PrintDocument.DefaultPageSettings = this.PrinterSettings.DefaultPageSettings;
				PrintDocument.PrinterSettings = this.PrinterSettings;

				// Assign the printer document to the PageSetupDialog
				dlg.Document = this.PrintDocument;


				// if we got OK, then set the printer settings from the dialog.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					this.PrinterSettings = dlg.PrinterSettings;
				}
			}
			catch(Exception e)
			{
				// After a failure the document is disposed, so PrintDocument returns null until a
				// subclass creates a new one.
				this.CleanupPrintDocument();
				TeltaTro.Windows.MessageBox.ShowError(e.Message);
			}
		}

		public abstract void Print();

		public abstract void PrintPreview();

		/// <summary>
		/// When false, Print skips the printer dialog and prints with the current settings.
		/// </summary>
		public bool ShowDialog
		{
			get
			{
				return _showDialog;
			}
			set
			{
				_showDialog = value;
			}
		}
        
		public abstract PrintDocument PrintDocument
		{
			get;
		}

		protected abstract void CleanupPrintDocument();
	}
}
