using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Styles;
using TeltaTro.Styles.Thematics.CreationToolWrappers;
using TeltaTro.Types;
using TeltaTro.Data;


namespace TeltaTro.ThematicsWrapper {
    internal partial class mPieTheme : mMultiVariableTheme {

#if DUPLICATE_COPY // repeat of the member kept in mPieTheme.cs:28
        /// <summary>
        /// Not released by InternalTerm; the base class owns teardown.
        /// </summary>
        private unsafe PieTheme *m_pTheme;
#endif

        // ---- Construction / Destruction ---- 
        private void
        InternalTerm(
        ){
        } // void InternalTerm()

#if DUPLICATE_COPY // repeat of the member kept in mPieTheme.cs:19
        // ---- methods -----
        //   ---------------

        internal unsafe PieTheme*
        GetPieTheme(
        ){
            return m_pTheme;
        } // PieTheme* GetPieTheme()
#endif


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // InternalTerm is in a try block so base.Dispose(true) runs even if it throws.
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
                // The finalizer path skips InternalTerm and leaves cleanup to the base class.
                base.Dispose(false);
            }
        } // void Dispose(bool)


    } // class mPieTheme
} // namespace TeltaTro.ThematicsWrapper
