/*
 * Wraps a native cAreaStyle pointer. The constructors either adopt a caller's pointer or take one
 * from a Module1.jpi overload, and m_bDelete records which of the two happened. One constructor
 * instead keeps managed pen and brush references and no native pointer. Both Dispose paths end in
 * ReleaseUnmanaged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mAreaStyle : IDisposable
	{
		private mPen _mPen;

		private mBrush _mBrush;

		/// <summary>
		/// True when the pointer came from a Module1.jpi call made here; false when the caller's
		/// pointer was stored as given.
		/// </summary>
		private bool m_bDelete;

		private unsafe Ixbemex.cAreaStyle* m_pInternal;

		public unsafe mAreaStyle(Ixbemex.cAreaStyle* pAreaStyle, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jpi(pAreaStyle);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pAreaStyle;
				this.m_bDelete = false;
			}
			this._mPen = null;
			this._mBrush = null;
		}

		public unsafe mAreaStyle(Ixbemex.cAreaStyle* pAreaStyle)
		{
			this.m_pInternal = Module1.jpi(pAreaStyle);
			this.m_bDelete = true;
			this._mPen = null;
			this._mBrush = null;
		}

		/// <summary>
		/// Stores the managed pen and brush and leaves m_pInternal null, so
		/// GetUnManagedcAreaStyleInternal returns null for objects built this way.
		/// </summary>
		public unsafe mAreaStyle(mPen pPen, mBrush pBrush, [MarshalAs(UnmanagedType.U1)] bool __unnamed002)
		{
			this.m_pInternal = null;
			this._mPen = pPen;
			this._mBrush = pBrush;
			this.m_bDelete = false;
			GC.KeepAlive(pPen);
			GC.KeepAlive(pBrush);
		}

		public unsafe mAreaStyle(mPen pPen, mBrush pBrush)
		{
			// Only the native pen and brush pointers are passed on; no references to pPen or
			// pBrush are kept. KeepAlive holds them reachable until this call returns.
			this.m_pInternal = Module1.jpi((Ixbemex.cPen*)pPen.GetUnManagedcPenInternal(), (Ixbemex.cBrush*)pBrush.GetUnManagedcBrushInternal());
			this._mPen = null;
			this._mBrush = null;
			this.m_bDelete = true;
			GC.KeepAlive(pPen);
			GC.KeepAlive(pBrush);
		}

		public unsafe mAreaStyle()
		{
			this.m_pInternal = Module1.jpi();
			this.m_bDelete = true;
			this._mPen = null;
			this._mBrush = null;
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Both branches call ReleaseUnmanaged, so finalization and explicit disposal release
			// the same way.
			if (A_0)
			{
				this.ReleaseUnmanaged();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public unsafe void* GetUnManagedcAreaStyleInternal()
		{
			return (void*)this.m_pInternal;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
