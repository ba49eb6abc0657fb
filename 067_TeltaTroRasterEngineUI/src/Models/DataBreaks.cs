using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using Color = System.Drawing.Color;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// Static helpers that turn raster statistics into break values for classification, and that
    /// blend break colours into a 256-entry lookup table.
    /// </summary>
    public class DataBreaks
    {
        /// <summary>
        /// Gets the EqualInterval breaks
        /// </summary>
        /// <param name="minimum">minimum value of the raster</param>
        /// <param name="maximum">maximum value of the raster</param>
        /// <param name="numBreaks">number of ranges and breaks</param>
        /// <returns></returns>
        public static double[] GetEqualIntervalBreaks(double minimum, double maximum, int numBreaks)
        {
            // Returns numBreaks lower bounds starting at minimum; maximum itself is never
            // included. Example: 0..100 with 4 breaks gives 0, 25, 50, 75. numBreaks 0 divides by
            // zero and returns an empty array.
            double interval = (maximum - minimum) / numBreaks;
            double[] breaks = new double[numBreaks];
            for (int i = 0; i < numBreaks; i++)
            {
                breaks[i] = minimum + interval * i;
            }
            return breaks;
        }

        /// <summary>
        /// Natural breaks calculations adapted from the Jenks Optimal resource here: http://www.spatialanalysisonline.com/Vol_1_ch_1_6_AGIS.pdf.
        /// the sample breaks are calculated using system.Linq Take and Skip with a percentage of the sameple count and maximum sample size_
        /// </summary>
        /// <param name="values">sample values from the the raster sample </param>
        /// <param name="numBreaks">number of ranges and breaks</param>
        /// <param name="minimum">minimum value of the raster</param>
        /// <param name="maximum">maximum value of the raster</param>
        /// <param name="maximumSize">Maximum size</param>
        /// <returns></returns>
        public static double[] GetNaturalBreaks(double[] values, int numBreaks, double minimum, double maximum, int maximumSize)
        {
            if (numBreaks < 1)
            {
                // With fewer than one class requested, the single break is the maximum.
                return new double[] { maximum };
            }

            if (numBreaks >= values.Length)
            {
                // When there are no more values than classes, each value is its own break. The
                // input array is returned unsorted and is the same instance as the argument.
                return values;
            }

            double[] sortedSamples = GetValueSamples(values, minimum, maximum, maximumSize);
            return GetNaturalBreaks(sortedSamples, numBreaks, minimum, maximum);
        }

        /// <summary>
        /// Natural breaks calculations adapted from the Jenks Optimal resource here: http://www.spatialanalysisonline.com/Vol_1_ch_1_6_AGIS.pdf. 
        /// the sample breaks are calculated using system.Linq Take and Skip with a percentage of the sameple count and maximum sample size_
        /// </summary>
        /// <param name="sortedSamples">sorted sample values</param>
        /// <param name="numBreaks">number of ranges and breaks</param>
        /// <param name="minimum">minimum value of the raster</param>
        /// <param name="maximum">maximum value of the raster</param>
        /// <returns></returns>
        public static double[] GetNaturalBreaks(double[] sortedSamples, int numBreaks, double minimum, double maximum)
        {
            if (numBreaks < 1)
            {
                return new double[] { maximum };
            }

            // Here the returned array is the caller's sorted array itself, not a copy.
            if (numBreaks >= sortedSamples.Length)
            {
                return sortedSamples;
            }

            int valueCount = sortedSamples.Length;

            double tempdev = 0;
            double sumsqr = 0; 
            double sum = 0, val = 0;
            int k = 0, i = 0, j = 0, ssd = 0, ilb = 0;
            // Both matrices are indexed from 1 by observation count (rows) and class count
            // (columns); row 0 and column 0 are unused.
            int[][] lclass = CreateJaggedArrays<int>(valueCount + 1, numBreaks + 1, 0);
            double[][] sdam = CreateJaggedArrays<double>((valueCount + 1), (numBreaks + 1), 0.0);

            InitArray<int>(lclass, valueCount + 1, numBreaks + 1, 1, 0);
            // Row 1 is seeded with 1 and 0 variance; other rows start at double.MaxValue so the
            // first candidate split always wins the comparison.
            InitArray(sdam, valueCount + 1, numBreaks + 1, 0.0, double.MaxValue);

            for (int l = 2; l < valueCount + 1; l++)
            {
                sum = 0.0;
                tempdev = 0.0;
                sumsqr = 0.0;
                k = 0;

                for (int m = 1; m < l + 1; m++)
                {
                    // ilb is the lower class limit 
                    ilb = l - m + 1;
                    
                    // The inner loop walks backward from observation l, growing a candidate last
                    // class from sample ilb up to l.
                    val = sortedSamples[ilb - 1];

                    // This tracks the sum of squares of observations 
                    sumsqr += val * val;

                    // This tracks the sum of all the values to be classed 
                    sum += val;
                    k += 1;
                    // This is the sum of square deviations 
                    tempdev = sumsqr - (sum * sum) / (double)k;
                    // At the end of this iteration, the sd value will be the sum of squared deviations for the cuurent class
                    ssd = ilb - 1;
                    
                    // This recursive procedure finds the minimum variance by applying dynamic programming
                    if (ssd != 0)
                    {
                        for (j = 2; j < numBreaks + 1; j++)
                        {
                            // Uses >= so that, among equal variances, the split with the higher
                            // lower limit (found later in the loop) is kept.
                            if (sdam[l][j] >= (tempdev + sdam[ssd][j - 1]))
                            {
                                lclass[l][j] = ilb;
                                // The smdam array holds a matrix with the minimum variance for each class breakdown
                                sdam[l][j] = tempdev + sdam[ssd][j - 1];
                            }
                        }
                    }
                }

                // With one class, the class starts at observation 1 and its cost is the full
                // squared deviation of the first l values.
                lclass[l][1] = 1;
                sdam[l][1] = tempdev;
            }

            var breaks = new double[numBreaks];

            //Init this array, although probably not needed
            for (int index = 0; index < numBreaks; index++)
            {
                breaks[index] = 0;
            }

            // The last value is always a break
            breaks[numBreaks - 1] = sortedSamples[sortedSamples.Length - 1];

            i = valueCount;

            // The higher top range in the matrix of observations will hold the last class minimum value
            for (j = numBreaks; j > 1; j--)
            {
                // Add the lower class limit to the list of breakpoints
                if (i > 0)
                {
                    // lclass stores a 1-based lower limit. Subtracting 2 takes the sample just
                    // below the class start, which becomes the upper bound of the previous class.
                    k = lclass[i][j] - 2;
                    // A negative index falls back to the smallest sample.
                    if (sortedSamples.Length < k || k < 0)
                    {
                        breaks[j - 2] = sortedSamples[0];
                    }
                    else
                    {
                        breaks[j - 2] = sortedSamples[k];
                    }
                    i = lclass[i][j] - 1;
                }
            }

            return breaks;
        }

        /// <summary>
        /// This method sorts the values from a sampling of the input values from lowest to highest in preparation for the break calculation.
        /// If the value set is larger than a passed in maximum sample size, a subset of that size is taken and sorted.
        /// </summary>
        /// <param name="values">Value input set</param>
        /// <param name="minimum">minimum value of the raster</param>
        /// <param name="maximum">maximum value of the raster</param>
        /// <param name="maximumSize">Maximum size</param>
        /// <returns></returns>
        public static double[] GetValueSamples(double[] values, double minimum, double maximum, int maximumSize)
        {
            double[] sortedSamples;
            int valueCount = values.Length;

            // Sample size is the larger of maximumSize and 10% of the input. Example: 100000
            // values with a maximum of 5000 gives 10000 samples.
            if (valueCount > maximumSize)
            {
                // spot sample value between minimum (0.1) and maximum (1.0), 
                valueCount =  Math.Max(maximumSize, (int)(valueCount * 0.1));
                sortedSamples = new double[valueCount];
                // The last two slots are forced to the supplied minimum and maximum, so the
                // extremes are always represented after sorting.
                sortedSamples[valueCount - 1] = minimum;
                sortedSamples[valueCount - 2] = maximum;
                Random ran = new Random();
                for (int i = 0; i < valueCount - 2; i++)
                {
                    // The index i + skipVal is always less than values.Length. Values can be
                    // picked more than once, and results differ on each call because the generator
                    // is unseeded.
                    int skipVal = ran.Next(values.Length - i);
                    sortedSamples[i] = values[i + skipVal];
                }
            }
            else
            {
                // Small inputs are not copied, so the caller's array is sorted in place.
                sortedSamples = values;
            }

            // Sorting is required because the natural-breaks pass assumes ascending order.
            Array.Sort(sortedSamples);
            return sortedSamples;
        }

        private static void InitArray<T>(T[][] matrix, int dim1, int dim2, T firstValue, T otherValues) 
        {
            // Row 1 receives firstValue and rows 2 and up receive otherValues; row 0 and column 0
            // are left untouched.
            for (var i = 1; i < dim2; i++)
            {
                matrix[1][i] = firstValue;
                for (var j = 2; j < dim1; j++)
                {
                    matrix[j][i] = otherValues;
                }
            }
        }


        private static T[][] CreateJaggedArrays<T>(int dim1, int dim2, T defaultValue) 
        {
            var matrix = new T[dim1][];
            for (var i = 0; i < dim1; i++)
            {
                var array = new T[dim2];
                for (var j = 0; j < dim2; j++)
                {
                    array[j] = defaultValue;
                }
                matrix[i] = array;
            }

            return matrix;
        }

        /// <summary>
        /// Gets the dataset breaks with mean and number of ranges.
        /// </summary>
        /// <param name="dMean">mean value of the raster</param>
        /// <param name="dMin">minimum value of the raster</param>
        /// <param name="dMax">maximum value of the raster</param>
        /// <param name="nRanges">number of ranges and breaks</param>
        /// <returns>array of values of breaks</returns>
        public static double[] GetMeanBreaks(double dMean, double dMin, double dMax, int nRanges)
        {
            var lstBreaks = new List<double>();

            double dInterval = 0;
            //generate the required mean based breaks

            //calculate required interval
            double dRange = dMean - dMin;
            if (dRange > 0)
            {
                // Breaks step by (mean − min) from min, stopping before max. Example: min 0, mean
                // 10, max 35 gives 10, 20, 30. If mean <= min, the result is empty.
                dInterval = dMin;
                for (int nIndex = 0; nIndex < nRanges; nIndex++)
                {
                    dInterval += dRange;
                    if (dInterval >= dMax)
                    {//don't add breaktable field if it is greater than dDsMax
                        break;
                    }
                    else
                    {
                        lstBreaks.Add(dInterval);
                    }
                }
            }
            return lstBreaks.ToArray();
        }

        /// <summary>
        /// Gets the dataset breaks at multiples of the standard deviation below and above the mean.
        /// </summary>
        /// <param name="dGridMean">grid mean of the raster</param>
        /// <param name="dGridStdDev">grid standard deviation of the raster</param>
        /// <param name="dGridMin">minimum value of the raster</param>
        /// <param name="dGridMax">maximum value of the raster</param>
        /// <param name="nRanges">number of ranges and breaks</param>
        /// <returns></returns>
        public static double[] GetStdDevBreaksNew(double dGridMean, double dGridStdDev, double dGridMin, double dGridMax, int nRanges)
        {

            List<double> lstBreaks = new List<double>();

            for (int nStdDevIdx = nRanges; nStdDevIdx >= 1; nStdDevIdx--)
            {
                // Below-mean breaks are added from the farthest deviation inward, so the list
                // stays ascending. Values below min are skipped rather than ending the loop.
                double dMeanValue = dGridMean - (nStdDevIdx * dGridStdDev);

                if (!(dMeanValue < dGridMin))
                {
                    lstBreaks.Add(dMeanValue);
                }
            }

            // The mean is added only when it lies strictly inside (min, max).
            if (dGridMean > dGridMin && dGridMean < dGridMax)
            {
                lstBreaks.Add(dGridMean);
            }

            for (int nStdDevIdx = 1; nStdDevIdx <= nRanges; nStdDevIdx++)
            {
                double dMeanValue = dGridMean + (nStdDevIdx * dGridStdDev);

                // Because values only grow, the first one above max ends the upward pass.
                if (dMeanValue > dGridMax)
                {
                    break;
                }

                lstBreaks.Add(dMeanValue);
            }

            return lstBreaks.ToArray();
        }

        /// <summary>
        /// Gets the dataset breaks with standard deviation
        /// </summary>
        /// <param name="dGridMean">grid mean of the raster</param>
        /// <param name="dGridStdDev">grid standard deviation of the raster</param>
        /// <param name="dGridMin">minimum value of the raster</param>
        /// <param name="dGridMax">maximum value of the raster</param>
        /// <param name="nRanges">number of ranges and breaks</param>
        /// <returns>array of values of breaks</returns>
        public static double[] GetStdDevBreaks(double dGridMean, double dGridStdDev, double dGridMin, double dGridMax, int nRanges)
        {
            var lstBreaks = new List<double>();


            int nPStdDevCount = 0;
            int nNStdDevCount = 0;
            int nTS = 0;
            double dPMinRange = dGridMean, dNMaxRange = dGridMean;
            // Each side gets half the ranges, using integer division. Example: 5 ranges gives 2
            // deviations below and 2 above.
            int nStdDevCount = nRanges / 2;

            for (int nMulIdx = 1; nMulIdx <= nStdDevCount; nMulIdx++)
            {
                double dMeanValue = dGridMean - (nMulIdx * dGridStdDev);

                if (dMeanValue >= dGridMin)
                {
                    nNStdDevCount++;
                    // Ends as the lowest mean − k·sd that is still >= min. If none qualify, it
                    // stays at the mean.
                    dNMaxRange = dMeanValue;
                }


                dMeanValue = dGridMean + (nMulIdx * dGridStdDev);
                if (dMeanValue <= dGridMax)
                {
                    nPStdDevCount++;
                    dPMinRange = dMeanValue;
                }
            }

            nTS = nNStdDevCount + nPStdDevCount;

          
            if (dNMaxRange > dGridMin)
            {
                lstBreaks.Add(dNMaxRange);
            }

            // add std dev breaks
            for (int nMulIdx = 0; nMulIdx < nTS; nMulIdx++)
            {
                // Breaks step up by sd from the lowest in-range value, one per counted deviation
                // on either side. Example: mean 50, sd 10, range 20..90, 4 ranges gives 30, 40,
                // 50, 60, 70, then the max 90.
                double dMeanValue = dNMaxRange + ((nMulIdx + 1) * dGridStdDev);
                lstBreaks.Add(dMeanValue);
            }


            //add the max break
            if (dPMinRange < dGridMax)
            {
                lstBreaks.Add(dGridMax);
            }


            return lstBreaks.ToArray();
        }

        /// <summary>
        /// Interpolates color for the given dataset.
        /// </summary>
        public static System.Drawing.Color[] InterpolateColor(double dGridMin, double dGridMax, int nRanges, List<ViewModels.BreakTableDisplayFields> breakTableFields)
        {
            // Entries not covered by any range stay as default Color (all channels 0), as does the
            // whole table when nRanges <= 0 or max <= min.
            Color[] interpoBreaks = new Color[256];
           
            double dGrid = dGridMax - dGridMin;
            double dInterpolationRange = dGrid / 1000000;
            // The tolerance is range/1e6, capped at 1e-6, and is used only to accept a lower end
            // that sits just under min.
            dInterpolationRange = Math.Min(dInterpolationRange, 0.000001);

            // add breaks only if nRanges > 0
            if ((nRanges > 0) && (dGrid > 0))
            {
                Color noDataColor = Color.FromArgb(0,0,0,0);

                bool bDoInterpolate = true;
                double dLowerEnd = dGridMin;
                for (int idx = 0; idx < nRanges; idx++)
                {
                    ViewModels.BreakTableDisplayFields tableField0 = breakTableFields[idx];
                    // Each field's IntervalValue is the upper end of its range. Fields must be
                    // ascending, and the list must hold at least nRanges entries.
                    double dUpperEnd = tableField0.IntervalValue;
                    
                    bool bUpperHasNoData = false;
                    
                    //this is the color from 0

                    Color colUpper = Color.FromArgb(255, tableField0.ColorValue.R, tableField0.ColorValue.G, tableField0.ColorValue.B);
                    // The first range blends from its own colour; each later range blends from the
                    // previous break's colour. Alpha is forced to 255 in both cases.
                    ViewModels.BreakTableDisplayFields prevtableField = (idx == 0) ? tableField0 : breakTableFields[idx - 1];
                    // this is the color from gridmin - fromcolor0
                    bool bLowerHasNoData = false;

                    Color colLower = Color.FromArgb(255, prevtableField.ColorValue.R, prevtableField.ColorValue.G, prevtableField.ColorValue.B);
                    
                    // handle for equal consequence
                    // do not interpolate when lowerend and upperend has less  range (system area  0.000001 range)
                    if (!((dGridMin <= dLowerEnd || Math.Abs(dLowerEnd - dGridMin) < dInterpolationRange) && dLowerEnd < dGridMax && dLowerEnd < dUpperEnd))
                    {  
                      // Ranges that are empty, lie below min, or start at or above max are
                      // skipped, but the lower end still advances.
                      dLowerEnd = dUpperEnd;
                      continue;
                    }
                    

                    double dColorUpperEnd = dUpperEnd;
                    if (dColorUpperEnd > dGridMax)//gridmax is world max, could be anything (but needs to be bigger than dataset max)
                    {
                        dColorUpperEnd = dGridMax;
                    }

                    //"floating point datasets, negative heights begin to count as positive heights, both in
                    //the drawing code and in the breaks code.  The next two lines were added to address the
                    //breaks code that needs to round to an integer for table values
                    int nLowerTableIndex = (int)Math.Floor((256 * (dLowerEnd - dGridMin)) / dGrid);
                    if (nLowerTableIndex < 0)
                    {
                        nLowerTableIndex = 0;
                    }
                    if (nLowerTableIndex >= 256)
                    {
                        nLowerTableIndex = 255;
                    }

                    int nUpperTableIndex = (int)Math.Floor((256 * (dColorUpperEnd - dGridMin)) / dGrid);
                    if (nUpperTableIndex < 0)
                    {
                        nUpperTableIndex = 0;
                    }
                    if (nUpperTableIndex >= 256)
                    {
                        nUpperTableIndex = 255;
                    }

                    if (!bDoInterpolate)
                    {
                        Color colItr = (bUpperHasNoData) ? noDataColor : colUpper;
                        for (int i = nLowerTableIndex; i <= nUpperTableIndex; i++)
                        {
                            interpoBreaks[i] = colItr;
                        }
                    }
                    else if (!(bLowerHasNoData || bUpperHasNoData))
                    {
                        // Adjacent ranges share their boundary slot, so a later range overwrites
                        // the earlier range's top entry.
                        double dur = nUpperTableIndex - nLowerTableIndex;

                        for (int nIndex = nLowerTableIndex; nIndex <= nUpperTableIndex; nIndex++)
                        {
                            double dlalpha = 0;
                            if (dur > 0)
                            {
                                // Example: slots 10..20 give alpha 0.5 at slot 15, which is a
                                // midpoint colour. A single-slot range uses the lower colour only.
                                dlalpha = (nIndex - nLowerTableIndex) / dur;
                            }
                            double dinvalpha = 1 - dlalpha;
                            int R = (int)Math.Floor(dinvalpha * colLower.R + dlalpha * colUpper.R);
                            int G = (int)Math.Floor(dinvalpha * colLower.G + dlalpha * colUpper.G);
                            int B = (int)Math.Floor(dinvalpha * colLower.B + dlalpha * colUpper.B);

                            interpoBreaks[nIndex] = Color.FromArgb(R, G, B);
                        }
                    }
                    else if (!bUpperHasNoData)
                    {
                        for (int i = nLowerTableIndex; i <= nUpperTableIndex; i++)
                        {
                            interpoBreaks[i] = colUpper;
                        }
                    }
                    else
                    {
                        for (int i = nLowerTableIndex; i <= nUpperTableIndex; i++)
                        {
                            interpoBreaks[i] = noDataColor;
                        }
                    }

                    dLowerEnd = dUpperEnd;

                    if (dLowerEnd >= dGridMax)//gridmax is world max, could be anything (but needs to be bigger than dataset
                    {
                        break;
                    }
                }
            }

            return interpoBreaks;
        }
        
        public static double[] GetPercentageBreaks(int nRanges)
        {
            List<double> lstBreaks = new List<double>();
            // Returns nRanges + 1 values from 0 to 100 inclusive. Example: 4 ranges gives 0, 25,
            // 50, 75, 100. With 0 ranges the step is infinite and the single value is NaN.
            double dPercentage = 100.00 / nRanges;
            for (int nMulIdx = 0; nMulIdx <= nRanges; nMulIdx++)
            {
                double dMeanValue = nMulIdx * dPercentage;
                lstBreaks.Add(dMeanValue);
            }
            return lstBreaks.ToArray();
        }
    }

}
