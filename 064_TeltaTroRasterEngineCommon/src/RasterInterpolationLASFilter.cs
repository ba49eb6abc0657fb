using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// How the class numbers of a LAS filter select points.
    /// </summary>
    public enum LASFilterRule
    {
        NotInUse = 0,
        Include = 1,
        Exclude = 2,
        TopSurface = 3
    }

    /// <summary>
    /// Which returns of each pulse a LAS filter keeps.
    /// </summary>
    public enum LASFilterReturnRule
    {
        FirstOnly = 0,
        LastOnly = 1
    }

    /// <summary>
    /// How a LAS filter uses point intensity.
    /// </summary>
    public enum LASFilterIntensityRule
    {
        NotInUse = 0
    }

    /// <summary>
    /// A value band of a LAS filter; a filter made without bounds is not applied.
    /// </summary>
    public class BandPassFilter
    {
        public bool Apply { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }

        public BandPassFilter()
        {
            Apply = false;
        }

        public BandPassFilter(double minimum, double maximum)
        {
            Apply = true;
            Minimum = minimum;
            Maximum = maximum;
        }

        internal LASFilter_BandpassInternal GetMarshalData()
        {
            return new LASFilter_BandpassInternal { bApply = Apply, dMinimum = Minimum, dMaximum = Maximum };
        }
    }

    /// <summary>
    /// The return part of a LAS filter.
    /// </summary>
    public class RasterInterpolationLASReturnFilter
    {
        public LASFilterReturnRule eReturnRule;
        public byte[] vnReturnNumbers;
        public byte returnCount;
        public byte returnSetCount;

        public RasterInterpolationLASReturnFilter(LASFilterReturnRule returnRule)
        {
            eReturnRule = returnRule;
        }
    }

    /// <summary>
    /// Point filter applied to LAS input files of an interpolation.
    /// </summary>
    public class RasterInterpolationLASFilter
    {
        private const int MaxClassNumbers = 32;
        private const int MaxReturnNumbers = 16;

        public LASFilterRule rule;
        public RasterInterpolationLASReturnFilter returnFilter;
        public LASFilterIntensityRule intensityRule;
        public byte[] classNumbers;
        public BandPassFilter elevationBandpass;
        public BandPassFilter intensityBandpass;
        public BandPassFilter scanAngleBandpass;
        public bool withheld;
        public bool synthetic;
        public bool keyPoint;
        public bool overlap;

        internal RasterInterpolationLASFilterInternal GetMarshalData()
        {
            var data = new RasterInterpolationLASFilterInternal
            {
                eRule = (uint)rule,
                eIntensityRule = (uint)intensityRule,
                vnClassNumbers = new byte[MaxClassNumbers],
                vnReturnNumbers = new byte[MaxReturnNumbers],
                cZBandpass = (elevationBandpass ?? new BandPassFilter()).GetMarshalData(),
                cIntensityBandpass = (intensityBandpass ?? new BandPassFilter()).GetMarshalData(),
                cScanAngleBandpass = (scanAngleBandpass ?? new BandPassFilter()).GetMarshalData(),
                withheld = withheld,
                synthetic = synthetic,
                keyPoint = keyPoint,
                overlap = overlap
            };
            if (classNumbers != null)
            {
                data.nClassNumberCount = (byte)System.Math.Min(classNumbers.Length, MaxClassNumbers);
                System.Array.Copy(classNumbers, data.vnClassNumbers, data.nClassNumberCount);
            }
            if (returnFilter != null)
            {
                data.eReturnRule = (uint)returnFilter.eReturnRule;
                data.returnCount = returnFilter.returnCount;
                data.returnSetCount = returnFilter.returnSetCount;
                if (returnFilter.vnReturnNumbers != null)
                {
                    data.returnNumberCount = (byte)System.Math.Min(returnFilter.vnReturnNumbers.Length, MaxReturnNumbers);
                    System.Array.Copy(returnFilter.vnReturnNumbers, data.vnReturnNumbers, data.returnNumberCount);
                }
            }
            return data;
        }
    }
}
