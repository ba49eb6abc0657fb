/*
 * Holds the native key-cursor pointer behind a cursor wrapper and releases it in one of two ways.
 * Explicit disposal unlinks the wrapper and then lets the base class dispose. The finalizer path
 * instead clears the pointer, calls Term, and then runs the base disposal. GetInternal hands the
 * raw pointer to native-side callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.Data;

namespace TeltaTro.DataAccessWrapper {
    public partial class mMIKeyCursor : mMICommonCursor {

        // attributes
        //--------------------------

        private protected unsafe Ixbemex.MIKeyCursor *m_pCursor;


        // Construction/destruction
        //------------------------

        private unsafe void
        InternalDestruct(
        ){
            // The pointer is cleared before Term runs, so GetInternal returns null from here on,
            // even if Term throws.
            m_pCursor =
            (Ixbemex.MIKeyCursor*)0;
            Term();
        } // void InternalDestruct()


        // methods
        //--------------------------

        //---------------------------------------------------------
        // for internal Ixbemex use only 
        public unsafe void*
        GetInternal(
        ){
            // The pointer is returned uncast-checked and may be null after finalizer-path
            // teardown.
            return (void*) m_pCursor;
        } // void * GetInternal()

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            if(bDisposing){
                // In both branches the base Dispose sits in a finally block, so it still runs when
                // the unlink or destruct step throws.
                try{
                    InternalUnLink();
                }
                finally{
                    base.Dispose(true);
                }
            }
            else
            {

                try{
                    InternalDestruct();
                }
                finally{
                base.Dispose(false);
                }
            }
        } // void Dispose(bool)

    } // class mMIKeyCursor
} // namespace TeltaTro.DataAccessWrapper
