/*
 * Holds a native table-modify pointer, the managed table it was made for, and two native
 * collections. It releases them through InternalTerm on both explicit disposal and finalization.
 * GetTable hands back the stored table wrapper.
 */
using System;
using TeltaTro.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeltaTro.DataAccessWrapper {
    public partial class mMITableModify : IDisposable {
        // attributes
        //--------------------------

        private protected unsafe Ixbemex.MITableModify *m_pModify;
        private protected mMITable m_pmTable;

        private protected unsafe std.aaq *m_pModifyArrAllType;
        private protected unsafe std.lx *m_pModifyOrdinalList;


        // Construction/destruction
        //------------------------

        private void
        InternalDestruct(
        ){
            InternalTerm();
        } // void InternalDestruct()


        // methods
        //--------------------------
        public mMITable
        GetTable(
        ){
            // Returns the stored wrapper as is; no native call is involved.
            return m_pmTable;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // Both branches run the same InternalTerm teardown.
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
            // Runs the teardown, then tells the GC not to finalize the object again.
            Dispose(true);
            System.GC.SuppressFinalize(
              this);
        } // void Dispose()
    } // class mMITableModify
} // namespace TeltaTro.DataAccessWrapper
