using System;
using TeltaTro.CacheWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.MetadataWrapper;

namespace TeltaTro.AllTypeWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/AllTypeWrapper/mMIDataKey.cs
    /// <summary>
    /// Identifies a data point or object uniquely within a table or column
    /// </summary>
    public partial class mMIDataKey : IDisposable
    {
        /// <summary>
        /// Visible only to derived classes in the same assembly.
        /// </summary>
        unsafe private protected MIDataKey* m_pKey;

        /// <summary>
        /// Returns a copy of the data key.
        /// </summary>
        public unsafe mMIDataKey Copy() 
        {
            // Passes the native key pointer to a new wrapper; any copying is done by that
            // constructor.
            mMIDataKey dataKey = new mMIDataKey(m_pKey, null);
            // Keeps this key reachable until the new wrapper has been built from its pointer.
            GC.KeepAlive(this);
            return dataKey;
        }

        unsafe public void* GetInternalKey()
        {
            return (void*)m_pKey;
        }
    }   
#endif
}
