/*
 * Prints a legend as a single page. Setting Legend subscribes, through reflection, to the
 * non-public Changed event on the legend's drawing attributes, so the print attributes inherited
 * from ViewPrintDocument follow its translucency and smoothing. Each print job clones the legend
 * in OnBeginPrint. The first OnPrintPage resizes the clone to the printer's DPI, keeping its size
 * in inches, and draws it through a strip loop that, with the current strip size, runs once.
 * OnEndPrint drops the clone so the next job clones afresh.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping;

namespace TeltaTro.Printing
{
    public class LegendPrintDocument : ViewPrintDocument
    {
        Legend _legend;

        /// <summary>
        /// The legend as set by callers, whose attributes' Changed event is subscribed; _legend
        /// holds the per-job clone that is resized and drawn.
        /// </summary>
        Legend _originalLegend;     // event subscription tracking only
        /// <summary>
        /// Set in OnBeginPrint and cleared by the first OnPrintPage, so the clone is resized only
        /// once per job.
        /// </summary>
        bool _firstPage;

        public LegendPrintDocument()
            : this((Legend)null)
        {
        }

        public LegendPrintDocument(Legend legend)
            : base()
        {
            this.Legend = legend;
        }

        public Legend Legend
        {
            get
            {
                return _originalLegend;
            }
            set
            {
                // Reference comparison: assigning the same legend again skips the unsubscribe and
                // subscribe pair, so the handler is added at most once, while DocumentName below
                // is still refreshed.
                if (value != _originalLegend)
                {
                    if (_originalLegend != null)
                    {
                        object drawingAttributes = _originalLegend.DrawingAttributes;
                        System.Type type = drawingAttributes.GetType();
                        // Changed is not public, so it is found with NonPublic | Instance and its
                        // accessor is fetched with nonPublic set to true. A new EventHandler for
                        // the same method and target compares equal to the one added earlier, so
                        // invoking the remove accessor detaches it.
                        System.Reflection.EventInfo drawingAttributesInfo = type.GetEvent("Changed", BindingFlags.NonPublic | BindingFlags.Instance);
                        System.Reflection.MethodInfo addHandler = drawingAttributesInfo.GetRemoveMethod(true);
                        addHandler.Invoke(_originalLegend.DrawingAttributes, new object[] { new System.EventHandler(this.OnDrawAttributesChanged) });
                    }

                    // cache so we have access to this object only via accessors
                    _originalLegend = value;

                    if (_originalLegend != null)
                    {
                        object drawingAttributes = _originalLegend.DrawingAttributes;
                        System.Type type = drawingAttributes.GetType();
                        System.Reflection.EventInfo drawingAttributesInfo = type.GetEvent("Changed", BindingFlags.NonPublic | BindingFlags.Instance);
                        System.Reflection.MethodInfo addHandler = drawingAttributesInfo.GetAddMethod(true);
                        addHandler.Invoke(_originalLegend.DrawingAttributes, new object[] { new System.EventHandler(this.OnDrawAttributesChanged) });

                        // Syncs once right away, so the print attributes match the new legend
                        // before any change event fires.
                        OnDrawAttributesChanged(_originalLegend.DrawingAttributes, EventArgs.Empty);
                    }
                }
                if (value != null)
                {
                    // A null legend leaves the previous DocumentName in place.
                    this.DocumentName = value.Name;
                }
            }
        }

        /// <summary>
        /// Copies translucency and smoothing from the source legend. ScaleBitmapPatterns is true
        /// when translucency is on or smoothing is HighQuality: translucency off with HighQuality
        /// gives true, and translucency off with AntiAlias gives false.
        /// </summary>
        private void OnDrawAttributesChanged(object sender, System.EventArgs args)
        {
            if (_originalLegend != null)
            {
                DrawingAttributes.EnableTranslucency = _originalLegend.DrawingAttributes.EnableTranslucency;
                DrawingAttributes.SmoothingMode = _originalLegend.DrawingAttributes.SmoothingMode;
                DrawingAttributes.ScaleBitmapPatterns = _originalLegend.DrawingAttributes.EnableTranslucency || _originalLegend.DrawingAttributes.SmoothingMode == SmoothingMode.HighQuality;
            }
        }

        #region printing events

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // Printing with no legend fails here, before any page is requested.
            if (_originalLegend == null)
            {
                throw new Exception("LegendPrintDocument: OnBeginPrint() _originalLegend is null.");
            }

            // The clone takes all printer-specific resizing, so the source legend keeps its size
            // and DPI; the as cast gives null when Clone returns something other than a Legend.
            _legend = _originalLegend.Clone() as Legend;

            if (_legend == null)
            {
                throw new Exception("LegendPrintDocument: OnBeginPrint() Legend is null.");
            }

            _firstPage = true;
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            // Drops the clone; a later job clones the current legend again.
            _legend = null;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            if (_legend == null)
            {
                throw new Exception("LegendPrintDocument: OnPrintPage() Legend is null.");
            }

            Graphics graphic = null;

            if (_firstPage)
            {
                // Both axes divide by DpiX, so the horizontal DPI also converts the height. For
                // example, a 960x480 legend at 96 dpi gives 10 by 5 inches, which ExportSize
                // receives together with the printer's horizontal DPI.
                double sizeInInches = _legend.Size.Width / _legend.DpiX;
                double sizeInInchesH = (double)_legend.Size.Height / _legend.DpiX;

                ExportSize exportSize = new ExportSize(sizeInInches, sizeInInchesH, (short)e.Graphics.DpiX);

                // The clone takes the printer DPI, then ExportSize's PixelSize, then this
                // document's print attributes.
                _legend.DpiX = e.Graphics.DpiX;
                _legend.Size = new Size(exportSize.PixelSize.Width, exportSize.PixelSize.Height);
                _legend.DrawingAttributes = this.DrawingAttributes;

                _firstPage = false;
            }

            int bytesPerStrip = 0;
            // The return value is ignored. The out value equals width times height, so
            // bytesPerStrip equals totalBytes, DivRem gives one strip with no remainder, and the
            // strip height is the full height. A zero width or height makes bytesPerStrip zero,
            // and DivRem throws DivideByZeroException.
            NeedToPrintInStrips(out bytesPerStrip);

            // Calc the total number of Bytes.
            int totalBytes = (int)_legend.Size.Width * _legend.Size.Height;

            // Control the size of the strip.
            bytesPerStrip = System.Math.Min(bytesPerStrip, totalBytes);

            int rem;

            // The strip count rounds up: 1000 pixels at 300 per strip gives 3 remainder 100, so 4
            // strips.
            int div =  System.Math.DivRem(totalBytes, bytesPerStrip, out rem);
            
            // Get the total number of strips
            if (rem > 0)
            {
                ++div;
            }

            // rows in each strip;
            int stripHeight = System.Math.Max(bytesPerStrip / _legend.Size.Width, 1);

            // Rows per strip are at least one: width 100 with 300 pixels per strip gives 3 rows.
            // lastTop carries each strip's bottom to the next strip's top.
            int lastTop = 0;
            // start blitting for each strip.
            for (int strip = 0; strip < div; ++strip)
            {
                
                int top =  lastTop;
                // determine bottom of this strip.

                lastTop = System.Math.Min((strip + 1) * stripHeight, _legend.Size.Height);

                // The height adds one row past lastTop, so a single strip over a 3000-row legend
                // yields a 3001-row rectangle from row 0.
                Rectangle rect = new Rectangle(0, top, _legend.Size.Width, lastTop - top + 1);
                // In Direct mode this returns the page graphics shifted by the margins; in Emf
                // mode it returns a new metafile's graphics. A null result skips drawing and
                // release for this strip.
                graphic = this.GetPrintGraphics(e, rect);
                
                if (graphic != null)
                {
                    // draw the specified stip.
                    Point offsetPoint = new Point(0,0);
                    _legend.Draw(graphic, rect, offsetPoint);

                    // The border spans the whole legend, not just this strip.
                    if (this.Border == PrintBorder.On)
                    {
                        Rectangle borderRec = new Rectangle(0, 0, _legend.Size.Width, _legend.Size.Height);
                        graphic.DrawRectangle(this.BorderPen, borderRec);
                    }

                    // In Emf mode the page transform is reset and moved to the strip origin.
                    // ReleasePrintGraphics then adds the margin offset and draws the metafile at
                    // 0,0, so the strip lands at its own top below the margins.
                    if (PrintMethod == PrintMethod.Emf)
                    {
                        e.Graphics.ResetTransform();
                        e.Graphics.TranslateTransform((float)rect.X, (float)rect.Y);
                    }

                    ReleasePrintGraphics(e, graphic);
                }
            }

            // The whole legend goes on one page, so no further pages are requested.
            e.HasMorePages = false;
        }

        #endregion

        //  NOTE:  Currently the Map Rendering engine perform clipping on
        //          strips.  This causes problems on certain OEMs.  For
        //          example, HPPCL5e perform white fill on strips before
        //          Endpage is issued or on EMF.  When using strip, the 
        //          system will clips all the labels and symbols on the
        //          printed map.
        //          As a result, we currently disable strips printing.
        //          There is a crash issue when using strips.  
        private bool NeedToPrintInStrips(out int bytesPerStrip)
        {
            // Returns false and reports the full pixel count, so OnPrintPage draws one strip for
            // any nonzero size.
            bytesPerStrip = _legend.Size.Width * _legend.Size.Height;
            return false;
        }

        #region overrides

        public override string ToString()
        {
            // During a job this names the clone, otherwise the legend as set; with neither,
            // nothing is added before the space.
            return (_legend ?? _originalLegend) + " " + base.ToString();
        }

        #endregion

    }
}
