/*
 * Renders a swatch image for each line pattern in the session's line style repository and shows
 * the swatches in a selectable grid, mapping the selected cell back to a pattern number.
 * GetSampleImages clamps the requested size and reuses a cached ImageList for that size when
 * allowed. Otherwise it draws each pattern through a feature renderer and a map export, and
 * records the pattern numbers in a static list shared by every instance. SelectedPattern relies on
 * that list being in the same order as the images, so until some GetSampleImages call has filled
 * it, SelectedPattern reads as -1 and setting it clears the selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
    public class LinePatternListBox : StyleListBox
    {
        /// <summary>
        /// Default swatch size in pixels, used by the parameterless GetSampleImages and whenever an
        /// empty size is requested.
        /// </summary>
        public const int       DefaultSampleWidth  = 71;
        public const int       DefaultSampleHeight = 15;
        /// <summary>
        /// Width of the line drawn in each swatch. DisplayImages asks for reuse, so if a list of
        /// the same size is already cached, that list is returned as drawn and this width has no
        /// effect until ClearSampleImages empties the cache.
        /// </summary>
        private LineWidth      _lineWidth          = new LineWidth(0.8, LineWidthUnit.Point);

        /// <summary>
        /// White one-pixel border handed to every map export as its border pen.
        /// </summary>
        private static Pen  _borderPen                      = new System.Drawing.Pen(System.Drawing.Color.White, 1.0f);
        /// <summary>
        /// Pattern numbers in image order from the most recent generation, shared across all
        /// instances and replaced on every regeneration whatever the size; null until the first
        /// generation.
        /// </summary>
        private static ArrayList    _patterns                       = null;
        
        /// <summary>
        /// Counter behind GetNextName, incremented atomically so each renderer gets a distinct
        /// name.
        /// </summary>
        private static int          _nameCounter                    = 0;
        /// <summary>
        /// Cache of generated image lists keyed by Size; ClearSampleImages swaps in an empty table.
        /// </summary>
        private static Hashtable    _htImageLists                   = new Hashtable();

        /// <summary>
        /// Lays the swatches out in two columns with 3-pixel gaps at the default size; a designer
        /// can override these afterwards, as LineStyleControl does with Columns = 3.
        /// </summary>
        public LinePatternListBox() : base()
        {
            // First image in the image list will be "None".
			   Columns = 2;
            ColumnSpacing   = 3;
            RowSpacing      = 3;
            SampleSize      = new Size(DefaultSampleWidth, DefaultSampleHeight);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LineWidth LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        /// <summary>
        /// Get or set the selected pattern.
        /// </summary>
        public int SelectedPattern
        {
            // Translates the grid index into a pattern number through the shared list; -1 means
            // nothing is selected or no list has been built yet.
            get
            {
                if (SelectedIndex < 0 || _patterns == null)
                    return -1;

                return (int)_patterns[SelectedIndex];
            }

            set
            {
                // A negative value, or no list yet, clears the selection.
                if (value < 0 || _patterns == null)
                {
                    SelectedIndex = -1;
                    return;
                }

                // Find corresponding index.
                int nCount = _patterns.Count;
                bool bFound = false;
                // Linear search for the first cell holding this pattern number; for example, if
                // the list is [1, 2, 5], setting 5 selects index 2.
                for (int i = 0; i < nCount; i++)
                {
                    if ((int)_patterns[i] == value)
                    {
                        SelectedIndex = i;
                        bFound = true;
                        break;
                    }
                }

                // An unknown pattern number clears the selection rather than leaving the previous
                // one selected.
                if (!bFound)
                    SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Load images for the line patterns.
        /// </summary>
        public void DisplayImages()
        {
            OnSelectionChanged(EventArgs.Empty);
            // Returns the cached list of this size if there is one; otherwise the images are
            // regenerated and the shared pattern list is refilled.
            Images = GetSampleImages(SampleSize, _lineWidth, true);

            // Determine the number of rows in for the image list box. An odd number
            // of patterns (plus 1 for "None") would produce an empty non-displayed cell
            // in the listbox.

            OptimizeRowCount();
        }

        /// <summary>
        /// Determines if the pattern can be interleaved. Patterns below 2 never can;
        /// all others are checked against the line style repository.
        /// </summary>
        /// <param name="pattern">pattern number</param>
        /// <returns>true if the pattern can be interleaved, false otherwise</returns>
        public bool CanInterleavePattern(int pattern)
        {
            if (pattern < 2)
                return false;

            return Session.Current.StyleRepository.LineStyleRepository.CanInterleavePattern(pattern);               
        }

        /// <summary>
        /// Clears the images and settings
        /// </summary>
        public static void ClearSampleImages()
        {
            // Takes the same type lock as generation, so a generation in progress finishes writing
            // into the old table before it is replaced.
            lock (typeof(LinePatternListBox))
            {
                _htImageLists = new Hashtable();
            }            
        }

        public static ImageList GetSampleImages()
        {
            return GetSampleImages(new Size(DefaultSampleWidth, DefaultSampleHeight), new LineWidth(0.8, LineWidthUnit.Point), true);
        }
        
        public static ImageList GetSampleImages(Size size, LineWidth lineWidth, bool reuse)
        {
            ImageList imageList = null;
            // Clamps each dimension to 5..500 pixels, and an empty size keeps the 71 x 15
            // defaults; for example, a requested 3 x 600 becomes 5 x 500.
            int      width     = DefaultSampleWidth;
            int      height    = DefaultSampleHeight;
            if (size != System.Drawing.Size.Empty)
            {
                if (size.Width < 5)
                    width = 5;
                else if (size.Width > 500)
                    width = 500;
                else
                    width = size.Width;
                if (size.Height < 5)
                    height = 5;
                else if (size.Height > 500)
                    height = 500;
                else
                    height = size.Height;
            }

            // holds the imageLists
            
            // check if we need to reuse this image list
            foreach (DictionaryEntry kvp in  _htImageLists)
            {
                // Matches cache entries by the clamped dimensions, taking the first entry whose
                // value is an ImageList.
                Size imageListSize = (Size)kvp.Key;
                if (imageListSize.Width == width && imageListSize.Height == height) {
                    imageList = kvp.Value as ImageList;
                    if (imageList != null) {
                        break;
                    }
                }
            }

            // Regenerates when nothing was cached for this size or when the caller asked not to
            // reuse.
            if (imageList == null || !reuse)
            {
                lock (typeof(LinePatternListBox))
                {
                    imageList = new ImageList();
                    imageList.ImageSize = new Size(width, height);

                    // Each generation gets its own renderer whose coordinate system spans exactly
                    // the swatch's pixel size.
                    FeatureRenderer featureRenderer             = InitFeatureRenderer(width, height);

                    // get the styles
                    LineStyleRepository lineStyleRepository     = Session.Current.StyleRepository.LineStyleRepository;
                    MapExport mapExport                         = new MapExport(featureRenderer);
                    mapExport.BorderPen = _borderPen;
                    mapExport.ExportSize = new ExportSize(width, height, 96);

                    // The list is rebuilt from scratch so its order matches the images about to be
                    // added; 118 is only the starting capacity.
                    _patterns = new ArrayList(118);
                    // One style object serves for every swatch and carries the requested width;
                    // only its pattern and color change from one pattern to the next.
                    SimpleLineStyle lineStyle = new SimpleLineStyle(lineWidth);
                    foreach (BaseLineStyle style in lineStyleRepository)
                    {
                        Image image = null;
                        // Any style that is not a SimpleLineStyle aborts the whole generation with
                        // a localized NotImplementedException.
                        if (style is SimpleLineStyle)
                        {
                            SimpleLineStyle simpleLineStyle = style as SimpleLineStyle;
                            // Pattern 1 gets a blank None bitmap; patterns below 1 get neither an
                            // image nor a list entry, which keeps the images and the list in step.
                            if (simpleLineStyle.Pattern == 1)
                            {
                                image = CreateNoneBitmap(width, height);
                                _patterns.Add(simpleLineStyle.Pattern);
                            }
                            else if (simpleLineStyle.Pattern > 1)
                            {
                                _patterns.Add(simpleLineStyle.Pattern);
                                
                                // A fresh horizontal sample feature is made for each pattern, and
                                // its composite style receives the shared line style before
                                // export.
                                Feature feature                 = featureRenderer.LineSample(10, FeatureRenderer.LineSampleType.Horizontal);
                                TeltaTro.Styles.CompositeStyle compositeStyle = (CompositeStyle)feature.Style;
                               
                                lineStyle.Pattern               = simpleLineStyle.Pattern;

                                // Patterns that can be interleaved are drawn in red so the user
                                // can tell them apart from the others.
                                if (lineStyleRepository.CanInterleavePattern(lineStyle.Pattern))
                                    lineStyle.Color = System.Drawing.Color.Red;
                                else
                                    lineStyle.Color = System.Drawing.Color.Black;

                                compositeStyle.LineStyle = lineStyle;

                                featureRenderer.Feature = feature;
                                // The export draws the renderer's current feature into an image of
                                // the export size.
                                image = mapExport.Export();

                            }
                        }
                        else
                            throw new NotImplementedException(L10NUtils.Resources.GetString("TeltaTro.Styles.NotImplemented"));

                        if (image != null)
                            imageList.Images.Add(image);
                    }

                    // The export is disposed once every swatch has been drawn.
                    if (mapExport != null)
                    {
                        mapExport.Dispose();
                        mapExport = null;
                    }

                    // Caches the new list under the size the caller passed in, replacing any
                    // earlier entry with that key.
                    _htImageLists[size] = imageList;
                }
            }

            return imageList;
        }

        /// <summary>
        /// Builds a non-earth coordinate system in meters whose bounds run from (0,0) to
        /// (width,height), then creates a renderer of that pixel size and points its view at those
        /// bounds.
        /// </summary>
        private static FeatureRenderer InitFeatureRenderer(int width, int height)
        {
            Size size                       = new Size(width, height);

            TeltaTro.Geometry.CoordSys coordSysWorkingUnits = Session.Current.CoordSysFactory.CreateCoordSys(
                CoordSysType.NonEarth,
                null,
                DistanceUnit.Meter, 
                0, 
                0, 
                0,
                0, 
                0, 
                0,
                0, 
                0, 
                0,
                new DRect(0, 0, width, height),
                null);
       
            string name                     = GetNextName("linestyles");
            FeatureRenderer featureRenderer = Session.Current.MapFactory.CreateFeatureRenderer(name, name, System.IntPtr.Zero, size, coordSysWorkingUnits);

            featureRenderer.SetView(coordSysWorkingUnits.Bounds, coordSysWorkingUnits);

            return featureRenderer;
        }

        private static string GetNextName(string name)
        {
            // Produces linestyles1, linestyles2 and so on; Interlocked keeps the names distinct
            // even when several threads call it.
            return name + System.Threading.Interlocked.Increment(ref _nameCounter);
        }
    }
}
