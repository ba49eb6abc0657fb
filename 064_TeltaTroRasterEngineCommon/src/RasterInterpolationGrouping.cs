/*
 * Collects grouping settings for interpolation: a column index, data type, date-time format and
 * type, and lists of single values and min/max range pairs held as Variant. The three lists share
 * one sync root with GetMarshalData, so adds and the marshal copy exclude each other.
 * GetMarshalData copies each list into a fixed 256-slot native array with a byte count.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.Interop.Data;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationGrouping
    {
        public bool Apply { get; set; }
        public uint ColumnIndex { get; set; }
        public RasterBandDataType DataType { get; set; }

        /// <summary>
        /// Each collection is built over _lockable as its sync root; SynchronizedCollection locks
        /// that root on Add and on indexer reads, and it is the same object GetMarshalData locks.
        /// </summary>
        SynchronizedCollection<Variant> _values;
        SynchronizedCollection<Variant> _minimumValues;
        SynchronizedCollection<Variant> _maximumValues;

        /// <summary>
        /// Assignment copies the given items into a new synchronized collection over _lockable, so
        /// the caller's list is not kept and later edits to it are not seen.
        /// </summary>
        public IList<Variant> values { get => _values; set => _values = new SynchronizedCollection<Variant>(_lockable, value); }
        public IList<Variant> minimumValues { get => _minimumValues; set => _minimumValues = new SynchronizedCollection<Variant>(_lockable, value); }
        public IList<Variant> maximumValues { get => _maximumValues; set => _maximumValues = new SynchronizedCollection<Variant>(_lockable, value); }
        public string DateTimeFormat { get; set; }
        public RasterDateTimeGroupType DateTimeType { get; set; }
        /// <summary>
        /// Declared after the collection fields, but field initializers run before the constructor
        /// body, so it is already set when the constructor builds the collections.
        /// </summary>
        private readonly object _lockable = new object();
        public RasterInterpolationGrouping()
        {
            Apply = false;
            ColumnIndex = 0;
            DataType = RasterBandDataType.UndefinedData;
            _values = new SynchronizedCollection<Variant>(_lockable);
            _minimumValues = new SynchronizedCollection<Variant>(_lockable);
            _maximumValues = new SynchronizedCollection<Variant>(_lockable);
            DateTimeFormat = "";
            DateTimeType = RasterDateTimeGroupType.UniqueValue;
        }

        /// <summary>
        /// Appends to the single-value list; a duplicate value is added again, since nothing checks
        /// for it.
        /// </summary>
        public void AddValue(Variant value)
        {
            _values.Add(value);
        }
        /// <summary>
        /// The minimum and maximum lists are paired by index; AddRange keeps their counts equal,
        /// while assigning minimumValues or maximumValues directly can leave them of different
        /// lengths.
        /// </summary>
        public void AddRange(Variant minimum, Variant maximum)
        {
            _minimumValues.Add(minimum);
            _maximumValues.Add(maximum);
        }

        /// <summary>
        /// Each typed overload wraps its argument in a new Variant, picking the Variant constructor
        /// for that type.
        /// </summary>
        public void AddValue(double value)
        {
            _values.Add(new Variant(value));
        }
        public void AddRange(double minimum, double maximum)
        {
            _minimumValues.Add(new Variant(minimum));
            _maximumValues.Add(new Variant(maximum));
        }

        public void AddValue(float value)
        {
            _values.Add(new Variant(value));
        }
        public void AddRange(float minimum, float maximum)
        {
            _minimumValues.Add(new Variant(minimum));
            _maximumValues.Add(new Variant(maximum));
        }
        public void AddValue(string value)
        {
            _values.Add(new Variant(value));
        }
        public void AddRange(string minimum, string maximum)
        {
            _minimumValues.Add(new Variant(minimum));
            _maximumValues.Add(new Variant(maximum));
        }
        public void AddValue(int value)
        {
            _values.Add(new Variant(value));
        }
        public void AddRange(int minimum, int maximum)
        {
            _minimumValues.Add(new Variant(minimum));
            _maximumValues.Add(new Variant(maximum));
        }
        public void AddValue(long value)
        {
            _values.Add(new Variant(value));
        }
        public void AddRange(long minimum, long maximum)
        {
            _minimumValues.Add(new Variant(minimum));
            _maximumValues.Add(new Variant(maximum));
        }
        /// <summary>
        /// Holds _lockable for the whole copy, so no AddValue or AddRange call can change a list
        /// between its count check and its loop. The lock is re-entrant, so the collections' own
        /// locking on each indexer read does not block.
        /// </summary>
        internal RasterInterpolationGroupingInternal GetMarshalData()
        {
            lock (_lockable)
            {

                RasterInterpolationGroupingInternal clip = new RasterInterpolationGroupingInternal()
                {
                    bApply = Apply,
                    nColumnIndex = ColumnIndex,
                    nDataType = DataType,
                    sDateTimeFormat = DateTimeFormat,
                    nDateTimeType = DateTimeType
                };


                //Always 256 array size regardless of interpolate
                // Copy Values
                clip.vValue = new VariantArrayInternal();
                // Slots beyond nSize are left null; only the first nSize entries carry data.
                clip.vValue.vVariant = new VariantInternal[256];
                // The count is narrowed to a byte, so more than 255 items are refused.
                if (values.Count > byte.MaxValue)
                    throw new System.InvalidOperationException("Too many grouping values.");
                // Example: three values give nSize 3 and fill slots 0 to 2, while 256 values throw
                // before any slot is filled.
                clip.vValue.nSize = (byte)values.Count;
                for (int i = 0; i < values.Count; i++)
                {
                    VariantInternal r = values[i].GetMarshalData();
                    clip.vValue.vVariant[i] = r;
                }

                // Copy Minimums
                clip.vRangeMin = new VariantArrayInternal();
                clip.vRangeMin.vVariant = new VariantInternal[256];
                // Minimums and maximums are checked separately, so either list on its own
                // exceeding 255 items raises the exception.
                if (minimumValues.Count > byte.MaxValue)
                    throw new System.InvalidOperationException("Too many grouping ranges.");
                clip.vRangeMin.nSize = (byte)minimumValues.Count;
                for (int i = 0; i < minimumValues.Count; i++)
                {
                    VariantInternal r = minimumValues[i].GetMarshalData();
                    clip.vRangeMin.vVariant[i] = r;
                }
                // Copy Maximums
                clip.vRangeMax = new VariantArrayInternal();
                clip.vRangeMax.vVariant = new VariantInternal[256];
                if (maximumValues.Count > byte.MaxValue)
                    throw new System.InvalidOperationException("Too many grouping ranges.");
                clip.vRangeMax.nSize = (byte)maximumValues.Count;
                for (int i = 0; i < maximumValues.Count; i++)
                {
                    VariantInternal r = maximumValues[i].GetMarshalData();
                    clip.vRangeMax.vVariant[i] = r;
                }

                return clip;
            }
        }
    }
}
