#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;

using C = TeltaTro.Engine;

namespace TeltaTro.MetadataWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/MetadataWrapper/MetadataMethods.cs
	public partial class mMetadataTraverse:IDisposable
	{
		internal unsafe mMetadataTraverse(MetadataTraverse * pInternal)
		{
			m_pInternal = null;
			// The pointer is stored as given, not cloned; Dispose runs __dtor to release whatever
			// the wrapper holds.
			m_pInternal = pInternal;
		}
		
		internal unsafe MetadataTraverse * getInternal()
		{
			return m_pInternal;
		}

		public virtual void Dispose()
		{
			__dtor();
		}
		//	  member variables
		unsafe private MetadataTraverse * m_pInternal;
	}
#endif
}
