using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using System.Security.Permissions;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Styles;
using TeltaTro.Wms.Client; 
using Utility=TeltaTro.AllTypeWrapper.mUtiltyWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.DBMSWrapper;
using TeltaTro.Wfs.Client;
using TeltaTro.WebServer;
using TeltaTro.AllTypeWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.TextStyleWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.GridSiteWrapper;
using TeltaTro.GeophysicsWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.Data;




namespace TeltaTro.StylesWrapper
{
	public partial class mToolSettings : IDisposable	
	{  


        /// <summary>
        /// All four arguments must be non-null, because their native pointers are read at once.
        /// </summary>
        unsafe public mToolSettings(mAreaStyle pAreaStyle, mPen pLinePen, ISymbol pSymbol, mTextStyle pTextStyle)
        {

            m_pInternal = global::UnsafeNativeMethods.__cNewToolSettings(pAreaStyle.GetUnManagedcAreaStyleInternal(), pLinePen.GetUnManagedcPenInternal(), pSymbol.GetUnManagedcSymbolInternal(), pTextStyle.GetUnManagedcTextStyleInternal());
			_mAreaStyle = null;
			_mPen = null;
			_mTextStyle = null;
			_mVectorSymbol = null;
			_mFontSymbol = null;
			_mEffSymbol = null;
            // Keeps each managed style reachable until the native constructor has used its
            // internal pointer. Without this, a finalizer could free it during the call.
            System.GC.KeepAlive(pAreaStyle);
            System.GC.KeepAlive(pLinePen);
            System.GC.KeepAlive(pSymbol);
            System.GC.KeepAlive(pTextStyle);

        }

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:962
        /// <summary>
        /// The default settings use a TrueType font symbol type.
        /// </summary>
        unsafe public mToolSettings()
        {

            m_pInternal = global::UnsafeNativeMethods.__cNewToolSettings(Ixbemex.SYMBOL_TYPE.TRUETYPE_FONT);
			// The other cached wrappers keep their default null.
			_mAreaStyle = null;			
		}							
#endif

  
		// Underlying mAreaStyle
		private mAreaStyle _mAreaStyle;
		// Underlying mPen
		private mPen _mPen;
		// Underlying mTextStyle
		private mTextStyle _mTextStyle;
		// Underlying mVectorSymbol
		private mVectorSymbol _mVectorSymbol;
		// Underlying mFontSymbol
		private mFontSymbol _mFontSymbol;
		// Underlying mEffSymbol
		private mEffSymbol _mEffSymbol;

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:944
		/// <summary>
		/// Owned native tool settings, released through FreeUm.
		/// </summary>
		unsafe private Ixbemex.cToolSettings * m_pInternal;
#endif

		private void Free()
		{
			FreeUm();
		}



		/// <summary>
		/// Both branches call FreeUm, so the native settings are released from the finalizer too.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
			if (disposing)
			{
					FreeUm();
			}
			else
			{
				FreeUm();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			// Prevents a second release from the finalizer.
			GC.SuppressFinalize(this);
		}


	}

}
