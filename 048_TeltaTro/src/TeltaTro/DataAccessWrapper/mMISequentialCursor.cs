/*
 * Holds the native sequential-cursor pointer for a cursor wrapper and adds FetchTop, which
 * forwards that pointer to a native call. Explicit disposal unlinks the wrapper and then disposes
 * the base class. The finalizer path clears the pointer, calls Term, and then disposes the base.
 * GetInternal gives native-side code the raw pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeltaTro.DataAccessWrapper {
    public partial class mMISequentialCursor : mMICommonCursor {

        // attributes
        //--------------------------

        private protected unsafe Ixbemex.MISequentialCursor *m_pCursor;


        // Construction/destruction
        //------------------------

        private unsafe void
        InternalDestruct(
        ){
            // Clearing the pointer before Term leaves GetInternal and FetchTop with a null pointer
            // from here on.
            m_pCursor =
            (Ixbemex.MISequentialCursor*)0;
            Term();
        } // void InternalDestruct()


        // methods
        //--------------------------

        //---------------------------------------------------------
        // for internal Ixbemex use only 

        public unsafe void*
        GetInternal(
        ){
            return (void*) m_pCursor;
        } // void * GetInternal()

        /// <summary>
        /// Passes the native cursor to hhz and returns its answer as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        FetchTop(
        ){
            bool
              bRet=
            Module1.hhz(
              m_pCursor
            )
            ;
            // Keeps this wrapper reachable until hhz has returned, so the finalizer cannot run
            // InternalDestruct on the cursor mid-call.
            GC.KeepAlive(this);
            return bRet;
        } // bool FetchTop()

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // Whichever branch runs, base.Dispose is in a finally block and runs even if the first
            // step throws.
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
    } // class mMISequentialCursor
} // namespace TeltaTro.DataAccessWrapper
