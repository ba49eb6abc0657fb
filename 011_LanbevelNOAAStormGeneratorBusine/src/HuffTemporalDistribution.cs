/*
 * Holds Huff distribution choices and a fixed table of Huff curves. HuffTemporalDistribution
 * carries a catchment area label and a two-level data array as public fields, while
 * HuffTemporalDistributionTable exposes one static read-only table of 3 groups, each with 4 rows
 * of 19 values. The count of 3 groups equals the number of entries in LookupData._CatchmentAreas,
 * and the 4 rows equal the number of entries in LookupData._quartiles.
 */
using System;

namespace Lanbevel.NOAAStormGenerator.Business
{
    [Serializable]
    public class HuffTemporalDistribution : ITemporalDistribution
    {
        #region Constructor


        #endregion

        #region Internal Variables
        public string _catchmentArea;
        /// <summary>
        /// Two levels deep, one level less than HuffTemporalDistributionTable._data, so it can hold
        /// one group of that table.
        /// </summary>
        public double[][] _data;
        #endregion
    }

    public static class HuffTemporalDistributionTable
    {        
        /// <summary>
        /// Indexed as [group][row][point]; within each row the values never fall, starting between
        /// 2 and 16 and ending between 92 and 99, and none reaches 100. Readonly guards only the
        /// outer reference, so the inner arrays can still be written, and any change is seen by
        /// every user of the table.
        /// </summary>
        public static readonly double[][][] _data = new double[3][][]
{
 new double[][]
 {
            new double[19]
            {
                16.0, 33.0, 43.0, 52.0, 60.0, 66.0, 71.0, 75.0, 79.0, 82.0,
                84.0, 86.0, 88.0, 90.0, 92.0, 94.0, 96.0, 97.0, 98.0
            },
            new double[19]
            {
                3.0, 8.0, 12.0, 16.0, 22.0, 29.0, 39.0, 51.0, 62.0, 70.0,
                76.0, 81.0, 85.0, 88.0, 91.0, 93.0, 95.0, 97.0, 98.0
            },
            new double[19]
            {
                3.0, 6.0, 9.0, 12.0, 15.0, 19.0, 23.0, 27.0, 32.0, 38.0,
                45.0, 57.0, 70.0, 79.0, 85.0, 89.0, 92.0, 95.0, 97.0
            },
            new double[19]
            {
                2.0, 5.0, 8.0, 10.0, 13.0, 16.0, 19.0, 22.0, 25.0, 28.0,
                32.0, 35.0, 39.0, 45.0, 51.0, 59.0, 72.0, 84.0, 92.0
            }
 },
 new double[][]
 {
            new double[19]
            {
                12.0, 25.0, 38.0, 51.0, 62.0, 69.0, 74.0, 78.0, 81.0, 84.0,
                86.0, 88.0, 90.0, 92.0, 94.0, 95.0, 96.0, 97.0, 98.0
            },
            new double[19]
            {
                3.0, 6.0, 10.0, 14.0, 21.0, 30.0, 40.0, 52.0, 63.0, 72.0,
                78.0, 83.0, 87.0, 90.0, 92.0, 94.0, 96.0, 97.0, 98.0
            },
            new double[19]
            {
                2.0, 5.0, 8.0, 12.0, 14.0, 17.0, 20.0, 23.0, 27.0, 33.0,
                42.0, 55.0, 69.0, 79.0, 86.0, 91.0, 94.0, 96.0, 98.0
            },
            new double[19]
            {
                2.0, 4.0, 7.0, 9.0, 11.0, 13.0, 15.0, 18.0, 21.0, 24.0,
                27.0, 30.0, 34.0, 40.0, 47.0, 57.0, 74.0, 88.0, 95.0
            }
 },
 new double[][]
 {
            new double[19]
            {
                8.0, 17.0, 34.0, 50.0, 63.0, 71.0, 76.0, 80.0, 83.0, 86.0,
                88.0, 90.0, 92.0, 93.0, 95.0, 96.0, 97.0, 98.0, 99.0
            },
            new double[19]
            {
                2.0, 4.0, 8.0, 12.0, 21.0, 31.0, 42.0, 53.0, 64.0, 73.0,
                80.0, 86.0, 89.0, 92.0, 94.0, 96.0, 97.0, 98.0, 99.0
            },
            new double[19]
            {
                2.0, 4.0, 7.0, 10.0, 12.0, 14.0, 16.0, 19.0, 22.0, 29.0,
                39.0, 54.0, 68.0, 79.0, 87.0, 92.0, 95.0, 97.0, 99.0
            },
            new double[19]
            {
                2.0, 3.0, 5.0, 7.0, 9.0, 10.0, 12.0, 14.0, 16.0, 19.0,
                21.0, 25.0, 29.0, 35.0, 43.0, 54.0, 75.0, 92.0, 97.0
            }
 }
};
    }
}
