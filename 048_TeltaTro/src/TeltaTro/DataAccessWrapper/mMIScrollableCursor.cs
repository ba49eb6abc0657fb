/*
 * Holds the native scrollable-cursor pointer behind a cursor wrapper and releases it on disposal.
 * An explicit Dispose unlinks the wrapper and then disposes the base class. The finalizer path
 * clears the pointer, calls Term, and then disposes the base. GetInternal exposes the raw pointer
 * to native-side code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.Data;

namespace TeltaTro.DataAccessWrapper {
    public partial class mMIScrollableCursor : mMICommonCursor {

        // attributes
        //--------------------------

        private protected unsafe Ixbemex.MIScrollableCursor *m_pCursor;


        // Construction/destruction
        //------------------------

        private unsafe void
        InternalDestruct(
        ){
            // Nulling the pointer before Term means later GetInternal calls see null even if Term
            // throws.
            m_pCursor =
            (Ixbemex.MIScrollableCursor*)0;
            Term();
        } // void InternalDestruct()


        // methods
        //--------------------------

        //---------------------------------------------------------
        // for internal IXBEMEX use only 

        public unsafe void*
        GetInternal(
        ){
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
            // The base Dispose is in a finally block in both branches, so the base class is always
            // released after the unlink or destruct attempt.
            if(bDisposing){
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
    } // class mMIScrollableCursor
} // namespace TeltaTro.DataAccessWrapper
