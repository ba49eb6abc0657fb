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
		protected unsafe RasterImageInfo* m_pRasterInternal;
		protected bool m_bOwnRasterInternal;
		protected bool m_bOwnRasterEngine;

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

		/// <summary>
		/// Overridden by subclasses to return their own native pointer instead of the base raster
		/// pointer.
		/// </summary>
		unsafe public virtual void* GetInternal()
		{
			return (void *)m_pRasterInternal;
		}

		public void __dtor()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}

	}

	public partial class mGridImageInfo : mRasterImageInfo
	{
		unsafe private GridImageInfo* m_pGridInternal;
		private bool m_bOwnGridInternal;
		private bool m_bOwnGridEngine;

		unsafe public override void* GetInternal()
		{
			return (void *)m_pGridInternal;
		}

		/// <summary>
		/// Always true; the KeepAlive exists only to match the wrapper pattern.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetNullIsTransparent()
		{
			GC.KeepAlive(this);
			return true;
		}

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

		public void __dtor()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}

	}

	public partial class mWMSImageInfo : mRasterImageInfo
	{
		unsafe private WMSImageInfo* m_pWMSInternal;
		private bool m_bOwnWMSInternal;
		private bool m_bOwnWMSEngine;

		unsafe public override void* GetInternal()
		{
			return (void *)m_pWMSInternal;
		}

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

		public void __dtor()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}

	}
}
