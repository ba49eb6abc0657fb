#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;

using C = TeltaTro.Engine;

namespace TeltaTro.MetadataWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/MetadataWrapper/MetadataMethods.cs
	public partial class mMetadata:IDisposable
	{
		//! NOTE: This class is a wrapper around a native Metadata object.

		//	  constructors and destructors
		public unsafe mMetadata()
		{
			m_pInternal = null;
			// Calling the clone function with null yields a new native metadata object that this
			// wrapper holds.
			m_pInternal = Module.teltatro_CloneMetadata(null);
			if (null == m_pInternal)
				throw new System.OutOfMemoryException();
		}
		public unsafe mMetadata(Metadata* pObj)
		{
			m_pInternal = null;
			// The wrapper keeps its own clone, so the caller still owns pObj and must manage its
			// lifetime separately.
			m_pInternal = Module.teltatro_CloneMetadata(pObj);
			if (null == m_pInternal)
				throw new System.OutOfMemoryException();
		}

		public virtual void Dispose()
		{
			__dtor();
		}
		//	  API
		public unsafe Metadata* getInternal()
		{
			return m_pInternal;
		}
		//	  member variables

		unsafe private Metadata * m_pInternal;	// native Metadata object
		
	}
#endif
}
