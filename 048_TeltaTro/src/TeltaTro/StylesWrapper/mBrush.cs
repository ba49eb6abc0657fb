/*
 * Wraps a native cBrush pointer. It either adopts the caller's pointer (m_bDelete false) or stores
 * the one returned by Module1.jpl (m_bDelete true). Equality and validity are both answered by
 * Module1 calls on the raw pointer, and both Dispose paths end in ReleaseUnmanaged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mBrush : IDisposable
	{
		private unsafe Ixbemex.cBrush* m_pInternal;

		private bool m_bDelete;

		public unsafe mBrush(Ixbemex.cBrush* pBrush, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jpl(pBrush);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pBrush;
				this.m_bDelete = false;
			}
		}

		/// <summary>
		/// Always takes the Module1.jpl route, the same as passing bCopyAndOwn true.
		/// </summary>
		public unsafe mBrush(Ixbemex.cBrush* pBrush)
		{
			this.m_pInternal = Module1.jpl(pBrush);
			this.m_bDelete = true;
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				this.ReleaseUnmanaged();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public unsafe void* GetUnManagedcBrushInternal()
		{
			return (void*)this.m_pInternal;
		}

		/// <summary>
		/// Replaces the pointer but leaves m_bDelete as it was.
		/// </summary>
		public unsafe void SetUnManagedcBrushInternal(Ixbemex.cBrush* brush)
		{
			this.m_pInternal = brush;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator ==(mBrush lhs, mBrush rhs)
		{
			// object.Equals is used for the null checks because writing lhs == null here would
			// call this operator again. Two nulls are equal, and a single null is unequal.
			if (object.Equals(lhs, null) && object.Equals(rhs, null))
			{
				return true;
			}
			if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
			{
				// For two non-null brushes the answer comes from Module1.jqn on the two native
				// pointers.
				bool result = Module1.jqn(lhs.m_pInternal, rhs.m_pInternal);
				GC.KeepAlive(lhs);
				GC.KeepAlive(rhs);
				return result;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(mBrush lhs, mBrush rhs)
		{
			return !(lhs == rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			// The answer comes from Module1.jqo on the stored pointer. KeepAlive keeps this
			// wrapper reachable until that call has returned.
			bool result = Module1.jqo(this.m_pInternal);
			GC.KeepAlive(this);
			return result;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
