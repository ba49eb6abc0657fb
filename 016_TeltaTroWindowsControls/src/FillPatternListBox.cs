using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// Implements the fill pattern list box control, used to preview and
  /// select fill patterns (or interior styles).
  /// </summary>
  public class FillPatternListBox : StyleListBox
  {
    /// <summary>
    /// Default width of the sample image.
    /// </summary>
    public const int DefaultSampleWidth = 32;
    /// <summary>
    /// Default height of the sample image.
    /// </summary>
    public const int DefaultSampleHeight = 32;

    #region Private members
    private static Pen _borderPen = new Pen(Color.LightGray, 1);

    private static System.Collections.ArrayList _patterns = null;
    private static int _nameCounter = 0; // Counter for unique table names
    private static double _offset = 0.0D;
    private static System.Collections.Hashtable _htImageLists = new System.Collections.Hashtable();
    #endregion

    #region Constructors, destructor, and standard overrides

    /// <summary>
    /// Constructs an FillPatternListBox
    /// </summary>
    public FillPatternListBox()
    {
      // Set some default control property
      this.Columns = 8;
      this.ColumnSpacing = 2;
      this.RowSpacing = 2;
      this.SampleSize = new Size(DefaultSampleWidth, DefaultSampleHeight);
    }

    /// <summary>
    /// Overrides the Dispose(bool disposing) method. Disposes of FillPatternListbox.
    /// </summary>
    /// <param name="disposing">True to release managed resources as well.</param>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }
    #endregion

    #region Public members
    /// <summary>
    /// Gets or sets the index of the selected feature pattern.
    /// </summary>
    /// <value>The 1-based pattern number</value>
    /// <remarks>
    /// <para>
    /// Use <see cref="FillPatternListBox.DisplayImages"/> to initialize
    /// the content of the control
    /// before setting this property.
    /// </para></remarks>
    public int SelectedPattern
    {
      get
      {
        if ((this.SelectedIndex < 0) || (_patterns == null))
          return -1;
        // Maps a grid position back to its 1-based pattern number. Only positions that produced an
        // image add an entry to _patterns, so the index lines up with the images in the list.
        return ((int)_patterns[this.SelectedIndex]);
      }
      set
      {
        // Any negative value, or a call made before any images exist, clears the selection. A
        // value that is not found also clears it.
        if ((value < 0) || (_patterns == null))
        {
          this.SelectedIndex = -1;
          return;
        }
        int c = _patterns.Count;
        bool found = false;
        for (int i = 0; i < c; ++i)
          if ((int)_patterns[i] == value)
          {
            this.SelectedIndex = i;
            found = true;
            break;
          }
        if (!found)
          this.SelectedIndex = -1;
      }
    }

    /// <summary>
    /// This method creates and populates the image list control
    /// with the images for the fill styles.
    /// </summary>
    public void DisplayImages()
    {
      // Raises the selection-changed event before the images are replaced, because the mapping
      // from index to pattern may change.
      OnSelectionChanged(EventArgs.Empty);
      Images = GetSampleImages(SampleSize, true);
      OptimizeRowCount();
    }

    /// <summary>
    /// Clears the statically stored bitmaps. This is useful if you want
    /// to refresh the bitmaps, or want to reclaim the memory used up by
    /// the bitmaps.
    /// </summary>
    static public void ClearSampleImages()
    {
      lock (typeof(FillPatternListBox))
        _htImageLists = new System.Collections.Hashtable();
    }

    /// <summary>
    /// This method creates an image list populated with the images for
    /// the fill styles, using the default sample size.
    /// </summary>
    /// <exception cref="System.NotImplementedException">
    /// Thrown if an interior style is not a simple interior.
    /// </exception>
    static public ImageList GetSampleImages()
    {
      return GetSampleImages(new Size(DefaultSampleWidth, DefaultSampleHeight), true);
    }

    /// <summary>
    /// This method creates an image list populated with the images for
    /// the fill styles.
    /// </summary>
    /// <param name="size">Image size.</param>
    /// <param name="reuse">Reuse existing images if possible.</param>
    /// <exception cref="System.NotImplementedException">
    /// Thrown if an interior style is not a simple interior.
    /// </exception>
    static public ImageList GetSampleImages(Size size, bool reuse)
    {
      ImageList i = null;

      int imageWidth = DefaultSampleWidth;
      int imageHeight = DefaultSampleHeight;
      if (size != Size.Empty)
      {
        // Each side is clamped to the range 5 to 500. An empty size falls back to 32x32.
        imageWidth = (size.Width < 5) ? 5 : (size.Width > 500) ? 500 : size.Width;
        imageHeight = (size.Height < 5) ? 5 : (size.Height > 500) ? 500 : size.Height;
      }
      size = new Size(imageWidth, imageHeight);
      // The cache is searched without taking the lock. ClearSampleImages swaps in a new table
      // instead of clearing the old one, so a search already running keeps using the table it
      // started with.
      System.Collections.IDictionaryEnumerator de = _htImageLists.GetEnumerator();
      while (de.MoveNext())
      {
        Size key = (Size)de.Key;
        if (key.Width == imageWidth && key.Height == imageHeight)
        {
          i = de.Value as ImageList;
          if (i != null)
            break;
        }
      }
      // When reuse is false, a new list is always built, and it replaces any cached list of the
      // same size.
      if ((i == null) || (reuse == false))
      {
        lock (typeof(FillPatternListBox))
        {
          i = new ImageList();
          i.ImageSize = size;
          FeatureRenderer m = InitFeatureRenderer(imageWidth, imageHeight);

          // Now generate all of the standard patterns and set them into
          // an ImageList of Images
          InteriorStyleRepository pRepo = Session.Current.StyleRepository.InteriorStyleRepository;
          MapExport me = new MapExport(m);
          me.BorderPen = _borderPen;
          // The export has no real device, so 96 dpi is supplied only to satisfy ExportSize.
          me.ExportSize = new ExportSize(imageWidth, imageHeight, 96);     // Fake in a resolution

          // Every build replaces the shared pattern list. A list reused from the cache therefore
          // depends on the order left by the most recent build, and all instances of this control
          // share it.
          _patterns = new System.Collections.ArrayList(176);
          SimpleLineStyle pLine = StockStyles.BlackLineStyle();
          SimpleInterior pReplace = new SimpleInterior(2, Color.Black);
          pReplace.BackColor = Color.White;
          InteriorStyleEnumerator ie = pRepo.GetEnumerator();
          while (ie.MoveNext())
          {
            BaseInterior pinter = ie.Current;
            Image bm = null;
            if (pinter is SimpleInterior)
            {
              SimpleInterior interior = pinter as SimpleInterior;
              // Pattern 1 gets a drawn "none" bitmap and is not rendered. Patterns below 1 add
              // neither an image nor a number, so the image index and the pattern list stay the
              // same length.
              if (interior.Pattern == 1)
              {
                bm = CreateNoneBitmap(imageWidth, imageHeight);
                _patterns.Add(interior.Pattern);
              }
              else if (interior.Pattern > 1)
              {
                _patterns.Add(interior.Pattern);
                Feature feat = m.AreaSample(_offset);
                CompositeStyle pcStyle = (CompositeStyle)feat.Style;
                // One SimpleInterior is reused for every pattern. Only its pattern number changes,
                // so all samples share black foreground on a white background and the same black
                // border line.
                pReplace.Pattern = interior.Pattern;
                pcStyle.AreaStyle = new AreaStyle(pLine, pReplace);
                pcStyle.LineStyle = pLine;
                m.Feature = feat;
                bm = me.Export();
              }
            }
            else
              throw new System.NotImplementedException(L10NUtils.Resources.GetString("TeltaTro.Styles.NotImplemented"));
            if (null != bm)
              i.Images.Add(bm);
          }
          if (null != me)
          {
            me.Dispose();
            me = null;
          }
          // The cache is keyed by the clamped size. For example, requests of 3x600 and 5x500 both
          // become 5x500 and share one entry.
          _htImageLists[size] = i;
        }
      }
      return (i);
    }

    private static FeatureRenderer InitFeatureRenderer
      (int width, int height)
    {
      // Initialize a "styles" Map:
      Size mapSize = new Size(width, height);
      CoordSys pCs;
      // A non-earth coordinate system measured in the image's own pixels. Its bounds, 0 to width
      // by 0 to height, become the view.
      pCs = Session.Current.CoordSysFactory.CreateCoordSys
        (CoordSysType.NonEarth, null, DistanceUnit.Meter, 0, 0, 0, 0, 0, 0, 0, 0, 0,
        new DRect(0, 0, width, height), null);
      // Each renderer needs a unique name. The counter is incremented atomically, giving names
      // such as "fillstyles1", "fillstyles2", and so on.
      string name = GetNextName("fillstyles");
      FeatureRenderer m = Session.Current.MapFactory.CreateFeatureRenderer(name, name,
        IntPtr.Zero, mapSize, pCs);
      m.SetView(pCs.Bounds, pCs);
      return (m);
    }

    private static string GetNextName(string name)
    {
      return (name + System.Threading.Interlocked.Increment(ref _nameCounter));
    }
    #endregion
  }
}
