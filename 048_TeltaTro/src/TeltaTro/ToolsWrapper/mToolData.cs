/*
 * Creates and holds a native tool-data object built from a tool interface, an object window
 * record, a window and a window handle. The constructor allocates a 32-byte native block,
 * initializes it through jgp and stores the result in m_pInternal. GetInternal hands that pointer
 * to callers. Both disposal paths release it through InternalTerm, and the public Dispose also
 * suppresses finalization.
 */
using System;
using TeltaTro.Data;
using System.Runtime.InteropServices;
using TeltaTro.Tools;
using TeltaTro.WindowWrapper;
using TeltaTro.GeoObjectDocWrapper;
using System.Runtime.CompilerServices;

namespace TeltaTro.ToolsWrapper {
    internal partial class mToolData : IDisposable {

        // attributes
        //--------------------------
        private unsafe MIToolData *m_pInternal;

        private IToolData m_pIToolData;

        ////// constructors/destructors
        //  -----------------------
        public unsafe mToolData(
          IToolData pIToolData,
          mOBJWINCLASSREC pmObjWin,
          mWindow pmWindow,
          int hwnd
        ){

            // The field is set to null before any native work, so it holds no stale value if
            // construction fails.
            m_pInternal =
            (MIToolData*)0;

            m_pIToolData =
            pIToolData;

            // The 32-byte block is allocated here and passed to jgp along with the managed
            // arguments and the window handle.
            MIToolDataPassThrough*
              tmp =
            (MIToolDataPassThrough*)
                Module1.@new(32);
            // This flag is set only once jgp returns. If jgp throws, the finally block frees the
            // 32-byte block before the exception propagates.
            bool bIdentifier_2_Already_set=
            false;
            MIToolDataPassThrough*
              pInternal;
            try{
                if(null != tmp){

                    pInternal =
                    Module1.jgp(
                      tmp,
                      pIToolData,
                      pmObjWin,
                      pmWindow,
                      hwnd
                    )
                    ;
                    bIdentifier_2_Already_set=
                    true;
                }
                else{
                    // A null allocation skips jgp, so m_pInternal ends up null and GetInternal
                    // later returns null.
                    pInternal=
                        null;
                    bIdentifier_2_Already_set=
                    true;
                }
            }
            finally{
                if(false == bIdentifier_2_Already_set){
                    Module1.delete(
                    tmp, 32);
                }
            }
            // The pass-through object is stored through its MIToolData pointer type.
            m_pInternal =
            (MIToolData*) pInternal;
            // These calls keep the managed arguments and this wrapper reachable until the native
            // construction and the field store have finished.
            GC.KeepAlive(pIToolData);
            GC.KeepAlive(pmObjWin);
            GC.KeepAlive(pmWindow);
            GC.KeepAlive(this);

        } // mToolData(IToolData, mOBJWINCLASSREC, mWindow, int)

        private void
        InternalDestruct(
        ){
            InternalTerm();    
        } // ~mToolData()

        // methods
        //--------------------------
        /////////////////////////////////////////////////////////////////////////////
        // for use by ADAPTORS
        internal unsafe MIToolData*
        GetInternal(
        ){
            // Returns the raw native pointer, which is null if allocation failed.
            return m_pInternal;
        } // MIToolData * GetInternal()

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // Explicit disposal and finalization run the same InternalTerm.
            if(bDisposing){
                InternalTerm();
            }
            else
            {
                InternalTerm();
            }
        } // void Dispose(bool)

        public void
        Dispose(
        ){
            // Runs the teardown, then tells the GC not to finalize the object afterwards.
            Dispose(true);
            System.GC.SuppressFinalize(
              this);
        } // void Dispose()
    } // class mToolData
} // namespace TeltaTro.ToolsWrapper
