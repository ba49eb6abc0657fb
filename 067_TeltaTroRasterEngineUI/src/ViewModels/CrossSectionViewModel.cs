/*
 * Builds chart profile series from raster cross-sections. AddCrossSectionSeries takes a drawn
 * polyline and converts its points into the raster's coordinate system when the map uses a
 * different one. It then asks RasterAnalysis for values sampled along the line and adds the
 * distance/value pairs to DataSeriesCollection. Invalid-series requests go to AddInvalidSeries
 * instead. The value unit, the per-label colour map _seriesToBrushes and _currentXSections persist
 * across calls, so the order in which series are added decides the unit and the colours. Each new
 * series binds its stroke colour and thickness two-way to an XSectionSeries entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;

using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Preferences;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CrossSectionViewModel : ProfilingBaseVM
    {
        /// <summary>
        /// Default Ctor
        /// </summary>
        public CrossSectionViewModel()
        {
            //subscribe for close notifications

            this.RequestClose += this.CrossSectionViewModel_RequestClose;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionViewModel"/> class.
        /// </summary>
        /// <param name="showMarkerOnMap">Shows Marker on Map</param>
        /// <param name="changeMarkerStyle">Changes Marker style</param>
        /// <param name="callSelChangeHandler">Calls selection change handler</param>
        /// <param name="isLineofSightApplicable">whether line of sight is applicable</param>
        public CrossSectionViewModel(Action<ProfilingBaseVM, Point?> showMarkerOnMap, Action<ProfilingBaseVM> changeMarkerStyle, Action callSelChangeHandler, bool isLineofSightApplicable)
            : this()
        {
            ShowMarkerOnMap = showMarkerOnMap;
            ChangeMarkerStyle = changeMarkerStyle;
            CallSelChangeHandler = callSelChangeHandler;
            LineOfSightApplicable = isLineofSightApplicable;
            // The help topic follows the line-of-sight flag, so the same view model serves both
            // the line-of-sight window and the plain cross-section window.
            HelpTopic = LineOfSightApplicable ? HelpTopic.LoSCrossectionWindow : HelpTopic.CrossSectionWindow;
            PlanOutput = false;
        }

        #region Event Handlers
        /// <summary>
        /// CrossSection View Model_ Request Close
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CrossSectionViewModel_RequestClose(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Adds new Cross Section Series
        /// </summary>
        /// <param name="rasterPointCollection">raster point collection</param>
        /// <param name="rasterFilePath">raster file path</param>
        /// <param name="selectedObjIndex">selected object index</param>
        /// <param name="isInvalidSeries">MAverage/MMax/MMin of CrossSection</param>
        /// <param name="strokeColor">stroke color</param>
        /// <param name="strokeThickness">stroke thickness</param>
        /// <param name="field">field band</param>
        /// <param name="band">field band</param>
        public override void AddCrossSectionSeries(List<Point> rasterPointCollection, string rasterFilePath, int selectedObjIndex, bool isInvalidSeries, SolidColorBrush strokeColor = null, double strokeThickness = 1.0,
            uint field = 0, uint band = 0)
        {
            // The strokeThickness argument is overwritten here, so every path below, including
            // AddInvalidSeries, uses Options.ProfileThickness.
            strokeThickness = (double)Options.ProfileThickness;
            // Both fields are set before any early return, so they reflect the latest request even
            // when no series gets added.
            this._selectedObjIndex = selectedObjIndex;
            this._rasterFilePath = rasterFilePath;

            if (isInvalidSeries)
            {
                AddInvalidSeries(isInvalidSeries, rasterPointCollection, rasterFilePath, selectedObjIndex, strokeColor, strokeThickness, field, band);
                return;
            }

            // A profile needs a file path and at least two vertices; otherwise nothing is added
            // and no notification is raised.
            if (String.IsNullOrEmpty(rasterFilePath) || rasterPointCollection.Count < 2)
                return;

            using (RasterInfo rasterInfo = RasterInfo.GetRasterInfo(rasterFilePath))
            {
                // With no series on the chart the unit is cleared, so the next step adopts the
                // unit of this raster's band, and later series keep that unit.
                if (DataSeriesCollection.Count <= 0)
                {
                    this._valueUnit = TeltaTroUnitCode.Invalid;
                    NotifyPropertyChanged(() => ValueUnitCode);
                }

                if (this._valueUnit == TeltaTroUnitCode.Invalid)
                {
                    this._valueUnit = rasterInfo.FieldInfo[(int)field].BandInfo[(int)band].TeltaTroUnits;
                    NotifyPropertyChanged(() => ValueUnitCode);
                }

                // The unit has already been adopted when this check rejects a field that is not a
                // cell subset; no series is added in that case.
                if (rasterInfo.FieldInfo[(int)field].Type != RasterFieldType.CellSubset)
                {
                    Debug.WriteLine("Wrong Raster Field Type for Cross-Section");
                    return;
                }
                //skip cross section for MRD and MVR as it is very slow
                if (rasterInfo.DriverID == "MI_MRD" || rasterInfo.DriverID == "MI_MVR")
                    return;

                Options.ChartTitle = Path.GetFileNameWithoutExtension(rasterFilePath);

                XSectionSeries result = new XSectionSeries(rasterPointCollection, rasterFilePath, selectedObjIndex, false);

                // The entry is recorded before sampling, so it stays in _currentXSections on the
                // error and duplicate returns below.
                _currentXSections.Add(result);

                RasterPoint[] rasterPoints = new RasterPoint[rasterPointCollection.Count];
                int cnt = 0;

                string mapCoordSys = string.Empty;

                // If the map coordinate system cannot be read, the error is logged and mapCoordSys
                // stays empty, which selects the branch that uses the points unchanged.
                try
                {
                    mapCoordSys = MiMapBasicUtility.GetMapperCoordinateSystem();
                }
                catch (Exception ex)
                {
                    LogUtil.WriteLog(ex);
                }
                double x = 0.0;
                double y = 0.0;

                // Points are converted only when the map system is known and differs from the
                // raster's, compared without regard to case.
                if (!String.IsNullOrWhiteSpace(mapCoordSys) && string.Compare(mapCoordSys, rasterInfo.CoordSysString, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    foreach (Point p in rasterPointCollection)
                    {
                        string[] res = MiMapBasicUtility.ConvertPointToRasterCoordsys(mapCoordSys, rasterInfo.CoordSysString, p.X, p.Y);
                        // The converter returns X then Y as text, and parsing with en-US fixes '.'
                        // as the decimal separator whatever the UI culture is.
                        x = double.Parse(res[0], CultureInfo.GetCultureInfo("en-US"));
                        y = double.Parse(res[1], CultureInfo.GetCultureInfo("en-US"));
                        rasterPoints[cnt++] = new RasterPoint() { X = x, Y = y };
                    }
                }
                else
                {
                    foreach (Point p in rasterPointCollection)
                    {
                        x = p.X;
                        y = p.Y;

                        rasterPoints[cnt++] = new RasterPoint() { X = x, Y = y };
                    }
                }
                string selObjindex = selectedObjIndex.ToString();

                // A negative index marks an interactively drawn line, so the label ends in the
                // localized interactive text instead of a number. For dem.tif and index 3, the
                // label is 'dem', the profile text and '3' joined by spaces.
                if (selectedObjIndex < 0)
                {
                    selObjindex = Strings.ResourceManager.GetString("Interactive");
                }

                DataSeries newSeries = new DataSeries
                {
                    SeriesLabel = Path.GetFileNameWithoutExtension(rasterFilePath) + " " + Strings.ResourceManager.GetString("Los_LabelText_Profile")
                    + " " + selObjindex
                };

                RasterCrossSectionData[] rasterCrossSections = null;

                try
                {
                    // Sample count, distance unit and the base-resolution flag come from Options,
                    // and the filter limits sampling to the requested field and band.
                    rasterCrossSections = RasterAnalysis.GetCrossSection(rasterPoints, rasterFilePath, Options.SampleCount, Options.DistanceUnitCode.SelectedValue.Value, new FieldBandFilter(field, band), Options.ReadFromBaseResolutionOnly);
                }
                catch (RasterException ex)
                {
                    LogUtil.WriteLog(ex);

                    // A raster error becomes a red error message with HasError set instead of
                    // being rethrown.
                    newSeries.SeriesMessage.MessageText = Strings.ResourceManager.GetString("Los_ErrorLabel") + " : " + ex.Message;
                    newSeries.SeriesMessage.MessageColor.Color = Color.FromArgb(255, 255, 0, 0);
                    newSeries.HasError = true;

                    // If _dsLabelComparer finds a matching series already present, no second entry
                    // is added and only the collection change is announced.
                    if (DataSeriesCollection.ContainsSeries(newSeries, _dsLabelComparer))
                    {
                        NotifyPropertyChanged(() => DataSeriesCollection);
                        return;
                    }

                    // The placeholder carries only the label, the message and the error flag, with
                    // no data points.
                    DataSeriesCollection.Add(new NullDataSeries { SeriesLabel = newSeries.SeriesLabel, SeriesMessage = newSeries.SeriesMessage, HasError = newSeries.HasError });

                    NotifyPropertyChanged(() => DisplayExceptionMessage);
                    NotifyPropertyChanged(() => HasDataSeriesError);

                    NotifyPropertyChanged(() => DataSeriesCollection);
                    return;
                }

                // The same duplicate test applies to successful samples, so requesting an existing
                // profile again adds nothing.
                if (DataSeriesCollection.ContainsSeries(newSeries, _dsLabelComparer))
                {
                    NotifyPropertyChanged(() => DataSeriesCollection);
                    return;
                }

                List<PointWithData> datas = new List<PointWithData>();

                // All returned sections are flattened into one point list, with distance on X and
                // sampled value on Y; each point keeps its source record.
                foreach (RasterCrossSectionData crossSectionData in rasterCrossSections)
                {
                    foreach (RasterCrossSection crossSection in crossSectionData.CrossSectionArr)
                    {
                        datas.Add(new PointWithData(crossSection.Distance, crossSection.Value, crossSection));
                    }
                }

                newSeries.DataPoints = new ReadOnlyPointCollection(datas);

                SolidColorBrush brush = new SolidColorBrush();
                // With exactly one series already present the new one is blue, and neither
                // strokeColor nor _seriesToBrushes is consulted or updated.
                if (DataSeriesCollection.Count == 1)
                {
                    brush.Color = Colors.Blue;
                }
                else
                {
                    // The palette start follows the current count, so with 10 series and 8 brushes
                    // the start index is 2.
                    int brushIndex = DataSeriesCollection.Count % brushes.Length;
                    brush = brushes[brushIndex];
                    // Precedence is an explicit strokeColor, then the colour remembered for this
                    // label, then a free palette colour.
                    if (strokeColor != null && !strokeColor.Equals(null))
                    {
                        brush = strokeColor;
                    }
                    else if (_seriesToBrushes.ContainsKey(newSeries.SeriesLabel))
                    {
                        brush = _seriesToBrushes[newSeries.SeriesLabel];
                    }
                    else
                    {
                        // The probe steps forward, wrapping at the end, until it finds a brush not
                        // yet mapped to any label. With 8 brushes, start 6, and brushes 6 and 7
                        // taken, it settles on brush 0. After as many steps as there are brushes,
                        // it stops and reuses the current brush.
                        int count = 0;
                        while (_seriesToBrushes.ContainsValue(brush))
                        {
                            brushIndex++;
                            count++;
                            if (brushIndex >= brushes.Length)
                            {
                                brushIndex = 0; //reset to first, eventually the brush colors will get reused
                            }
                            if (count >= brushes.Length)
                            {
                                break; //all colors have been reused, exit while loop
                            }
                            brush = brushes[brushIndex];
                        }
                    }
                    // Remembering the brush per label gives a re-added profile with the same label
                    // the same colour.
                    if (!_seriesToBrushes.ContainsKey(newSeries.SeriesLabel))
                    {
                        _seriesToBrushes.Add(newSeries.SeriesLabel, brush);
                    }
                }

                // Freezing makes the brush read-only, and a palette brush frozen here stays frozen
                // when it is reused.
                brush.Freeze();

                result.StrokeColor = brush;
                result.StrokeThickness = Options.ProfileThickness;

                // Two-way bindings tie the XSectionSeries colour to the series line, symbol
                // outline and symbol fill, so a change on either side updates the other.
                Binding strokeBinding = new Binding("StrokeColor")
               {
                   Source = result,
                   Mode = BindingMode.TwoWay,
                   NotifyOnSourceUpdated = true,
                   NotifyOnTargetUpdated = true
               };

                BindingOperations.SetBinding(newSeries, DataSeries.StrokeProperty, strokeBinding);
                BindingOperations.SetBinding(newSeries, DataSeries.SymbolStrokeProperty, strokeBinding);
                BindingOperations.SetBinding(newSeries, DataSeries.SymbolFillProperty, strokeBinding);

                // Thickness is bound the same way, starting from the Options.ProfileThickness
                // value set on the XSectionSeries above.
                Binding strokeThicknessBinding = new Binding("StrokeThickness")
               {
                   Source = result,
                   Mode = BindingMode.TwoWay,
                   NotifyOnSourceUpdated = true,
                   NotifyOnTargetUpdated = true
               };

                BindingOperations.SetBinding(newSeries,
                    DataSeries.StrokeThicknessProperty, strokeThicknessBinding);

                // The pattern advances each time the palette wraps; with 8 brushes, series 8 to 15
                // use the second pattern. The patterns start again from the first once the
                // count reaches patterns × brushes.
                newSeries.StrokePattern = Enum.GetValues(typeof(LinePattern))
                    .Cast<LinePattern>()
                    .ToArray()[(DataSeriesCollection.Count / brushes.Length) % Enum.GetValues(typeof(LinePattern)).Length];

                // Only the line is drawn; the data points get no markers.
                newSeries.Symbol = SymbolType.None;

                // The pattern index above was computed from the count before this add. The
                // notifications follow so that bound views read the updated collection and error
                // state.
                DataSeriesCollection.Add(newSeries);

                NotifyPropertyChanged(() => DisplayExceptionMessage);
                NotifyPropertyChanged(() => HasDataSeriesError);
                NotifyPropertyChanged(() => DataSeriesCollection);
            }
        }


    }
}
