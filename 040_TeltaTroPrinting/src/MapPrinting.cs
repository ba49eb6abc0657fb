/*
 * Wraps a MapPrintDocument for dialog-driven printing. Setting Map creates the document once and
 * later only re-points it. Print optionally shows the print dialog first, and PrintPreview marks
 * the document as previewing while the modal preview dialog is open.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using TeltaTro.Windows;
using TeltaTro.Mapping;

using System.Security.Permissions;


namespace TeltaTro.Printing
{
	public class MapPrinting : FeatureViewerPrinting
	{
		Map _map;
		MapPrintDocument _mapPrintDocument;

		public MapPrinting() : base()
		{
			// Creates the document with no map, so PrintDocument is non-null from construction
			// until cleanup.
			this.Map = null;
		}

		~MapPrinting() 
		{
			CleanupPrintDocument();
		}

		public override System.Drawing.Printing.PrintDocument PrintDocument
		{
			get
			{
				return _mapPrintDocument;
			}
		}

		protected override void CleanupPrintDocument()
		{
			if(_mapPrintDocument!= null)
			{
				_mapPrintDocument.Dispose();
				_mapPrintDocument = null;
			}
		}
		
		public TeltaTro.Mapping.Map Map
		{
			get
			{
				return _map;
			}
			set
			{
                this._map = value;
			    if(_mapPrintDocument == null)
				{
				    _mapPrintDocument = new MapPrintDocument(this._map);
				}
				else
				{
					// Reusing the document keeps its printer, page and print-size settings.
					_mapPrintDocument.Map = this._map;
				}
			}
		}

		public override void Print()
		{			
			if(this.ShowDialog)
			{
				PrintDialog pd = new PrintDialog();
				pd.Document = _mapPrintDocument;
                
				// A cancelled dialog prints nothing.
				if(pd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
                    return;
				}
			}

            PrintInBackground();
			
		}

        void PrintInBackground()
        {
            try
            {
                this._mapPrintDocument.Print();
				
            }
            catch (Exception e)
            {
                TeltaTro.Windows.MessageBox.ShowError(e.Message);
            }

        }

		public override void PrintPreview()
		{
		    try
		    {
		        PrintPreviewDialog ppd = new PrintPreviewDialog();


		        // Set before the modal dialog renders pages and cleared after it closes, so only
		        // preview pages copy the source map's transparent raster handling.
		        this._mapPrintDocument.IsShowingPreview = true;
                ppd.Document = _mapPrintDocument;
            
                ppd.ShowDialog();

                this._mapPrintDocument.IsShowingPreview = false;
                ppd.Dispose();
		    }
		    catch (Exception e)
		    {
		        // Errors reach the user as a message box, not the caller.
		        TeltaTro.Windows.MessageBox.ShowError(e.Message);
		    }
		}


	}
}
