/*
 * Turns a table of cumulative precipitation values into an alternating block hyetograph. AltBlocks
 * takes one column of the table through Transpose, builds the time grid with Arange and fills grid
 * points missing from LookupData._dStandardDurations using Distance and Lerp. It then differences
 * the values into per-step increments, places them around a peak position and scales them to
 * hourly rates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanbevel.NOAAStormGenerator.Business
{
    public static class StormUtil
    {
        /// <summary>
        /// Needs a non-empty rectangular matrix, since the width is taken from row 0; row i, column
        /// j becomes row j, column i.
        /// </summary>
        private static double[][] Transpose(double[][] matrix)
        {
            // Create new array with inverted dimensions as original array.
            // Inverting dimensions result in transposed copy.
            var transposed = GenerateArray(matrix[0].Length, matrix.Length, 0.0);

            // For each value in original array, 
            // copy value to transposed index.
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[0].Length; j++)
                {
                    transposed[j][i] = matrix[i][j];
                }
            }

            return transposed;
        }

        private static T[][] GenerateArray<T>(int row, int Col, T value)
        {
            // Create a jagged array.
            T[][] m = new T[row][];

            for (int i = 0; i < row; i++)
            {
                // Create inner array.
                m[i] = new T[Col];
                for (int j = 0; j < Col; j++)
                {
                    // Store value.
                    m[i][j] = value;
                }
            }

            return m;
        }

        /// <summary>
        /// Includes start and excludes stop; step must be positive for the loop to end when start
        /// is below stop. Arange(5, 65, 5) gives 5 to 60, twelve values.
        /// </summary>
        public static List<double> Arange(double start, double stop, double step)
        {
            List<double> list = new List<double>();
            for (double i = start; i < stop; i += step)
            {
                list.Add(i);
            }

            return list;
        }

        /// <summary>
        /// Distance(20, 30, 5) is 2 steps.
        /// </summary>
        public static double Distance(double from, double to, double step)
        {
            return (to - from) / step;
        }

        public static double Lerp(double from, double to, double d)
        {
            return (to - from) * d + from;
        }
        /// <summary>
        /// timeToPeak is a fraction of the step count, and RP picks a column of data whose row k is
        /// read as the value for _dStandardDurations[k].
        /// </summary>
        public static List<double> AltBlocks(double[][] data, double dur, double dt, int RP, double timeToPeak)

        {
            int volume = 0;
            bool rev914 = false;
            if (volume != 0) { dur = 60; }
            List<double> durations = Arange(dt, dur + dt, dt);
            List<double> precip;
            if (volume != 0)
            {
                List<double> standardPrecip;
                if (rev914)
                {
                    standardPrecip = new List<double>();
                    for (int i = 0; i < durations.Count; i++)
                    {
                        standardPrecip.Add(26.855 * Math.Pow(durations[i], -0.504));
                    }
                }
                else
                {
                    standardPrecip = new List<double> { 11.652, 8.526, 6.932, 4.944, 3.318, 2.082, 1.562, 0.904, 0.485, 0.258 };
                }


                precip = new List<double>();
                for (int i = 0; i < standardPrecip.Count; i++)
                {
                    if (rev914)
                    {
                        precip.Add((standardPrecip[i] / 60.0) * durations[i]);
                    }
                    else
                    {
                        precip.Add((standardPrecip[i] / 60.0) * LookupData._dStandardDurations[i]);
                    }
                }

            }
            else
            {
                precip = Transpose(data)[RP].ToList();
            }

            List<double> intPrecip = new List<double>();
            if (precip.Count != durations.Count)
            {
                int index = 0;
                for (int i = 0; i < durations.Count; i++)
                {
                    try
                    {
                        List<double> standardDurations = LookupData._dStandardDurations.ToList<double>();
                        // A grid point missing from the standard list makes First throw, and the
                        // catch interpolates toward the next standard entry: with dt 5, point 20
                        // gets Lerp(v15, v30, 1/3) and 25 gets Lerp(that, v30, 1/2), a straight
                        // line from 15 to 30.
                        double standardDuration = standardDurations.Where(x => x == durations[i]).First();
                        index = standardDurations.IndexOf(standardDuration);
                        intPrecip.Add(precip[index]);
                    }
                    catch (Exception)
                    {
                        if (i == 0)
                        {
                            intPrecip.Add(precip[index]);
                        }
                        else
                        {
                            var fraction = (1 / Distance(durations[i - 1], LookupData._dStandardDurations[index + 1], dt));
                            intPrecip.Add(Lerp(intPrecip[i - 1], precip[index + 1], fraction));
                        }

                    }

                }

            }
            else
            {
                // With equal counts, the column is used position by position.
                intPrecip = precip;
            }

            List<double> altIncrements = new List<double> { intPrecip[0] };
            for (int i = 0; i < durations.Count - 1; i++)
            {
                altIncrements.Add(intPrecip[i + 1] - intPrecip[i]);
            }

            // Math.Round rounds halves to even. With 0.5 and 12 steps the peak is 6, and the loop
            // lists the one-based positions 6, 7, 5, 8, 4, 9, 3, 10, 2, 11, 1, 12; any peak from 1
            // to the step count lists each position once.
            int peakIndex = (int)Math.Round(timeToPeak * durations.Count, 0);
            List<int> pickNextIndex = new List<int> { peakIndex };
            for (int i = 1; i < durations.Count; i++)
            {
                if ((peakIndex + i) <= durations.Count)
                {
                    pickNextIndex.Add(peakIndex + i);
                }
                if ((peakIndex - i) > 0)
                {
                    pickNextIndex.Add(peakIndex - i);
                }
            }

            List<double> altIncrements2 = new List<double>(altIncrements);
            for (int i = 0; i < pickNextIndex.Count; i++)
            {

                // The i-th increment goes to the i-th listed position, so the first sits at the
                // peak and later ones alternate outward; the -1 turns a one-based position into an
                // index.
                altIncrements2[pickNextIndex[i] - 1] = altIncrements[i];

            }

            // Equals dt when the steps cover dur; x * 60 / dt turns a per-step amount into a
            // per-hour rate, times 12 for 5-minute steps.
            double timeStepInMins = dur / altIncrements2.Count;
            List<double> precipForOutput = altIncrements2.Select(x => x * 60 / timeStepInMins).ToList();

            return precipForOutput;
        }

    }
}
