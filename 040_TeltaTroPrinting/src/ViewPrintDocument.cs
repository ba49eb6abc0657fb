/*
 * Base print document shared by the map and legend documents. It sets quarter-inch margins and
 * print-oriented drawing attributes, and provides GetPrintGraphics and ReleasePrintGraphics as a
 * pair for each drawn strip. In Direct mode, drawing goes straight to the page graphics shifted by
 * the margins. In Emf mode, each strip is recorded into a metafile built from the printer HDC,
 * then drawn onto the page with the margin offset. The metafile, its graphics and the saved state
 * are fields, so each GetPrintGraphics call must be followed by ReleasePrintGraphics before the
 * next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

using TeltaTro.Mapping;

namespace TeltaTro.Printing
{
    public abstract class ViewPrintDocument : PrintDocument
    {
        PrintMethod _printMethod;

        /// <summary>
        /// Print-side attributes that subclasses hand to their cloned view; created in the
        /// constructor and partly overwritten from the source view's attributes.
        /// </summary>
        TeltaTro.Mapping.DrawingAttributes _drawingAttributes;
        
        #region EMF state

        System.Drawing.Imaging.Metafile _metafileEMF;
        System.Drawing.Graphics _metafileGraphics;
        System.Drawing.Drawing2D.GraphicsState _graphicsState;

        #endregion

        #region border state

        Pen _borderPen = new Pen(Color.Black);
        PrintBorder _border = PrintBorder.On;

        #endregion

        public ViewPrintDocument() : base()
        {
            DefaultMargins(this);

            _printMethod = PrintMethod.Direct;

            InitDrawingAttributesForPrinting();
        }

        void DefaultMargins(PrintDocument printDocument)
        {
            // Margins are in hundredths of an inch, so 25 gives a quarter inch on every side.
            printDocument.DefaultPageSettings.Margins = new Margins(25, 25, 25, 25);
        }

        public PrintMethod PrintMethod
        {
            get
            {
                return _printMethod;
            }
            set
            {
                _printMethod = value;
            }
        }
        
        public TeltaTro.Mapping.DrawingAttributes DrawingAttributes
        {
            get
            {
                return _drawingAttributes;
            }
            set
            {
                _drawingAttributes = value; 
            }
        }

        public PrintBorder Border
        {
            get
            {
                return _border;
            }
            set
            {
                _border = value;
            }
        }

        public Pen BorderPen
        {
            get
            {
                return _borderPen;
            }
            set
            {
                _borderPen = value;
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        protected Graphics GetPrintGraphics(PrintPageEventArgs e, Rectangle outputSize)
        {
            Graphics graphics = e.Graphics;
            if (_printMethod == PrintMethod.Emf)
            {
                IntPtr graphicsHDC = e.Graphics.GetHdc();
                // The frame uses Right+1 and Bottom+1 as width and height; a strip at (0,0) of 800
                // by 601 pixels gives an 801 by 602 frame.
                System.Drawing.RectangleF rectF = new RectangleF(outputSize.Left, outputSize.Top, outputSize.Right + 1, outputSize.Bottom + 1);

                // We need to pass a HDC to the Metafile constructor.  Since e.Graphics._hDC is private.
                _metafileEMF = new System.Drawing.Imaging.Metafile(graphicsHDC, rectF, System.Drawing.Imaging.MetafileFrameUnit.Pixel, System.Drawing.Imaging.EmfType.EmfOnly);
                                
                // The HDC is released right after the metafile is created, since the page Graphics
                // cannot be used while its HDC is held.
                e.Graphics.ReleaseHdc(graphicsHDC);

                try
                {
                    // A failure here is shown in a message box.
                    _metafileGraphics = System.Drawing.Graphics.FromImage(_metafileEMF);
                    graphics = _metafileGraphics;
                }
                catch(Exception ee)
                {
                    System.Windows.Forms.MessageBox.Show(ee.Message.ToString());
                    graphics = null;
                }
            }
            // Saved so ReleasePrintGraphics can restore whichever graphics was returned.
            _graphicsState = graphics.Save();

            // Pixel units at scale 1 let callers draw in device pixels, matching the clone's size
            // computed at the printer DPI.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1;
            // Only Direct mode shifts by the margins here; Emf mode applies the same shift to the
            // page graphics when the metafile is drawn.
            if (this.PrintMethod == PrintMethod.Direct)
            {
                // TranslateTransform takes x then y, so the offset is (left margin, top margin). A
                // 25 margin at 600 dpi gives 150 pixels.
                float leftMargin = ((float)e.MarginBounds.Left);
                float topMargin = ((float)e.MarginBounds.Top);
                
                // Each margin, in hundredths of an inch, is divided by 100 and multiplied by that
                // axis's DPI to give pixels.
                graphics.TranslateTransform((float)((double)leftMargin / 100 * e.Graphics.DpiX), (float)((double)topMargin / 100 * e.Graphics.DpiY));
            }

            return graphics;
        }

        protected void ReleasePrintGraphics(PrintPageEventArgs e, Graphics g)
        {
            try
            {
              // The page state is saved here and restored at the end, so the unit, scale and
              // translation set for the metafile do not carry over to the next strip.
              System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
              if (_printMethod == PrintMethod.Emf)
              {
                e.Graphics.PageUnit = g.PageUnit;
                e.Graphics.PageScale = g.PageScale;
                // A 25 margin at 300 dpi moves by 75 pixels on that axis.
                e.Graphics.TranslateTransform((float)(((double)e.MarginBounds.Left / 100) * e.Graphics.DpiX), (float)(((double)e.MarginBounds.Top / 100) * e.Graphics.DpiY));
                
                g.Restore(_graphicsState);
                g.Flush();
                // Disposing the metafile graphics ends the recording, which must happen before the
                // metafile is drawn on the page.
                g.Dispose();
                e.Graphics.Flush();
                if (_printMethod == PrintMethod.Emf)
                {
                    e.Graphics.DrawImage(_metafileEMF, 0, 0);
                    // Each strip gets its own metafile, disposed once drawn.
                    _metafileEMF.Dispose();
                }
              }
              else if (_printMethod == PrintMethod.Direct)
              {
                // Direct mode restores the page graphics, removing the margin shift and pixel unit
                // so repeated strips do not stack them.
                g.Restore(_graphicsState);
              }
              e.Graphics.Restore(state);
            }
            catch (Exception ee)
            {
                // Errors are shown in a message box, not thrown to the print loop.
                System.Windows.Forms.MessageBox.Show(ee.Message.ToString());
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
        }

        #region overrides

        public override string ToString()
        {
            return _printMethod.ToString() + " " + _drawingAttributes.ToString();
        }

        #endregion

        /// <summary>
        /// Printing defaults that the Map and Legend setters of the subclasses partly override with
        /// the source view's translucency, smoothing, bitmap pattern scaling and, for maps,
        /// resampling method.
        /// </summary>
        private void InitDrawingAttributesForPrinting()
        {
            _drawingAttributes = new TeltaTro.Mapping.DrawingAttributes();
            _drawingAttributes.SpecialTransparentRasterHandling = true;
            _drawingAttributes.SpecialTransparentVectorHandling = true;
            _drawingAttributes.SpecialPolygonHoleHandling = true;
            _drawingAttributes.ScaleBitmapPatterns = false;
            _drawingAttributes.TrueColorRaster = true;
            _drawingAttributes.RasterDitherMethod = TeltaTro.Mapping.DitherMethod.HalfTone;
            _drawingAttributes.RasterReprojectionResamplingMethod = ReprojectionResamplingMethod.NearestNeighbor;
        }
    }
}
