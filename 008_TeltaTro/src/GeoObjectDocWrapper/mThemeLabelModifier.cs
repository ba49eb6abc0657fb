using System;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mThemeLabelModifier.cs
    /// <summary>
    /// Subclasses build the pass-through in Initialize; it stays null until then.
    /// </summary>
    internal abstract class mThemeLabelModifier : mILabelModifier
    {
        private protected unsafe ThemeLabelModifierPassthrough* m_pPassthrough;

        public abstract void Initialize(TeltaTro.ApplicationWrapper.mMIApp p0,
                                        TeltaTro.DataAccessWrapper.mMITable p1);

        public unsafe mThemeLabelModifier()
        {
            m_pPassthrough = null;
        }

        public virtual unsafe IntPtr GetUnmanagedLabelModifierInternal()
        {
            IntPtr objectReference = default(IntPtr);
            objectReference = new IntPtr(m_pPassthrough);
            return objectReference;
        }

        /// <summary>
        /// Derived classes must override this; the base version always throws.
        /// </summary>
        public virtual void OnExpressionsChanged(TeltaTro.ApplicationWrapper.mMIApp pmApp,
                                                 TeltaTro.DataAccessWrapper.mMITable pmTable)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Drops the pass-through pointer without freeing it.
        /// </summary>
        public virtual unsafe void Deinitialize()
        {
            m_pPassthrough = null;
            GC.KeepAlive(this);
        }
    }
#endif
}
