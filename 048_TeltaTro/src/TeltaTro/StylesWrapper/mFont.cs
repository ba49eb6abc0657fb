/*
 * Wraps a native cFont pointer. It either adopts the caller's pointer or stores the one a
 * Module1.jpg overload returns, and m_bDelete records which. Null handling for == is done here in
 * managed code; equality of two real fonts and validity are decided by Module1 calls on the raw
 * pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mFont : IDisposable
	{
		private bool m_bDelete;

		private unsafe Ixbemex.cFont* m_pInternal;

		public unsafe mFont(Ixbemex.cFont* pFont, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jpg(pFont);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pFont;
				this.m_bDelete = false;
			}
		}

		/// <summary>
		/// Always takes the Module1.jpg route, the same as passing bCopyAndOwn true.
		/// </summary>
		public unsafe mFont(Ixbemex.cFont* pFont)
		{
			this.m_pInternal = Module1.jpg(pFont);
			this.m_bDelete = true;
		}

		public unsafe mFont()
		{
			this.m_pInternal = Module1.jpg();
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

		public unsafe void* GetUnManagedcFontInternal()
		{
			return (void*)this.m_pInternal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator ==(mFont lhs, mFont rhs)
		{
			// The null checks go through object.Equals so they do not call this operator
			// recursively. Two nulls are equal; one null against a font is unequal.
			if (object.Equals(lhs, null) && object.Equals(rhs, null))
			{
				return true;
			}
			if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
			{
				// Two non-null fonts are compared by Module1.jtz on their native pointers. The
				// KeepAlive calls keep both wrappers alive until it returns.
				bool result = Module1.jtz(lhs.m_pInternal, rhs.m_pInternal);
				GC.KeepAlive(lhs);
				GC.KeepAlive(rhs);
				return result;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(mFont lhs, mFont rhs)
		{
			return !(lhs == rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			// The result comes from Module1.jua on the stored pointer.
			bool result = Module1.jua(this.m_pInternal);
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
