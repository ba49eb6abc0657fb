/*
 * A view-layer wrapper for an object theme. It keeps a native layer pointer, the managed
 * mObjectTheme, the native theme, and separate native pointers for bar, pie and graduated-symbol
 * theme layers. Both disposal paths run InternalTerm and then, in a finally block, the base
 * mViewLayer disposal, so the base layer is released even if InternalTerm throws.
 */
using TeltaTro.CoordSysWrapper;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Styles.Thematics;
using TeltaTro.Styles.Thematics.CreationToolWrappers;
using TeltaTro.Types;
using TeltaTro.Data;
using TeltaTro.ThematicsWrapper;

namespace TeltaTro.GeoObjectDocWrapper {
    internal partial class mObjectThemeVLayer : mViewLayer {
        // ---- Construction / Destruction ---- 

        private unsafe ObjectThemeVLayer *m_pObjectThemeVL;
        private TeltaTro.ThematicsWrapper.mObjectTheme m_pmObjectTheme;

        private unsafe ObjectTheme *m_pObjectTheme;

        private unsafe BarThemeVLayer *m_pBarThemeVL;

        private unsafe PieThemeVLayer *m_pPieThemeVL;

        private unsafe GradSymbolThemeVLayer *m_pGradSymbolThemeVL;

        private void
        InternalDestruct(
        ){
            InternalTerm();
        } // void InternalDestruct()

        // ---- methods -----
        //   ---------------

        public mObjectTheme
        GetmObjectTheme(
        ){
            // Returns the stored managed theme wrapper without touching native state.
            return m_pmObjectTheme;
        } // mObjectTheme GetmObjectTheme()

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // Explicit and finalizer disposal differ only in the flag passed to the base class.
            if(bDisposing){
                try{
                    InternalTerm();
                }
                finally{
                    base.Dispose(true);
                }
            }
            else
            {

                try{
                    InternalTerm();
                }
                finally{
                    base.Dispose(false);
                }
            }
        } // void Dispose(bool)


    }// class mObjectThemeVLayer
} // namespace TeltaTro.GeoObjectDocWrapper
