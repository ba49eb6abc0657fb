/*
 * Implements the behaviour of a set of native helper types by working on raw pointers: two table
 * event sinks, the ExtensibleDataset and MIDatasetImpl accessors, a managed-object holder, a char
 * buffer and several pointer vectors. Most methods take the native object's address as b and read
 * or write fields at the fixed byte offsets declared at the top, so they are correct only while
 * those offsets match the native layout. Managed objects referenced from native memory sit in
 * slots that hold a GCHandle converted to an IntPtr, used in the order construct, then get or set,
 * then destroy. Many dataset and sink methods return fixed values or do nothing. GetTableRowStyle
 * turns a native style value into a managed style object, and MIDbTypeToAllTypeType maps a managed
 * column type to the native type code.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;

internal unsafe partial class Module1
{
	/// <summary>
	/// The sink offsets are subtracted from a sink's own address, so they reach bytes in the object
	/// that contains the sink.
	/// </summary>
	const int SinkOwnerFlagOffset = 16;
	const int SinkOwnerSecondFlagOffset = 15;
	/// <summary>
	/// Byte offsets from the start of an ExtensibleDataset: 40 holds a native CSYS pointer, 44 a
	/// handle slot for the managed CoordSys, 48 the mappable byte, 52 the cAllStyle pointer, 60 the
	/// column count, 64 the table count, 89 the read-only byte and 104 a handle slot for the table
	/// definition.
	/// </summary>
	const int TableCoordSysOffset = 40;
	const int ManagedCoordSysOffset = 44;
	const int MappableOffset = 48;
	const int AllStyleOffset = 52;
	const int ColumnCountOffset = 60;
	const int TableCountOffset = 64;
	const int ReadOnlyOffset = 89;
	const int TableDefinitionOffset = 104;
	/// <summary>
	/// A vector is three pointer slots: the first element at offset 0, one past the last element at
	/// 4, and the end of the allocated storage at 8. Size subtracts slot 0 from slot 4, and Tidy
	/// uses slot 8 to tell how much storage to free.
	/// </summary>
	const int VectorLastOffset = 4;
	const int VectorEndOffset = 8;

	/// <summary>
	/// Wrapper function that creates and populates a cache table.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CreateAndPopulateCacheTable(Ixbemex.MISequentialCursor* pCursor, Ixbemex.MIDataAccessEngine* pDAE, Ixbemex.MITable** ppCacheTable, Ixbemex.MITableMetadata** ppCacheMetadata, char* dataSource)
	{
		// Forwards the arguments unchanged; the U1 return marshalling gives native callers the
		// bool as a single byte.
		return CreateAndPopulateCursorCacheTable(pCursor, pDAE, ppCacheTable, ppCacheMetadata, dataSource);
	}

	#region MITableBlockCloseEventSink

	internal static Ixbemex.TABLECLOSE_RESPONSE BlockCloseSink_OnTableClose(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
		// Reads the byte 16 bytes before this sink's address. Zero allows the table to close and
		// any other value refuses, so the containing object controls closing by setting that byte.
		byte ownerFlag = *((byte*)b - SinkOwnerFlagOffset);
		return ownerFlag == 0 ? Ixbemex.TABLECLOSE_RESPONSE.TABLECLOSE_ALLOW : Ixbemex.TABLECLOSE_RESPONSE.TABLECLOSE_REFUSE;
	}

	/// <summary>
	/// This handler and the other void handlers in this region ignore their arguments; only
	/// OnTableClose and OnQueryUnload return a value.
	/// </summary>
	internal static void BlockCloseSink_OnTableClosed(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void BlockCloseSink_OnTableChanged(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void BlockCloseSink_OnDetach(MITableBlockCloseEventSink* b, Ixbemex.MISubject* pSubject, _GUID* guidEventSink)
	{
	}

	internal static bool BlockCloseSink_OnQueryUnload(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
		// Answers false for whatever table is passed.
		return false;
	}

	internal static void BlockCloseSink_OnRowUpdated(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, std.vector_uint* pOrds, Ixbemex.GeoObject* pNewObj, Ixbemex.CSYS* pNewObjCSys, Ixbemex.GeoObject* pOldObj)
	{
	}

	internal static void BlockCloseSink_OnRowInserted(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, Ixbemex.GeoObject* pNewObj, Ixbemex.CSYS* pNewObjCSys)
	{
	}

	internal static void BlockCloseSink_OnRowDeleted(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, Ixbemex.GeoObject* pOldObj)
	{
	}

	internal static void BlockCloseSink_OnTableCommit(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable, bool bSave)
	{
	}

	internal static void BlockCloseSink_OnTableBeginEdit(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void BlockCloseSink_OnTableEndEdit(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void BlockCloseSink_OnTableRollback(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void BlockCloseSink_OnTablePacked(MITableBlockCloseEventSink* b, Ixbemex.MITable* pTable, bool bKeysChanged)
	{
	}

	#endregion

	#region MITableValidateEventSink

	/// <summary>
	/// Returns NORESPONSE, which neither allows nor refuses, so this sink takes no part in deciding
	/// whether the table closes.
	/// </summary>
	internal static Ixbemex.TABLECLOSE_RESPONSE ValidateSink_OnTableClose(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
		return Ixbemex.TABLECLOSE_RESPONSE.TABLECLOSE_NORESPONSE;
	}

	/// <summary>
	/// Records that the table closed by writing 1 into the byte 16 bytes before the sink; repeated
	/// calls leave it at 1.
	/// </summary>
	internal static void ValidateSink_OnTableClosed(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
		*((byte*)b - SinkOwnerFlagOffset) = 1;
	}

	/// <summary>
	/// Records a change by writing 1 into the byte 15 bytes before the sink, so close and change
	/// are tracked in two adjacent bytes.
	/// </summary>
	internal static void ValidateSink_OnTableChanged(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
		*((byte*)b - SinkOwnerSecondFlagOffset) = 1;
	}

	internal static void ValidateSink_OnDetach(MITableValidateEventSink* b, Ixbemex.MISubject* pSubject, _GUID* guidEventSink)
	{
	}

	internal static bool ValidateSink_OnQueryUnload(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
		// Like the block-close sink, answers false for any table.
		return false;
	}

	internal static void ValidateSink_OnRowUpdated(MITableValidateEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, std.vector_uint* pOrds, Ixbemex.GeoObject* pNewObj, Ixbemex.CSYS* pNewObjCSys, Ixbemex.GeoObject* pOldObj)
	{
	}

	internal static void ValidateSink_OnRowInserted(MITableValidateEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, Ixbemex.GeoObject* pNewObj, Ixbemex.CSYS* pNewObjCSys)
	{
	}

	internal static void ValidateSink_OnRowDeleted(MITableValidateEventSink* b, Ixbemex.MITable* pTable, Ixbemex.MIDataKey* pMIDataKey, Ixbemex.GeoObject* pOldObj)
	{
	}

	internal static void ValidateSink_OnTableCommit(MITableValidateEventSink* b, Ixbemex.MITable* pTable, bool bSave)
	{
	}

	internal static void ValidateSink_OnTableBeginEdit(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void ValidateSink_OnTableEndEdit(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void ValidateSink_OnTableRollback(MITableValidateEventSink* b, Ixbemex.MITable* pTable)
	{
	}

	internal static void ValidateSink_OnTablePacked(MITableValidateEventSink* b, Ixbemex.MITable* pTable, bool bKeysChanged)
	{
	}

	#endregion

	#region ExtensibleDataset

	/// <summary>
	/// Returns the pointer stored at offset 52 as is, without copying the style; it is null if the
	/// field is null.
	/// </summary>
	internal static Ixbemex.cAllStyle* ExtensibleDataset_GetAllStyle(ExtensibleDataset* b)
	{
		return *(Ixbemex.cAllStyle**)((byte*)b + AllStyleOffset);
	}

	internal static bool ExtensibleDataset_IsMappable(ExtensibleDataset* b)
	{
		// A nonzero byte at offset 48 means mappable. IsSpatial reads the same byte, so the two
		// results always agree.
		return *((byte*)b + MappableOffset) != 0;
	}

	/// <summary>
	/// Returns zero for any dataset; the preference and extent-list queries below also return 0.
	/// </summary>
	internal static uint ExtensibleDataset_ZMGetEntryCount(ExtensibleDataset* b)
	{
		return 0;
	}

	internal static ulong ExtensibleDataset_ZMGetPreferences(ExtensibleDataset* b)
	{
		return 0;
	}

	internal static uint ExtensibleDataset_SaveMultipleExtentPrefList(ExtensibleDataset* b)
	{
		return 0;
	}

	internal static bool ExtensibleDataset_GetReadOnly(ExtensibleDataset* b)
	{
		// Any nonzero value in the byte at offset 89 counts as read-only.
		return *((byte*)b + ReadOnlyOffset) != 0;
	}

	internal static Ixbemex.flist* ExtensibleDataset_GetTableInfo(ExtensibleDataset* b)
	{
		// No table info is provided; callers receive null.
		return null;
	}

	internal static bool ExtensibleDataset_AllTypeCanCast(ExtensibleDataset* b, Ixbemex.AllType* pAllType, Ixbemex.PROCESSBINARY_TYPE type)
	{
		// Reports that no cast is possible for any value or target type.
		return false;
	}

	internal static uint ExtensibleDataset_GetTableCount(ExtensibleDataset* b)
	{
		// Read as unsigned, while the column count below is read as a signed int.
		return *(uint*)((byte*)b + TableCountOffset);
	}

	internal static int ExtensibleDataset_GetColumnCount(ExtensibleDataset* b)
	{
		return *(int*)((byte*)b + ColumnCountOffset);
	}

	internal static bool ExtensibleDataset_CanPack(ExtensibleDataset* b, Ixbemex.ETablePackType ePackType)
	{
		// CanPack and the three pack methods below all return false and leave their pointer
		// arguments untouched.
		return false;
	}

	internal static bool ExtensibleDataset_GetPackInfo(ExtensibleDataset* b, Ixbemex.ETablePackType ePackType, void** ppvoidPackInfo)
	{
		return false;
	}

	internal static bool ExtensibleDataset_Transact(ExtensibleDataset* b, void* pvoidPackInfo, bool* pKeysChanged)
	{
		return false;
	}

	internal static bool ExtensibleDataset_FinishPack(ExtensibleDataset* b, void* pvoidPackInfo, bool bPassed)
	{
		return false;
	}

	internal static bool ExtensibleDataset_GetTableCoordSys(ExtensibleDataset* b, Ixbemex.CSYS** pCSys)
	{
		// The stored pointer is written to *pCSys even when it is null, so the out value is always
		// set; the return value tells whether it is non-null.
		Ixbemex.CSYS* tableCSys = *(Ixbemex.CSYS**)((byte*)b + TableCoordSysOffset);
		*pCSys = tableCSys;
		return tableCSys != null;
	}

	internal static Ixbemex.CSYS* ExtensibleDataset_GetTableCoordSys(ExtensibleDataset* b)
	{
		// Reads the same field as the overload above and returns it directly, with no presence
		// check.
		return *(Ixbemex.CSYS**)((byte*)b + TableCoordSysOffset);
	}

	internal static bool ExtensibleDataset_GetMBR(ExtensibleDataset* b, Ixbemex.LRECT* MBR, Ixbemex.eMBRType MBRType)
	{
		// Leaves MBR unfilled and reports false.
		return false;
	}

	internal static bool ExtensibleDataset_IsSpatial(ExtensibleDataset* b)
	{
		return *((byte*)b + MappableOffset) != 0;
	}

	internal static TeltaTro.Data.Provider.ITable ExtensibleDataset_GetTableDefinition(ExtensibleDataset* b)
	{
		// Reads through the handle slot at offset 104. This throws if the slot has been destroyed
		// and zeroed, because GCHandle.FromIntPtr rejects a zero value.
		return GcRootITable_Target((gcroot_ITable*)((byte*)b + TableDefinitionOffset));
	}

	internal static TeltaTro.Geometry.CoordSys ExtensibleDataset_GetCoordSys(ExtensibleDataset* b)
	{
		// Reads the managed coordinate system through the handle slot at offset 44, separate from
		// the native CSYS pointer at offset 40.
		return GcRootCoordSys_Get((gcroot_CoordSys*)((byte*)b + ManagedCoordSysOffset));
	}

	internal static Ixbemex.MVL ExtensibleDataset_HasZ(ExtensibleDataset* b, uint ordinal)
	{
		// The four Z/M queries all call ExtensibleDataset_ZMInquire and differ only in the inquiry
		// kind passed along with the column ordinal.
		return ExtensibleDataset_ZMInquire(b, ordinal, ExtensibleDataset.ZM_Inquiry.HasZ);
	}

	internal static Ixbemex.MVL ExtensibleDataset_HasM(ExtensibleDataset* b, uint ordinal)
	{
		return ExtensibleDataset_ZMInquire(b, ordinal, ExtensibleDataset.ZM_Inquiry.HasM);
	}

	internal static Ixbemex.MVL ExtensibleDataset_GetZ(ExtensibleDataset* b, uint ordinal)
	{
		return ExtensibleDataset_ZMInquire(b, ordinal, ExtensibleDataset.ZM_Inquiry.Z);
	}

	internal static Ixbemex.MVL ExtensibleDataset_GetM(ExtensibleDataset* b, uint ordinal)
	{
		return ExtensibleDataset_ZMInquire(b, ordinal, ExtensibleDataset.ZM_Inquiry.M);
	}

	internal static Ixbemex.DRANGE* ExtensibleDataset_GetZRange(ExtensibleDataset* b, Ixbemex.DRANGE* range, uint ordinal)
	{
		// Fills the caller's DRANGE in place and returns the same pointer, so the call can be used
		// as an expression.
		ExtensibleDataset_ZMInquireRange(b, range, ordinal, ExtensibleDataset.ZM_Inquiry.Z);
		return range;
	}

	internal static Ixbemex.DRANGE* ExtensibleDataset_GetMRange(ExtensibleDataset* b, Ixbemex.DRANGE* range, uint ordinal)
	{
		ExtensibleDataset_ZMInquireRange(b, range, ordinal, ExtensibleDataset.ZM_Inquiry.M);
		return range;
	}

	#endregion

	#region MIDatasetImpl

	internal static TransactionEditInfo* MIDatasetImpl_GetTransactionEditInfo(MIDatasetImpl* b)
	{
		// Each MIDatasetImpl query and constraint factory in this region returns null, so callers
		// must handle a missing result.
		return null;
	}

	internal static Ixbemex.RasterImageInfo* MIDatasetImpl_RasterProperties(MIDatasetImpl* b)
	{
		return null;
	}

	internal static Ixbemex.GridImageInfo* MIDatasetImpl_GridProperties(MIDatasetImpl* b)
	{
		return null;
	}

	internal static Ixbemex.WMSImageInfo* MIDatasetImpl_WmsProperties(MIDatasetImpl* b)
	{
		return null;
	}

	internal static Ixbemex.MIMBRConstraint* MIDatasetImpl_CreateMBRConstraint(MIDatasetImpl* b, bool Visible)
	{
		return null;
	}

	internal static Ixbemex.MIKeyListConstraint* MIDatasetImpl_CreateKeyListConstraint(MIDatasetImpl* b, bool Visible)
	{
		return null;
	}

	internal static Ixbemex.MIAllRecordsConstraint* MIDatasetImpl_CreateAllRecordsConstraint(MIDatasetImpl* b, bool Visible)
	{
		return null;
	}

	/// <summary>
	/// This method and the two after it ignore their arguments and change nothing.
	/// </summary>
	internal static void MIDatasetImpl_ClearConstraints(MIDatasetImpl* b)
	{
	}

	internal static void MIDatasetImpl_PassValueConstraintToDirectAccess(MIDatasetImpl* b, Ixbemex.MIConstraint* pConstraint)
	{
	}

	internal static void MIDatasetImpl_UnPassValueConstraintToDirectAccess(MIDatasetImpl* b, Ixbemex.MIConstraint* pConstraint)
	{
	}

	internal static void MIDatasetImpl_SetCurrentConstraintToValue(MIDatasetImpl* b, Ixbemex.MIConstraint* pConstraint)
	{
	}

	internal static bool MIDatasetImpl_SetCurrentConstraintToDirectAccess(MIDatasetImpl* b, Ixbemex.MIConstraint* pConstraint, bool bChanged)
	{
		// Reports success for any constraint and either value of bChanged.
		return true;
	}

	#endregion

	#region MIAdoDotNetObject

	internal static void* MIAdoDotNetObject_DeletingDestructor(MIAdoDotNetObject* b, uint flags)
	{
		// The object's first field is a managed-object handle slot. It is released first, so the
		// handle is freed even when the memory is kept.
		GcRootObject_Destroy((gcroot_Object*)b);
		// Bit 0 of flags selects freeing the memory as well; with it clear, only the handle is
		// released.
		if ((flags & 1u) != 0u)
		{
			// The size of 4 covers just the handle slot.
			delete((void*)b, 4u);
		}
		// Returns b unchanged; when bit 0 was set, that memory has been freed and the address must
		// not be dereferenced.
		return b;
	}

	internal static MIAdoDotNetObject* MIAdoDotNetObject_Construct(MIAdoDotNetObject* b)
	{
		// Starts with a handle whose target is null; GcRootObject_Set fills it later.
		GcRootObject_Construct((gcroot_Object*)b);
		return b;
	}

	internal static void MIAdoDotNetObject_Destroy(MIAdoDotNetObject* b)
	{
		// Releases the handle without freeing memory. A second call throws, because the slot is
		// zeroed after the first.
		GcRootObject_Destroy((gcroot_Object*)b);
	}

	#endregion

	/// <summary>
	/// Packs a date into four bytes: the year as a 16-bit value at offset 0, the month at byte 2
	/// and the day at byte 3. Nothing is validated, so a month of 13 is stored as given.
	/// </summary>
	internal static Ixbemex.miDATE* miDATE_Construct(Ixbemex.miDATE* b, short year, sbyte month, sbyte day)
	{
		*(short*)b = year;
		*((sbyte*)b + 2) = month;
		*((sbyte*)b + 3) = day;
		return b;
	}

	internal static string MarshalStringRef(char** _from_object)
	{
		// Dereferences _from_object first, so the outer pointer itself must be non-null; only a
		// null inner pointer yields null.
		char* source = *_from_object;
		if (source == null)
		{
			return null;
		}
		// Copies characters up to the first zero char; a pointer to a zero char gives an empty
		// string, not null.
		return new string(source);
	}

	internal static string MarshalString(char* _from_object)
	{
		string result;
		// A null pointer maps to null, so callers can tell a missing string from an empty one.
		if (_from_object == null)
		{
			result = null;
		}
		else
		{
			result = new string(_from_object);
		}
		return result;
	}

	internal static int Time(int* _Time)
	{
		// Forwards to the C runtime's 32-bit time function, which returns the current calendar
		// time in seconds and also stores it in *_Time when that pointer is non-null.
		return _time32(_Time);
	}

	internal static Ixbemex.MIExtObjectInfo* MIExtObject_GetInfo(Ixbemex.MIExtObject* b)
	{
		// Provides no object info and returns null.
		return null;
	}

	internal static Ixbemex.CSYS* GetCSysFromCoordSys(TeltaTro.Geometry.CoordSys csys)
	{
		TeltaTro.CoordSysWrapper.mCoordSys internalCSys = csys.GetInternal();
		// Takes the native pointer from the wrapper's internal object.
		void* unmanagedCSys = internalCSys.GetUnManagedInternal();
		// KeepAlive keeps both wrappers reachable until after the native pointer has been read, so
		// they cannot be collected mid-call. It extends nothing past the return.
		GC.KeepAlive(internalCSys);
		GC.KeepAlive(csys);
		return (Ixbemex.CSYS*)unmanagedCSys;
	}

	internal static Ixbemex.ALLTYPE_TYPE MIDbTypeToAllTypeType(TeltaTro.Data.MIDbType type)
	{
		// Maps each listed managed column type to one native code; for example, Int becomes ATLONG
		// and SmallInt becomes ATSHORT.
		switch (type)
		{
			case TeltaTro.Data.MIDbType.Int:
				return Ixbemex.ALLTYPE_TYPE.ATLONG;
			case TeltaTro.Data.MIDbType.Float:
				return Ixbemex.ALLTYPE_TYPE.ATFLOAT;
			case TeltaTro.Data.MIDbType.Double:
				return Ixbemex.ALLTYPE_TYPE.ATDOUBLE;
			case TeltaTro.Data.MIDbType.SmallInt:
				return Ixbemex.ALLTYPE_TYPE.ATSHORT;
			case TeltaTro.Data.MIDbType.Decimal:
				return Ixbemex.ALLTYPE_TYPE.ATDECIMAL;
			case TeltaTro.Data.MIDbType.Boolean:
				return Ixbemex.ALLTYPE_TYPE.ATLOGICAL;
			case TeltaTro.Data.MIDbType.String:
				return Ixbemex.ALLTYPE_TYPE.ATSTRING;
			case TeltaTro.Data.MIDbType.DateTime:
				return Ixbemex.ALLTYPE_TYPE.ATDATETIME;
			case TeltaTro.Data.MIDbType.Time:
				return Ixbemex.ALLTYPE_TYPE.ATTIME;
			case TeltaTro.Data.MIDbType.Date:
				return Ixbemex.ALLTYPE_TYPE.ATDATE;
			case TeltaTro.Data.MIDbType.FeatureGeometry:
				return Ixbemex.ALLTYPE_TYPE.ATFEATUREGEOMETRY;
			case TeltaTro.Data.MIDbType.Binary:
				return Ixbemex.ALLTYPE_TYPE.ATBINARY;
			case TeltaTro.Data.MIDbType.Style:
				return Ixbemex.ALLTYPE_TYPE.ATSTYLE;
			case TeltaTro.Data.MIDbType.Raster:
				return Ixbemex.ALLTYPE_TYPE.ATRASTER;
			case TeltaTro.Data.MIDbType.Grid:
				return Ixbemex.ALLTYPE_TYPE.ATGRID;
			case TeltaTro.Data.MIDbType.Wms:
				return Ixbemex.ALLTYPE_TYPE.ATWMS;
			case TeltaTro.Data.MIDbType.Key:
				return Ixbemex.ALLTYPE_TYPE.ATKEY;
			default:
				// Any MIDbType value not listed above yields ATUNKNOWN rather than an exception.
				return Ixbemex.ALLTYPE_TYPE.ATUNKNOWN;
		}
	}

	//style might be mappoints, text as well as the line/region ones
	internal static TeltaTro.Styles.Style GetTableRowStyle(Ixbemex.AllType* pAllType)
	{
		// Wraps pAllType. Only a value whose type is ATStyle produces a style; any other type
		// returns null.
		TeltaTro.AllTypeWrapper.AllType at = new TeltaTro.AllTypeWrapper.AllType((void*)pAllType, false);

		TeltaTro.Styles.Style returnStyle = null;
		if (at.Type == TeltaTro.AllTypeWrapper.ALLTYPE_TYPE.ATStyle)
		{
			mAllStyle mallStyle = null;
			// AllTypeToStyle can leave mallStyle null, which also makes the result null.
			at.AllTypeToStyle(ref mallStyle);

			if (mallStyle != null)
			{
				mAreaStyle areaStyle = mallStyle.GetAreaStyle();
				mPen penstyle = mallStyle.GetLineStyle();
				mTextStyle textStyle = mallStyle.GetTextStyle();
				mRasterStyle rasterStyle = mallStyle.GetRasterStyle();
				mGridStyle gridStyle = mallStyle.GetGridStyle();
				ISymbol pntStyle = mallStyle.GetPntStyle();
				mVectorSymbol vecStyle = mallStyle.GetVecSymbolStyle();
				mFontSymbol fontStyle = mallStyle.GetFontSymbolStyle();
				mEffSymbol effStyle = mallStyle.GetEffSymbolStyle();
				// All component getters run up front. The vector, font and effect symbols are used
				// only in the point-only case, where the symbol type picks one of them.
				mSymbolType symbol = mallStyle.SymbolType();

				// With no area style, the branch depends on exactly which of pen, text, raster,
				// grid and point are present. For example, raster plus grid gives GridStyle, but
				// grid alone matches none of the single cases and falls through to CompositeStyle,
				// as does pen plus text.
				if (areaStyle == null)
				{
					if (penstyle == null && textStyle == null && rasterStyle == null && gridStyle == null && pntStyle == null)
					{
						returnStyle = null;
					}
					else if (penstyle == null && textStyle == null && rasterStyle != null && gridStyle == null && pntStyle == null)
					{
						returnStyle = new RasterStyle(rasterStyle);
					}
					else if (penstyle == null && textStyle == null && rasterStyle != null && gridStyle != null && pntStyle == null)
					{
						returnStyle = new GridStyle(gridStyle, rasterStyle);
					}
					else if (penstyle != null && textStyle == null && rasterStyle == null && gridStyle == null && pntStyle == null)
					{
						returnStyle = new SimpleLineStyle(penstyle);
					}
					else if (penstyle == null && textStyle != null && rasterStyle == null && gridStyle == null && pntStyle == null)
					{
						returnStyle = new TeltaTro.Styles.TextStyle(textStyle);
					}
					else if (penstyle == null && textStyle == null && rasterStyle == null && gridStyle == null && pntStyle != null)
					{
						// A point-only style becomes a vector, font or bitmap point style
						// according to the symbol type; any other symbol type leaves the result
						// null.
						switch (symbol)
						{
							case mSymbolType.MIVECSYMBOL:
								returnStyle = new SimpleVectorPointStyle(vecStyle);
								break;
							case mSymbolType.MIFONTSYMBOL:
								returnStyle = new FontPointStyle(fontStyle);
								break;
							case mSymbolType.MIEFFSYMBOL:
								returnStyle = new BitmapPointStyle(effStyle);
								break;
							default:
								break;
						}
					}
					else if (penstyle != null || textStyle != null || rasterStyle != null || gridStyle != null || pntStyle != null)
						returnStyle = new CompositeStyle(mallStyle);
				}
				else if (penstyle == null && textStyle == null && rasterStyle == null && gridStyle == null && pntStyle == null)
				{
					// An area style on its own gives AreaStyle; an area style with any other
					// component gives CompositeStyle built from the whole style.
					returnStyle = new AreaStyle(areaStyle);
				}
				else
					returnStyle = new CompositeStyle(mallStyle);
			}
		}

		return returnStyle;
	}

	#region char_buffer

	internal static sbyte* CharBuffer_Release(msclr.interop.details.char_buffer* b)
	{
		// Hands the array to the caller and nulls the slot, so the buffer no longer holds it.
		sbyte* buffer = *(sbyte**)b;
		*(sbyte**)b = null;
		return buffer;
	}

	internal static sbyte* CharBuffer_Get(msclr.interop.details.char_buffer* b)
	{
		// Returns the pointer while the buffer keeps holding it.
		return *(sbyte**)b;
	}

	internal static void CharBuffer_Destroy(msclr.interop.details.char_buffer* b)
	{
		// Deletes whatever array the slot holds; after Release, that is null.
		DeleteArray(*(sbyte**)b);
	}

	/// <summary>
	/// Allocates an array of _size with NewArray and stores its pointer at offset 0.
	/// </summary>
	internal static msclr.interop.details.char_buffer* CharBuffer_Construct(msclr.interop.details.char_buffer* b, uint _size)
	{
		*(sbyte**)b = (sbyte*)NewArray(_size);
		return b;
	}

	#endregion

	#region gcroot<FeatureGeometry>

	[SecuritySafeCritical]
	internal static TeltaTro.Geometry.FeatureGeometry GcRootFeatureGeometry_Get(gcroot_FeatureGeometry* b)
	{
		// The slot holds an IntPtr made by GCHandle.ToIntPtr, and converting it back recovers the
		// same handle. A null target returns null; a target of another type makes the cast throw
		// InvalidCastException.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		return (TeltaTro.Geometry.FeatureGeometry)handle.Target;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.Geometry.FeatureGeometry GcRootFeatureGeometry_Target(gcroot_FeatureGeometry* b)
	{
		// Same steps and result as GcRootFeatureGeometry_Get.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		return (TeltaTro.Geometry.FeatureGeometry)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static gcroot_FeatureGeometry* GcRootFeatureGeometry_Set(gcroot_FeatureGeometry* b, TeltaTro.Geometry.FeatureGeometry t)
	{
		// Replaces the target inside the existing handle. The slot value is unchanged, so anything
		// else holding that IntPtr sees the new object.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void GcRootFeatureGeometry_Destroy(gcroot_FeatureGeometry* b)
	{
		// Frees the handle and zeroes the slot. Any later Get, Set or Destroy on this slot throws,
		// because FromIntPtr rejects zero.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Free();
		*(IntPtr*)b = IntPtr.Zero;
	}

	/// <summary>
	/// Allocates a normal handle, which keeps t from being collected until Destroy frees it.
	/// </summary>
	internal static gcroot_FeatureGeometry* GcRootFeatureGeometry_Construct(gcroot_FeatureGeometry* b, TeltaTro.Geometry.FeatureGeometry t)
	{
		*(IntPtr*)b = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		return b;
	}

	#endregion

	#region gcroot<Object>

	[SecuritySafeCritical]
	internal static object GcRootObject_Get(gcroot_Object* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// Returns the target without a cast, so any object type is accepted.
		return handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static gcroot_Object* GcRootObject_Set(gcroot_Object* b, object t)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Target = t;
		return b;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void GcRootObject_Destroy(gcroot_Object* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Free();
		*(IntPtr*)b = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static gcroot_Object* GcRootObject_Construct(gcroot_Object* b)
	{
		*(IntPtr*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return b;
	}

	#endregion

	#region gcroot<ITable>

	[SecuritySafeCritical]
	internal static TeltaTro.Data.Provider.ITable GcRootITable_Get(gcroot_ITable* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// The cast throws if the slot holds an object that is not an ITable.
		return (TeltaTro.Data.Provider.ITable)handle.Target;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.Data.Provider.ITable GcRootITable_Target(gcroot_ITable* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// Same steps and result as GcRootITable_Get.
		return (TeltaTro.Data.Provider.ITable)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static gcroot_ITable* GcRootITable_Set(gcroot_ITable* b, TeltaTro.Data.Provider.ITable t)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void GcRootITable_Destroy(gcroot_ITable* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// Same free-and-zero rule as the other Destroy methods: the slot cannot be used again
		// until it is constructed anew.
		handle.Free();
		*(IntPtr*)b = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static gcroot_ITable* GcRootITable_Construct(gcroot_ITable* b)
	{
		*(IntPtr*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return b;
	}

	#endregion

	#region gcroot<CoordSys>

	[SecuritySafeCritical]
	internal static TeltaTro.Geometry.CoordSys GcRootCoordSys_Get(gcroot_CoordSys* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// The cast throws if the handle's target is not a CoordSys.
		return (TeltaTro.Geometry.CoordSys)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static gcroot_CoordSys* GcRootCoordSys_Set(gcroot_CoordSys* b, TeltaTro.Geometry.CoordSys t)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		handle.Target = t;
		return b;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void GcRootCoordSys_Destroy(gcroot_CoordSys* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)b);
		// After this, the slot is zero and every accessor on it throws.
		handle.Free();
		*(IntPtr*)b = IntPtr.Zero;
	}

	/// <summary>
	/// A normal handle keeps t alive until GcRootCoordSys_Destroy frees it.
	/// </summary>
	internal static gcroot_CoordSys* GcRootCoordSys_Construct(gcroot_CoordSys* b, TeltaTro.Geometry.CoordSys t)
	{
		*(IntPtr*)b = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		return b;
	}

	#endregion

	#region vectors

	internal static Ixbemex.AllType** VectorAllTypePtr_At(std.vector_AllTypePtr* b, uint _Pos)
	{
		// Adds _Pos elements to the first-element pointer and returns that slot's address. Nothing
		// checks _Pos, so it must index an existing element.
		return *(Ixbemex.AllType***)b + _Pos;
	}

	internal static void VectorExtensibleKeyPtr_Destroy(std.vector_ExtensibleKeyPtr* b)
	{
		// Destroying is just Tidy, which frees the storage and resets the slots.
		VectorExtensibleKeyPtr_Tidy(b);
	}

	/// <summary>
	/// Sets all three slots to null, the empty state that Tidy tests for.
	/// </summary>
	internal static std.vector_ExtensibleKeyPtr* VectorExtensibleKeyPtr_Construct(std.vector_ExtensibleKeyPtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	internal static Ixbemex.MITableModify** VectorMITableModifyPtr_At(std.vector_MITableModifyPtr* b, uint _Pos)
	{
		return *(Ixbemex.MITableModify***)b + _Pos;
	}

	internal static uint VectorMITableModifyPtr_Size(std.vector_MITableModifyPtr* b)
	{
		// Counts elements as last minus first; for example, with last three elements past first
		// the size is 3, and an empty vector with both slots null gives 0.
		return (uint)(*(Ixbemex.MITableModify***)((byte*)b + VectorLastOffset) - *(Ixbemex.MITableModify***)b);
	}

	/// <summary>
	/// Copies the first-element pointer into result, so an empty vector yields a null iterator.
	/// </summary>
	internal static std.iterator_MITableModifyPtr* VectorMITableModifyPtr_Begin(std.vector_MITableModifyPtr* b, std.iterator_MITableModifyPtr* result)
	{
		*(Ixbemex.MITableModify***)result = *(Ixbemex.MITableModify***)b;
		return result;
	}

	internal static void VectorMITableModifyPtr_PushBack(std.vector_MITableModifyPtr* b, Ixbemex.MITableModify** _Val)
	{
		// Delegates to PushBackValue with the same arguments.
		VectorMITableModifyPtr_PushBackValue(b, _Val);
	}

	internal static void VectorMITableModifyPtr_Destroy(std.vector_MITableModifyPtr* b)
	{
		VectorMITableModifyPtr_Tidy(b);
	}

	internal static std.vector_MITableModifyPtr* VectorMITableModifyPtr_Construct(std.vector_MITableModifyPtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	internal static void VectorMITableModifyPtr_Tidy(std.vector_MITableModifyPtr* b)
	{
		// A null first pointer means nothing was allocated, and Tidy does nothing.
		Ixbemex.MITableModify** first = *(Ixbemex.MITableModify***)b;
		if (first != null)
		{
			Ixbemex.MITableModify** end = *(Ixbemex.MITableModify***)((byte*)b + VectorEndOffset);
			// Passes the capacity (end minus first), not the size; for example, 8 allocated slots
			// holding 3 pointers pass 8. All three slots are then reset, so a second Tidy does
			// nothing.
			DeallocateArray(first, (uint)(end - first), 4u);
			*(IntPtr*)b = IntPtr.Zero;
			*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
			*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		}
	}

	internal static void VectorCAllStylePtr_PushBack(std.vector_cAllStylePtr* b, Ixbemex.cAllStyle** _Val)
	{
		// Delegates to PushBackValue with the same arguments.
		VectorCAllStylePtr_PushBackValue(b, _Val);
	}

	internal static std.vector_cAllStylePtr* VectorCAllStylePtr_Construct(std.vector_cAllStylePtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	internal static uint* VectorUInt_At(std.vector_uint* b, uint _Pos)
	{
		// Same unchecked indexing as the other At methods: _Pos must be below the size.
		return *(uint**)b + _Pos;
	}

	internal static uint VectorUInt_Size(std.vector_uint* b)
	{
		// Counts elements as last minus first, as for the MITableModify vector.
		return (uint)(*(uint**)((byte*)b + VectorLastOffset) - *(uint**)b);
	}

	internal static uint** VectorValUInt_Last(std.vector_val_uint* b)
	{
		// Returns the address of the last slot, so the caller can read or move it directly.
		return (uint**)((byte*)b + VectorLastOffset);
	}

	internal static uint** VectorValUInt_First(std.vector_val_uint* b)
	{
		// The first slot's address is the vector's own address.
		return (uint**)b;
	}

	internal static Ixbemex.cAllStyle*** VectorValCAllStylePtr_Last(std.vector_val_cAllStylePtr* b)
	{
		return (Ixbemex.cAllStyle***)((byte*)b + VectorLastOffset);
	}

	internal static Ixbemex.cAllStyle*** VectorValCAllStylePtr_First(std.vector_val_cAllStylePtr* b)
	{
		return (Ixbemex.cAllStyle***)b;
	}

	internal static std.vector_base_cAllStylePtr* VectorValCAllStylePtr_Base(std.vector_val_cAllStylePtr* b)
	{
		// Base is the same address reinterpreted; the three slots sit at the start of every view.
		return (std.vector_base_cAllStylePtr*)b;
	}

	internal static std.vector_val_cAllStylePtr* VectorValCAllStylePtr_Construct(std.vector_val_cAllStylePtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	internal static ExtensibleKey** VectorValExtensibleKeyPtr_First(std.vector_val_ExtensibleKeyPtr* b)
	{
		return (ExtensibleKey**)b;
	}

	internal static std.vector_base_ExtensibleKeyPtr* VectorValExtensibleKeyPtr_Base(std.vector_val_ExtensibleKeyPtr* b)
	{
		return (std.vector_base_ExtensibleKeyPtr*)b;
	}

	internal static std.vector_val_ExtensibleKeyPtr* VectorValExtensibleKeyPtr_Construct(std.vector_val_ExtensibleKeyPtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	/// <summary>
	/// Moves the iterator by _Off elements, backward when _Off is negative, with no range check.
	/// </summary>
	internal static std.iterator_MITableModifyPtr* IteratorMITableModifyPtr_Add(std.iterator_MITableModifyPtr* b, int _Off)
	{
		*(Ixbemex.MITableModify***)b += _Off;
		return b;
	}

	/// <summary>
	/// Stores only the element pointer; _Pvector is ignored.
	/// </summary>
	internal static std.iterator_MITableModifyPtr* IteratorMITableModifyPtr_Construct(std.iterator_MITableModifyPtr* b, Ixbemex.MITableModify** _Parg, std._Container_base0* _Pvector)
	{
		*(Ixbemex.MITableModify***)b = _Parg;
		return b;
	}

	internal static Ixbemex.MITableModify*** VectorValMITableModifyPtr_Last(std.vector_val_MITableModifyPtr* b)
	{
		return (Ixbemex.MITableModify***)((byte*)b + VectorLastOffset);
	}

	internal static Ixbemex.MITableModify*** VectorValMITableModifyPtr_LastConst(std.vector_val_MITableModifyPtr* b)
	{
		// The const variant returns the same address as Last.
		return (Ixbemex.MITableModify***)((byte*)b + VectorLastOffset);
	}

	internal static Ixbemex.MITableModify*** VectorValMITableModifyPtr_First(std.vector_val_MITableModifyPtr* b)
	{
		return (Ixbemex.MITableModify***)b;
	}

	internal static Ixbemex.MITableModify*** VectorValMITableModifyPtr_FirstConst(std.vector_val_MITableModifyPtr* b)
	{
		return (Ixbemex.MITableModify***)b;
	}

	internal static std.vector_base_MITableModifyPtr* VectorValMITableModifyPtr_Base(std.vector_val_MITableModifyPtr* b)
	{
		return (std.vector_base_MITableModifyPtr*)b;
	}

	internal static std.vector_alloc_MITableModifyPtr* VectorValMITableModifyPtr_Alloc(std.vector_val_MITableModifyPtr* b)
	{
		// The allocator view also shares the vector's address.
		return (std.vector_alloc_MITableModifyPtr*)b;
	}

	/// <summary>
	/// Resets all three slots to null, like the other Construct methods.
	/// </summary>
	internal static std.vector_val_MITableModifyPtr* VectorValMITableModifyPtr_Construct(std.vector_val_MITableModifyPtr* b)
	{
		*(IntPtr*)b = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorLastOffset) = IntPtr.Zero;
		*(IntPtr*)((byte*)b + VectorEndOffset) = IntPtr.Zero;
		return b;
	}

	#endregion
}
