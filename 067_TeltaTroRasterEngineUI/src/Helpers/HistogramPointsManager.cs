/*
 * Holds one histogram in static state and converts between bar-chart pixels, bins, data values,
 * percentages and percentiles. Callers set Stats, Width, Height, the clip limits and MaxCount,
 * then call GenerateHistogram. That call builds one HistogramBinPoint per statistics bin plus the
 * linear bar outline, and the lookups and curve builders then read those shared lists. Guarded
 * lookups return null or 0 when ComputeHistogramData is false. GetLogPoint, IndexOf, ResetMaxCount
 * and the curve builders skip that check and need the data in place.
 */
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    public class HistogramPointsManager
    {
        private static List<HistogramBinPoint> histogramBinPoints;
        private static PointCollection linearDisplayPoints;
        private static PointCollection _logrithmicPoints;
        private static PointCollection _equalizePoints;
        private static Statistics _stats;
        private static uint _maxCount;

        public static Statistics Stats
        {
            get { return _stats; }
            set { _stats = value; }
        }
        public static double Width { get; set; }
        public static HistogramBinPoint MinLimit { get; set; }
        public static HistogramBinPoint MaxLimit { get; set; }
        public static BreakType ClipLimitType { get; set; }
        /// <summary>
        /// When set, pixel lookups span only the bins from MinLimit to MaxLimit; these are located
        /// with IndexOf, so they must be elements of HistogramBinPoints itself.
        /// </summary>
        public static bool ApplyClipLimits { get; set; }
        /// <summary>
        /// Bar heights follow this on every GenerateHistogram call, but Log and PercentilePoint
        /// only change when points are recalculated.
        /// </summary>
        public static double Height { get; set; }
        public static List<HistogramBinPoint> HistogramBinPoints
        {
            get { return histogramBinPoints; }
            set { histogramBinPoints = value; }
        }

        public static PointCollection LinearDisplayPoints
        {
            get { return linearDisplayPoints; }
            set { linearDisplayPoints = value; }
        }

        public static bool ComputeHistogramData
        {
            get
            {
                return (Stats != null && Stats.EwHistogram != null && HistogramBinPoints != null);
            }
        }

        public static uint MaxCount
        {
            get { return _maxCount; }
            set { _maxCount = value; }
        }

        /// <summary>
        /// Tallest bin count, used as full height for linear bars; throws if Stats is null or has
        /// no bins.
        /// </summary>
        public static void ResetMaxCount()
        {
            MaxCount = (uint)(Stats.EwHistogram.Select(bin => bin.Count).ToList()).Max();
        }
        /// <summary>
        /// Passing false keeps the existing bin points and rebuilds only the bar outline. Without
        /// statistics both lists are cleared, so later guarded lookups return null.
        /// </summary>
        public static void GenerateHistogram(bool recalculatePoints = true)
        {
            if (Stats != null && Stats.EwHistogram != null)
            {
                CalculateBinPoints(recalculatePoints);
            }
            else
            {
                HistogramBinPoints = null;
                LinearDisplayPoints = null;
            }
        }

        /// <summary>
        /// Maps a pixel X to a bin. Without clipping, Width 256, 128 bins and X 100 give
        /// floor(100/256*128) = 50. With clipping the MinLimit..MaxLimit span is stretched across
        /// the width: limit indexes 10 and 50, Width 200 and X 100 give 10 + floor(0.5*40) = 30.
        /// </summary>
        public static HistogramBinPoint GetBinPoint(double X)
        {
            HistogramBinPoint binPoint = null;
            if (ComputeHistogramData)
            {
                // X equal to Width would compute index Count, one past the end, so the right edge
                // maps to the last bin or MaxLimit explicitly.
                if (X == Width
                    && histogramBinPoints.Count > 0)
                {
                    if (!ApplyClipLimits)
                        return histogramBinPoints[histogramBinPoints.Count - 1];
                    else
                        return MaxLimit;
                }
                else if (X <= 0)
                {
                    if (!ApplyClipLimits)
                        return histogramBinPoints[0];
                    else
                        return MinLimit;
                }
                else
                {
                    int index;
                    if (!ApplyClipLimits)
                        index = (int)Math.Floor((X / Width) * histogramBinPoints.Count);
                    else
                        index = histogramBinPoints.IndexOf(MinLimit) + (int)Math.Floor((X / Width) * (histogramBinPoints.IndexOf(MaxLimit) - histogramBinPoints.IndexOf(MinLimit)));

                    // X beyond Width, or limits not found in the list (index -1), can push the
                    // index out of range; null is returned then.
                    if (index < 0 || index >= histogramBinPoints.Count)
                        return null;
                    else
                        return histogramBinPoints[index];
                }
            }
            return binPoint;
        }

        /// <summary>
        /// Inverse of GetBinPoint: finds the bin for a value in the given units and returns its
        /// left pixel edge. Bin 50 of 128 at Width 256 gives floor(50/128*256) = 100. Returns 0
        /// when no bin is found, which looks the same as the left edge.
        /// </summary>
        public static double GetXCoordinate(double Value, BreakType breakType)
        {
            if (ComputeHistogramData)
            {
                HistogramBinPoint point = null;
                switch (breakType)
                {
                    case BreakType.Absolute:
                        point = GetBinPointForValue(Value);
                        break;
                    case BreakType.Percentage:
                        point = GetBinPointForPercentage(Value);
                        break;
                    case BreakType.Percentile:
                        point = GetBinPointForPercentile(Value);
                        break;
                }

                if (point != null && !ApplyClipLimits)
                    return Math.Floor(((double)histogramBinPoints.IndexOf(point) / histogramBinPoints.Count) * Width);
                else if (point != null)
                    return Math.Floor(((double)(histogramBinPoints.IndexOf(point) - histogramBinPoints.IndexOf(MinLimit)) / (histogramBinPoints.IndexOf(MaxLimit) - histogramBinPoints.IndexOf(MinLimit))) * Width);
            }
            return 0;
        }
        /// <summary>
        /// A null Value throws at .Value. Values past the first or last bin clamp to that bin.
        /// Otherwise the first bin whose bounds, rounded to 4 decimals, contain the value is
        /// returned, so a value on a shared edge goes to the lower bin.
        /// </summary>
        public static HistogramBinPoint GetBinPointForValue(double? Value)
        {
            if (ComputeHistogramData)
            {
                double val = Value.Value;
                if (val <= histogramBinPoints[0].Bottomvalue)
                    return histogramBinPoints[0];
                else if (val >= histogramBinPoints[histogramBinPoints.Count - 1].TopValue)
                    return histogramBinPoints[histogramBinPoints.Count - 1];
                else
                    return histogramBinPoints.Where(point => (Math.Round(val, 4) >= Math.Round(point.Bottomvalue, 4)) && (Math.Round(val, 4) <= Math.Round(point.TopValue, 4))).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Same clamping as GetBinPointForValue on the 0–100 scale; a null Percentage fails every
        /// lifted comparison and yields null.
        /// </summary>
        public static HistogramBinPoint GetBinPointForPercentage(double? Percentage)
        {
            if (ComputeHistogramData)
            {
                if (Percentage < histogramBinPoints[0].BottomPercentage)
                    return histogramBinPoints[0];
                else if (Percentage > histogramBinPoints[histogramBinPoints.Count - 1].TopPercentage)
                    return histogramBinPoints[histogramBinPoints.Count - 1];
                else
                    return histogramBinPoints.Where(point => (Percentage >= point.BottomPercentage) && (Percentage <= point.TopPercentage)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// No clamping here: a null percentile, or one outside every PreviousPercentile..Percentile
        /// range, gives null.
        /// </summary>
        public static HistogramBinPoint GetBinPointForPercentile(double? Percentile)
        {
            if (ComputeHistogramData)
            {
                return histogramBinPoints.Where(point => (Percentile >= point.PreviousPercentile) && (Percentile <= point.Percentile)).FirstOrDefault();
            }
            return null;
        }
        public static List<double> GetPercentageList()
        {
            if (ComputeHistogramData)
                return histogramBinPoints.Select(bin => bin.Percentage).ToList();
            return null;
        }

        public static List<double> GetPercentileList()
        {
            if (ComputeHistogramData)
                return histogramBinPoints.Select(bin => bin.Percentile).ToList();
            return null;
        }

        /// <summary>
        /// Places each bin midpoint on a 0–100 log scale from Min to Max. With Min 0 and Max 99,
        /// midpoint 9 gives log10(10)/log10(100)*100 = 50; a midpoint at Min gives 0 and one at Max
        /// gives 100.
        /// </summary>
        public static List<double> GetLogDistValues()
        {
            if (ComputeHistogramData)
            {
                List<double> logDistributionValues = new List<double>();

                double diff = Stats.Min;
                double max = (Stats.Max - diff) + 1;
                histogramBinPoints.ForEach(binPoint => logDistributionValues.Add(((Math.Log10((binPoint.TopValue + binPoint.Bottomvalue) / 2 - diff + 1)) / Math.Log10(max)) * 100.00));
                return logDistributionValues;
            }
            return null;
        }
        public static double GetLogPoint(HistogramBinPoint binPoint)
        {
            // As in GetLogDistValues, the +1 matches the numerator. When Max equals Min the
            // divisor is log10(1)=0.
            double max = (Stats.Max - Stats.Min) + 1;
            return ((Math.Log10((binPoint.TopValue + binPoint.Bottomvalue) / 2 - Stats.Min + 1)) / Math.Log10(max)) * 100.00;
        }

        /// <summary>
        /// HistogramBinPoint does not override Equals, so this matches by reference and a copied
        /// point returns -1.
        /// </summary>
        public static int IndexOf(HistogramBinPoint binPoint)
        {
            return HistogramBinPoints.IndexOf(binPoint);
        }

        /// <summary>
        /// Builds a fresh collection on each call from the Log values set at the last
        /// recalculation; throws if the points are null.
        /// </summary>
        public static PointCollection GetLogCurverPoints()
        {
            _logrithmicPoints = new PointCollection();
            histogramBinPoints.ForEach(bin => _logrithmicPoints.Add(new Point(bin.HistogramPointX, bin.Log)));
            return _logrithmicPoints;
        }

        public static PointCollection GetEqualizationCurvePoints()
        {
            _equalizePoints = new PointCollection();
            histogramBinPoints.ForEach(bin => _equalizePoints.Add(new Point(bin.HistogramPointX, bin.PercentilePoint)));
            return _equalizePoints;
        }

        private static void CalculateBinPoints(bool recalculateBinPoints)
        {
            if (recalculateBinPoints)
            {
                histogramBinPoints = new List<HistogramBinPoint>();
            }
            HistogramBin minHistBin, maxHistBin;
            List<HistogramBin> histogramBins = Stats.EwHistogram;
            double sum = 0;
            // With clipping, the first bin whose bottom reaches each limit's bottom bounds the
            // drawn range; if none qualifies, FirstOrDefault gives null and its index becomes -1.
            minHistBin = ApplyClipLimits ? histogramBins.Where(bin => bin.BinBottomValue >= MinLimit.Bottomvalue).FirstOrDefault() : histogramBins[0];
            maxHistBin = ApplyClipLimits ? histogramBins.Where(bin => bin.BinBottomValue >= MaxLimit.Bottomvalue).FirstOrDefault() : histogramBins[histogramBins.Count - 1];

            double count, min, diff;
            min = Stats.Min;
            count = Stats.Max - min + 1;

            linearDisplayPoints = new PointCollection();
            linearDisplayPoints.Add(new Point(0, 0));
            int prevIndex = 0;
            int index;
            int minIndex = histogramBins.IndexOf(minHistBin),
                maxIndex = histogramBins.IndexOf(maxHistBin);

            for (index = 0; index < histogramBins.Count; index++)
            {
                if (recalculateBinPoints)
                {
                    // Bins are chained: after the first, each bottom is the previous bin's top and
                    // PreviousPercentile is the previous bin's percentile, with 0 for the first.
                    // NextPercentile is 100 for the last bin. Percentage places the midpoint
                    // between Min and Max: Min 0, Max 200 and bin 50–60 give 27.5.
                    HistogramBinPoint point = new HistogramBinPoint
                    {
                        HistogramPointX = index,
                        DCount = (ulong)histogramBins[index].Count,
                        CumDCount = sum + histogramBins[index].Count,
                        Value = (histogramBins[index].BinTopValue + histogramBins[index].BinBottomValue) / 2,
                        TopValue = histogramBins[index].BinTopValue,
                        Bottomvalue = index == 0 ? histogramBins[0].BinBottomValue : histogramBins[prevIndex].BinTopValue,
                        Percentile = histogramBins[index].CumulativeCount * 100,
                        PreviousPercentile = index == 0 ? 0 : (histogramBins[prevIndex].CumulativeCount * 100),
                        NextPercentile = index == (histogramBins.Count - 1) ? 100 : (histogramBins[index + 1].CumulativeCount * 100),
                        Percentage = ((histogramBins[index].BinBottomValue - (Stats.Min)) + (histogramBins[index].BinTopValue - (Stats.Min))) / 2 / (Stats.Max - Stats.Min) * 100.0,
                        BottomPercentage = (histogramBins[prevIndex].BinBottomValue - (Stats.Min)) / (Stats.Max - Stats.Min) * 100,
                        TopPercentage = (histogramBins[index].BinTopValue - (Stats.Min)) / (Stats.Max - Stats.Min) * 100,
                    };

                    sum = point.CumDCount;

                    // Same log scale as GetLogDistValues but in Height pixels; count here is Max -
                    // Min + 1.
                    point.Log = ((Math.Log10((point.TopValue + point.Bottomvalue) / 2 - min + 1)) / Math.Log10(count)) * Height;
                    point.RealLog = Math.Log10((point.TopValue + point.Bottomvalue) / 2 - min + 1);
                    point.PercentilePoint = (point.Percentile * Height) / 100;

                    histogramBinPoints.Add(point);
                }

                if (index >= minIndex && index <= maxIndex)
                {
                    // X restarts at 0 at the first drawn bin; Y is the count relative to MaxCount
                    // in pixels, capped at Height because MaxCount can be set below a bin's count.
                    Point p = new Point(index - minIndex, (histogramBins[index].Count / MaxCount) * Height);
                    if (p.Y > Height)
                        p.Y = Height;


                    linearDisplayPoints.Add(p);
                }
                prevIndex = index;
            }

            // Closes the outline on the baseline at the last drawn X; with an empty range this
            // repeats the origin.
            linearDisplayPoints.Add(new Point(linearDisplayPoints[linearDisplayPoints.Count - 1].X, 0));
        }
    }

    /// <summary>
    /// Precomputed values for one bin: HistogramPointX is the bin index, value fields are in data
    /// units, percentage and percentile fields run 0–100, and Log and PercentilePoint are in pixels
    /// of Height.
    /// </summary>
    public class HistogramBinPoint
    {
        public double HistogramPointX, Value, TopValue, Bottomvalue, Percentage, TopPercentage, BottomPercentage, Percentile, PreviousPercentile, NextPercentile;
        public ulong DCount;
        public double CumDCount;
        public bool IsEndPoint;
        public double Log;
        public double PercentilePoint;
        public double RealLog;
    }
}
