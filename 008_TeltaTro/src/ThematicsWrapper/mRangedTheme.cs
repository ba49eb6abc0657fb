namespace TeltaTro.ThematicsWrapper
{
    internal partial class mRangedTheme : mModifierTheme
    {
#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:42
        /// <summary>
        /// Ranges can be spread by color, by size, or not at all.
        /// </summary>
        public enum eSpreadByAttribute
        {
            None = 0, Color, Size
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:50
        public enum eColorSpreadMethod
        {
            rgb = 0, Hsv, individual
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:58
        public enum eSizeSpreadMethod
        {
            log = 0, Sqrt, constant
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:31
        /// <summary>
        /// How the value range is split into ranges; custom ranges is zero.
        /// </summary>
        public enum eDistributionMethod
        {
            miCustomRanges = 0, miEqualCountPerRange, miEqualRangeSize,
            miNaturalBreak, miStandardDeviation, miBiQuantile
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:16
        private protected unsafe RangedTheme* m_pTheme;
#endif

        private unsafe mRangedTheme(RangedTheme* pTheme)
        {
        }

        private mRangedTheme(mRangedTheme source)
        {
        }

        private mRangedTheme()
        {
        }

#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:17
        /// <summary>
        /// The only constructor that calls the base; the others leave m_pTheme unset.
        /// </summary>
        private protected mRangedTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
            : base(pmApp, pmTable)
        {
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mRangedTheme.cs:25
        internal unsafe RangedTheme* GetRangedTheme()
        {
            return m_pTheme;
        }
#endif
    }

#if DUPLICATE_COPY // piece that adds nothing to the class built from 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mRangedLabelTheme.cs
    internal partial class mRangedLabelTheme : mRangedTheme
    {
    }
#endif
}
