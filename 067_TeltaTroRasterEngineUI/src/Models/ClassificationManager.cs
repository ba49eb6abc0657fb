/*
 * Builds the interval classes for a raster classification and turns them into a classify or
 * reclassify operation. Each public method that takes a model first stores it in the shared _model
 * field, and the private colour lookup does the same, so later calls without a model act on the
 * last model seen. GetData reads band statistics and the palette. It then seeds ten equal classes
 * or, when the band has a class table, one class per table entry. The generate, validate and
 * colour methods rework those lines, and PerformOp converts them into ClassInfo or ReclassInfo
 * arrays bound to a RasterAnalysis method by name.
 */
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// Class for classification
    /// </summary>
    public class ClassificationManager
    {
        /// <summary>
        /// Default class count: GetData seeds NumberofIntervalLines with it, and the min/max
        /// generator divides the range by it.
        /// </summary>
        private const int EqualIntervalValue = 10;
        /// <summary>
        /// The model every method reads and rewrites; it is null until the constructor receives one
        /// or a GetData or model-taking method assigns it.
        /// </summary>
        private ClassificationModel _model;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ClassificationManager(ClassificationModel model = null)
        {
            // A null argument leaves _model null, so the model-taking methods need a non-null
            // model on their first call.
            if (model != null)
            {
                _model = model;
            }
        }

        /// <summary>
        /// Generate equalCount/Interval classifications models
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private IEnumerable<IntervalLine> GenerateClassificationModel(decimal min, decimal max)
        {
            IList<IntervalLine> list = new List<IntervalLine>();
            decimal interval = (max - min) / EqualIntervalValue;
            decimal intervalPoint = min;
            int counter = 0;
            while (intervalPoint < max)
            {
                var next = intervalPoint + interval;
                // The clamp keeps decimal rounding from pushing the last upper limit past max;
                // each line's NewValue equals its upper limit.
                if (next > max)
                {
                    next = max;
                }

                // GetLutColor is called here without a model, so it colours from whatever _model
                // holds; GetData sets SelectedLutColor before calling this, so the palette
                // applies.
                list.Add(new IntervalLine
                {
                    LowerLimit = intervalPoint,
                    UpperLimit = next,
                    NewValue = next,
                    NewClassName = "Class " + counter,
                    ColorValue = GetLutColor(intervalPoint),
                    IsIntervalLineValid = true
                });
                counter++;
                intervalPoint += interval;
            }

            return list;
        }

        /// <summary>
        /// Generate equal units classifications models
        /// </summary>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        private IEnumerable<IntervalLine> GenerateClassificationModel(SourceListModel sourceList)
        {
            // Items become lines in list order with ClassifiedNewValue 1, 2, 3 …; LowerLimit is
            // the item's Class parsed as decimal (a FormatException if it is not numeric), or 0
            // when Class is null.
            int counter = 1;
            // Select is lazy and counter is captured, so enumerating the result twice would number
            // the second pass from where the first stopped; the caller materialises it once with
            // ToList.
            return sourceList.DragableSourceList.Select(item => new IntervalLine
            {
                ClassifiedColorValue = item.ColorValue,
                NewClassName = item.ItemName,
                ClassifiedNewValue = counter++,
                LowerLimit = item.Class != null ? decimal.Parse(item.Class.ToString()) : default(decimal),
                ColorValue = item.ColorValue
            });
        }

        /// <summary>
        /// Get classificaiton data
        /// </summary>
        /// <returns></returns>
        public ClassificationModel GetData()
        {
            // Returns a blank EqualCount model with an empty line list and makes it the current
            // model, dropping any earlier one.
            var resultList = new List<IntervalLine>();
            _model = new ClassificationModel
            {
                IntervalLines = resultList,
                GridOutputType = ClassificationType.EqualCount
            };
            return _model;
        }

        /// <summary>
        /// Get classification data for selected fieldbandinfo
        /// </summary>
        /// <param name="fieldbandInfo"></param>
        /// <returns></returns>
        public ClassificationModel GetData(FieldBandInfoListSingleSelectVm fieldbandInfo)
        {
            // The raster is opened read-only and cached, using the file name of the selected
            // raster view model.
            IRasterOpenArgs openArgs = new RasterOpenArgs();
            openArgs.AccessMode = RasterAccessMode.Read;
            openArgs.CacheMode = RasterCacheMode.Cached;
            var dataset = RasterDatasetFactory.Open(fieldbandInfo.SelectedRasterVm.Raster.FileName, openArgs);
            var stats = dataset.GetStatistics(fieldbandInfo.SelectedFieldIndex, fieldbandInfo.SelectedBandIndex, 0);
            // When only Basic statistics are stored, they are fetched again with
            // recalculateIfInvalid set for the same field and band.
            if (stats.StatsMode == RasterStatisticsMode.Basic)
            {
                stats = dataset.GetStatistics(fieldbandInfo.SelectedFieldIndex, fieldbandInfo.SelectedBandIndex, 0, recalculateIfInvalid: true);
            }
            // The user-defined range starts equal to the data range and the class count starts at
            // ten; GetLutColor maps colours against the InputInterval pair, not the user range.
            _model = new ClassificationModel
            {
                InputGridPath = fieldbandInfo.SelectedRasterVm.Raster.FileName,
                InputIntervalMin = (decimal)stats.Min,
                InputIntervalMax = (decimal)stats.Max,
                UserDefinedIntervalMin = (decimal)stats.Min,
                UserDefinedIntervalMax = (decimal)stats.Max,
                NumberofIntervalLines = EqualIntervalValue,
                GridOutputType = ClassificationType.EqualCount
            };
            // The palette must be set before the lines are generated on the next line, because the
            // generator colours each line from _model.SelectedLutColor; a null palette gives white
            // lines.
            _model.SelectedLutColor = ReadColorPalletNameFromGhx(fieldbandInfo.SelectedRasterVm.Raster.FileName);
            _model.IntervalLines = GenerateClassificationModel((decimal)stats.Min, (decimal)stats.Max).ToList();
            if (_model.IntervalLines.Count > 0)
            {
                // The step width is taken from the first generated line, e.g. 10 for a 0–100
                // range; GenerateClassValuesByEqualInterval uses it as its step.
                _model.EachIntervalLineValue = _model.IntervalLines[0].UpperLimit - _model.IntervalLines[0].LowerLimit;
            }

            // When the selected field has a class table with records, the equal classes are
            // replaced by one line per table entry, and the source and destination lists are
            // filled.
            if (dataset.ClassTables.Count > 0 && dataset.ClassTables[(int)fieldbandInfo.SelectedFieldIndex].TableRecords.Count > 0)
            {
                var srcManager = new SourceListModelManager();
                _model.SourceListData = srcManager.GetModel(dataset.ClassTables[(int)fieldbandInfo.SelectedFieldIndex]);
                var treeManager = new TreeModelManager();
                _model.DestinationListData = treeManager.GetTreeModel();
                _model.IntervalLines = GenerateClassificationModel(_model.SourceListData).ToList();
            }
            // The dataset is closed before returning, and it is opened afresh on every call.
            if (dataset != null)
            {
                dataset.Close();
            }
            return _model;
        }

        /// <summary>
        /// Generate Class Values by Equal count
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ClassificationModel GenerateClassValuesByEqualCount(ClassificationModel model)
        {
            if (model != null)
            {
                _model = model;
            }

            IList<IntervalLine> list = new List<IntervalLine>();
            // The step is the user range divided by the class count, and a count of zero makes
            // this decimal division throw DivideByZeroException. E.g. a range of 0–10 with 3
            // classes gives a step of 3.3333333333333333333333333333.
            decimal interval = (_model.UserDefinedIntervalMax - _model.UserDefinedIntervalMin) / _model.NumberofIntervalLines;
            decimal intervalPoint = _model.UserDefinedIntervalMin;
            _model.EachIntervalLineValue = interval;
            int counter = 0;
            bool isFinished = false;
            // The loop stops at max, on clamping, or once the requested count is reached.
            while (intervalPoint < _model.UserDefinedIntervalMax && !isFinished)
            {
                var next = intervalPoint + interval;
                if (next > _model.UserDefinedIntervalMax)
                {
                    next = _model.UserDefinedIntervalMax;
                    isFinished = true;
                }

                list.Add(new IntervalLine
                {
                    LowerLimit = intervalPoint,
                    UpperLimit = next,
                    NewValue = next,
                    NewClassName = "Class " + counter,
                    ColorValue = GetLutColor(intervalPoint, _model),
                    IsIntervalLineValid = true
                });
                counter++;
                intervalPoint += interval;
                // When the count is reached, the last line is stretched to exactly max, so with
                // 0–10 and 3 classes the third line ends at 10 rather than at the
                // 9.9999999999999999999999999999 left by rounding.
                if (list.Count == _model.NumberofIntervalLines)
                {
                    list[list.Count - 1].UpperLimit = _model.UserDefinedIntervalMax;
                    list[list.Count - 1].NewValue = _model.UserDefinedIntervalMax;
                    isFinished = true;
                }
            }
            // The count is written back from what was built, so it drops to 0 when max is not
            // above min and the list stays empty.
            _model.NumberofIntervalLines = list.Count;
            _model.IntervalLines = list.ToList();
            return _model;
        }

        /// <summary>
        /// Generate class values by interval
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ClassificationModel GenerateClassValuesByEqualInterval(ClassificationModel model)
        {
            if (model != null)
            {
                _model = model;
            }
            IList<IntervalLine> list = new List<IntervalLine>();
            // Unlike equal count, the step is the stored EachIntervalLineValue and the count is
            // whatever fits; the step must be positive for intervalPoint to advance. E.g. 0–25
            // with a step of 10 gives 0–10, 10–20 and 20–25, the last clamped to max.
            decimal intervalPoint = _model.UserDefinedIntervalMin;
            int counter = 0;
            bool isFinished = false;

            while (intervalPoint < _model.UserDefinedIntervalMax && !isFinished)
            {
                var next = intervalPoint + _model.EachIntervalLineValue;
                if (next > _model.UserDefinedIntervalMax)
                {
                    next = _model.UserDefinedIntervalMax;
                    isFinished = true;
                }

                list.Add(new IntervalLine
                {
                    LowerLimit = intervalPoint,
                    UpperLimit = next,
                    NewValue = next,
                    NewClassName = "Class " + counter,
                    ColorValue = GetLutColor(intervalPoint, _model),
                    IsIntervalLineValid = true
                });
                intervalPoint += _model.EachIntervalLineValue;
                counter++;
            }

            // NumberofIntervalLines is not updated here, so it may differ from the number of lines
            // built.
            _model.IntervalLines = list.ToList();
            return _model;
        }

        /// <summary>
        /// Validate model
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ClassificationModel ValidateModel(ClassificationModel model)
        {
            if (model != null)
            {
                _model = model;
            }
            var index = 0;
            IntervalLine prevIntervalLine = null;
            // Lines are visited in LowerLimit order, but the list itself is not reordered. Each
            // line after the first is marked valid only when its lower limit equals the previous
            // upper limit, so 0–10 followed by 12–20 or 8–20 flags the second line. The first
            // line's flag is left as it was.
            foreach (var intervalLine in _model.IntervalLines.OrderBy(v => v.LowerLimit))
            {
                if (prevIntervalLine != null)
                {
                    if (prevIntervalLine.UpperLimit - intervalLine.LowerLimit != 0)
                    {
                        intervalLine.IsIntervalLineValid = false;
                    }
                    else
                    {
                        intervalLine.IsIntervalLineValid = true;
                    }
                }
                index++;
                prevIntervalLine = intervalLine;
            }
            return _model;
        }

        /// <summary>
        /// Apply color scheme
        /// </summary>
        /// <param name="model"></param>
        public void ApplyColorScheme(ClassificationModel model)
        {
            if (model != null)
            {
                _model = model;
            }
            // Recolours every line in place from its lower limit against the current palette, e.g.
            // after a different SelectedLutColor is set.
            foreach (var il in _model.IntervalLines)
            {
                il.ColorValue = GetLutColor(il.LowerLimit, _model);
            }
        }

        /// <summary>
        /// Get Color Lookup table
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private ColorLookup ReadColorPalletNameFromGhx(string filename)
        {
            // The result stays null if anything throws, because the catch below swallows every
            // exception, or when no loaded table matches the name; a null palette makes
            // GetLutColor return white.
            ColorLookup colorLookup = null;
            var palletName = string.Empty;
            try
            {
                var svc = new RasterGhxOperation();
                var renderInfo = svc.GetRenderStyle(filename);

                if (renderInfo != null)
                {
                    //Pseudo colour only has a LUT Entry
                    if (renderInfo.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo) && renderInfo.RenderStyleDefinitionInfo != null)
                    {
                        //Obtain the first transform type 
                        var transformName = renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].TransformName;

                        // Only a pseudo-colour render style contributes a palette name, via the
                        // transform named by its Pseudo component; other styles fall through to
                        // the default colour file.
                        var rasterTransform = svc.GetRasterTransform(filename, transformName);
                        palletName = rasterTransform.PaletteName;
                    }
                }
                if (string.IsNullOrEmpty(palletName))
                {
                    palletName = ColorHelper.DefaultColorFile; 
                }

                // Lookup tables are matched by display name ignoring case, and the first match
                // wins.
                colorLookup = RenderingHelper
                    .LoadColorLookupTables()
                    .FirstOrDefault(v => v.DisplayName.Equals(palletName, StringComparison.InvariantCultureIgnoreCase));
            }
            catch
            {
            }

            return colorLookup;
        }

        /// <summary>
        /// Get Lut Color
        /// </summary>
        /// <param name="input"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private System.Windows.Media.Color GetLutColor(decimal input, ClassificationModel model = null)
        {
            decimal mapperVal = default(decimal);
            // Passing a model here also replaces _model, a side effect seen by later calls.
            if (model != null)
            {
                _model = model;
            }

            // Without a model or palette, every class is white.
            if (_model == null || _model.SelectedLutColor == null)
            {
                return System.Windows.Media.Color.FromRgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
            }

            // The input is scaled to a fraction of the data range; a zero-width range maps
            // everything to 0. E.g. 30 in 0–100 gives 0.3.
            if (_model.InputIntervalMax - _model.InputIntervalMin == 0)
            {
                mapperVal = default(decimal);
            }
            else
            {
                mapperVal = (input - _model.InputIntervalMin) / (_model.InputIntervalMax - _model.InputIntervalMin);
            }
            double mapperValue = Convert.ToDouble(mapperVal);

            int index;

            // The colours are not interpolated: the result is the first gradient stop whose offset
            // exceeds the fraction, or the last stop when the fraction reaches its offset. With
            // stops at 0, 0.5 and 1, a fraction of 0.3 picks the stop at 0.5 and 1.0 picks the
            // stop at 1.
            if (mapperValue >= _model.SelectedLutColor.GradientStops.Last().Offset)
            {
                index = _model.SelectedLutColor.GradientStops.Count - 1;
            }
            else
            {
                index = _model.SelectedLutColor.GradientStops.ToList().FindIndex(v => v.Offset > mapperValue);
            }

            return _model.SelectedLutColor.GradientStops[index].Color;
        }
        /// <summary>
        /// Perform the classification or re-classification
        /// </summary>
        /// <param name="model"></param>
        /// <param name="parentMdoel"></param>
        /// <param name="isReclassified"></param>
        /// <param name="classifiedToNumeric"></param>
        /// <param name="creationOptions"></param>
        /// <param name="finalisationOptions"></param>
        /// <param name="op"></param>
        /// <param name="progressTracker"></param>
        public void PerformOp(ClassificationModel model,
            ClassifiedViewModel parentMdoel,
            bool isReclassified,
            bool classifiedToNumeric,
            RasterCreationOptions creationOptions,
            RasterFinalizationOptions finalisationOptions,
            out OperationUnit op,
            IRasterProgressTracker progressTracker = null)
            {

            // Continuity is checked only for a plain classification with the first interval type.
            // The flagged lines are kept in _model, and RasterException 2004 carries the resource
            // message.
            if (!classifiedToNumeric && !isReclassified && parentMdoel.IntervalType.SelectedIndex == 0)
            {
                var validatedModel = ValidateModel(model);
                if (validatedModel.IntervalLines.Any(v => v.IsIntervalLineValid == false))
                {
                    _model = validatedModel;
                    var str = Strings.ResourceManager.GetString("Classify_Intervals_Invalid");
                    throw new RasterException(2004, str);
                }
            }
            // One ClassInfo is made per line, filled in ascending LowerLimit order.
            var classInfo = new ClassInfo[model.IntervalLines.ToArray().Length];
            var index = 0;
            foreach (var il in model.IntervalLines.OrderBy(x => x.LowerLimit))
            {

                classInfo[index] = new ClassInfo();
                // decimal.ToSingle may round the limits to float precision.
                classInfo[index].LowerBound = decimal.ToSingle(il.LowerLimit);
                classInfo[index].UpperBound = decimal.ToSingle(il.UpperLimit);

                // Classified-to-numeric makes each class span one unit up from its lower bound,
                // and takes its value and colour from the Classified fields set by the source-list
                // generator.
                if (classifiedToNumeric)
                {
                    classInfo[index].NewValue = decimal.ToSingle(il.ClassifiedNewValue);
                    classInfo[index].UpperBound = decimal.ToSingle(il.LowerLimit) + 1;
                    classInfo[index].NewColor = System.Drawing.Color.FromArgb(il.ClassifiedColorValue.A, il.ClassifiedColorValue.R, il.ClassifiedColorValue.G, il.ClassifiedColorValue.B);
                }
                else
                {
                    classInfo[index].NewValue = decimal.ToSingle(il.NewValue);
                    classInfo[index].NewColor = System.Drawing.Color.FromArgb(il.ColorValue.A, il.ColorValue.R, il.ColorValue.G, il.ColorValue.B);
                }

                // Unique output ignores the computed value and numbers classes 1, 2, 3 … in sorted
                // order, labelled with the class name.
                if (model.GridOutputType == ClassificationType.Unique)
                {
                    classInfo[index].NewValue = 1 + index;
                    classInfo[index].NewLabel = il.NewClassName;
                }
                index++;
            }
            // The field and band indexes from the model restrict the operation; the last argument
            // is null.
            var options = new RasterApiOptions(
                creationOptions,
                finalisationOptions,
                new FieldBandFilter(model.InputGridFieldIndex, model.InputGridBandIndex),
                null);
            // DriverId is passed in the third argument slot of both operation calls.
            var buildPyramids = model.DriverId;

            if (!isReclassified)
            {
                // The analysis method is looked up by name with reflection, so the parameter array
                // must match its signature in count, order and type.
                op = new OperationUnit(typeof(TeltaTro.RasterEngine.Operations.RasterAnalysis).GetMethod("ClassifyRaster"));
                op.parameters = new object[] { model.InputGridPath, model.OutputGridPath, buildPyramids, model.GridOutputType, classInfo, model.NullValueClassInfo, model.InputGridFieldIndex, model.InputGridBandIndex, true, options, progressTracker };
            }
            else
            {
                // The array size is the total number of children across all group nodes, and each
                // child gets one entry.
                var reclassInfo = new ReclassInfo[parentMdoel.ReClassifiedOptions.NodeList.Aggregate(0, (current, grpItem) => current + grpItem.Childern.Count)];
                var counter = 0;
                foreach (var dragAbleGrpItem in parentMdoel.ReClassifiedOptions.NodeList)
                {
                    foreach (var child in dragAbleGrpItem.Childern)
                    {
                        reclassInfo[counter] = new ReclassInfo { OldLabel = child.ItemName, NewLabel = dragAbleGrpItem.ItemName };
                        if (child.Class != null)
                        {
                            var x = 0u;
                            // TryParse leaves 0 when Class is not an unsigned integer; a null
                            // Class leaves OldValue at its default.
                            uint.TryParse(child.Class.ToString(), out x);
                            reclassInfo[counter].OldValue = x;
                        }

                        reclassInfo[counter].NewColor = System.Drawing.Color.FromArgb(dragAbleGrpItem.ColorValue.A, dragAbleGrpItem.ColorValue.R, dragAbleGrpItem.ColorValue.G, dragAbleGrpItem.ColorValue.B);
                        // Every child of a group gets the group's colour and the smallest
                        // parseable class value among its siblings, or 0 if none parses; e.g.
                        // children with classes 3, 7 and x all map to 3.
                        reclassInfo[counter].NewValue = dragAbleGrpItem.Childern.Select(v => { uint y; return v.Class != null && uint.TryParse(v.Class.ToString(), out y) ? (uint?)y : null; }).Min() ?? 0u;
                        reclassInfo[counter].SetNull = false;
                        counter++;
                    }
                }
                op = new OperationUnit(typeof(TeltaTro.RasterEngine.Operations.RasterAnalysis).GetMethod("ReclassifyRaster"));
                op.parameters = new object[] { model.InputGridPath, model.OutputGridPath, buildPyramids, reclassInfo, model.InputGridFieldIndex, options, progressTracker };
            }
        }//End perform
    }
}
