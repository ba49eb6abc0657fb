using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.RasterWrapper 
{
	public partial class mRasterImageInfo
	{
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:15
		protected unsafe RasterImageInfo* m_pRasterInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:16
		protected bool m_bOwnRasterInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:17
		protected bool m_bOwnRasterEngine;
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:22
		/// <summary>
		/// bOwnInternal and bOwnEngine are tracked separately, so the image info and its engine may
		/// have different owners.
		/// </summary>
		unsafe public mRasterImageInfo(RasterImageInfo* pInternal, [MarshalAs(UnmanagedType.U1)] bool bOwnInternal, [MarshalAs(UnmanagedType.U1)] bool bOwnEngine)
		{
			m_bOwnRasterInternal = bOwnInternal;
			m_pRasterInternal = pInternal;
			m_bOwnRasterEngine = bOwnEngine;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:37
		/// <summary>
		/// Overridden by subclasses to return their own native pointer instead of the base raster
		/// pointer.
		/// </summary>
		unsafe public virtual void* GetInternal()
		{
			return (void *)m_pRasterInternal;
		}
#endif

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}

	public partial class mGridImageInfo : mRasterImageInfo
	{
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:64
		unsafe private GridImageInfo* m_pGridInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:65
		private bool m_bOwnGridInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:66
		private bool m_bOwnGridEngine;
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:73
		unsafe public override void* GetInternal()
		{
			return (void *)m_pGridInternal;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:81
		/// <summary>
		/// Always true; the KeepAlive exists only to match the wrapper pattern.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetNullIsTransparent()
		{
			GC.KeepAlive(this);
			return true;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:88
		/// <summary>
		/// Always returns the fixed RGB colour (255, 255, 254) as the null colour.
		/// </summary>
		public Color GetNullColor()
		{
			Color nullColor;
			Color color;
			Color color1 = Color.FromArgb(0xff, 0xff, 0xfe);
			nullColor = color1;
			GC.KeepAlive(this);
			color = nullColor;
			return color;
		}
#endif

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}

	public partial class mWMSImageInfo : mRasterImageInfo
	{
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:128
		unsafe private WMSImageInfo* m_pWMSInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:129
		private bool m_bOwnWMSInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:130
		private bool m_bOwnWMSEngine;
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:137
		unsafe public override void* GetInternal()
		{
			return (void *)m_pWMSInternal;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in RasterWrapper.cs:146
		/// <summary>
		/// Returns null when the engine fails to build the image info; on success the result owns
		/// both the info and the engine.
		/// </summary>
		unsafe public static mWMSImageInfo Create(TeltaTro.Wms.WmsClient pWmsClient, TeltaTro.StylesWrapper.mRasterStyle pRasterStyle)
		{
			mWMSImageInfo result = null;
			// The 4-byte definition holds only a 32-bit GCHandle cookie, which is how the native
			// side reaches the managed client.
			WMSMapDefinition* wmsMapDef = (WMSMapDefinition*)Module.@new(4u);
			bool constructed = false;
			WMSMapDefinition* mapDefinition;
			WMSImageInfo* ret;
			ImageStyles* imageStyles;
			IntPtr cookie;
			GCHandle mihandle;
			GCHandle mihandle1;
			GCHandle mihandle2;
			try
			{
				// A null allocation is treated as constructed so the finally block does not delete
				// it.
				if (wmsMapDef == null)
				{
					mapDefinition = null;
					constructed = true;
				}
				else
				{
					mihandle1 = GCHandle.Alloc(null);
					mihandle = mihandle1;
					IntPtr intPtr = (IntPtr)mihandle;
					*(Int32*)wmsMapDef = intPtr.ToInt32();
					mapDefinition = wmsMapDef;
					constructed = true;
				}
			}
			finally
			{
				// Frees the raw allocation only if storing the handle threw before construction
				// finished.
				if (!constructed)
				{
					Module.delete((void *)wmsMapDef);
				}
			}
			// Reads the cookie back and points the handle at the client, so the native definition
			// can reach pWmsClient.
			cookie = new IntPtr((Int32)(*(Int32*)mapDefinition));
			mihandle2 = (GCHandle)cookie;
			mihandle2.Target = pWmsClient;
			imageStyles = (ImageStyles*)pRasterStyle.GetUnManagedImageStylesInternal();
			ret = Module.ipd(mapDefinition, imageStyles, Module.hpp());
			if (ret != null)
			{
				result = new mWMSImageInfo(ret, true, true);
			}
			GC.KeepAlive(pWmsClient);
			GC.KeepAlive(pRasterStyle);
			return result;
		}
#endif

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}
}
