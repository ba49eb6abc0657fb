/*
 * Legend document wrapper that holds a native legend document and the application wrapper that its
 * native getters reach through.
 */
namespace TeltaTro.GeoObjectDocWrapper
{
    internal partial class mLegendDoc: TeltaTro.WindowWrapper.mMIDocument
    {
        private unsafe LEGEND_DOC* m_pInternal;
        private TeltaTro.ApplicationWrapper.mMIApp m_pmApp;

        public unsafe void* GetInternal()
        {
            return m_pInternal;
        }

        internal TeltaTro.ApplicationWrapper.mMIApp GetInternalWrapperMIApp()
        {
            return m_pmApp;
        }

        /// <summary>
        /// Both native getters go through m_pmApp, so it must be set; each one casts the untyped
        /// result to its native type.
        /// </summary>
        internal unsafe MIApplication* GetInternalMIApp()
        {
            return ((MIApplication*)m_pmApp.GetInternalMIApp());
        }

        internal unsafe MIDataAccessEngine* GetInternalDataAccessEngine()
        {
            return ((MIDataAccessEngine *)m_pmApp.GetInternalDataAccessEngine());
        }

        // end of class
    }
}
