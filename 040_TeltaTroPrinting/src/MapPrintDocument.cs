/*
 * Prints a map on one page at a chosen size. Setting Map subscribes through reflection to the
 * non-public Changed event on the map's attributes, so the print attributes follow its
 * translucency, smoothing and resampling. OnBeginPrint activates the session captured at
 * construction when none is current and clones the map. For previews of maps with raster layers,
 * it also turns off special transparent raster handling. The first OnPrintPage sizes the clone
 * from MapPrintSize and the printer DPI and draws it in a single strip. OnEndPrint restores the
 * saved raster setting, removes the clone from the map factory and deactivates a session it
 * activated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Geometry;

using System.Reflection;

namespace TeltaTro.Printing
{
    public class MapPrintDocument : ViewPrintDocument
    {
        /// <summary>
        /// Captured from Session.Current at construction, so a job can run with that session when
        /// no session is current.
        /// </summary>
        ISession _session;
        /// <summary>
        /// True only while this document has activated _session, so OnEndPrint deactivates just
        /// what OnBeginPrint activated.
        /// </summary>
        bool _activated;

        Map _map;
        /// <summary>
        /// The map as set by callers; _map holds the per-job clone that is resized and drawn.
        /// </summary>
        Map _originalMap;

        bool _firstPage;
        /// <summary>
        /// New documents fit the map to the page unless told otherwise.
        /// </summary>
        MapPrintSize _mapPrintSize = MapPrintSize.FitPage;

        bool _bHasRasters;
        /// <summary>
        /// Holds the print attributes' SpecialTransparentRasterHandling while a preview of a raster
        /// map has it switched off.
        /// </summary>
        bool _bSavedSpecialTransparentRasterHandling = true;
        /// <summary>
        /// Set by MapPrinting.PrintPreview around the preview dialog. When true, the first page
        /// copies the source map's SpecialTransparentRasterHandling onto the clone's attributes.
        /// </summary>
        bool _bShowingPreview;

        public MapPrintDocument()
            : this(null)
        {
        }

        public MapPrintDocument(Map map)
            : base()
        {
            this.Map = map;
            this._session = TeltaTro.Engine.Session.Current;
        }

        internal bool IsShowingPreview
        {
            get
            {
                return _bShowingPreview;
            }
            set
            {
                _bShowingPreview = value;
            }
        }

        public Map Map
        {
            get
            {
                return _originalMap;
            }
            set
            {
                // Reassigning the same map skips the event bookkeeping, so the handler is added at
                // most once; DocumentName is still refreshed.
                if (value != _originalMap)
                {
                    if (_originalMap != null)
                    {
                        object drawingAttributes = _originalMap.DrawingAttributes;
                        System.Type type = drawingAttributes.GetType();
                        // Changed is non-public, so the event and its remove accessor are reached
                        // by reflection. A fresh EventHandler for the same method and target
                        // compares equal to the one added, so the old map's attributes stop
                        // notifying this document.
                        System.Reflection.EventInfo drawingAttributesInfo = type.GetEvent("Changed", BindingFlags.NonPublic | BindingFlags.Instance);
                        System.Reflection.MethodInfo removeHandler = drawingAttributesInfo.GetRemoveMethod(true);
                        removeHandler.Invoke(_originalMap.DrawingAttributes, new object[] { new System.EventHandler(this.OnDrawAttributesChanged) });
                    }

                    // cache so we have access to this object only via accessors
                    _originalMap = value;

                    if (_originalMap != null)
                    {
                        object drawingAttributes = _originalMap.DrawingAttributes;
                        System.Type type = drawingAttributes.GetType();
                        System.Reflection.EventInfo drawingAttributesInfo = type.GetEvent("Changed", BindingFlags.NonPublic | BindingFlags.Instance);
                        System.Reflection.MethodInfo addHandler = drawingAttributesInfo.GetAddMethod(true);
                        addHandler.Invoke(_originalMap.DrawingAttributes, new object[] { new System.EventHandler(this.OnDrawAttributesChanged) });

                        // Pulls in the new map's attributes at once, rather than waiting for the
                        // first change.
                        OnDrawAttributesChanged(_originalMap.DrawingAttributes, EventArgs.Empty);
                    }
                }
                if (value != null)
                {
                    this.DocumentName = value.Name;
                }
            }
        }

        private void OnDrawAttributesChanged(object sender, System.EventArgs args)
        {
            if (_originalMap != null)
            {
                DrawingAttributes.EnableTranslucency = _originalMap.DrawingAttributes.EnableTranslucency;
                DrawingAttributes.SmoothingMode = _originalMap.DrawingAttributes.SmoothingMode;
                // ScaleBitmapPatterns is on when translucency is on or smoothing is AntiAlias;
                // translucency off with HighQuality gives false. The resampling method is copied
                // as is.
                DrawingAttributes.ScaleBitmapPatterns = _originalMap.DrawingAttributes.EnableTranslucency || _originalMap.DrawingAttributes.SmoothingMode == SmoothingMode.AntiAlias;
                DrawingAttributes.RasterReprojectionResamplingMethod = _originalMap.DrawingAttributes.RasterReprojectionResamplingMethod;
            }
        }

        public MapPrintSize MapPrintSize
        {
            get
            {
                return _mapPrintSize;
            }

            set
            {
                _mapPrintSize = value;
            }
        }

        #region printing events

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // The non-public static GetCurrent(false) is called by reflection. Only when it
            // returns null is the captured session activated through the non-public Activate.
            if (typeof(Session).InvokeMember("GetCurrent", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { false }) == null)
            {
                typeof(Session).InvokeMember("Activate", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { this._session });
                this._activated = true;
            }

            if (_originalMap == null)
            {
                throw new Exception("MapPrintDocument: OnBeginPrint() _originalMap is null.");
            }

            // Cloning leaves the source map's size, DPI and drawing settings untouched by the page
            // sizing done later.
            this._map = _originalMap.Clone() as Map;

            if (_map == null)
            {
                throw new Exception("MapPrintDocument: OnBeginPrint() map is null.");
            }

            // HasRasterLayers is a non-public property read by reflection and unboxed to bool. It
            // also decides in OnEndPrint whether the saved raster setting is put back.
            _bHasRasters = (bool)_map.GetType().InvokeMember(
            "HasRasterLayers",
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty,
            null,
            _map,
            null);

            

            // Temporary until implications of this issue are better understood, ensure that transparent 
            // rasters do not PrintPreview in light blue by default
            if (e.PrintAction == PrintAction.PrintToPreview && _bHasRasters)
            {
                // Only a preview of a raster map changes this setting, and OnEndPrint restores it
                // under the same two conditions, so a real print or a vector-only map leaves it
                // alone.
                _bSavedSpecialTransparentRasterHandling = base.DrawingAttributes.SpecialTransparentRasterHandling;
                base.DrawingAttributes.SpecialTransparentRasterHandling = false;
            }

            this._firstPage = true;

            // Selections on the map are not drawn on paper.
            _map.DrawSelections = false;
            
            // The copy keeps its zoom when its size is changed for the page.
            _map.ResizeMethod = ResizeMethod.PreserveZoom; 
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            if (e.PrintAction == PrintAction.PrintToPreview && _bHasRasters)
            {
                base.DrawingAttributes.SpecialTransparentRasterHandling = _bSavedSpecialTransparentRasterHandling;
            }

            base.OnEndPrint(e);

            // Runs before Deactivate, so Session.Current still resolves while the clone is removed
            // from the map factory.
            Session.Current.MapFactory.Remove(_map);
            _map = null;

            if (_activated)
            {
                typeof(Session).InvokeMember("Deactivate", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, null);
                _activated = false;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            if (_map == null)
            {
                throw new Exception("MapPrintDocument: OnPrintPage() map is null.");
            }

            Graphics graphic = null;

            if (_firstPage)
            {
                ExportSize exportSize;

                // MapSize keeps the map's size in inches, and both axes use DpiX. For example,
                // 1920x1080 at 96 dpi gives 20 by 11.25 inches, passed to ExportSize with the
                // printer's horizontal DPI.
                if (MapPrintSize == MapPrintSize.MapSize)
                {
                    double sizeInInches = _map.Size.Width / _map.DpiX;
                    double sizeInInchesH = (double)_map.Size.Height / _map.DpiX;

                    exportSize = new ExportSize(sizeInInches, sizeInInchesH, (short)e.Graphics.DpiX);
                }
                else if (MapPrintSize == TeltaTro.Printing.MapPrintSize.FillPage)
                {
                    //get MarginBounds from e, convert inches to displayinch;
                    double displayInchWidth = Convert.ToDouble(e.MarginBounds.Width)/100.0;
                    double displayInchHeight = Convert.ToDouble(e.MarginBounds.Height)/100.0;
                    // FillPage stretches the map to the margin bounds, given in hundredths of an
                    // inch, without keeping the aspect ratio. For example, a Letter page of
                    // 850x1100 with 25 margins gives 800x1050, so 8 by 10.5 inches.
                    exportSize = new ExportSize(displayInchWidth, displayInchHeight, (short)e.Graphics.DpiX); 
                }
                else if (MapPrintSize == MapPrintSize.FitPage)
                {
                    SizeF displayRange = new SizeF(((float)e.MarginBounds.Width) / 100, ((float)e.MarginBounds.Height) / 100);
                    // FitPage compares pixels per page inch on each axis and lets the larger ratio
                    // set the bound side, keeping the aspect ratio. A 1000x500 map on 8 by 10.5
                    // inches gives 125 and about 47.6, so the width stays 8 and the height becomes
                    // 8*500/1000 = 4. A 500x1000 map gives 62.5 and about 95.2, so the height
                    // stays 10.5 and the width becomes 5.25.
                    double horizontalRatio = (double)_map.Size.Width / displayRange.Width;
                    double verticalRatio = (double)_map.Size.Height / displayRange.Height;

                    if (horizontalRatio > verticalRatio)
                    {
                        double sizeInch = (double)displayRange.Width * _map.Size.Height / _map.Size.Width;
                        exportSize = new ExportSize(displayRange.Width, sizeInch, (short)e.Graphics.DpiX); 
                    }
                    else
                    {
                        double sizeInch = (double)displayRange.Height * _map.Size.Width / _map.Size.Height;
                        exportSize = new ExportSize(sizeInch, displayRange.Height, (short)e.Graphics.DpiX);
                    }
                }
                else
                {
                        // Any other value, such as an integer cast to MapPrintSize, stops the job
                        // with an exception.
                        throw new Exception("MapPrintDocument: Trying to print to unsupported MapPrintSize(" + MapPrintSize + ").");
                }

                

                // The clone takes the printer DPI, then ExportSize's PixelSize, then this
                // document's print attributes.
                _map.DpiX = e.Graphics.DpiX;
                _map.Size = new Size(exportSize.PixelSize.Width, exportSize.PixelSize.Height);
                _map.DrawingAttributes = this.DrawingAttributes;
                // In preview, the clone's attributes take the source map's
                // SpecialTransparentRasterHandling.
                if (this.IsShowingPreview)
                    _map.DrawingAttributes.SpecialTransparentRasterHandling = _originalMap.DrawingAttributes.SpecialTransparentRasterHandling;
                _firstPage = false;
            }

            int bytesPerStrip = 0;
            // The out value is width times height and the return is ignored, so one strip covers
            // the whole map. A zero width or height makes DivRem throw DivideByZeroException.
            NeedToPrintInStrips(out bytesPerStrip);

            // Calc the total number of Bytes.
            int totalBytes = _map.Size.Width * _map.Size.Height;

            // Control the size of the strip.
            bytesPerStrip = System.Math.Min(bytesPerStrip, totalBytes);

            int rem;

            // Rounds the strip count up: 1000 pixels at 300 per strip gives 4 strips.
            int div = System.Math.DivRem(totalBytes, bytesPerStrip, out rem);

            // Get the total number of strips
            if (rem > 0)
            {
                ++div;
            }

            // rows in each strip;
            int stripHeight = System.Math.Max(bytesPerStrip / _map.Size.Width, 1);

            // lastTop passes each strip's bottom to the next strip's top, and a strip is at least
            // one row high.
            int lastTop = 0;
            // start blitting for each strip.
            for (int strip = 0; strip < div; ++strip)
            {

                int top = lastTop;
                // determine bottom of this strip.

                lastTop = System.Math.Min((strip + 1) * stripHeight, _map.Size.Height);

                // One row past lastTop, so a single strip over 2000 rows is 2001 rows high from
                // row 0.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, top, _map.Size.Width, lastTop - top + 1);

                // Null graphics skip both drawing and release for this strip.
                graphic = this.GetPrintGraphics(e, rect);

                if (graphic != null)
                {
                    // draw the specified stip.
                    _map.Draw(graphic, rect, true, true);

                    if (Border == PrintBorder.On)
                    {
                        // The border covers the whole map, not just this strip.
                        System.Drawing.Rectangle borderRec = new System.Drawing.Rectangle(0, 0, _map.Size.Width, _map.Size.Height);
                        graphic.DrawRectangle(BorderPen, borderRec);
                    }

                    // In Emf mode the page transform moves to the strip origin.
                    // ReleasePrintGraphics then adds the margins and draws the metafile at 0,0.
                    if (PrintMethod == PrintMethod.Emf)
                    {
                        e.Graphics.ResetTransform();
                        e.Graphics.TranslateTransform((float)rect.X, (float)rect.Y);
                    }

                    ReleasePrintGraphics(e, graphic);
                }
            }

            // The map goes on one page.
            e.HasMorePages = false;
        }

        #endregion

        //  NOTE:  Currently the Map Rendering engine perform clipping on
        //          strips.  This causes problems on certain OEMs.  For
        //          example, HPPCL5e perform white fill on strips before
        //          Endpage is issued or on EMF.  When using strip, the 
        //          system will clips all the labels and symbols on the
        //          printed map.
        //          As a result, we currently disable rasters strips printing.
        //          There is a crash issue when using strips.  
        private bool NeedToPrintInStrips(out int bytesPerStrip)
        {
            // Reports the full pixel count and returns false, so strip printing stays off.
            bytesPerStrip = _map.Size.Width * _map.Size.Height;
            return false;
        }

		#region overrides

		public override string ToString()
		{
			// With no map set, Map is null and this call throws NullReferenceException.
			return Map.ToString() + " " + _mapPrintSize.ToString() + " " + base.ToString();
		}

		#endregion

	}
}
