/*
 * Wraps a native cTextStyle pointer. Most constructors obtain the pointer from a Module1.jph
 * overload, given a font, a font and pen, or nothing; they set m_bDelete and leave the managed
 * font and pen fields null. Two constructors differ: one adopts a caller's pointer unchanged, and
 * one keeps managed font and pen references with no native pointer. Both Dispose paths end in
 * ReleaseUnmanaged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.StylesWrapper
{
	public partial class mTextStyle : IDisposable
	{
		private unsafe Ixbemex.cTextStyle* m_pInternal;

		private mFont _mFont;

		private mPen _mPen;

		private bool m_bDelete;

		/// <summary>
		/// When bCopyAndOwn is false, the caller's pointer is stored as given and m_bDelete stays
		/// false. The caller's native style therefore has to outlive this wrapper.
		/// </summary>
		public unsafe mTextStyle(Ixbemex.cTextStyle* pTextStyle, [MarshalAs(UnmanagedType.U1)] bool bCopyAndOwn)
		{
			if (bCopyAndOwn)
			{
				this.m_pInternal = Module1.jph(pTextStyle);
				this.m_bDelete = true;
			}
			else
			{
				this.m_pInternal = pTextStyle;
				this.m_bDelete = false;
			}
			this._mPen = null;
			this._mFont = null;
		}

		public unsafe mTextStyle(Ixbemex.cTextStyle* pTextStyle)
		{
			this.m_pInternal = Module1.jph(pTextStyle);
			this._mPen = null;
			this._mFont = null;
			this.m_bDelete = true;
		}

		public unsafe mTextStyle(mFont pFont)
		{
			// A null pen pointer is passed, so the style is built from the font alone.
			this.m_pInternal = Module1.jph((Ixbemex.cFont*)pFont.GetUnManagedcFontInternal(), null);
			this._mPen = null;
			this._mFont = null;
			this.m_bDelete = true;
			GC.KeepAlive(pFont);
		}

		/// <summary>
		/// Keeps the managed font and pen references and no native pointer.
		/// GetUnManagedcTextStyleInternal therefore returns null for styles built this way.
		/// </summary>
		public unsafe mTextStyle(mFont pFont, mPen pPen, [MarshalAs(UnmanagedType.U1)] bool __unnamed002)
		{
			this.m_pInternal = null;
			this._mPen = pPen;
			this._mFont = pFont;
			GC.KeepAlive(pFont);
			GC.KeepAlive(pPen);
			this.m_bDelete = false;
		}

		public unsafe mTextStyle(mFont pFont, mPen pPen)
		{
			// Only the raw pointers are passed on; pFont and pPen are not retained. KeepAlive
			// holds them reachable until Module1.jph returns.
			this.m_pInternal = Module1.jph((Ixbemex.cFont*)pFont.GetUnManagedcFontInternal(), (Ixbemex.cPen*)pPen.GetUnManagedcPenInternal());
			this._mPen = null;
			this._mFont = null;
			this.m_bDelete = true;
			GC.KeepAlive(pFont);
			GC.KeepAlive(pPen);
		}

		public unsafe mTextStyle()
		{
			this.m_pInternal = Module1.jph();
			this._mPen = null;
			this._mFont = null;
			this.m_bDelete = true;
		}

		internal unsafe mTextStyle(Ixbemex.cFont* pFont, Ixbemex.cPen* pPen)
		{
			// The font decides the overload. A null font selects the no-argument Module1.jph()
			// even when pPen is set. A font with a null pen passes null for the pen.
			if (pFont != null)
			{
				if (pPen != null)
				{
					this.m_pInternal = Module1.jph(pFont, pPen);
				}
				else
				{
					this.m_pInternal = Module1.jph(pFont, null);
				}
			}
			else
			{
				this.m_pInternal = Module1.jph();
			}
			this._mPen = null;
			this._mFont = null;
			this.m_bDelete = true;
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Disposal and finalization both go straight to ReleaseUnmanaged.
			if (A_0)
			{
				this.ReleaseUnmanaged();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public unsafe void* GetUnManagedcTextStyleInternal()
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
