using TeltaTro.ThematicsWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Common;
using TeltaTro.AllTypeWrapper;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mObjectThemeVLayer.cs
    /// <summary>
    /// Holds native pointers for the object theme layer and for the bar, pie and graduated symbol
    /// layers.
    /// </summary>
    internal class mObjectThemeVLayer : mViewLayer
    {
        #region Public Method

        /// <summary>
        /// Returns the managed theme wrapper that is kept alongside the native pointers.
        /// </summary>
        public mObjectTheme GetmObjectTheme()
        {
            return m_pmObjectTheme;
        }
        #endregion Public Method

        #region Private Data 

        private unsafe ObjectThemeVLayer *m_pObjectThemeVL;
        private TeltaTro.ThematicsWrapper.mObjectTheme m_pmObjectTheme;
        private unsafe ObjectTheme* m_pObjectTheme;
        private unsafe BarThemeVLayer *m_pBarThemeVL;
        private unsafe PieThemeVLayer *m_pPieThemeVL;
        private unsafe GradSymbolThemeVLayer *m_pGradSymbolThemeVL;

        #endregion Private Data
    }
#endif
}//mObjectThemeVLayer
