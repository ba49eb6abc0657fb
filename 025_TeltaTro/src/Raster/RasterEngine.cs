using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Provides access to operations on TeltaTro Raster Image Files.
	/// </summary>
	internal class RasterEngine
	{
		/// <summary>
		/// Values are passed as int through the native calls, so the order must stay as is: Invalid
		/// is 0 and each following member counts up by one.
		/// </summary>
		public enum eImageClass : int
		{
			Invalid = 0,
			Palette,
			GrayScale,
			RGB,
			Bilevel,
			ARGB,
		}

		/// <summary>
		/// Sequential layout mirrors the native image info record filled by GetImageInfo; field
		/// order and types must match it exactly.
		/// </summary>
		internal struct REImageInfo
		{
			public enum eMagic : int
			{
				Invalid = 0xbad,
				Valid = 0xcccc
			}
			/// <summary>
			/// Only Valid marks a record the native side has filled in; any other value means the
			/// rest of the fields are not to be read.
			/// </summary>
			public eMagic nMagic; //we must be nMagic to be considered valid
			public RasterEngine.RESize sizePixels; //Image size in pixels.
			public eImageClass eClass; //Raster Image Class (Palette, Grayscale or RGB).  
			/// <summary>
			/// Points into native memory; GetRegistrationInfo below reads it only when it is
			/// non-zero.
			/// </summary>
			public IntPtr pRegistrationInfo; //Pointer to the registration information

			public override string ToString()
			{
				// ToString leaves the registration part out when no registration pointer is set.
				RERegistrationInfo RegInfo = new RERegistrationInfo();
				if (GetRegistrationInfo(ref RegInfo))
					unsafe { return eClass.ToString() + "\n" + sizePixels.ToString() + "\n" + ((RERegistrationInfo*)pRegistrationInfo)->ToString() + "\n"; }
				else
					return eClass.ToString() + "\n" + sizePixels.ToString() + "\n";
			}

			public bool GetRegistrationInfo(ref RERegistrationInfo reginfo)
			{
				if (pRegistrationInfo != IntPtr.Zero)
				{
					// Copies the native record into a managed struct each time it is called, so
					// later changes to the native memory are not seen.
					reginfo = (RERegistrationInfo)Marshal.PtrToStructure(pRegistrationInfo, typeof(RERegistrationInfo));
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		internal struct RESize
		{
			public int cx;
			public int cy;

			public override string ToString()
			{
				return "Width: " + cx.ToString() + " Height: " + cy.ToString();
			}
		}

		/// <summary>
		/// Layout mirrors the native registration record. The three inline points are only the
		/// start of the point array, which may hold more.
		/// </summary>
		internal struct RERegistrationInfo
		{
			public int nMagic;

			public int nSize;

			public REPCS ProjCoordSystem;

			public int nNumRegPoints;

			public RERegistrationPoint aRegPoints;
			public RERegistrationPoint aRegPoints2;
			/// <summary>
			/// Declared one after another so GetRegistrationPoint can index past the first point by
			/// pointer arithmetic.
			/// </summary>
			public RERegistrationPoint aRegPoints3; // Note that the more complicated RERegPointHolder will be accessed using pointer arithmetic.

			public override string ToString()
			{
				StringBuilder stringBldr = new StringBuilder();
				stringBldr.Append(this.ProjCoordSystem.ToString() + " NumRegPoints: " + this.nNumRegPoints + "\n");
				// Loops over nNumRegPoints as the native side reports it, which may be more than
				// the three inline points.
				for (int i = 0; i < this.nNumRegPoints; i++)
					stringBldr.Append(this.GetRegistrationPoint(i).ToString() + "\n");
				return stringBldr.ToString();
			}

			/// <summary>
			/// Indexes from the address of aRegPoints with no bounds check. The index must lie in
			/// 0..nNumRegPoints-1, and past index 2 it reads only valid memory if the struct still
			/// sits over the native buffer.
			/// </summary>
			public unsafe RERegistrationPoint GetRegistrationPoint(int x)
			{
				fixed (RERegistrationPoint* pArray = &aRegPoints)
				{
					return pArray[x];
				}
			}
		};

		/// <summary>
		/// Explicit offsets pin the union at byte 8, leaving padding after the one-byte type field
		/// so that the union starts 8-byte aligned.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 8)]
		internal struct REPCS
		{
			[FieldOffset(0)]
			public byte type;
			[FieldOffset(4 + 4)]
			public REPCSUnion pcsUnion;

			public override string ToString()
			{
				return pcsUnion.ToString();
			}
		};

		/// <summary>
		/// Size fixes the union at 21 * 8 = 168 bytes, the space the native union occupies; only
		/// the leading int code is read here.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = 21 * 8)]
		internal struct REPCSUnion
		{
			[FieldOffset(0)]
			public int nPCSCode;

			public override string ToString()
			{
				return "PCSCode: " + nPCSCode;
			}
		};

		/// <summary>
		/// Six doubles, 48 bytes per point: rs* are raster coordinates and ms* are map coordinates,
		/// in the order the native side writes them.
		/// </summary>
		internal struct RERegistrationPoint
		{
			public double rsx;
			public double rsy;
			public double rsz;
			public double msx;
			public double msy;
			public double msz;

			public override string ToString()
			{
				return String.Format("({0}, {1})\t({2}, {3})", this.rsx, this.rsy, this.msx, this.msy);
			}
		};

		/// <summary>
		/// Four ints in left, top, right, bottom order, passed by ref to DisplayImage.
		/// </summary>
		internal struct RERect
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RERect(int l, int t, int r, int b)
			{
				this.left = l;
				this.top = t;
				this.right = r;
				this.bottom = b;
			}

			public override string ToString()
			{
				return string.Format("Left: {0} Top: {1} Right: {2} Bottom: {3}", this.left, this.top, this.right, this.bottom);
			}
		};

		/// <summary>
		///<b>RE_OpenImage</b> is called to create a TeltaTro Raster Engine Internal 
		///representation of the raster file.  An internal file handle which is 
		///returned as a result of this command can optionally be used to call
		///<see cref="TeltaTro.Raster.RasterEngine.GetImageInfo"/>
		///</summary>
		///<param name="strFilename">Filename or URL</param>
		///<param name="hRaster">Raster File Info handle (returned from <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see>)</param>
		///<returns>An integer return code: RE_SUCCESS (success) or RE_FAILURE (failure).</returns>
		[DllImport("mirasteru.dll", EntryPoint = "RE_OpenImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int OpenImage(String strFilename, out IntPtr hRaster);

		/// <summary>
		///<b>RE_CloseImage</b> closes an image opened by <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see>
		///and releases its resources.
		///</summary>
		[DllImport("mirasteru.dll", EntryPoint = "RE_CloseImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int CloseImage(ref IntPtr hRaster);

		/// <summary>
		///<b>RE_GetImageInfo</b> is called to retrieve pertinent information about 
		///a RasterEngine file such as pixel sizes, color system, etc.
		///</summary>
		///<param name="hRaster">Raster File Info handle (returned from <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see>)</param>
		///<param name="reimageinfo">Additional information about the raster image.</param>
		///<returns>An integer return code: RE_SUCCESS (success) or RE_FAILURE (failure).</returns>
		///<remarks>If <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see> was used to open the file, it can optionally be used to obtain
		///the raster file handle.  If not, then <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see> can be called 
		///with the desired raster file and the the returned <c>hFileInfo</c> value can 
		///be used to retrieve image information with this function.
		///<para></para>
		///<para>Always call <see cref="TeltaTro.Raster.RasterEngine.CloseImage">RE_CloseImage</see> in the same session as 
		///<see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see> or <see cref="TeltaTro.Raster.RasterEngine.GetImageInfo">RE_GetImageInfo</see> to free
		///the resources used by the image file handler during a call to <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see>.
		///When the raster needs to be opened again, simply call <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see> or 
		///<see cref="TeltaTro.Raster.RasterEngine.GetImageInfo">RE_GetImageInfo</see> to re-open the image file.</para>
		/// 
		/// </remarks>
		[DllImport("mirasteru.dll", EntryPoint = "RE_GetImageInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int GetImageInfo(IntPtr hRaster, out REImageInfo reimageinfo);

		/// <summary>
		/// Fills pRegistrationInfo with native memory that must be handed back through
		/// ReleaseRegistrationInfo.
		/// </summary>
		[DllImport("mirasteru.dll", EntryPoint = "RE_GetRegistrationInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int GetRegistrationInfo(IntPtr hRaster, ref IntPtr pRegistrationInfo);

		[DllImport("mirasteru.dll", EntryPoint = "RE_ReleaseRegistrationInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int ReleaseRegistrationInfo(ref IntPtr pRegistrationInfo);

		/// <summary>
		///<b>RE_GetFileExtensionsFromHandlers</b> retrieves the file extensions supported by the installed image handlers.
		///</summary>
		///<param name="bIsGrid">Nonzero to retrieve the extensions of the grid handlers.</param>
		///<param name="strExtensions">Buffer that receives the extensions.</param>
		///<param name="nMaxLen">Capacity of <paramref name="strExtensions"/>.</param>
		///<returns>An integer return code: RE_SUCCESS (success) or RE_FAILURE (failure).</returns>
		[DllImport("mirasteru.dll", EntryPoint = "RE_GetFileExtensionsFromHandlers", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int GetFileExtensionsFromHandlers(int bIsGrid, StringBuilder strExtensions, int nMaxLen);

		/// <summary>
		///<b>RE_DisplayImage</b> is called to display an image in a given area.  The
		///application will pass information here about what part of the image is
		///to be displayed and where on the screen.  The application should pass a
		///source bounding rectangle that's equal to or smaller than the dimensions
		///of the image.  Likewise the destination bounding rectangle shold be around
		///the measurements of what part of the image is being displayed in a non-dynamic way.
		///</summary>
		///<param name="hRaster">Raster File Info handle (returned from <see cref="TeltaTro.Raster.RasterEngine.OpenImage">RE_OpenImage</see>)</param>
		///<param name="rectSrc">Location of the source raster image</param>
		///<param name="nWndDest">Handle to the destination window</param>
		///<param name="nContext">Device context</param>
		///<param name="rectDest">Location in the window refered to be nWndDest</param>
		///<param name="bUseTransparent">Use transparency (see next parameter)?</param>
		///<param name="bDisplayTransparentAsWhite">true = display transparent pixels as white</param>
		///<param name="clrWhichIsTransparent">Color to treat as transparent</param>
		/// <param name="cbCheckEscape">Event handler callback to allow canceling a long display operation</param>
		/// <param name="bUseTrueColor"><c>true</c> to enable appropriate image color optimization; <c>false</c> to disable</param>
		/// <param name="bUsePrintTransparentMethod"><c>true</c> to use printer-specific transparency if the printer driver supports it; <c>false</c> will use memory DC transparency</param>
		///<param name="usDitherMethod">Dither method to use: 
		///<list type="table">
		///<listheader><term>Dither Method</term><description>Description</description></listheader>
		///<item><term>RE_NO_DITHER (0)</term><description>No dither</description></item>
		///<item><term>RE_ORDERED_DITHER (1)</term><description>Ordered dither</description></item>
		///<item><term>RE_ERROR_DITHER (2)</term><description>Error dither</description></item>
		///</list>
		///</param>
		///<param name="bConvertToGreyscale">Convert image to Greyscale display?</param>
		///<param name="uiContrast">Constrast setting to apply (0..100)</param>
		///<param name="uiBrightness">Brightness setting to apply (0..100)</param>
		///<returns>An integer return code: RE_SUCCESS (success) or RE_FAILURE (failure).</returns>
		[DllImport("mirasteru.dll", EntryPoint = "RE_DisplayImage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern int DisplayImage(
			IntPtr hRaster,
			ref RERect rectSrc,
			int nWndDest,
			IntPtr nContext,
			ref RERect rectDest,
			int bUseTransparent,
			int bDisplayTransparentAsWhite,
			uint clrWhichIsTransparent,
			RECheckEscCallback cbCheckEscape,
			int bUseTrueColor,
			int bUsePrintTransparentMethod,
			ushort usDitherMethod,
			int bConvertToGreyscale,
			uint uiContrast, uint uiBrightness);
	}

}
