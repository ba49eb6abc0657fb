/*
 * Label modifier that exposes a native passthrough pointer as an IntPtr. The pointer starts null,
 * and Deinitialize, run from Destroy and Dispose(true), sets it back to null. Initialize does
 * nothing here, and OnExpressionsChanged throws unless a subclass overrides it.
 */
using System.Runtime.InteropServices;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.WmsClientWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Mapping;
using Ixbemex;

namespace TeltaTro.GeoObjectDocWrapper
{
    internal partial class mThemeLabelModifier : mILabelModifier, System.IDisposable
    {
        private unsafe protected ThemeLabelModifierPassthrough* m_pPassthrough;

        public unsafe mThemeLabelModifier()
        {
            m_pPassthrough = null;
        }

        void Destroy()
        {
        Deinitialize();
        }

        public unsafe virtual nint GetUnmanagedLabelModifierInternal()
        {
            // Returns IntPtr.Zero while the passthrough pointer is null, as it is after
            // construction or after Deinitialize.
            return new System.IntPtr((void*)m_pPassthrough);
        }

        public virtual void Initialize(mMIApp pmApp, mMITable pmTable)
        {
        }

        public virtual void OnExpressionsChanged(mMIApp pmApp, mMITable pmTable)
        {
            // Subclasses that handle expression changes must override this.
            throw new System.InvalidOperationException();
        }

        public virtual unsafe void Deinitialize()
        {
            m_pPassthrough = null;
            System.GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Deinitialize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
