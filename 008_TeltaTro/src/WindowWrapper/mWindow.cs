using System;
using System.Runtime.InteropServices;

namespace TeltaTro.WindowWrapper
{
    /// <summary>
    /// mWindow provides access to a window structure. mWindow is essentially a Window Handle and contains information about a windows properties
    /// </summary>
    public partial class mWindow
    {
        private unsafe MIWindow* m_pWindow;
        private unsafe cbWrapOffscreenBitmap* m_pcbOsbm;
        private unsafe MIApplication* m_pApp;
        private bool m_bOwnInternal;

        /// <summary>
        /// The application's native pointer is cached at construction, so pmApp must not be null.
        /// bOwnInternal records whether this wrapper owns pInternal.
        /// </summary>
        public unsafe mWindow(TeltaTro.ApplicationWrapper.mMIApp pmApp, MIWindow* pInternal, [MarshalAs(UnmanagedType.U1)] bool bOwnInternal)
        {
            m_pcbOsbm = null;
            m_pApp = (MIApplication *)pmApp.GetInternalMIApp();
            m_bOwnInternal = bOwnInternal;
            m_pWindow = pInternal;
            GC.KeepAlive(pmApp);
            GC.KeepAlive(this);
        }

        public unsafe void* GetInternal()
        {
            return m_pWindow;
        }
    }
}
