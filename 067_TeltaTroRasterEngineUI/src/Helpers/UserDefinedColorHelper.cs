/*
 * Turns a raster band's statistics into break values, each paired with an opaque color sampled
 * from a gradient. GetUserDefinedBreaks opens the dataset read-only, requests statistics into the
 * static StatisticsInfo and closes it. It then passes control to FillValueBreakTable for absolute
 * breaks or FillPercentileBreakTable for percent breaks. Those methods read StatisticsInfo instead
 * of taking a parameter, so it must be assigned first. GetColorValuesForBreakTable samples a
 * gradient for a count of intervals without reading a raster.
 */
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using ColorTable = TeltaTro.RasterEngine.Models.ColorTable;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    public class UserDefinedColorHelper
    {
        private static Statistics StatisticsInfo { get; set; }

        public static List<ColorTable> GetUserDefinedBreaks(string fileName, int fieldIndex, int bandIndex,
            BreakType breakType, int breakOptionTypeIndex, ColorLookup selectedColorTable, int intervalCount = 1)
        {
            IRasterDataset ds = null;
            List<double> breakValues = null;
            List<ColorTable> colorTableResult = new List<ColorTable>();

            // The dataset is closed in finally even if opening statistics throws; the exception
            // still reaches the caller.
            try
            {
                IRasterOpenArgs opts = new RasterOpenArgs();
                opts.AccessMode = TeltaTro.RasterEngine.Common.RasterAccessMode.Read;
                opts.CacheMode = TeltaTro.RasterEngine.Common.RasterCacheMode.Normal;
                ds = RasterDatasetFactory.Open(fileName, opts);
                StatisticsInfo = ds.GetStatistics((uint)fieldIndex, (uint)bandIndex, 0, TeltaTro.RasterEngine.Common.RasterStatisticsMode.Compute | TeltaTro.RasterEngine.Common.RasterStatisticsMode.LoadOrCreate, true, uint.MaxValue, null);
            }
            finally
            {
                if (ds != null)
                    ds.Close(null);
            }

            // Null statistics, or a break method returning null, leave the result list empty.
            if (StatisticsInfo != null)
            {
                switch (breakType)
                {
                    case BreakType.Absolute:
                        breakValues = FillValueBreakTable(breakOptionTypeIndex, intervalCount);
                        break;
                    case BreakType.Percentage:
                    // Both percent kinds share one table, and their break values are percents from
                    // 0 to 100, not data values. The index is tested against
                    // PercentileBreakOptionsType, and PercentageBreakOptionsType has the same
                    // three members in the same order.
                    case BreakType.Percentile:
                        breakValues = FillPercentileBreakTable(breakOptionTypeIndex, intervalCount);
                        break;

                }

                if (breakValues != null)
                {
                    // Break i takes stop round(i * stops/breaks), capped at the last stop. With 4
                    // stops and 10 breaks the stops used are 0,0,1,1,2,2,2,3,3,3.
                    double colorIndex = selectedColorTable.GradientStops.Count / (double)breakValues.Count;
                    int index = 0;
                    foreach (double breakValue in breakValues)
                    {
                        var indexAdditonal = colorIndex * index;
                        if (indexAdditonal > selectedColorTable.GradientStops.Count - 1)
                            indexAdditonal = selectedColorTable.GradientStops.Count - 1;

                        ColorTable ct = new ColorTable();
                        ct.BreakValue = double.Parse(breakValue.ToString(), NumberStyles.Float);
                        var colorOld = selectedColorTable.GradientStops[(int)Math.Round(indexAdditonal)].Color;
                        // Alpha is forced to 255 whatever the gradient stop's opacity.
                        ct.ColorValue = Color.FromArgb(255, colorOld.R, colorOld.G, colorOld.B);

                        colorTableResult.Add(ct);
                        index++;
                    }
                }
            }
            return colorTableResult;
        }

        /// <summary>
        /// Preset options carry their own interval; -1 from GetBreakInterval means intervalInput is
        /// used. A non-positive interval, or an index outside the enum, returns null.
        /// </summary>
        private static List<double> FillValueBreakTable(int breakOptionTypeIndex, int intervalInput)
        {
            List<double> breakValues = null;
            List<double> histogramBreak = new List<double>();
            BreakOptionsType breakOptionType = (BreakOptionsType)breakOptionTypeIndex;
            int interval = SimpleHistogramHelper.GetBreakInterval(breakOptionType);
            if (interval == -1)
                interval = intervalInput;
            if (interval > 0)
            {
                switch (breakOptionType)
                {
                    case BreakOptionsType.ValueBreak5:
                    case BreakOptionsType.ValueBreak10:
                    case BreakOptionsType.ValueBreakN:
                        breakValues = DataBreaks.GetEqualIntervalBreaks(StatisticsInfo.Min, StatisticsInfo.Max, interval).ToList();
                        break;
                    case BreakOptionsType.MeanBreak2:
                    case BreakOptionsType.MeanBreak4:
                    case BreakOptionsType.MeanBreakN:
                        breakValues = DataBreaks.GetMeanBreaks(StatisticsInfo.Mean, StatisticsInfo.Min, StatisticsInfo.Max, interval).ToList();
                        break;
                    case BreakOptionsType.NaturalBreak2:
                    case BreakOptionsType.NaturalBreak4:
                    case BreakOptionsType.NaturalBreakN:
                        {

                            // Natural breaks are computed from bin midpoints, one sample per
                            // histogram bin.
                            foreach (var histogramBin in StatisticsInfo.EwHistogram)
                                histogramBreak.Add((histogramBin.Top + histogramBin.Bottom) / 2);
                            breakValues = DataBreaks.GetNaturalBreaks(histogramBreak.ToArray(), interval, StatisticsInfo.Min, StatisticsInfo.Max).ToList();
                        }
                        break;
                    case BreakOptionsType.StdDevBreak2:
                    case BreakOptionsType.StdDevBreak4:
                    case BreakOptionsType.StdDevBreakN:
                        breakValues = DataBreaks.GetStdDevBreaksNew(StatisticsInfo.Mean, StatisticsInfo.StdDev, StatisticsInfo.Min, StatisticsInfo.Max, interval).ToList();
                        break;
                }
            }
            return breakValues;
        }

        /// <summary>
        /// Evenly spaced percent breaks ending at 100. Option 5 gives 20,40,60,80,100, option 10
        /// steps by 10, and N divides 100 by intervalInput, so 3 gives 33.3…, 66.6…, 100. Unknown
        /// indexes, or intervals below 1, return an empty list.
        /// </summary>
        private static List<double> FillPercentileBreakTable(int breakOptionTypeIndex,
            int intervalInput)
        {
            List<double> breakValues = new List<double>();
            int interval = 0;
            if (breakOptionTypeIndex == (int)PercentileBreakOptionsType.PercentileBreak5)
                interval = 5;
            if (breakOptionTypeIndex == (int)PercentileBreakOptionsType.PercentileBreak10)
                interval = 10;
            if (breakOptionTypeIndex == (int)PercentileBreakOptionsType.PercentileBreakN)
                interval = intervalInput;
            if (interval != 0)
            {
                var percetileInterval = (100.0 / interval);
                for (int index = 1; index <= interval; index++)
                    breakValues.Add(index * percetileInterval);
            }
            return breakValues;
        }
        /// <summary>
        /// Unlike GetUserDefinedBreaks, the counter starts at 1, so stop 0 is skipped: 10 stops and
        /// 5 intervals give stops 2,4,6,8 and 9 (10 capped). A null lookup falls back to
        /// RenderingHelper.BuildColourTable, and zero or fewer intervals give an empty list.
        /// </summary>
        public static List<Color> GetColorValuesForBreakTable(int numOfIntervals
            , ColorLookup colorLookupTable)
        {
            List<Color> colorTableForBreaks = new List<Color>();
            if (numOfIntervals > 0)
            {
                ColorLookup colorLookup = colorLookupTable ?? RenderingHelper.BuildColourTable();
                LinearGradientBrush colorBrush = colorLookup.GradientBrush;
                double colorIndex = colorBrush.GradientStops.Count / (double)numOfIntervals;
                int index = 1;
                for (int i = 0; i < numOfIntervals; i++)
                {
                    double indexAdditonal = colorIndex * index;
                    if (indexAdditonal > colorBrush.GradientStops.Count - 1)
                        indexAdditonal = colorBrush.GradientStops.Count - 1;
                    colorTableForBreaks.Add(colorLookup.GradientStops[(int)Math.Round(indexAdditonal)].Color);
                    index++;
                }
            }
            return colorTableForBreaks;
        }
    }
}
