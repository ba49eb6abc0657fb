using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Static facade over the native grid engine. The P/Invoke entry points are declared here, and
	/// the wrappers below change the process working directory around the calls that open or create
	/// files or look up write handlers.
	/// </summary>
	internal class GridEngine
	{
		/// <summary>
		/// Mirrors the native colour-inflection block. Pack=8 keeps the double array aligned the
		/// way the native side expects, so changing the field order or packing would shift every
		/// field after sNumInflections.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=8)]
		internal struct GEColorInflections
		{
			/// <summary>
			/// Both arrays are fixed at this many slots when marshalled. sNumInflections says how
			/// many of those slots are in use and must not exceed this value.
			/// </summary>
			public const int MaxInflections = 255;
			public short sNumInflections;
			/// <summary>
			/// The values are wrapped in their own struct so that the double array marshals inline,
			/// ahead of the colour array.
			/// </summary>
			public InflectionUnion data;
			/// <summary>
			/// Each colour uses the native packed layout that MakeColor and MakeGEColor convert.
			/// When built from managed code, this array must hold exactly MaxInflections elements
			/// or marshalling fails.
			/// </summary>
			[MarshalAs (UnmanagedType.ByValArray, SizeConst=MaxInflections)] public int[] aColor;
		}


		/// <summary>
		/// Holds the inflection values. Entry i pairs with aColor[i] in the enclosing struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct InflectionUnion
		{
			/// <summary>
			/// The length is tied to GEColorInflections.MaxInflections, so both arrays always stay
			/// the same size.
			/// </summary>
			[MarshalAs (UnmanagedType.ByValArray, SizeConst=GEColorInflections.MaxInflections)]
			public double[] adValue;
		}

		/// <summary>
		/// Managed copy of the native grid description passed to GE_CreateContinuousGrid. The field
		/// order must match the native struct exactly.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct GEGridInfo
		{
			/// <summary>
			/// Any change to this struct's layout must come with a new magic number. Otherwise the
			/// native side would read a mismatched struct as valid.
			/// </summary>
			public const int MagicNumber = 0x00003344;	/* When changing the structure of this data-structure, change the magic
														 * number. The constant InvalidMagic it will be assigned to *any* gridInfo
														 * struct that is used / created. If Grid Engine receives an Invalid magic
														 * number--for example by a call to WriteGridFile--Grid Engine will coerce all the
														 * the members of the structure, and automatically create a default
														 * write handler
														 */

			public const int InvalidMagic = 0x0000AAAA; /* Optnl, N/A */
			/// <summary>
			/// Set this to MagicNumber so the native side trusts the other fields. InvalidMagic
			/// makes the engine ignore them and apply its own defaults.
			/// </summary>
			public int nMagic; /* This is a magic number-- it is only here to try and
								* prevent file mismatches. It should always be set to MagicNumber
								*/
			public int nWidth; /* Width in cells of the grid (optnl, N/A) */
			/// <summary>
			/// The number of rows. The dimension readers call the same quantity "height".
			/// </summary>
			public int nLength;	/* Length in cells of the grid (optnl, N/A) */
			
			/// <summary>
			/// Marshalled as a native string pointer. With CharSet.Unicode on the import it is
			/// passed as a wide string.
			/// </summary>
			[MarshalAs (UnmanagedType.LPTStr)]
			public string strCoordSys;	/* 	Pointer to the CoordSystem name
													in the form of a string (optnl) */
			public double dMinXVal;	/* Corner coordinates for the grid mbr, must be in the same coordinate system */
			/// <summary>
			/// All four bounds must be in the coordinate system named in strCoordSys.
			/// </summary>
			public double dMaxXVal;
			/// <summary>
			/// MinX is the left edge of the bounding rectangle.
			/// </summary>
			public double dMinYVal;	/* Note that left corresponds to MinXVal */
			/// <summary>
			/// MinY is the bottom edge, so Y increases upward, not in raster row order.
			/// </summary>
			public double dMaxYVal;	/* Note that bottom corresponds to MinYVal */
		}; 
		
		
		/* Function Declarations */

		/* ====================================================================
		 * Function: GE_OpenGrid
		 * Purpose: Open a grid file
		 * @param strFilename	Filename of the grid
		 * @param nCache		Do what?
		 * @param phGrid		Sets grid handle
		 * Returns: Error code
		 * Comments: Opens the TAB for reading, leaves the tab header open for possibly reading
		 *			profile info
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_OpenGrid(
			string strFilename,
			int nCache,
			out IntPtr hGrid);


		/* ====================================================================
		 * Function: GE_CloseGrid
		 * Purpose: Close the grid and free the handle
		 * @param hGrid Handle to the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_CloseGrid",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int CloseGrid(ref IntPtr hGrid);


		/* ====================================================================
		 * Function: GE_GetDimensions
		 * Purpose: Get the dimensions of the grid
		 * @param hGrid			Handle to the grid
		 * @param pnWidth		Pointer to the width
		 * @param pnHeight		Pointer to the height
		 * Returns: Error code
		 *
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetDimensions",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetDimensions(
			IntPtr hGrid,
			out int nWidth,
			out int nHeight);



		/* ====================================================================
		 * Function: GE_GetContinuousMinMax
		 * Purpose: Gets the min and max values stored in the grid
		 * @param hGrid			Handle to the grid
		 * @param pdMinVal		min value
		 * @param pdMaxVal		max value
		 * Returns: Error Code
		 * Comments: Used to have an bIsUTC to determine if you needed to deal with date/time.
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetContinuousMinMax",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetContinuousMinMax(
			IntPtr hGrid,
			out double dMinZVal,
			out double dMaxZVal);

		/* ====================================================================
		 * Function: GE_GetInflections
		 * Purpose: Gets the colors associated with each inflection
		 * @param hGrid			Handle to the grid
		 * @param Inflections	color and inflection values for the file
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetInflections",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetInflections(
			IntPtr hGrid,
			out GEColorInflections Inflections);



		/* ====================================================================
		 * Function: GE_SetInflections
		 * Purpose: Sets the colors associated with each inflection
		 * @param hGrid			Handle to the grid
		 * @param Inflections	color and inflection values for the file
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_SetInflections",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetInflections(
			IntPtr hGrid,
			ref GEColorInflections  Inflections);




		/* ====================================================================
		 * Function: GE_GetRasterHandle
		 * Purpose: Gets the handle associated with the raster
		 * @param hGrid		Handle to the grid
		 * @param hRaster	Handle to the raster
		 * Returns: Error code
		 * Comments: this is for teltatro - called GetMIRasterHandle in MI (/TeltaTro/ConvRast.cpp)
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetRasterHandle",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetRasterHandle(
			IntPtr hGrid,
			out IntPtr hRaster);

		/* ====================================================================
		 * Function: GE_GetContinuousValue
		 * Purpose: Reads a value out of the file
		 * @param hGrid		Handle to the grid
		 * @param nCol		Column in which the value is in
		 * @param nRow		Row in which the value is in
		 * @param puchIsNull	Flag signifying that we are on the last row of the file, used for optimization
		 * @param pdValue	value that is sent back from the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetContinuousValue",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetContinuousValue(
			IntPtr hGrid,
			int nCol,
			int nRow,
			out double dValue,
			out byte uchIsNull);

		/* ====================================================================
		 * Function: GE_StartRead
		 * Purpose: Initializes a grid for reading, clears out any un-saved changes
		 * @param hGrid	Handle to the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_StartRead",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int StartRead(
			IntPtr hGrid);



		/* ====================================================================
		 * Function: GE_EndRead
		 * Purpose: Closes a grid for reading and the flushes the cache
		 * @param hGrid	Handle to the grid
		 * Returns: Error Code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_EndRead",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int EndRead(
			IntPtr hGrid);


		/* ====================================================================
		 * Function: GE_GetNullColor
		 * Purpose: Gets the color that is associated with nulls
		 * @param hGrid						Handle to the grid
		 * @param puchIsNullTransparent		Flag signifying transparency
		 * @param pclrNull					Color integer associated with null
		 * Returns: Error code
		 * Comments:
		 *		Uses integers (set by macros defined above) for inputing and for
		 *		returning color values instead of the TeltaTro failters (Char, long)
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetNullColor",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetNullColor(
			IntPtr hGrid,
			out byte uchIsNullTransparent,
			out int clrNull);






		/* ====================================================================
		 * Function: GE_SetNullColor
		 * Purpose: Sets the color to associate with nulls in the grid
		 * @param hGrid				Handle to the grid
		 * @param clrNull				Color associated with nulls
		 * Returns: Error code
		 * Comments: Also is used in some cases to set the NullIsTransparent flag at the same time
		 */
		[DllImport("migridu.dll",EntryPoint="GE_SetNullColor",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetNullColor(
			IntPtr hGrid,
			int clrNull);

		/* ====================================================================
		 * Function: GE_SetNullTransparent
		 * Purpose: Sets the NullIsTransparent flag
		 * @param hGrid		Handle to the grid
		 * Returns: Error code
		 * NOTE: Must call GE_SetNullColor for this to work
		 */
		[DllImport("migridu.dll",EntryPoint="GE_SetNullTransparent",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetNullTransparent(
			IntPtr hGrid);


		/* ====================================================================
		 * Function: GE_ContainHillshade
		 * Purpose: Flag that tells whether the grid has hillshade data associated with it
		 * @param hGrid					Handle to the grid
		 * @param pnHasHillshadeData	Flag for whether the grid has hillshade data
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_ContainHillshade",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int ContainHillshade(
			IntPtr hGrid,
			out int nHasHillshadeData);


		/* ====================================================================
		 * Function: GE_OpenToAddHillshade
		 * Purpose: Opens a grid so hillshade can be added
		 * @param strFilename			Filename of the grid
		 * @param nCache				?? is this different for hillshade
		 * @param hGrid				Handle to the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_OpenToAddHillshade(
			string strFilename,
			int nCache,
			out IntPtr hGrid);

		/* ====================================================================
		 * Function: GE_CloseForHillshade
		 * Purpose: Closes a grid with hillshade data
		 * @param hGrid Handle to the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_CloseForHillshade",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int CloseForHillshade(
			ref IntPtr hGrid);


		/* ====================================================================
		 * Function: GE_SetHillshade
		 * Purpose: Set an individual hillshade pixel value
		 * @param hGrid		Handle to the grid
		 * @param nColumn	Column in which the hillshade resides
		 * @param nRow		Row in which the hillshade resides
		 * @param sHSValue	the value of the hillshade
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_SetHillshade",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetHillshade(
			IntPtr hGrid,
			int nColumn,
			int nRow,
			short sHSValue);


		/* ====================================================================
		 * Function: GE_DisplayHillshade
		 * Purpose: Specifies whether hillshade should be displayed as MER
		 * @param hGrid					Handle to the grid
		 * @param pnIsChecked				Flag telling whether to display the hillshade
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_DisplayHillshade",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int DisplayHillshade(
			IntPtr hGrid,
			int nDisplayUsingHillshade);


		/* ====================================================================
		 * Function: GE_SetNameOfOptionalHillshadeFile
		 * Purpose: Sets the filename for the optional hillshade file
		 * @param hGrid						Handle to the grid
		 * @param strHillshadeFilename		Filename for the new hillshadefile
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_SetNameOfOptionalHillshadeFile",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetNameOfOptionalHillshadeFile(
			IntPtr hGrid,
			string strHillshadeFilename);




		/* ====================================================================
		 * Function: GE_GetNameOfHillshadeFile
		 * Purpose: Gets the name of the hillshade file
		 * @param hGrid			Handle to the grid
		 * @param strHillshadeFilename		Hillshade file for the file
		 * Returns: Error code
		 * Comments: buffer should be of size: GE_FILE_NAME_SIZE (1024 + 3) chars
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetNameOfHillshadeFile",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetNameOfHillshadeFile(
			IntPtr hGrid,
			StringBuilder strHillshadeFilename);





		/* ====================================================================
		 * Function: GE_GetCoordSysInfo
		 * Purpose: Returns the warp coefficients of the grid
		 * @param hGrid					Handle to the grid
		 * @param strCoordSys	coordinate system of the grid
		 * @param pdMinXVal		MinXVal of the mbr
		 * @param pdMinYVal		MinYVal of the mbr
		 * @param pdMaxXVal		MaxXVal of the mbr
		 * @param pdMaxYVal		MaxYVal of the mbr
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_GetCoordSysInfo",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GetCoordSysInfo(
			IntPtr hGrid,
			StringBuilder strCoordSys,
			out double dMinXVal,
			out double dMinYVal,
			out double dMaxXVal,
			out double dMaxYVal);
		
		
		/* ====================================================================
		 * Function: GE_GetDefaultWriteHandler
		 * Purpose: Find the name of the default write handler
		 * @param sGridType		Gridtype of values in the file
		 * @param strHandlerName	Name of the handler
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_GetDefaultWriteHandler(
			GridType sGridType,
			StringBuilder strHandlerName);




		/* ====================================================================
		 * Function: GE_CountWriteHandlers
		 * Purpose: Count the numer of write handlers of a given type
		 * @param sGridType				Gridtype of values in the file
		 * @param pnNumHandlers			Number of handlers
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_CountWriteHandlers(
			GridType sGridType,
			out short sNumHandlers);




		/* ====================================================================
		 * Function: GE_FindWriteHandlers
		 * Purpose: Find fills a buffer with all the write handlers of that type
		 * @param sGridType				Gridtype of values in the file
		 * @param paREFormatInfo		Array of technical details about each file. This structure is pre-allocated
		 * @param sMaxFormatInfo		Maximum number of entries to fill in paREFormatInfo
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_FindWriteHandlers(
			GridType sGridType,
			IntPtr aREFormatInfo,
			short sMaxFormatInfo);




		/* ====================================================================
		 * Function: GE_GetHandlerInfo
		 * Purpose: Find the technical information about a specific write handler
		 * @param sGridType		Gridtype of values in the file
		 * @param strHandlerName	Name of the handler
		 * @param formatInfo		Returned REFormatInfo struct for the handler
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_GetHandlerInfo(
			GridType sGridType,
			string strHandlerFilename,
			out REFormatInfo formatInfo);



		/* ====================================================================
		 * Function: GE_GetDefaultFileExtension
		 * Purpose: Returns the file extension based on what the user entered and
		 *				the write handler that is being used
		 * @param sGridType		Gridtype of values in the file
		 * @param strHandlerName	Name of the handler
		 * @param strExt			Filename of the file entered by the user
		 * Comments: Since the filename that is entered into the save dialog might/might not
		 *	have an extension with it, the full filename set and the write handler is needed.
		 *	If the file has no extension, the default extension will be dictated by passing
		 * the write handler name.
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_GetDefaultFileExtension(
			GridType sGridType,
			string strHandlerFilename,
			StringBuilder strExt);


		/* ====================================================================
		 * Function: GE_CreateContinuousGrid
		 * Purpose: create the continuous grid to write to
		 * @param strHandlerName			name of write handler
		 * @param strFilename				name of the grid
		 * @param Inflections			e.g. -1.0f, unnull_value
		 * 								0, red
		 * 								10, orange
		 * 								35, yellow
		 * @param bIsNullTransparent		Shall we make null transparent-entire less than some inflection transparent
		 * @param nNumRed				7 + 1 always for ieee we do not care
		 * @param nNumGreen
		 * @param nNumBlue				NULL Color
		 * @param gridInfo				General purpose grid info - width, height, height, length, cs, mbr, can set with default
		 * @param dMinValue				always pass in anyway even though we do not care we will fill it in later anyway
		 * @param dMaxValue				always pass in anyway even though we do not care we will fill it in later anyway
		 * @param phGrid					pointer to the new grid that is returned
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int GE_CreateContinuousGrid(
			string strHandlerName,
			string strFilename,
			ref GEColorInflections Inflections,
			byte uchIsNullTransparent,
			int clrNull,
			ref GEGridInfo gridInfo,
			double dMinVal,
			double dMaxVal,
			out IntPtr nhGrid);


		/* ====================================================================
		 * Function: GE_WriteContinuousValue
		 * Purpose: Sets a value to the interpolated value for write out to the file
		 * @param hGrid		Handle to the grid
		 * @param nCol		Column to set the value in
		 * @param nRow		Row to set the value in
		 * @param dValue	Value to set the value to
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_WriteContinuousValue",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int WriteContinuousValue(
			IntPtr hGrid,
			int nCol,
			int nRow,
			double dValue);



		/* ====================================================================
		 * Function: GE_WriteNull
		 * Purpose: Sets the value of a pixel in the grid to NULL
		 * @param hGrid		Handle to the grid
		 * @param nCol		Column in which the value is in
		 * @param nRow		Row in which the value is in
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_WriteNull",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int WriteNull(
			IntPtr hGrid,
			int nCol,
			int nRow);



		/* ====================================================================
		 * Function: GE_CloseContinuousGrid
		 * Purpose: Closes a grid, peforms the actual writing out to the file
		 * @param hGrid Handle to the grid
		 * Returns: Error code
		 */
		[DllImport("migridu.dll",EntryPoint="GE_CloseContinuousGrid",CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		public static extern int CloseContinuousGrid(
			ref IntPtr hGrid);


		/// <summary>
		/// Fixed-size record for one write handler. Each string field occupies a constant number of
		/// characters inline, so the managed size never depends on content.
		/// </summary>
		internal struct REFormatInfo
		{
			public const int MaxDllNameSize = 512;
			public const int MaxDescription = 512;
			/// <summary>
			/// These capacities are set well above real handler counts so that the inline buffers
			/// never truncate.
			/// </summary>
			public const int MaxExtensions = 100; // These limits are WAY overshooting the current maximums
			public const int ExtensionLength = 10;
			public const int MaxExtensionNumBytes = 1000;
			/// <summary>
			/// The fixed buffers below must keep these exact sizes to match the native record.
			/// </summary>
			public short sSpecLevel;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MaxDllNameSize)]      public string strDllName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MaxDescription)]      public string strDescription;
			public short sNumExtensions;
			/// <summary>
			/// All extensions are packed into this single string. sNumExtensions gives the number
			/// of entries, not the string length.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MaxExtensionNumBytes)] public string strExtensionList;};

		/// <summary>
		/// Backed by short to match the native enum width expected by the handler functions.
		/// </summary>
		public enum GridType : short {Continuous = 1, Classified = 2};

		/// <summary>
		/// Loads the native engines once per process and records the folder they live in. With no
		/// internal session, the folder stays unset and the wrappers call through without switching
		/// directories.
		/// </summary>
		static GridEngine()
		{
			// Session.Current may be another implementation or null. In both cases the cast yields
			// null and the load is skipped.
			Engine.ISessionInternal session = Engine.Session.Current as Engine.ISessionInternal;
			if (session != null) 
			{
				_gridFolder = RasterWrapper.RasterEngineLoader.LoadRasterAndGridEngines(session.GetInternalApp());
				// A null or empty folder counts as unset, so the wrappers never try to switch to
				// it.
				_gridFolderSet = (_gridFolder != null) && (_gridFolder.Length > 0);
			}
		}
	
		/// <summary>
		/// Opens a grid with the working directory switched to the engine folder. The native open
		/// may resolve its helper modules relative to that directory.
		/// </summary>
		public static int OpenGrid(string strFilename, int nCache, out System.IntPtr hGrid)
		{
			// If the native call throws, hGrid is never assigned and retVal is not returned; the
			// finally block still restores the directory.
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				// The current directory is process-wide. Any other thread reading relative paths
				// during this window sees the engine folder instead.
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				// Any relative strFilename is resolved against the engine folder, not the caller's
				// directory, so callers should pass absolute paths.
				retVal = GE_OpenGrid(strFilename, nCache, out hGrid); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					// Restored in finally so a native failure or exception never leaves the
					// process in the engine folder.
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// Same directory switch as OpenGrid, but the grid is opened for adding hillshade data. The
		/// returned handle should be closed with CloseForHillshade.
		/// </summary>
		public static int OpenToAddHillshade(string strFilename, int nCache, out System.IntPtr hGrid)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_OpenToAddHillshade(strFilename, nCache, out hGrid); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// Handler lookups also run from the engine folder, where the handler modules are found.
		/// </summary>
		public static int GetDefaultWriteHandler(GridType sGridType, System.Text.StringBuilder strHandlerName)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_GetDefaultWriteHandler(sGridType, strHandlerName); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// The count can be used to size the buffer for FindWriteHandlers.
		/// </summary>
		public static int CountWriteHandlers(GridType sGridType, out short sNumHandlers)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_CountWriteHandlers(sGridType, out sNumHandlers); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// The buffer behind aREFormatInfo is allocated by the caller and holds room for
		/// sMaxFormatInfo REFormatInfo records. The native side fills at most that many.
		/// </summary>
		public static int FindWriteHandlers(GridType sGridType, ref System.IntPtr aREFormatInfo, short sMaxFormatInfo)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_FindWriteHandlers(sGridType, aREFormatInfo, sMaxFormatInfo); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// The handler name is looked up from the engine folder, like the other handler functions.
		/// </summary>
		public static int GetHandlerInfo(GridType sGridType, string strHandlerFilename, out REFormatInfo formatInfo)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_GetHandlerInfo(sGridType, strHandlerFilename, out formatInfo); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// strExt needs enough capacity for the native side to write the extension into it.
		/// </summary>
		public static int GetDefaultFileExtension(GridType sGridType, string strHandlerFilename, System.Text.StringBuilder strExt)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_GetDefaultFileExtension(sGridType, strHandlerFilename, strExt); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// Creates a new grid for writing. Values are then written with WriteContinuousValue or
		/// WriteNull, and the file is produced by CloseContinuousGrid. As with OpenGrid, a relative
		/// strFilename is resolved against the engine folder.
		/// </summary>
		public static int CreateContinuousGrid(string strHandlerName, string strFilename, ref GEColorInflections Inflections, byte uchIsNullTransparent, int clrNull, ref GEGridInfo gridInfo, double dMinVal, double dMaxVal, out System.IntPtr nhGrid)
		{
			int retVal = 0;
			System.String prevFolder = null;
			if (_gridFolderSet) 
			{
				prevFolder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(_gridFolder);
			}
			try 
			{
				retVal = GE_CreateContinuousGrid(strHandlerName, strFilename, ref Inflections, uchIsNullTransparent, clrNull, ref gridInfo, dMinVal, dMaxVal, out nhGrid); 
			} 
			finally 
			{
				if (_gridFolderSet)
				{
					Directory.SetCurrentDirectory(prevFolder);
				}
			}
			return retVal;
		}
	
		/// <summary>
		/// Unpacks a native colour in which red is the low byte and blue is bits 16-23. The top
		/// byte is ignored.
		/// </summary>
		public static Color MakeColor(int nColor)
		{
			// We cant assume that different classes of integers have the same object semantics
			// since differing shift operators can have differing behavior
			int nR = nColor&0xFF;
			// Masking first and then shifting keeps the result in 0-255, whatever the sign of
			// nColor.
			int nG = (nColor&0xFF00) >> 8;
			int nB = (nColor&0xFF0000) >> 16;
			// The bytes are passed as (nB, nG, nR), so the packed low byte becomes blue. For
			// example, 0x0000FF yields Color(0,0,255). This is not the inverse of MakeGEColor.
			return Color.FromArgb(nB,nG,nR);
		}
	
		/// <summary>
		/// Packs a Color for the native side, with blue in the low byte and red in bits 16-23.
		/// Alpha is dropped.
		/// </summary>
		public static int MakeGEColor(Color color)
		{
			// We cant assume that different classes of integers have the same object semantics
			// since differing shift operators can have differing behavior
			int nR = color.R;
			int nG = color.G;
			int nB = color.B;
			// For example, red 0x12, green 0x34, blue 0x56 gives 0x123456.
			return nB | (nG << 8) | (nR << 16);
		}
		
		/// <summary>
		/// Set only by the static constructor. When it is null or empty, the wrappers leave the
		/// working directory unchanged.
		/// </summary>
		private static string _gridFolder;
		private static bool _gridFolderSet;
	}
}
