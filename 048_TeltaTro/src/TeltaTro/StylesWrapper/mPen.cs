/*
 * Wraps a native cPen pointer, with the same adopt-or-take rule as the other style wrappers and
 * m_bDelete recording which applied. It also supplies static helpers for pen pattern values. In
 * those values bit 7 (128) marks interleaving and the low seven bits hold the pattern index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mPen : IDisposable
	{
		private unsafe Ixbemex.cPen* m_pInternal;

		private bool m_bDelete;

		public unsafe mPen(Ixbemex.cPen* pPen, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jpj(pPen);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pPen;
				this.m_bDelete = false;
			}
		}

		public unsafe mPen(Ixbemex.cPen* pPen)
		{
			this.m_pInternal = Module1.jpj(pPen);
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

		public unsafe void* GetUnManagedcPenInternal()
		{
			return (void*)this.m_pInternal;
		}

		/// <summary>
		/// Swaps in a new pointer without changing m_bDelete.
		/// </summary>
		public unsafe void SetUnManagedcPenInternal(Ixbemex.cPen* pPen)
		{
			this.m_pInternal = pPen;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator ==(mPen lhs, mPen rhs)
		{
			// object.Equals avoids calling this operator recursively. Two nulls are equal, a
			// single null is unequal, and two pens are compared by Module1.jzo.
			if (object.Equals(lhs, null) && object.Equals(rhs, null))
			{
				return true;
			}
			if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
			{
				bool result = Module1.jzo(lhs.m_pInternal, rhs.m_pInternal);
				GC.KeepAlive(lhs);
				GC.KeepAlive(rhs);
				return result;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(mPen lhs, mPen rhs)
		{
			return !(lhs == rhs);
		}

		public static short PointToWidth(double dPoints)
		{
			return Module1.jpk(dPoints);
		}

		/// <summary>
		/// With interleaving, bit 7 is set; for example 5 becomes 133. Without it, bit 7 and any
		/// higher bits are cleared, so 133 becomes 5 and 300 becomes 44.
		/// </summary>
		public static short MakePenPattern(short sPattern, [MarshalAs(UnmanagedType.U1)] bool bInterleaved)
		{
			short result;
			if (bInterleaved)
			{
				result = (short)((int)sPattern | 128);
			}
			else
			{
				result = (short)((int)sPattern & 127);
			}
			return result;
		}

		/// <summary>
		/// Keeps only the low seven bits. For example, 133 gives 5 and 300 gives 44, so the
		/// interleave flag never reaches the index.
		/// </summary>
		public static short GetPenIndexFromPattern(int sPattern)
		{
			return (short)(sPattern & 127);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			// Validity is whatever Module1.jzn reports for the stored pointer.
			bool result = Module1.jzn(this.m_pInternal);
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
