/*
 * Runs a line-of-sight analysis over a raster along a drawn line and turns the result into a chart
 * series. AddCrossSectionSeries either hands invalid series to AddInvalidSeries, or opens the
 * raster, settles the value unit and rejects non-elevation fields and two drivers. It then fills
 * LineOfSightParameters from Options and calls RasterAnalysis.LineOfSight. On success the sample
 * points become a DataSeries whose stroke thickness is bound to an XSectionSeries kept in
 * _currentXSections. A RasterException becomes a point-less NullDataSeries with a red error
 * message. A series whose label already matches one in DataSeriesCollection is not added again,
 * and when PlanOutput is set a TAB output file is written to the temp folder and opened in a new
 * map window.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Represents the View Model for LineOfSightChartView.
    /// </summary> 
    public class LineOfSightViewModel : ProfilingBaseVM
    {
        /// <summary>
        /// Initializes a new instance of the LineOfSightViewModel class.
        /// </summary>
        public LineOfSightViewModel()
        {
            RequestClose += CrossSectionViewModel_RequestClose;
        }

        /// <summary>
        /// Initializes a new instance of the LineOfSightViewModel class.
        /// </summary>
        /// <param name="showMarkerOnMap">Action to show markers on map</param>
        /// <param name="changeMarkerStyle">Action to change marker style</param>
        /// <param name="callSelChangeHandler">Action to call SelChangeHandler</param>
        /// <param name="isLineofSightApplicable">whether line of sight operation is applicable</param>
        public LineOfSightViewModel(Action<ProfilingBaseVM, Point?> showMarkerOnMap, Action<ProfilingBaseVM> changeMarkerStyle, Action callSelChangeHandler, bool isLineofSightApplicable)
            : this()
        {
            // The three callbacks are only stored here, and the flag decides whether the Help
            // button shows the line-of-sight topic or the general profiling topic.
            this.ShowMarkerOnMap = showMarkerOnMap;
            this.ChangeMarkerStyle = changeMarkerStyle;
            this.CallSelChangeHandler = callSelChangeHandler;
            this.LineOfSightApplicable = isLineofSightApplicable;
            this.HelpTopic = this.LineOfSightApplicable ? HelpTopic.LineOfSight : HelpTopic.Profiling;
            // PlanOutput starts false, so no TAB output file is written or opened until it is
            // switched on.
            this.PlanOutput = false;
        }

        /// <summary>
        /// Handle the Request Close Method event.
        /// </summary>
        /// <param name="sender">The source object</param>
        /// <param name="e">The event args</param>
        private void CrossSectionViewModel_RequestClose(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This makes the Call to create the cross section values by the LineOfSight
        /// API and to initialize the Cross section view model.
        /// </summary>
        /// <param name="rasterPointCollection">XSection point collection</param>
        /// <param name="rasterFilePath">Source raster file path (valid or invalid)</param>
        /// <param name="selectedObjIndex">Selected object index</param>
        /// <param name="isInvalidSeries">whether invalid series has to add/ or generic points has to add</param>
        /// <param name="strokeColor">stroke color for the cross section series</param>
        /// <param name="strokeThickness">stroke thickness for the cross section series</param>
        /// <param name="field">field index</param>
        public override void AddCrossSectionSeries(List<Point> rasterPointCollection, string rasterFilePath, int selectedObjIndex, bool isInvalidSeries, SolidColorBrush strokeColor = null, double strokeThickness = 1d, uint field = 0, uint band = 0)
        {
            // The strokeThickness argument is always replaced by Options.ProfileThickness, so a
            // caller's value has no effect on the series.
            strokeThickness = (double)Options.ProfileThickness;
            // Index and path are stored before any early return, so even a call that is later
            // rejected updates them.
            this._selectedObjIndex = selectedObjIndex;
            this._rasterFilePath = rasterFilePath;
            if (isInvalidSeries)
            {
                // Invalid series skip the raster checks and the analysis entirely and are drawn by
                // AddInvalidSeries.
                this.AddInvalidSeries(isInvalidSeries, rasterPointCollection, rasterFilePath, selectedObjIndex, strokeColor, strokeThickness, field, band);
                return;
            }

            // An empty path or fewer than two points cannot describe a line, so nothing is added
            // and no state besides the index and path changes.
            if (string.IsNullOrEmpty(rasterFilePath) || rasterPointCollection.Count < 2)
            {
                return;
            }

            // The RasterInfo is disposed when the using block ends, including on every early
            // return below.
            using (RasterInfo info = RasterInfo.GetRasterInfo(rasterFilePath))
            {
                // An empty chart resets the unit, so the first series added after clearing takes
                // its unit from its own raster rather than from an earlier one.
                if (this.DataSeriesCollection.Count <= 0)
                {
                    this._valueUnit = TeltaTroUnitCode.UnknownUnits;
                    this.NotifyPropertyChanged(() => this.ValueUnitCode);
                }

                if (this._valueUnit == TeltaTroUnitCode.UnknownUnits)
                {
                    // Read only while the unit is unknown, so later series keep the unit of the
                    // first one; field and band are cast to int to index the field and band lists.
                    this._valueUnit = info.FieldInfo[(int)field].BandInfo[(int)band].TeltaTroUnits;
                    this.NotifyPropertyChanged(() => this.ValueUnitCode);
                }

                // Only elevation fields are analysed; any other field type returns silently before
                // a series is recorded.
                if (info.FieldInfo[(int)field].Type != RasterFieldType.Elevation)
                {
                    return;
                }

                // Rasters from these two driver IDs are rejected the same way, with no message.
                if (info.DriverID == "MI_MRD" || info.DriverID == "MI_MVR")
                {
                    return;
                }

                // The chart title always follows the raster of the most recent accepted call.
                this.Options.ChartTitle = Path.GetFileNameWithoutExtension(rasterFilePath);

                // The XSectionSeries is recorded before the analysis runs, so it stays in
                // _currentXSections even if the analysis fails or the series turns out to be a
                // duplicate.
                XSectionSeries cSeries = new XSectionSeries(rasterPointCollection, rasterFilePath, selectedObjIndex, false);
                this._currentXSections.Add(cSeries);
                RasterPoint[] rasterCoordinatesArray = new RasterPoint[rasterPointCollection.Count];

                int i = 0;
                string currentMapperCoordinateSystemString = string.Empty;
                try
                {
                    // A failure to read the map's coordinate system is logged and not rethrown,
                    // leaving the string empty and letting the analysis continue.
                    currentMapperCoordinateSystemString = MiMapBasicUtility.GetMapperCoordinateSystem();
                }
                catch (Exception ex)
                {
                    LogUtil.WriteLog(ex);
                }

                double latitude = 0.0;
                double longitude = 0.0;
                LineOfSightOutput lineOfSightOutput = null;
                LineOfSightParameters param = new LineOfSightParameters();
                string outputTabFile = null;

                //step 1: Generate criteria and perform the LOS calculation

                if (!string.IsNullOrWhiteSpace(currentMapperCoordinateSystemString) &&
                    string.Compare(currentMapperCoordinateSystemString, info.CoordSysString, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    foreach (var rp in rasterPointCollection)
                    {
                        var converted =
                            MiMapBasicUtility.ConvertPointToRasterCoordsys(currentMapperCoordinateSystemString,
                                info.CoordSysString,
                                rp.X, rp.Y);

                        latitude = double.Parse(converted[0], CultureInfo.GetCultureInfo("en-US"));
                        longitude = double.Parse(converted[1], CultureInfo.GetCultureInfo("en-US"));

                        rasterCoordinatesArray[i++] = new RasterPoint { X = latitude, Y = longitude };
                    }
                }
                else
                {
                    foreach (var rp in rasterPointCollection)
                    {
                        latitude = rp.X;
                        longitude = rp.Y;

                        rasterCoordinatesArray[i++] = new RasterPoint { X = latitude, Y = longitude };
                    }
                }

                if (this.PlanOutput)
                {
                    // The LineOutput option decides whether the written table holds line segments
                    // or points.
                    param.OutputType = (this.Options.LineOutput ? LineOfSightOutputType.Lines : LineOfSightOutputType.Points);

                    // A blank temp directory in the user preferences falls back to the system temp
                    // path; for a raster named dem.tif the output becomes dem_LOS.tab in that
                    // folder.
                    var FinalDirName = string.IsNullOrEmpty(TeltaTro.RasterEngine.Common.RasterConfig.GetUserPreferences().Common.TempDirectory) ? System.IO.Path.GetTempPath() : TeltaTro.RasterEngine.Common.RasterConfig.GetUserPreferences().Common.TempDirectory;
                    outputTabFile = FinalDirName + "\\" + System.IO.Path.GetFileNameWithoutExtension(rasterFilePath) + "_LOS.tab";

                    //Close Output file if Los output with same name is open.
                    var tableToClose = MiUtility.Instance.TableList.FirstOrDefault(x =>
                    {
                        // Paths are compared case-insensitively, so a table opened under different
                        // casing is still matched.
                        return x.TableFileName.Equals(outputTabFile, StringComparison.CurrentCultureIgnoreCase);
                    });
                    if (tableToClose != null)
                    {
                        this.AllowExecution = false;
                        // Any table already open from the same output file is closed first, so the
                        // analysis can write a new file under that name.
                        MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", tableToClose.TableAlias));
                        this.AllowExecution = true;
                    }
                }

                // step 2 : -- Populate criteria
                param.ParameterUnits = Options.ParameterUnits.SelectedValue.Value;
                // Each option is copied from its current selection; the viewpoints carry the
                // chosen origin plus the source and destination offsets.
                param.RasterVerticalUnits = Options.RasterVerticalUnits.SelectedValue.Value;
                param.DistanceUnitCode = Options.DistanceUnitCode.SelectedValue.Value;
                param.SourceViewPoint = new ViewPoint(Options.SourceViewPoint.OriginX, Options.SourceViewPoint.OriginY, Options.SourceOffSet);
                param.DestinationViewPoint = new ViewPoint(Options.DestinationViewPoint.OriginX, Options.DestinationViewPoint.OriginY, Options.DestinationOffSet);
                param.EarthCurvatureModel = Options.EarthCurvatureModel.SelectedValue.Value;
                // Zero is passed when the user has not fixed a sample count, and step 4 then reads
                // back the count the analysis actually used.
                param.SampleCount = Options.SpecifySampleCount ? Options.SampleCount : 0;

                string objectIndex = selectedObjIndex.ToString();
                if (selectedObjIndex < 0)
                {
                    // A negative index marks an interactively drawn line; for dem.tif and index 3
                    // the label is "dem", the profile text and "3", separated by spaces.
                    objectIndex = Strings.Interactive;       
                }

                DataSeries series = new DataSeries()
                {
                    SeriesLabel = Path.GetFileNameWithoutExtension(rasterFilePath) + " " + Strings.Los_LabelText_Profile + " " + objectIndex,
                };

                // step 3 : -- perform LOS and populate chart
                try
                {
                    // Only RasterException is caught below; any other exception from the analysis
                    // leaves this method.
                    lineOfSightOutput = RasterAnalysis.LineOfSight(new RasterInputDetails(rasterFilePath, field, band), param, outputTabFile, null);
                    // EndpointVisible picks the success or the failure text shown with the series.
                    if (lineOfSightOutput.EndpointVisible)
                    {
                        series.SeriesMessage.MessageText = Strings.Los_ResultLabel + " - " + Strings.Los_ResultSuccessDesc;
                    }
                    else
                    {
                        series.SeriesMessage.MessageText = Strings.Los_ResultLabel + " - " + Strings.Los_ResultFailureDesc;
                    }
                }
                catch (RasterException rasterException)
                {
                    LogUtil.WriteLog(rasterException);
                    series.SeriesMessage.MessageText = Strings.Los_ErrorLabel + " : " + rasterException.Message;
                    // Errors are shown in opaque red.
                    series.SeriesMessage.MessageColor.Color = Color.FromArgb(255, 255, 0, 0);
                    series.HasError = true;

                    // If a series with the same label is already charted, only a refresh is raised
                    // and no second error entry is added.
                    if (this.DataSeriesCollection.ContainsSeries(series, this._dsLabelComparer))
                    {
                        this.NotifyPropertyChanged(() => this.DataSeriesCollection);
                    }
                    else
                    {
                        // The NullDataSeries carries the label, message and error flag but no data
                        // points.
                        this.DataSeriesCollection.Add(new NullDataSeries() { SeriesLabel = series.SeriesLabel, SeriesMessage = series.SeriesMessage, HasError = series.HasError });

                        this.NotifyPropertyChanged(() => this.DisplayExceptionMessage);
                        this.NotifyPropertyChanged(() => this.HasDataSeriesError);
                        this.NotifyPropertyChanged(() => this.DataSeriesCollection);
                    }

                    // Returning here skips the sample count update and the chart points.
                    return;
                }

                // step 4 : --- update sample count
                if (!this.Options.SpecifySampleCount)
                {
                    // Set the Actual Sample count with the one returned from LOS API.
                    Options.SampleCount = (uint)lineOfSightOutput.SamplePoints.Count();
                    // Both counts get the same value, so OriginalSampleCount records what the
                    // analysis chose when no count was specified.
                    Options.OriginalSampleCount = (uint)lineOfSightOutput.SamplePoints.Count();
                }


                // The duplicate check comes after the analysis, so a repeated label still runs the
                // calculation and may write the TAB file, but the chart is not changed.
                if (this.DataSeriesCollection.ContainsSeries(series, this._dsLabelComparer))
                {
                    this.NotifyPropertyChanged(() => this.DataSeriesCollection);
                }
                else
                {
                    // step 5 :-- update chart
                    List<PointWithData> points = new List<PointWithData>();
                    foreach (LineOfSightPoint elem in lineOfSightOutput.SamplePoints)
                    {
                        // Distance becomes the X value and the raster value the Y value; the
                        // source point and its visibility travel with each chart point.
                        points.Add(new PointWithData(elem.Distance, elem.Value, elem, elem.Visible));
                    }

                    series.DataPoints = new ReadOnlyPointCollection(points);
                    // The stroke pattern changes each time the brush palette has been cycled once;
                    // with 5 brushes, series 0 to 4 use the first pattern and 5 to 9 the second.
                    // After the last pattern the sequence starts again from the first.
                    Array linePatterns = Enum.GetValues(typeof(LinePattern));
                    // The count is read before this series is added, so it equals the new series'
                    // position in the collection.
                    series.StrokePattern = (LinePattern)linePatterns.GetValue((this.DataSeriesCollection.Count / this.brushes.Length) % linePatterns.Length);
                    cSeries.StrokeThickness = this.Options.ProfileThickness;

                    //Set Binding
                    Binding thicknessBinding = new Binding("StrokeThickness");
                    thicknessBinding.Source = cSeries;
                    thicknessBinding.Mode = BindingMode.TwoWay;
                    thicknessBinding.NotifyOnSourceUpdated = true;
                    thicknessBinding.NotifyOnTargetUpdated = true;
                    // The TwoWay binding ties the chart series' stroke thickness to
                    // cSeries.StrokeThickness, so a change on either side is passed to the other.
                    BindingOperations.SetBinding(series, DataSeries.StrokeThicknessProperty, thicknessBinding);
                    series.Symbol = SymbolType.None;

                    // The written table is opened in a new map window only when a file path was
                    // set and output is still requested.
                    if (!string.IsNullOrEmpty(outputTabFile) && PlanOutput)
                    {
                        this.AllowExecution = false;
                        var openMapWindow = new MiMapBasicUtility();
                        openMapWindow.OpenMapWindowForTabFile(outputTabFile, OpenFileInto.NewMapper);
                        this.AllowExecution = true;
                    }

                    // step 6: -- add the series for display
                    this.DataSeriesCollection.Add(series);

                    // These notifications come after the add, so bound views refresh the error
                    // display and the series list together.
                    this.NotifyPropertyChanged(() => this.DisplayExceptionMessage);
                    this.NotifyPropertyChanged(() => this.HasDataSeriesError);
                    this.NotifyPropertyChanged(() => this.DataSeriesCollection);
                }
            }
        }
    }
}
