namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Value = 1 means no effect, as the value increases past 1 sharpening becomes more aggressive.
    /// </summary>
    public class GaussianSharpeningLevel
    {
        private double _value;
        public double MinLimit { get; set; }
        public double MaxLimit { get; set; }
        public double Value
        {
            // Values outside MinLimit to MaxLimit read as 1.0, which means no sharpening. The
            // stored value is kept, so widening the limits later can make it valid again.
            get => _value >= MinLimit && _value <= MaxLimit ? _value : 1.0;
            set => _value = value;
        }

        /// <summary>
        /// Default range is 1 to 20 with no sharpening.
        /// </summary>
        public GaussianSharpeningLevel()
        {
            MinLimit = 1.0;
            MaxLimit = 20.0;
            _value = 1.0;

        }
    }

}
