using System;
using System.Drawing;
using System.Drawing.Printing;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;

using TeltaTro.Printing;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// LayoutPrintDocument is an extension of PrintDocument
	/// </summary>
    public class LayoutPrintDocument : ViewPrintDocument
	{
	  
		/// <summary>
		/// Constructor without a LayoutControl.
		/// </summary>
		public LayoutPrintDocument() : this(null)
		{
			_pageX = 0;
			_pageY = 0;
		}

		private LayoutControl _layoutControl			= null;        
		private LayoutControl _originalLayoutControl	= null;

		// We need to keep track of where we are...
        private int _pageX								= 0;
        private int _pageY								= 0;
        // Is this the first page we're printing?
        private bool _firstPage;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="layoutControl">LayoutControl to print.</param>
        public LayoutPrintDocument(LayoutControl layoutControl) : base()
		{
			LayoutControl = layoutControl;
		}


		/// <summary>
		/// Get or set the LayoutControl to print.
		/// </summary>
        public LayoutControl LayoutControl 
		{
			get 
			{
				return _originalLayoutControl;
			}
			set			
			{
				_originalLayoutControl = value;
				
				if (value != null)
				{
                    DocumentName = value.LayoutDoc.Name;
				}
			}
		}
        
        /// <summary>
        /// OnBeginPrint is called before PrintDocument
        /// starts printing the pages.  In this method,
        /// the LayoutControl is cloned for printing and
        /// the page position is reset.
        /// </summary>
        /// <param name="e">PrintEventArgs</param>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);

            // Checked here rather than in the setter, so a null control is only reported once a
            // print or preview begins.
            if(_originalLayoutControl == null)
                throw new Exception("LayoutPrintDocument: OnBeginPrint() _originalLayoutControl is null.");
            // Printing works on a clone, so the page position, scale and rulers changed below
            // never touch the control on screen.
            _layoutControl = _originalLayoutControl.Clone() as LayoutControl;
            if(_layoutControl == null)
                throw new Exception("LayoutPrintDocument: OnBeginPrint() layoutControl is null.");

            // Set up our little state variables
            _firstPage	= true;
            _pageX = 0;
            _pageY = 0;
		    
            // Selection marks belong to the on-screen editing view and are switched off on the
            // clone only.
            _layoutControl.LayoutDoc.DrawSelections = false;
        }

        /// <summary>
        /// OnEndPrint is called after PrintDocument has printed all its pages.  In this method,
        /// the cloned LayoutControl is disposed.
        /// </summary>
        /// <param name="e">PrintEventArgs</param>
        protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint (e);

            // Assumes OnBeginPrint succeeded; if it threw before the clone was made, this
            // dereferences null.
            _layoutControl.Dispose();
            _layoutControl = null;
        }

        /// <summary>
		/// Method is a System.Drawing.Print.PrintDocument method that
		/// fires when a new page needs to be printed.  The layout page
		/// at the current position is drawn in strips within the margins.
		/// </summary>
		/// <param name="e">PrintPageEventArgs</param>
        protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);

            if(_layoutControl == null)
                throw new Exception("LayoutPrintDocument: OnPrintPage() LayoutControl is null.");

            Graphics graphics = null;
            // MarginBounds is in hundredths of an inch, so dividing by 100 gives inches; a 650 by
            // 900 margin area at 600 dpi gives 6.5 by 9.0 inches.
            TeltaTro.Mapping.ExportSize exportSize = new TeltaTro.Mapping.ExportSize(e.MarginBounds.Width  / 100.0, e.MarginBounds.Height / 100.0, (short) e.Graphics.DpiX);
            
            // Set up our first print
            if (_firstPage)
            {
                _layoutControl.LayoutDoc.DpiX = e.Graphics.DpiX;
                _layoutControl.LayoutDoc.PaperScale			= 1.0;
                _layoutControl.LayoutDoc.DrawingAttributes	= DrawingAttributes;          
                _layoutControl.LayoutDoc.Rulers				= false;

                _firstPage = false;
            }

            _layoutControl.LayoutDoc.ViewPage(_pageX, _pageY);  // Begin Scrolling and draw this specific page

            TeltaTro.Geometry.LRect contentRect = _layoutControl.LayoutDoc.ContentRect;
            Rectangle contentRectangle = Rectangle.FromLTRB(contentRect.x1, contentRect.y1, contentRect.x2, contentRect.y2);

            // Determine the clipping rectangles and print the pages as a sequence of strips
            
            Int32 width		= exportSize.PixelSize.Width;
            Int32 height	= exportSize.PixelSize.Height;

            Int32 bytesPerStrip;
            NeedToPrintInStrips(out bytesPerStrip, e.Graphics.DpiX);

            Int32 totalBytes = (width * height);
            // Capped at the whole page so segments is at least 1; bytesPerStrip must be nonzero or
            // DivRem throws.
            bytesPerStrip = System.Math.Min(bytesPerStrip, totalBytes);

            int remainder;
            // Rounded up so a partial final strip is still drawn; 1000 pixels at 300 per strip
            // gives 3 remainder 100, so 4 segments.
            int segments = System.Math.DivRem(totalBytes, bytesPerStrip, out remainder);
            if (remainder > 0) segments++;
            // At least one row per strip, so a strip budget smaller than one row still moves
            // forward.
            Int32 stripHeight = System.Math.Max( (bytesPerStrip / width), 1);            // The height in pixels of a strip printed by this device

            int bottom = 0;

            for (int i = 0; i < segments; i++)
            {
                int top		= bottom;
                // The last strip is cut at the page height so it never runs past the printable
                // area.
                bottom		= System.Math.Min((i + 1) * stripHeight, height);
                // Margins are converted from hundredths of an inch to device pixels using the
                // horizontal dpi for both axes.
                int left	= (int) ((e.MarginBounds.Left/100.0) * e.Graphics.DpiX); 
                int marginTop  = (int) ((e.MarginBounds.Top/100.0) * e.Graphics.DpiX); 
                // One extra row of height makes neighbouring strips overlap by a row, so no gap
                // shows between them.
                Rectangle printableBlock = new Rectangle(left, top + marginTop, width, bottom - top + 1); // Bounds of this strip
                
                graphics = GetPrintGraphics(e, printableBlock);
                if (graphics != null)
                {
                    _layoutControl.LayoutDoc.Draw(graphics, printableBlock, true);
                
                    ReleasePrintGraphics(e, graphics);
                }
            }

            // Setting HasMorePages is what fires off the new OnPrintPage
            e.HasMorePages = true;
            
            // Pages advance left to right across a row, then move down to the next row.
            _pageX++;	// We've printed this slice
            if(_pageX >= _layoutControl.LayoutDoc.WidthInPages)
            {
                _pageX = 0;
                _pageY++;
            }

            // Did we do all the pages?
            if(_pageY >= _layoutControl.LayoutDoc.HeightInPages)
            {
                // We're all done
                e.HasMorePages = false;
            }
	    }

        // Computes the bytes needed for the whole page as one strip; the page is never sliced
        private bool NeedToPrintInStrips(out Int32 bytesPerStrip, float dpi)
        {
            // PageWidth and PageHeight are multiplied by dpi squared, so a value above
            // Int32.MaxValue overflows the cast.
            bytesPerStrip = (Int32) (_layoutControl.LayoutDoc.PageWidth * dpi * _layoutControl.LayoutDoc.PageHeight * dpi);
            return false;
        }

        /// <summary>
        /// Override the Object.ToString method.
        /// </summary>
        public override string ToString()
        {
            // Throws when no print job is running, because the clone exists only between
            // OnBeginPrint and OnEndPrint.
            return _layoutControl.ToString() + " " + base.ToString();
        }

 
		/// <summary>
		/// Implement Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the clone only if a print job is still running; the original control is
			// never disposed here.
			if (disposing && (_layoutControl != null))
			{
				_layoutControl.Dispose();
				_layoutControl = null;
			}
			base.Dispose(disposing);
		}
	}   
}
