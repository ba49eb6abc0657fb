using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;



namespace TeltaTro.MetadataWrapper
{
    /// <summary>
    /// Implementation of mMetadataEnumerate
    /// </summary>

    public partial class mMetadataEnumerate : IDisposable
    {
        unsafe private Ixbemex.MetadataEnumerate* m_pInternal;

        unsafe internal mMetadataEnumerate(Ixbemex.MetadataEnumerate* pInternal)
        {
            m_pInternal = null;
            m_pInternal = pInternal;
        }

        unsafe internal Ixbemex.MetadataEnumerate* getInternal()
        {
            return m_pInternal;
        }

#if !CSTRICT__
        ~mMetadataEnumerate()
        {
            FinalizeNative();
        }

        private void FinalizeNative()
        {
            keo();
        }
#endif


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                keo();
            }
            else
            {
                keo();
            }

        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Implementation of mMetadataTraverse
    /// </summary>

    public partial class mMetadataTraverse : IDisposable
    {
        unsafe private Ixbemex.MetadataTraverse* m_pInternal;

        unsafe internal mMetadataTraverse(Ixbemex.MetadataTraverse* pInternal)
        {
            m_pInternal = null;
            m_pInternal = pInternal;
        }

        unsafe internal Ixbemex.MetadataTraverse* getInternal()
        {
            return m_pInternal;
        }

#if !CSTRICT__
        ~mMetadataTraverse()
        {
            FinalizeNative();
        }

        private void FinalizeNative()
        {
            keq();
        }
#endif


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                keq();
            }
            else
            {
                keq();
            }

        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Implementation of mMetadata
    /// </summary>

    public partial class mMetadata : IDisposable
    {
        unsafe private Ixbemex.Metadata* m_pInternal;

        unsafe public mMetadata()
        {
            m_pInternal = null;
            Ixbemex.Metadata* pRet = Module1.jvl(null);
            m_pInternal = pRet;
            if (pRet == null)
                throw new System.OutOfMemoryException();
        }

        unsafe public mMetadata(Ixbemex.Metadata* pObj)
        {
            m_pInternal = null;
            Ixbemex.Metadata* pRet = Module1.jvl(pObj);
            m_pInternal = pRet;
            if (pRet == null)
                throw new System.OutOfMemoryException();
        }


#if !CSTRICT__
        ~mMetadata()
        {
            FinalizeNative();
        }

        private void FinalizeNative()
        {
            kes();
        }
#endif


        unsafe public Ixbemex.Metadata* getInternal()
        {
            return m_pInternal;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                kes();
            }
            else
            {
                kes();
            }

        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

}
