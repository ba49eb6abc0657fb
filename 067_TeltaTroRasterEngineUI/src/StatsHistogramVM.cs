/*
 * Builds the data behind a raster histogram display from a shared StatisticsViewModel. Statistics,
 * file info and dataset are read through that view model on each access instead of being stored
 * here. The constructor loads the file's "Transform1" raster transform, which picks both the
 * palette and how bin colours are chosen. Invalidate calls DrawHistogram, which feeds the
 * statistics and the current width and height into HistogramPointsManager and assigns the
 * resulting points. That assignment raises change notifications for the points and for every brush
 * and bound value computed from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.Models;
using System;
namespace TeltaTro.RasterEngine.UI
{
  public class StatsHistogramVM : NotifyPropertyBase
  {
    private PointCollection _points = new PointCollection();
    /// <summary>
    /// Cached lookup table. It is reassigned on each ColorLookupTable read when a transform exists;
    /// otherwise it keeps its last value.
    /// </summary>
    private ColorLookup _colorLookupTable;
    /// <summary>
    /// Loaded on the first ColorLookupTable read and reused afterwards.
    /// </summary>
    private List<ColorLookup> colorList;
    private double _histogramHeight;
    private double _histogramWidth;
    private List<ColorPointValue> _colorPointValues = new List<ColorPointValue>();
    private StatisticsViewModel _statsViewModel;
    private RasterTransform transform;
    /// <summary>
    /// Palette matched when the transform names no palette. The comparison is made case-insensitive
    /// with ToLower on both sides.
    /// </summary>
    const string DEFAULTCOLORFILE = "Pseudocolor.lut";
    public StatsHistogramVM(StatisticsViewModel statsVM)
    {
      _statsViewModel = statsVM;
      // The transform may be null; ColorLookupTable and GetColorForBinPoint both handle that case.
      transform = new RasterGhxOperation().GetRasterTransform(_statsViewModel.SelectedFile, "Transform1");
    }

    private RasterTransform Transform
    {
      get
      {
        return transform;
      }
      set
      {
        transform = value;
      }
    }


    public Statistics Stats
    {
      get
      {
        return _statsViewModel.Stats;
      }
    }

    public RasterInfo Info
    {
      get
      {
        return _statsViewModel.Info;
      }
    }

    public string Filename
    {
      get
      {
        return _statsViewModel.SelectedFile;
      }
    }

    public IRasterDataset RasterDataset
    {
      get
      {
        return _statsViewModel.RasterDataset;
      }
    }

    public double HistogramMin
    {
      get
      {
        if (Stats != null)
        {
          // Rounded to three decimals for display, e.g. 12.34567 becomes 12.346. The value is 0
          // while no statistics exist.
          return Math.Round(Stats.Min,3);
        }
        return 0;
      }
    }

    public double HistogramMax
    {
      get
      {          
        if (Stats != null)
        {
          return Math.Round(Stats.Max,3);
        }
        return 0;
      }

    }

    public double HistogramHeight
    {
      get
      {
        return _histogramHeight;
      }
      set
      {
        _histogramHeight = value;
        NotifyPropertyChanged("HistogramHeight");
      }
    }

    public double HistogramWidth
    {
      get
      {
        return _histogramWidth;
      }
      set
      {
        _histogramWidth = value;
        NotifyPropertyChanged("HistogramWidth");
      }
    }

    /// <summary>
    /// Gets or Sets the PointCollection property to draw the histogram
    /// </summary>
    public PointCollection Points
    {
      get
      {
        return _points;
      }
      set
      {
        // Min, max and both brushes are computed getters with no change events of their own, so a
        // new point set is the signal for bindings to re-read them.
        _points = value;
        NotifyPropertyChanged("Points");
        NotifyPropertyChanged("FillBrush");
        NotifyPropertyChanged("RectangleFillBrush");
        NotifyPropertyChanged("HistogramMin");
        NotifyPropertyChanged("HistogramMax");
      }
    }

    /// <summary>
    /// Gets the ColorLookupTable
    /// </summary>
    public ColorLookup ColorLookupTable
    {
      get
      {
        if (colorList == null)
        {
          colorList = RenderingHelper.LoadColorLookupTables();
        }
        if (transform != null)
        {
          if (!string.IsNullOrEmpty(transform.PaletteName))
          {
            // With no display name equal to the palette name, FirstOrDefault yields null and the
            // built-in table below is used.
            _colorLookupTable = colorList.FirstOrDefault(x => x.DisplayName.ToLower().Equals(transform.PaletteName.ToLower()));
          }
          else
          {
            _colorLookupTable = colorList.FirstOrDefault(x => x.DisplayName.ToLower().Equals(DEFAULTCOLORFILE.ToLower()));    
               
          }
        }
        // Also covers the first read when there is no transform, since the field starts as null.
        if (_colorLookupTable == null)
        {
          _colorLookupTable = RenderingHelper.BuildColourTable();
        }
        return _colorLookupTable;
      }
    }

    /// <summary>
    /// Represents the LinearGradientBrush to draw the histogram. 
    /// </summary>
    /// <value>LinearGradientBrush</value>
    public Brush FillBrush
    {
      get
      {
        return ColorLookupTable.GradientBrush;
      }
    }

    public List<ColorPointValue> ColorPointValues
    {
      get
      {
        return _colorPointValues;
      }
      set
      {
        _colorPointValues = value;
        NotifyPropertyChanged("ColorPointValues");
      }
    }

    public Brush RectangleFillBrush
    {
      get
      {
        // Returns null until the statistics carry a histogram.
        if (ColorLookupTable != null && Stats.EwHistogram != null)
        {
          LinearGradientBrush lgb = (ColorLookupTable ?? RenderingHelper.BuildColourTable()).GradientBrush;
          // Relative start at the bottom and end at the top, so the gradient runs vertically with
          // low offsets at the base.
          lgb.StartPoint = new System.Windows.Point(0, 1);
          lgb.EndPoint = new System.Windows.Point(0, 0);
          return lgb;
        }
        return null;
      }
    }

    /// <summary>
    /// Public method to invalidate the whole histogram by redrawing it.
    /// </summary>
    public void Invalidate()
    {
      // Nothing is redrawn while the histogram is absent, so Points keeps its previous contents.
      if (Stats.EwHistogram != null)
      {
        DrawHistogram();
      }
    }

    /// <summary>
    /// Gets the Color for the bin by bin Values
    /// </summary>
    /// <param name="binPointTemp">Bin Point</param>
    public Color GetColorForBinPoint(HistogramBinPoint binPointTemp)
    {
      List<GradientStop> gsList;

        // A missing transform counts as None, so the palette table is used.
        switch (this.Transform == null ? RasterDataTransformMethod.None : (RasterDataTransformMethod)this.Transform.DataTransformMethod)
        {
            case RasterDataTransformMethod.ColorTableInterpretation:
            case RasterDataTransformMethod.ColorTableLookup:
            case RasterDataTransformMethod.None:              
                {
                    // Percentage is scaled from 0–100 to the 0–1 stop offset range. The first
                    // qualifying stop in collection order wins; e.g. 42 becomes 0.42, and with
                    // stops at 0, 0.25, 0.5 and 1 in that order, the 0.5 stop is chosen.
                    gsList = ColorLookupTable.GradientStops.Where(gstop => gstop.Offset >= (binPointTemp.Percentage / 100)).ToList();
                    break;
                }
            default:
                {
                    // Any other transform method takes its colours from the user-defined stops
                    // instead of the palette.
                    gsList = UserDefinedBrushManager.UserdefinedGradientStops.Where(gstop => gstop.Offset >= (binPointTemp.Percentage / 100)).ToList();
                    break;
                }
        }      
      GradientStop gs = gsList.FirstOrDefault();

      if (gs != null)
      {
        return gs.Color;
      }
      // White when no stop lies at or beyond the bin's offset.
      return Color.FromRgb(255, 255, 255);
    }

    /// <summary>
    /// private method to Draw the whole histogram by HistogramPointsManager
    /// </summary>
    private void DrawHistogram()
    {          
      // All inputs must be set before GenerateHistogram runs, because it reads them.
      HistogramPointsManager.Stats = this.Stats;
      HistogramPointsManager.Width = this.HistogramWidth;
      HistogramPointsManager.Height = this.HistogramHeight;

      // The tallest bin count scales the vertical axis and is truncated to uint. Max throws on an
      // empty bin list.
      HistogramPointsManager.MaxCount = (uint)Stats.EwHistogram.Select(bin => bin.Count).ToList().Max<double>();

      HistogramPointsManager.GenerateHistogram(true);
      // Assigning through the property fires the notifications that refresh the brushes and the
      // min and max labels.
      Points = HistogramPointsManager.LinearDisplayPoints;
     
    }
  }

}
