using System;
using Ixbemex;
using System.Security.Permissions;

namespace TeltaTro.AllTypeWrapper
{
    public partial class mMIDataKey : IDisposable
    {
        /// <summary>
        /// private protected, so only derived classes in this assembly can reach the raw key.
        /// </summary>
        private protected unsafe Ixbemex.MIDataKey* m_pKey;

        void _Dispose()
        {
            ReleaseInternal();
        }

        /// <summary>
        /// Create a new key at the same address as this one with the same values.
        /// </summary>
        /// <returns>new key</returns>
        public unsafe mMIDataKey Copy()
        {
            // The copy points to the same native key address with the same values; KeepAlive keeps
            // this wrapper alive until the new one has been built.
            mMIDataKey newKey = new mMIDataKey(m_pKey, null);
            GC.KeepAlive(this);
            return(newKey);
        }

        /// <summary>
        /// Used to get the actual unmanaged key for function calls if needed.
        /// </summary>
        public unsafe void* GetInternalKey()
        {
            // The pointer is only valid until this wrapper is disposed.
            return m_pKey;
        }

        /// <summary>
        ///  Called by the destructor and from Dispose
        /// </summary>
        /// <param name="A_0"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        /// <summary>
        /// Standard IDisposable pattern implementation the client code calls
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool A_0) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
