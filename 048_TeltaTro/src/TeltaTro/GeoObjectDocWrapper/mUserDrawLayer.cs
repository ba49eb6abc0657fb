/*
 * Builds a user-draw view layer from a window class record, a user-draw wrapper interface and a
 * layer callback. It releases the layer through InternalTerm before the base layer is disposed.
 */
using TeltaTro.Data;
using TeltaTro.WindowWrapper;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace TeltaTro.GeoObjectDocWrapper {
    internal partial class mUserDrawLayer : mViewLayer {
        private mOBJWINCLASSREC m_pmObjWin;

        private unsafe UserDrawLayerPassThrough *m_pInternal;

        private bool m_bOwnInternal;

        //----- constructor
        public mUserDrawLayer(
          mOBJWINCLASSREC pmObjWin,
          IUserDrawLayerWrapper pIUDLW,
          IViewLayerCallback pIVLCB
        ):
        base(pIVLCB){

            // InternalCreate runs after base(pIVLCB) has already built the base layer. If
            // InternalCreate throws, this flag stays false and the finally block disposes the base
            // layer before the exception leaves the constructor, so a half-built layer is
            // released.
            bool bIdentifier_2_Already_set=
            false;
            try{
                InternalCreate(
                  pmObjWin,
                  pIUDLW,
                  pIVLCB);
                bIdentifier_2_Already_set=
                true;
            }
            finally{
                if(false == bIdentifier_2_Already_set){
                    base.Dispose(true);
                }
            }

        } // mUserDrawLayer(mOBJWINCLASSREC, IUserDrawLayerWrapper, IViewLayerCallback)

        private void
        InternalDestruct(
        ){
            InternalTerm();
        } // void InternalDestruct()

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // In both branches InternalTerm runs first, and base.Dispose follows in a finally
            // block, so the base layer is disposed even if InternalTerm throws.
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


    } // class mUserDrawLayer
} // namespace TeltaTro.GeoObjectDocWrapper
