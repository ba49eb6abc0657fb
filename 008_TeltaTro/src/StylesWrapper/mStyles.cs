using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mBrush.cs
    /// <summary>
    /// Wraps a native brush pointer; the pointer is set once in the constructor and handed out raw
    /// to other wrappers.
    /// </summary>
    public class mBrush
    {
        unsafe private cBrush* m_pInternal;

        public unsafe mBrush(cBrush* pBrush)
        {
            // The incoming pointer is passed through the native call, and the wrapper keeps
            // whatever pointer that call returns, not the argument itself.
            m_pInternal = TeltaTroNativeSdkNativeMethods.hei(pBrush);
        }

        /// <summary>
        /// Returns the raw pointer with no ownership transfer, so callers must keep this wrapper
        /// reachable while they use it.
        /// </summary>
        unsafe public void* GetUnManagedcBrushInternal()
        {
            return (void*)m_pInternal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(mBrush lhs, mBrush rhs)
        {
            // Reference checks come first so that two null operands compare equal and a single
            // null never reaches the native comparison.
            if ((object)lhs == (object)null)
            {
                if ((object)rhs == (object)null)
                {
                    return true;
                }

                return false;
            }

            if ((object)rhs == (object)null)
            {
                return false;
            }

            // Brush equality is decided by the native side from the wrapped objects, not by
            // comparing wrapper references.
            bool retVal = TeltaTroNativeSdkNativeMethods.EqualBrush((cBrush*)lhs.GetUnManagedcBrushInternal(), (cBrush*)rhs.GetUnManagedcBrushInternal());
            // Keeps both wrappers reachable until the native comparison has returned, since only
            // raw pointers were passed to it.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return retVal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(mBrush lhs, mBrush rhs)
        {
            return !(lhs == rhs);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsValid()
        {
            // Validity is asked of the native object each time; nothing is cached on the managed
            // side.
            bool retVal = TeltaTroNativeSdkNativeMethods.IsValidBrush(m_pInternal);
            // Holds this wrapper alive across the native call that reads its pointer.
            GC.KeepAlive(this);
            return retVal;
        }
    }
#endif

    public partial class mAreaStyle
    {
#if DUPLICATE_COPY // repeat of the member kept in mAreaStyle.cs:21
        unsafe private cAreaStyle* m_pInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mAreaStyle.cs:39
        unsafe public mAreaStyle(cAreaStyle* pAreaStyle)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hej(pAreaStyle);
        }
#endif

        /// <summary>
        /// Builds an area style from a pen and a brush; both arguments must be non-null because
        /// their pointers are read directly.
        /// </summary>
        unsafe public mAreaStyle(Pen pPen, mBrush pBrush)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hej((NativePen*)pPen.GetUnManagedcPenInternal(), (cBrush*)pBrush.GetUnManagedcBrushInternal());
            // Both sources stay reachable until the native constructor has finished reading their
            // pointers.
            GC.KeepAlive(pPen);
            GC.KeepAlive(pBrush);
        }

#if DUPLICATE_COPY // repeat of the member kept in mAreaStyle.cs:75
        unsafe public mAreaStyle()
        {
            // With no arguments, the native side supplies the default area style.
            m_pInternal = TeltaTroNativeSdkNativeMethods.hej();
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mAreaStyle.cs:101
        unsafe public void* GetUnManagedcAreaStyleInternal()
        {
            return (void*)m_pInternal;
        }
#endif
    }

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFont.cs
    public class mFont
    {
        unsafe private cFont* m_pInternal;
        public unsafe mFont(cFont* pFont)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hek(pFont);
        }

        public unsafe mFont()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hek();
        }

        unsafe public void* GetUnManagedcFontInternal()
        {
            return (void*)m_pInternal;
        }

        /// <summary>
        /// Same null handling as the brush operator: two nulls are equal, one null is unequal, and
        /// otherwise the native comparison decides.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(mFont lhs, mFont rhs)
        {
            if ((object)lhs == (object)null)
            {
                if ((object)rhs == (object)null)
                {
                    return true;
                }

                return false;
            }

            if ((object)rhs == null)
            {
                return false;
            }

            // Font equality is decided by the native comparison of the wrapped objects.
            bool retVal = TeltaTroNativeSdkNativeMethods.EqualFont((cFont*)lhs.GetUnManagedcFontInternal(), (cFont*)rhs.GetUnManagedcFontInternal());
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return retVal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(mFont lhs, mFont rhs)
        {
            return !(lhs == rhs);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsValid()
        {
            bool retVal = TeltaTroNativeSdkNativeMethods.IsValidFont(m_pInternal);
            GC.KeepAlive(this);
            return retVal;
        }        
    }
#endif

    public partial class mTextStyle
    {
#if DUPLICATE_COPY // repeat of the member kept in mTextStyle.cs:11
        unsafe private cTextStyle* m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mTextStyle.cs:35
        public unsafe mTextStyle(cTextStyle* pTextStyle)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hel(pTextStyle);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mTextStyle.cs:43
        /// <summary>
        /// A text style built from a font alone passes a null pen to the native constructor.
        /// </summary>
        unsafe public mTextStyle(mFont pFont)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hel((cFont*)pFont.GetUnManagedcFontInternal(), null);
            GC.KeepAlive(pFont);
        }
#endif

        unsafe public mTextStyle(mFont pFont, Pen pPen)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hel((cFont*)pFont.GetUnManagedcFontInternal(), (NativePen*)pPen.GetUnManagedcPenInternal());
            GC.KeepAlive(pFont);
            GC.KeepAlive(pPen);
        }

#if DUPLICATE_COPY // repeat of the member kept in mTextStyle.cs:79
        unsafe public mTextStyle()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hel();
        }
#endif

        /// <summary>
        /// Chooses the native constructor by which pointers are present: both, font only, or
        /// neither. A pen without a font falls back to the default text style.
        /// </summary>
        unsafe internal mTextStyle(cFont* pFont, NativePen* pPen)
        {            
            if (pFont != null)
            {
                if (pPen != null)
                {
                    m_pInternal = TeltaTroNativeSdkNativeMethods.hel(pFont, pPen);
                }
                else
                {
                    m_pInternal = TeltaTroNativeSdkNativeMethods.hel(pFont, null);
                }
            }
            else
            {
                m_pInternal = TeltaTroNativeSdkNativeMethods.hel();
            }
        }

#if DUPLICATE_COPY // repeat of the member kept in mTextStyle.cs:131
        unsafe public void* GetUnManagedcTextStyleInternal()
        {
            return (void*)m_pInternal;
        }
#endif
    }

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mEffSymbol.cs
    public partial class mEffSymbol : ISymbol
    {
        unsafe private cEffSymbol* m_pInternal;
        public unsafe mEffSymbol(cEffSymbol* pSymStyle)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfb(pSymStyle);
        }

        public unsafe mEffSymbol()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfb();
        }

        unsafe public virtual void* GetUnManagedcSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        unsafe public void* GetUnManagedcEffSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(mEffSymbol lhs, mEffSymbol rhs)
        {            
            return ((object)lhs == (object)rhs ? false : true);
        }
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFontSymbol.cs
    public partial class mFontSymbol : ISymbol 
    {
        unsafe private cFontSymbol* m_pInternal;
        /// <summary>
        /// Set to false by both constructors shown here.
        /// </summary>
        private bool m_bUsingOutlineStyle;
        public unsafe mFontSymbol(cFontSymbol* pSymStyle)
        {
            m_bUsingOutlineStyle = false;
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfc(pSymStyle);
        }

        public unsafe mFontSymbol()
        {
            m_bUsingOutlineStyle = false;
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfc();
        }

        /// <summary>
        /// Reports the same pointer as the type-specific accessor, so ISymbol callers and direct
        /// callers see one native object.
        /// </summary>
        unsafe public virtual void* GetUnManagedcSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        unsafe public void* GetUnManagedcFontSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(mFontSymbol lhs, mFontSymbol rhs)
        {            
            return ((object)lhs == (object)rhs ? false : true);
        }
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFontSymbol.cs
    public partial class mVectorSymbol : ISymbol
    {
        unsafe private cVectorSymbol* m_pInternal;
        public unsafe mVectorSymbol(cVectorSymbol* pSymStyle)
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfd(pSymStyle);
        }

        public unsafe mVectorSymbol()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfd();
        }

        unsafe public virtual void* GetUnManagedcSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        unsafe public void* GetUnManagedcVectorSymbolInternal()
        {
            return (void*) m_pInternal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(mVectorSymbol lhs, mVectorSymbol rhs)
        {            
            return ((object)lhs == (object)rhs ? false : true);
        }
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFontSymbol.cs
    /// <summary>
    /// Holds a native grid style created with its defaults; there is no constructor that wraps an
    /// existing pointer.
    /// </summary>
    public class mGridStyle
    {
        unsafe private GridStyles* m_pInternal;

        unsafe public mGridStyle()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfe();
        }

        unsafe public void* GetUnManagedGridStylesInternal()
        {
            return (void*)m_pInternal;
        }
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFontSymbol.cs
    public class mRasterStyle
    {
        unsafe private ImageStyles* m_pInternal;

        unsafe public mRasterStyle()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hff();
        }

        unsafe public void* GetUnManagedImageStylesInternal()
        {
            return (void*)m_pInternal;
        }
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mFontSymbol.cs
    /// <summary>
    /// Holds a native aggregate style created with its defaults.
    /// </summary>
    public class mAllStyle
    {
        unsafe private cAllStyle* m_pInternal;

        unsafe public mAllStyle()
        {
            m_pInternal = TeltaTroNativeSdkNativeMethods.hfg();
        }

        unsafe public void* GetUnManagedcAllStyleInternal()
        {
            return (void*)m_pInternal;
        }
    }
#endif
}
