/*
 * Collects per-band data conditioning settings (single values, value ranges, a background
 * conversion, and minimum and maximum capping) and converts them into internal marshal structures.
 * RasterDataConditioning creates one instance of each component in its constructor and exposes it
 * through a get-only property. Callers therefore change a component through the Add and Set
 * methods or through its own members, but cannot replace it. GetMarshalData walks the same
 * components and asks each one for its own marshal form.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterDataConditioning
    {
        /// <summary>
        /// BandIndex is the only settable property here. It starts at 0 and is copied as is into
        /// nBandIndex.
        /// </summary>
        public uint BandIndex { get; set; }
        public RasterDataConditioningValues Values { get; }
        public RasterDataConditioningRanges Ranges { get; }
        public RasterDataConditioningBackground Background { get; }
        public RasterDataConditioningCap CapMinimum { get; }
        public RasterDataConditioningCap CapMaximum { get; }

        public RasterDataConditioning()
        {
            BandIndex = 0;
            Values = new RasterDataConditioningValues();
            Ranges = new RasterDataConditioningRanges();
            Background = new RasterDataConditioningBackground();
            CapMinimum = new RasterDataConditioningCap();
            CapMaximum = new RasterDataConditioningCap();
        }

        /// <param name="value"></param>
        public void AddValue(double value)
        {
            // This only forwards to the Values component. The value is not checked at this level.
            Values.AddValue(value);
        }

        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        public void AddRange(double minimum, double maximum)
        {
            // The pair is passed through unchecked, so a minimum greater than the maximum reaches
            // Ranges as given.
            Ranges.AddRange(minimum, maximum);
        }

        /// <param name="apply"></param>
        /// <param name="value"></param>
        public void SetBackground(Boolean apply, double value)
        {
            Background.Set(apply, value);
        }

        /// <param name="apply"></param>
        /// <param name="value"></param>
        public void SetMinimumCapping(Boolean apply, double value)
        {
            // Minimum and maximum capping are separate RasterDataConditioningCap instances, so
            // enabling one leaves the other's Apply flag and value untouched.
            CapMinimum.Set(apply, value);
        }
        /// <param name="apply"></param>
        /// <param name="value"></param>
        public void SetMaximumCapping(Boolean apply, double value)
        {
            CapMaximum.Set(apply, value);
        }

        internal RasterDataConditioningInternal GetMarshalData()
        {
            // The component structures are built from the current state each time this is called,
            // so later Add or Set calls appear only in data marshalled after them.
            RasterDataConditioningInternal conditioningData = new RasterDataConditioningInternal();
            conditioningData.nBandIndex = BandIndex;
            conditioningData.cValues = Values.GetMarshalData();
            conditioningData.cRanges = Ranges.GetMarshalData();
            conditioningData.cBackground = Background.GetMarshalData();
            conditioningData.cCapMinimum = CapMinimum.GetMarshalData();
            conditioningData.cCapMaximum = CapMaximum.GetMarshalData();

            return conditioningData;
        }
    }
    /// <summary>
    /// An Apply flag and a value pair. The defaults are false and 0, and Value is carried along
    /// even while Apply is false.
    /// </summary>
    public class RasterDataConditioningBackground
    {
        public Boolean Apply { get; set; }
        public double Value { get; set; }

        public RasterDataConditioningBackground()
        {
            Apply = false;
            Value = 0;
        }

        /// <param name="apply"></param>
        /// <param name="value"></param>
        public void Set(Boolean apply, double value)
        {
            Apply = apply;
            Value = value;
        }

        internal RasterDataConditioningBackgroundInternal GetMarshalData()
        {
            RasterDataConditioningBackgroundInternal conditioningData = new RasterDataConditioningBackgroundInternal();
            // Apply and Value go out as the bConvert2Bkgd flag and the dConvert2Bkgd value.
            conditioningData.bConvert2Bkgd = Apply;
            conditioningData.dConvert2Bkgd = Value;

            return conditioningData;
        }
    }
    /// <summary>
    /// Same shape as the background type, but it marshals to bApply and dValue.
    /// </summary>
    public class RasterDataConditioningCap
    {
        public Boolean Apply { get; set; }
        public double Value { get; set; }

        public RasterDataConditioningCap()
        {
            Apply = false;
            Value = 0;
        }
        /// <param name="apply"></param>
        /// <param name="value"></param>
        public void Set(Boolean apply, double value)
        {
            // Set always overwrites both fields, so switching capping off with Set(false, x) also
            // replaces the stored value with x.
            Apply = apply;
            Value = value;
        }

        internal RasterDataConditioningCapInternal GetMarshalData()
        {
            RasterDataConditioningCapInternal conditioningData = new RasterDataConditioningCapInternal();
            conditioningData.bApply = Apply;
            conditioningData.dValue = Value;

            return conditioningData;
        }
    }
}
