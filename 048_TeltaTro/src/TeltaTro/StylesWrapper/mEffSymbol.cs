/*
 * Wraps a native cEffSymbol pointer. It either adopts the caller's pointer or stores the one a
 * Module1.jpt overload returns, and m_bDelete records which. Both accessor methods hand out the
 * same raw pointer, and both Dispose paths end in ReleaseUnmanaged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mEffSymbol : ISymbol, IDisposable
	{
		private unsafe Ixbemex.cEffSymbol* m_pInternal;

		private bool m_bDelete;

		public unsafe mEffSymbol(Ixbemex.cEffSymbol* pSymStyle, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jpt(pSymStyle);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pSymStyle;
				this.m_bDelete = false;
			}
		}

		/// <summary>
		/// Always takes the Module1.jpt route with m_bDelete set, the same as passing bCopyAndOwn
		/// true.
		/// </summary>
		public unsafe mEffSymbol(Ixbemex.cEffSymbol* pSymStyle)
		{
			this.m_pInternal = Module1.jpt(pSymStyle);
			this.m_bDelete = true;
		}

		public unsafe mEffSymbol()
		{
			this.m_pInternal = Module1.jpt();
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

		/// <summary>
		/// Returns the same pointer as GetUnManagedcEffSymbolInternal.
		/// </summary>
		public virtual unsafe void* GetUnManagedcSymbolInternal()
		{
			return (void*)this.m_pInternal;
		}

		public unsafe void* GetUnManagedcEffSymbolInternal()
		{
			return (void*)this.m_pInternal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(mEffSymbol lhs, mEffSymbol rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Suppressing finalization after Dispose(true) stops ReleaseUnmanaged from running a
		/// second time on the finalizer thread.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
