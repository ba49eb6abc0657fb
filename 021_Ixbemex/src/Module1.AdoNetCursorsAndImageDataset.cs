/*
 * Reads and writes fields of natively laid-out objects at fixed byte offsets, for ADO.NET cursors
 * and record sets, raster data sources, dataset flags and an image dataset that reports exactly
 * one read-only record. Managed objects such as enumerators and data readers are reached through
 * GCHandle values kept as 32-bit integers in the first four bytes of a root object. Roots must be
 * constructed before they are read or assigned, and freeing one zeroes its slot. The cursors keep
 * their start and end state in single bytes: FetchNext, Rewind, IsAtStart and IsAtEnd on the same
 * object share them. ImageDataset access is counted by BeginAccess and EndAccess through one
 * counter at offset 56.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the table pointer stored at byte offset 4 of the modify object.
    /// </summary>
    internal static unsafe Ixbemex.MITable* AdoNetDatasetModify_GetTable(AdoNetDatasetModify* modify)
    {
        return *(Ixbemex.MITable**)((byte*)modify + 4);
    }

    internal static unsafe AdoNetDataset* AdoNetKey_GetDataset(AdoNetKey* key)
    {
        return *(AdoNetDataset**)((byte*)key + 4);
    }

    internal static unsafe void AdoNetSequentialRecordSet_Open(AdoNetSequentialRecordSet* recordSet)
    {
    }

    internal static unsafe void AdoNetSequentialRecordSet_Close(AdoNetSequentialRecordSet* recordSet)
    {
    }

    /// <summary>
    /// Clears the started byte at offset 56 and the int at offset 60, so IsAtStart reports true
    /// afterwards; the result is true in every case.
    /// </summary>
    internal static unsafe bool AdoNetSequentialRecordSet_Rewind(AdoNetSequentialRecordSet* recordSet)
    {
        *((byte*)recordSet + 56) = 0;
        *(int*)((byte*)recordSet + 60) = 0;
        return true;
    }

    internal static unsafe bool AdoNetSequentialRecordSet_IsAtStart(AdoNetSequentialRecordSet* recordSet)
    {
        return *((byte*)recordSet + 56) == 0;
    }

    /// <summary>
    /// The record set pointer is passed as a DPAccessor, so the accessor data must begin at offset
    /// 0 of the record set.
    /// </summary>
    internal static unsafe void AdoNetSequentialRecordSet_ReleaseAccessor(AdoNetSequentialRecordSet* recordSet)
    {
        hed((DPAccessor*)recordSet);
    }

    internal static unsafe bool AdoNetSequentialRecordSet_CheckAccessor(AdoNetSequentialRecordSet* recordSet)
    {
        return hec((DPAccessor*)recordSet);
    }

    /// <summary>
    /// The data reader pointer is kept at byte offset 68 of the cursor.
    /// </summary>
    internal static unsafe bool AdoNetCommandSequentialCursor_FetchNext(AdoNetCommandSequentialCursor* cursor)
    {
        MIAdoDotNetIDataReader* reader = *(MIAdoDotNetIDataReader**)((byte*)cursor + 68);
        if (ipk(reader).IsClosed)
        {
            // A closed reader reports error 16/44 and returns false without touching the start or
            // end bytes.
            kvi(Ixbemex.eErrorLevel.Error, 16, 44, 0, 0);
            return false;
        }

        // The Read result goes into byte 57, which is the byte IsAtEnd tests, so IsAtEnd becomes
        // true as soon as Read finds no further row.
        bool hasRow = ipk(reader).Read();
        *((byte*)cursor + 57) = (byte)(hasRow ? 1 : 0);
        if (!hasRow)
        {
            return false;
        }

        // The row is loaded into the common cursor embedded at byte offset 8 of this cursor.
        bool loaded = jhb((ADOCommandCommonCursor*)((byte*)cursor + 8), reader);
        if (!loaded)
        {
            kvi(Ixbemex.eErrorLevel.Error, 16, 44, 0, 0);
            return false;
        }

        // The started byte is set only after a row has been read and loaded, so an empty or
        // failing reader leaves IsAtStart true.
        if (*((byte*)cursor + 56) == 0)
        {
            *((byte*)cursor + 56) = 1;
        }
        return loaded;
    }

    internal static unsafe bool AdoNetCommandSequentialCursor_IsAtEnd(AdoNetCommandSequentialCursor* cursor)
    {
        return *((byte*)cursor + 57) == 0;
    }

    internal static unsafe bool AdoNetCommandSequentialCursor_IsAtStart(AdoNetCommandSequentialCursor* cursor)
    {
        return *((byte*)cursor + 56) == 0;
    }

    internal static unsafe void AdoNetCommandSequentialCursor_ReleaseAccessor(AdoNetCommandSequentialCursor* cursor)
    {
        hed((DPAccessor*)cursor);
    }

    internal static unsafe bool AdoNetCommandSequentialCursor_CheckAccessor(AdoNetCommandSequentialCursor* cursor)
    {
        return hec((DPAccessor*)cursor);
    }

    /// <summary>
    /// The enumerator is treated as an agl root, so its first four bytes receive a fresh handle
    /// with no target.
    /// </summary>
    internal static unsafe MIAdoDotNetIEnumerator* MIAdoDotNetIEnumerator_Construct(MIAdoDotNetIEnumerator* enumerator)
    {
        EnumeratorRoot_Construct((agl*)enumerator);
        return enumerator;
    }

    /// <summary>
    /// Frees the handle, then releases the 4-byte block only when bit 0 of flags is set; the same
    /// pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* MIAdoDotNetIEnumerator_DeletingDestruct(MIAdoDotNetIEnumerator* enumerator, uint flags)
    {
        EnumeratorRoot_Free((agl*)enumerator);
        if ((flags & 1u) != 0u)
        {
            @delete((void*)enumerator, 4u);
        }
        return (void*)enumerator;
    }

    /// <summary>
    /// Frees only the handle and leaves the memory of the enumerator in place.
    /// </summary>
    internal static unsafe void MIAdoDotNetIEnumerator_Destruct(MIAdoDotNetIEnumerator* enumerator)
    {
        EnumeratorRoot_Free((agl*)enumerator);
    }

    /// <summary>
    /// Resets the managed enumerator whose root pointer is at offset 56, then sets the at-start
    /// byte 48 and clears the at-end byte 49.
    /// </summary>
    internal static unsafe bool AdoNetDataTableCursor_Rewind(AdoNetDataTableCursor* cursor)
    {
        EnumeratorRoot_Get(*(agl**)((byte*)cursor + 56)).Reset();
        *((byte*)cursor + 48) = 1;
        *((byte*)cursor + 49) = 0;
        return true;
    }

    internal static unsafe bool AdoNetDataTableCursor_IsAtEnd(AdoNetDataTableCursor* cursor)
    {
        return *((byte*)cursor + 49) != 0;
    }

    internal static unsafe bool AdoNetDataTableCursor_IsAtStart(AdoNetDataTableCursor* cursor)
    {
        return *((byte*)cursor + 48) != 0;
    }

    internal static unsafe void AdoNetDataTableCursor_ReleaseAccessor(AdoNetDataTableCursor* cursor)
    {
        hed((DPAccessor*)cursor);
    }

    internal static unsafe bool AdoNetDataTableCursor_CheckAccessor(AdoNetDataTableCursor* cursor)
    {
        return hec((DPAccessor*)cursor);
    }

    /// <summary>
    /// Turns the int in the first four bytes back into a GCHandle; a root whose slot was zeroed by
    /// Free makes this conversion throw InvalidOperationException.
    /// </summary>
    internal static unsafe IEnumerator EnumeratorRoot_Get(agl* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        return (IEnumerator)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle instead of allocating a new one, so the slot
    /// keeps the same value and no second handle is created.
    /// </summary>
    internal static unsafe agl* EnumeratorRoot_Assign(agl* root, IEnumerator enumerator)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = enumerator;
        return root;
    }

    /// <summary>
    /// Zeroing the slot after Free marks the root as released, so a later Get, Assign or Free on it
    /// fails at the conversion.
    /// </summary>
    internal static unsafe void EnumeratorRoot_Free(agl* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocates a normal handle with a null target, so Assign can later fill it; each Construct
    /// needs exactly one matching Free.
    /// </summary>
    internal static unsafe agl* EnumeratorRoot_Construct(agl* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    internal static unsafe void AdoNetRecordSelector_Open(AdoNetRecordSelector* selector)
    {
    }

    internal static unsafe void AdoNetRecordSelector_Close(AdoNetRecordSelector* selector)
    {
    }

    /// <summary>
    /// Like the other ReleaseAccessor methods, passes the object itself, reinterpreted as
    /// DPAccessor, to hed.
    /// </summary>
    internal static unsafe void AdoNetRecordSelector_ReleaseAccessor(AdoNetRecordSelector* selector)
    {
        hed((DPAccessor*)selector);
    }

    internal static unsafe void AdoNetCommandKeyCursor_ReleaseAccessor(AdoNetCommandKeyCursor* cursor)
    {
        hed((DPAccessor*)cursor);
    }

    internal static unsafe void AdoNetDataTableKeyCursor_ReleaseAccessor(AdoNetDataTableKeyCursor* cursor)
    {
        hed((DPAccessor*)cursor);
    }

    /// <summary>
    /// Takes the reader from source through ipl and stores it in the handle root already holds, so
    /// root must have been constructed first.
    /// </summary>
    internal static unsafe afg* DataReaderRoot_AssignFrom(afg* root, afg* source)
    {
        IDataReader reader = ipl(source);
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = reader;
        return root;
    }

    /// <summary>
    /// Unlike the enumerator root, the handle is allocated with the reader as its target from the
    /// start.
    /// </summary>
    internal static unsafe afg* DataReaderRoot_Construct(afg* root, IDataReader reader)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(reader);
        *(int*)root = handle.ToInt32();
        return root;
    }

    /// <summary>
    /// A null key returns false without calling iqn; the cursor argument is not used.
    /// </summary>
    internal static unsafe bool AdoNetCommonCursor_LoadKey(AdoNetCommonCursor* cursor, Ixbemex.MIDataKey* pKey, int rowid)
    {
        return pKey != null && iqn((AdoNetKey*)pKey, rowid);
    }

    /// <summary>
    /// A null key returns false without calling iro; otherwise the key is loaded from the given
    /// reader.
    /// </summary>
    internal static unsafe bool ADOCommandCommonCursor_LoadKey(ADOCommandCommonCursor* cursor, Ixbemex.MIDataKey* pKey, MIAdoDotNetIDataReader* pAdoNetReader)
    {
        return pKey != null && iro((ADONetCommandKey*)pKey, pAdoNetReader);
    }

    internal static unsafe bool ExtensibleDatasourceFactory_IsRegistered(ExtensibleDatasourceFactory* factory)
    {
        return false;
    }

    /// <summary>
    /// Stores the pointer at offset 8 and overwrites any earlier one without releasing it;
    /// SetDataAccessEngine does the same at offset 12.
    /// </summary>
    internal static unsafe void RasterDatasource_SetMetadataProcessor(RasterDatasource* datasource, Ixbemex.MIMetadataProcessor* pMetaDP)
    {
        *(Ixbemex.MIMetadataProcessor**)((byte*)datasource + 8) = pMetaDP;
    }

    internal static unsafe void RasterDatasource_SetDataAccessEngine(RasterDatasource* datasource, Ixbemex.MIDataAccessEngine* pDAE)
    {
        *(Ixbemex.MIDataAccessEngine**)((byte*)datasource + 12) = pDAE;
    }

    internal static unsafe bool RasterDatasource_IsAvailable(RasterDatasource* datasource)
    {
        return true;
    }

    /// <summary>
    /// Creates the raster engine through kxz on first use and caches it at offset 16; a null result
    /// leaves the slot empty, so the next call tries again.
    /// </summary>
    internal static unsafe MIRasterEngine* RasterDatasource_GetRasterEngine(RasterDatasource* datasource)
    {
        MIRasterEngine** engine = (MIRasterEngine**)((byte*)datasource + 16);
        if (*engine == null)
        {
            *engine = kxz();
        }
        return *engine;
    }

    /// <summary>
    /// Same lazy creation as the raster engine, using kya and the slot at offset 20.
    /// </summary>
    internal static unsafe MIGridEngine* RasterDatasource_GetGridEngine(RasterDatasource* datasource)
    {
        MIGridEngine** engine = (MIGridEngine**)((byte*)datasource + 20);
        if (*engine == null)
        {
            *engine = kya();
        }
        return *engine;
    }

    internal static unsafe Ixbemex.DBLayer* FlatFileColumn_GetLayer(FlatFileColumn* column)
    {
        return *(Ixbemex.DBLayer**)((byte*)column + 20);
    }

    /// <summary>
    /// The read-only, temporary and cached flags are the consecutive bytes 44, 45 and 46, and any
    /// nonzero value counts as true.
    /// </summary>
    internal static unsafe bool DSDataset_IsReadOnly(DSDataset* dataset)
    {
        return *((byte*)dataset + 44) != 0;
    }

    internal static unsafe bool DSDataset_IsTemporary(DSDataset* dataset)
    {
        return *((byte*)dataset + 45) != 0;
    }

    internal static unsafe bool DSDataset_IsCached(DSDataset* dataset)
    {
        return *((byte*)dataset + 46) != 0;
    }

    internal static unsafe bool DSDataset_ProcessBinary(DSDataset* dataset, Ixbemex.AllType* pAllType, Ixbemex.PROCESSBINARY_TYPE type)
    {
        return false;
    }

    /// <summary>
    /// Shares offset 64 with SetTransactionColumn.
    /// </summary>
    internal static unsafe DSColumn* DSDataset_GetTransactionColumn(DSDataset* dataset)
    {
        return *(DSColumn**)((byte*)dataset + 64);
    }

    internal static unsafe void DSDataset_SetTransactionColumn(DSDataset* dataset, DSColumn* transactionColumn)
    {
        *(DSColumn**)((byte*)dataset + 64) = transactionColumn;
    }

    /// <summary>
    /// The image dataset has a fixed shape of one record with row id 1 as first and last and no
    /// deleted, inserted or pending rows.
    /// </summary>
    internal static unsafe uint ImageDataset_GetRecordCount(ImageDataset* dataset)
    {
        return 1u;
    }

    internal static unsafe bool ImageDataset_IsReadOnly(ImageDataset* dataset)
    {
        return true;
    }

    /// <summary>
    /// Returns the current time from _time32 on every call, so the value changes between calls.
    /// </summary>
    internal static unsafe int ImageDataset_GetModifiedTime(ImageDataset* dataset)
    {
        return _time32(null);
    }

    internal static unsafe int ImageDataset_GetFirstRowId(ImageDataset* dataset)
    {
        return 1;
    }

    internal static unsafe int ImageDataset_GetDeletedCount(ImageDataset* dataset)
    {
        return 0;
    }

    internal static unsafe int ImageDataset_GetInsertedCount(ImageDataset* dataset)
    {
        return 0;
    }

    internal static unsafe int ImageDataset_GetLastRowId(ImageDataset* dataset)
    {
        return 1;
    }

    internal static unsafe int ImageDataset_GetPendingChangeCount(ImageDataset* dataset)
    {
        return 0;
    }

    internal static unsafe Ixbemex.flist* ImageDataset_GetFieldList(ImageDataset* dataset)
    {
        return null;
    }

    internal static unsafe ulong ImageDataset_GetStorageSize(ImageDataset* dataset)
    {
        return 0ul;
    }

    internal static unsafe uint ImageDataset_GetIndexCount(ImageDataset* dataset)
    {
        return 0u;
    }

    internal static unsafe bool ImageDataset_IsModified(ImageDataset* dataset)
    {
        return false;
    }

    /// <summary>
    /// Modify, pack and option requests are refused with false, and ReleaseTableModify does
    /// nothing.
    /// </summary>
    internal static unsafe bool ImageDataset_CanModify(ImageDataset* dataset, int ModifyMask, std.mp* pOrdinalList)
    {
        return false;
    }

    internal static unsafe bool ImageDataset_CreateTableModify(ImageDataset* dataset, Ixbemex.MITableModify** tableModify, int count, std.kq* columns, std.mp* pOrdinalList)
    {
        return false;
    }

    internal static unsafe void ImageDataset_ReleaseTableModify(ImageDataset* dataset, Ixbemex.MITableModify* tableModify)
    {
    }

    internal static unsafe bool ImageDataset_CanPack(ImageDataset* dataset, Ixbemex.ETablePackType packType)
    {
        return false;
    }

    internal static unsafe bool ImageDataset_Pack(ImageDataset* dataset, Ixbemex.ETablePackType packType, void** context)
    {
        return false;
    }

    internal static unsafe bool ImageDataset_GetOption(ImageDataset* dataset, void* option, bool* value)
    {
        return false;
    }

    internal static unsafe bool ImageDataset_SetOption(ImageDataset* dataset, void* option, bool value)
    {
        return false;
    }

    internal static unsafe uint ImageDataset_GetColumnCount(ImageDataset* dataset)
    {
        return 1u;
    }

    /// <summary>
    /// Raster and grid info pointers are kept at offsets 80 and 84, while GetWMSImageInfo returns
    /// null for this type.
    /// </summary>
    internal static unsafe Ixbemex.RasterImageInfo* ImageDataset_GetRasterImageInfo(ImageDataset* dataset)
    {
        return *(Ixbemex.RasterImageInfo**)((byte*)dataset + 80);
    }

    internal static unsafe Ixbemex.GridImageInfo* ImageDataset_GetGridImageInfo(ImageDataset* dataset)
    {
        return *(Ixbemex.GridImageInfo**)((byte*)dataset + 84);
    }

    internal static unsafe Ixbemex.WMSImageInfo* ImageDataset_GetWMSImageInfo(ImageDataset* dataset)
    {
        return null;
    }

    internal static unsafe uint ImageDataset_GetKeyColumnCount(ImageDataset* dataset)
    {
        return 0u;
    }

    internal static unsafe bool ImageDataset_GetColumnInfo(ImageDataset* dataset, uint ord, Ixbemex.MIColumnInfo* pcif)
    {
        // Column info entries are 188 bytes each and start at offset 88: ord 0 copies from offset
        // 88 and ord 1 from offset 276.
        fie(pcif, (Ixbemex.MIColumnInfo*)((byte*)dataset + (int)(ord * 188u) + 88));
        return true;
    }

    /// <summary>
    /// Increments the access counter at offset 56 for every mode and always returns true.
    /// </summary>
    internal static unsafe bool ImageDataset_BeginAccess(ImageDataset* dataset, Ixbemex.EMIAccessMode Mode)
    {
        *(int*)((byte*)dataset + 56) = *(int*)((byte*)dataset + 56) + 1;
        return true;
    }

    internal static unsafe bool ImageDataset_EndAccess(ImageDataset* dataset, Ixbemex.EMIAccessMode Mode)
    {
        // The counter is read as unsigned and decremented only while it is above zero: a counter
        // of 2 becomes 1 and returns true, and a counter of 0 stays 0 and returns false.
        uint accessCount = *(uint*)((byte*)dataset + 56);
        bool isOpen = 0u < accessCount;
        if (isOpen)
        {
            *(uint*)((byte*)dataset + 56) = accessCount - 1;
        }
        return isOpen;
    }

    internal static unsafe bool ImageDataset_CanBeginAccess(ImageDataset* dataset, Ixbemex.BeginAccessType type)
    {
        // Undefined reports error 16/90; of the other types only Read is accepted, and the rest
        // return false without an error.
        if (type == Ixbemex.BeginAccessType.Undefined)
        {
            kvi(Ixbemex.eErrorLevel.Error, 16, 90, 0, 0);
            return false;
        }
        return type == Ixbemex.BeginAccessType.Read;
    }

    internal static unsafe bool ImageDataset_CreateSearchLayer(ImageDataset* dataset, DSSearchLayer** ppSearchLayer, Ixbemex.DAMBRSearch* pMBRSearch, Ixbemex.GeoObject* pObj)
    {
        // A null out-pointer returns false before anything is allocated.
        if (ppSearchLayer == null)
        {
            return false;
        }

        // 20 bytes are reserved for the search layer; if @new returns null, jtt is skipped and the
        // out-pointer receives null.
        RasterSearchLayer* memory = (RasterSearchLayer*)@new(20u);
        RasterSearchLayer* searchLayer = null;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                searchLayer = jtt(memory, (Ixbemex.MIDataset*)dataset, pMBRSearch, pObj);
            }
            constructed = true;
        }
        finally
        {
            // constructed is still false only if jtt threw, so the memory is deleted before the
            // exception propagates.
            if (!constructed)
            {
                @delete((void*)memory, 20u);
            }
        }

        *ppSearchLayer = (DSSearchLayer*)searchLayer;
        return searchLayer != null;
    }

    /// <summary>
    /// Both overloads read the element count as an unsigned int at offset 4.
    /// </summary>
    internal static unsafe uint ElementList_GetCount(Ixbemex.adr* list)
    {
        return *(uint*)((byte*)list + 4);
    }

    internal static unsafe uint ElementList_GetCount(Ixbemex.ahx* list)
    {
        return *(uint*)((byte*)list + 4);
    }

    /// <summary>
    /// Returns the WMS image info pointer stored at offset 656.
    /// </summary>
    internal static unsafe Ixbemex.WMSImageInfo* WMSDataset_GetImageInfo(WMSDataset* dataset)
    {
        return *(Ixbemex.WMSImageInfo**)((byte*)dataset + 656);
    }

    /// <summary>
    /// Copies only the ints at offsets 4 and 8 and leaves the first four bytes of key unchanged;
    /// key is returned so calls can be chained.
    /// </summary>
    internal static unsafe DSDatasetNumericKey* DSDatasetNumericKey_Assign(DSDatasetNumericKey* key, DSDatasetNumericKey* rhs)
    {
        *(int*)((byte*)key + 4) = *(int*)((byte*)rhs + 4);
        *(int*)((byte*)key + 8) = *(int*)((byte*)rhs + 8);
        return key;
    }

    /// <summary>
    /// Writes only the int at offset 8, storing the bits of rhs unchanged, so 4294967295 is stored
    /// as -1.
    /// </summary>
    internal static unsafe DSDatasetNumericKey* DSDatasetNumericKey_Assign(DSDatasetNumericKey* key, uint rhs)
    {
        *(int*)((byte*)key + 8) = (int)rhs;
        return key;
    }
}
