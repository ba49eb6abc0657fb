/*
 * Managed wrappers for native style objects: font and vector symbols, grid, image and combined
 * styles. Each holds one native pointer created by a Module1 New function or, for the symbol
 * wrappers, optionally borrowed from the caller. Explicit Dispose, the finalizer and Dispose(bool)
 * all end in ReleaseInternal, and Dispose suppresses the finalizer afterwards. The GetUnManaged
 * accessors hand the raw pointer back as void* for other native calls.
 */
using System;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.StylesWrapper
{
    public partial class mFontSymbol : ISymbol, IDisposable
    {
        private unsafe Ixbemex.cFontSymbol*  m_pInternal;
        /// <summary>
        /// Set to false by every constructor shown.
        /// </summary>
        private bool m_bUsingOutlineStyle;
        /// <summary>
        /// Records whether this wrapper created its native copy (true) or only borrowed the
        /// caller's pointer (false).
        /// </summary>
        private bool m_bDelete;


        public unsafe mFontSymbol(Ixbemex.cFontSymbol*  pSymStyle, bool bCopyAndOwn)
        {
            m_bUsingOutlineStyle = false;
            // True makes a native copy that this wrapper marks as its own. False wraps the
            // caller's pointer directly, so the caller must keep that object valid for this
            // wrapper's lifetime.
            if (bCopyAndOwn == true)
            {
                m_pInternal = Module1.NewFontSymbol(pSymStyle);
                m_bDelete = true;
            }
            else
            {
                m_pInternal = pSymStyle;
                m_bDelete = false;
            }
        }

        public unsafe mFontSymbol(Ixbemex.cFontSymbol*  pSymStyle)
        {
            m_bUsingOutlineStyle = false;
            // Unlike the two-argument form, this constructor always copies.
            m_pInternal = Module1.NewFontSymbol(pSymStyle);
            m_bDelete = true;
        }

        public unsafe mFontSymbol()
        {
            m_bUsingOutlineStyle = false;
            // Builds a fresh native font symbol with the engine's defaults.
            m_pInternal = Module1.NewFontSymbol();
            m_bDelete = true;
        }

        ~mFontSymbol()
        {
            // The finalizer calls _Dispose directly rather than Dispose(false); both reach
            // ReleaseInternal.
            _Dispose();
        }

        /// <summary>
        /// Actually do all the work.
        /// </summary>
        private void _Dispose()
        {
            ReleaseInternal();
        }


	    public virtual unsafe void* GetUnManagedcSymbolInternal()
	    {
		    // Both accessors return the same pointer; the two names serve callers that want the
		    // base symbol type or the font symbol type.
		    return m_pInternal;
	    }

	    public virtual unsafe void* GetUnManagedcFontSymbolInternal()
	    {
		    return m_pInternal;
	    }


        public static bool operator !=(mFontSymbol lhs, mFontSymbol rhs)
        {
            // Negation of ==, so null handling follows whatever == does.
            return !(lhs == rhs);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            // Both branches are identical, so the disposing flag changes nothing.
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops a second release by the finalizer after explicit disposal.
            GC.SuppressFinalize(this);
        }

    }

    public partial class mVectorSymbol : ISymbol, IDisposable
    {
        private unsafe Ixbemex.cVectorSymbol*  m_pInternal;
        /// <summary>
        /// True only when this wrapper made the native copy itself.
        /// </summary>
        private bool m_bDelete;


        public unsafe mVectorSymbol(Ixbemex.cVectorSymbol*  pSymStyle, bool bCopyAndOwn)
        {
            // Same copy-or-borrow rule as mFontSymbol; a borrowed pointer must outlive this
            // wrapper.
            if (bCopyAndOwn == true)
            {
                m_pInternal = Module1.NewVectorSymbol(pSymStyle);
                m_bDelete = true;
            }
            else
            {
                m_pInternal = pSymStyle;
                m_bDelete = false;
            }
        }

        public unsafe mVectorSymbol(Ixbemex.cVectorSymbol*  pSymStyle)
        {
            // Always copies the passed symbol.
            m_pInternal = Module1.NewVectorSymbol(pSymStyle);
            m_bDelete = true;
        }

        public unsafe mVectorSymbol()
        {
            m_pInternal = Module1.NewVectorSymbol();
            m_bDelete = true;
        }

        ~mVectorSymbol()
        {
            _Dispose();
        }

        /// <summary>
        /// Actually do all the work.
        /// </summary>
        private void _Dispose()
        {
            ReleaseInternal();
        }


	    public virtual unsafe void* GetUnManagedcSymbolInternal()
	    {
		    return m_pInternal;
	    }

	    /// <summary>
	    /// Returns the same pointer as GetUnManagedcSymbolInternal.
	    /// </summary>
	    public virtual unsafe void* GetUnManagedcVectorSymbolInternal()
	    {
		    return m_pInternal;
	    }


        public static bool operator !=(mVectorSymbol lhs, mVectorSymbol rhs)
        {
            return !(lhs == rhs);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    public partial class mGridStyle : IDisposable
    {

        /// <summary>
        /// Always created by this wrapper; there is no borrowing constructor.
        /// </summary>
        private unsafe Ixbemex.GridStyles*  m_pInternal;

        public unsafe mGridStyle()
        {
            // Every instance starts from a fresh native grid style.
            m_pInternal = Module1.NewGridStyles();
        }

        ~mGridStyle()
        {
            _Dispose();
        }

        /// <summary>
        /// Actually do all the work.
        /// </summary>
        private void _Dispose()
        {
            ReleaseInternal();
        }

	    public unsafe void* GetUnManagedGridStylesInternal()
	    {
		    return m_pInternal;
	    }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    public partial class mRasterStyle : IDisposable
    {
        private unsafe Ixbemex.ImageStyles*  m_pInternal;

        public unsafe mRasterStyle()
        {
            // Every instance starts from a fresh native image style.
            m_pInternal = Module1.NewImageStyles();
        }

        ~mRasterStyle()
        {
            _Dispose();
        }

        /// <summary>
        /// Actually do all the work.
        /// </summary>
        private void _Dispose()
        {
            ReleaseInternal();
        }

	    public unsafe void* GetUnManagedImageStylesInternal()
	    {
		    return m_pInternal;
	    }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    public partial class mAllStyle : IDisposable
    {
        private unsafe Ixbemex.cAllStyle*  m_pInternal;

        public unsafe mAllStyle()
        {
            // Every instance starts from a fresh native combined style.
            m_pInternal = Module1.NewAllStyle();
        }

        ~mAllStyle()
        {
            _Dispose();
        }

        /// <summary>
        /// Actually do all the work.
        /// </summary>
        private void _Dispose()
        {
            ReleaseInternal();
        }

	    public unsafe void* GetUnManagedcAllStyleInternal()
	    {
		    return m_pInternal;
	    }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
