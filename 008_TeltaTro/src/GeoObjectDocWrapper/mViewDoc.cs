namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/GeoObjectDocWrapper.cs
    internal class mViewDoc : mOBJWINCLASSREC
    {
        private unsafe VIEW_DOC* m_pInternal;
        /// <summary>
        /// Read-only shared constant of six pixels.
        /// </summary>
        private static readonly double k_dPixelExpandSize = 6.0;
        private double m_dCanvasScaleFactor;
        public override double GetScaleFactor()
        {
            return m_dCanvasScaleFactor;
        }
        /// <summary>
        /// pmWin is not used; the factor is stored for the whole document.
        /// </summary>
        public override void SetScaleFactor(TeltaTro.WindowWrapper.mWindow pmWin, double dScale)
        {
            m_dCanvasScaleFactor = dScale;
        }

        public unsafe void* GetUnManagedViewDocInternal()
        {
            return m_pInternal;
        }
    }
#endif
}
