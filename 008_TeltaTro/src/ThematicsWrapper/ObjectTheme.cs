using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.ThematicsWrapper 
{
	internal abstract partial class mObjectTheme : IDisposable
	{
		/// <summary>
		/// Native theme pointer; it stays null after the two-argument constructor until a subclass
		/// assigns it.
		/// </summary>
		unsafe private protected ObjectTheme* objectThemePtr;
		private protected bool m_bDisposed;
		private protected TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
		private protected TeltaTro.DataAccessWrapper.mMITable m_pmTable;

		public mObjectTheme()
		{
		}

		unsafe public mObjectTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
		{
			m_pmApp = pmApp;
			m_pmTable = pmTable;
			objectThemePtr = null;
			m_bDisposed = false;
		}

		unsafe internal ObjectTheme* GetObjectTheme()
		{
			return objectThemePtr;
		}

		/// <summary>
		/// m_bDisposed guards against running the teardown twice when Dispose is called more than
		/// once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!m_bDisposed)
			{
				__dtor();
				m_bDisposed = true;
			}
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Subclasses map a value and its sum to a size; CalcValueAtMaxSize fills both bounds by
		/// reference.
		/// </summary>
		public abstract int ScaleSize(double dVal, double dSum);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool CalcValueAtMaxSize(ref double dMin, ref double dMax);

	}

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro
	[MiscellaneousBits(1)]
	internal struct PAPERSIZE
	{
		public double dVal;
		public TeltaTro.Geometry.PaperUnit unitPaper;

	}
#endif
}
