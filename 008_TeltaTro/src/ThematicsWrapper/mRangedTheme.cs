namespace TeltaTro.ThematicsWrapper
{
    internal class mRangedTheme : mModifierTheme
    {
        /// <summary>
        /// Ranges can be spread by color, by size, or not at all.
        /// </summary>
        public enum eSpreadByAttribute
        {
            None = 0, Color, Size
        }
        public enum eColorSpreadMethod
        {
            rgb = 0, Hsv, individual
        }
        public enum eSizeSpreadMethod
        {
            log = 0, Sqrt, constant
        }
        /// <summary>
        /// How the value range is split into ranges; custom ranges is zero.
        /// </summary>
        public enum eDistributionMethod
        {
            miCustomRanges = 0, miEqualCountPerRange, miEqualRangeSize,
            miNaturalBreak, miStandardDeviation, miBiQuantile
        }

        private protected unsafe RangedTheme* m_pTheme;

        private unsafe mRangedTheme(RangedTheme* pTheme)
        {
        }

        private mRangedTheme(mRangedTheme source)
        {
        }

        private mRangedTheme()
        {
        }

        /// <summary>
        /// The only constructor that calls the base; the others leave m_pTheme unset.
        /// </summary>
        private protected mRangedTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
            : base(pmApp, pmTable)
        {
        }

        internal unsafe RangedTheme* GetRangedTheme()
        {
            return m_pTheme;
        }
    }

    internal partial class mRangedLabelTheme : mRangedTheme
    {
    }
}
