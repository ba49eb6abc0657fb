/*
 * Wraps native raster objects, namely a hillshade writer and image registration info, each as a
 * native pointer plus ownership flags. Public Dispose routes through the virtual Dispose to
 * ReleaseInternal and then suppresses finalisation, and mImageRegistrationInfo.Create turns a null
 * pointer into a null wrapper.
 */
using System;

using TeltaTro.CoordSysWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Geometry;
using TeltaTro.ThematicsWrapper;
using TeltaTro.WindowWrapper;

namespace TeltaTro.RasterWrapper
{
	internal partial class RasterEngineLoader
	{
		public RasterEngineLoader()
		{
		}
	}

	internal partial class mHillshadeWrite : IDisposable
	{
		private unsafe Ixbemex.HillshadeWrite* m_pInternal;
		private bool m_bOwnInternal;
		private bool m_bOwnGridEngine;

		/// <summary>
		/// The two flags record whether this wrapper is responsible for the native writer and for
		/// its grid engine; they are only stored here.
		/// </summary>
		public unsafe mHillshadeWrite(Ixbemex.HillshadeWrite* pInternal, bool bOwnInternal, bool bOwnEngine)
		{
			m_bOwnInternal = bOwnInternal;
			m_pInternal = pInternal;
			m_bOwnGridEngine = bOwnEngine;
		}

		public virtual unsafe void* GetInternal()
		{
			return (void*)m_pInternal;
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class mImageRegistrationInfo : System.IDisposable
	{
		unsafe private Ixbemex.ImageRegistrationInfo* m_pInternal;
		private bool m_bOwnInternal;

		public unsafe mImageRegistrationInfo(Ixbemex.ImageRegistrationInfo* pInternal, bool bOwnInternal)
		{
			m_bOwnInternal = bOwnInternal;
			m_pInternal = pInternal;
		}

		/// <summary>
		/// Use Create instead of the constructor when the pointer may be null, since a null pointer
		/// yields null rather than an empty wrapper.
		/// </summary>
		public static unsafe mImageRegistrationInfo Create(Ixbemex.ImageRegistrationInfo* pInternal, bool bOwnInternal)
		{
			if (pInternal != null)
				return new mImageRegistrationInfo(pInternal, bOwnInternal);
			else
				return null;
		}

		public unsafe void* GetInternal()
		{
			return (void*)m_pInternal;
		}

		/// <summary>
		/// Calls the two-argument overload with false as its second argument.
		/// </summary>
		public unsafe void SetInternal(void* pInt)
		{
			SetInternal(pInt, false);
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
