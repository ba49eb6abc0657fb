/*
 * Implements an ADO.NET-backed dataset, its keys and helpers as static functions that take a raw
 * self pointer and read fields at fixed byte offsets. Pointers and handles are stored as 32-bit
 * ints. Managed objects (DataTable, IDbCommand, IDataReader, ArrayList, and others) are held
 * through GCHandle values kept in slot 0 of small wrapper structs. The ipk–ipz family resolves
 * those handles, and ipn, ipr, ipv and ipz free a handle and zero its slot. The dataset keeps its
 * reader at +76, table at +84, listener at +88, list at +92 and command at +96. Growable-array
 * helpers keep first, last and end pointers at offsets 0, 4 and 8.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Zeroes the three 32-bit words at offsets 0, 4 and 8 and returns self for chaining; the tag
    /// argument is not read.
    /// </summary>
    internal static unsafe std.adz* iiz(std.adz* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// The body is empty, so calling it on any range, including an empty one, changes nothing.
    /// </summary>
    internal static unsafe void ija(int* _First, int* _Last, std.adx* _Al)
    {
    }
    
    /// <summary>
    /// Copies the raw bytes between _First and _Last to _Dest with memmove, so overlapping source
    /// and destination are allowed. It returns one past the last element written; for example, 12
    /// bytes copied give _Dest + 3.
    /// </summary>
    internal static unsafe int* ijb(int* _First, int* _Last, int* _Dest, std.adx* _Al)
    {
        // Byte count, not element count; _Last must not precede _First.
        uint sizeInBytes = (uint)((byte*)(void*)_Last - (byte*)(void*)_First);
        memmove((void*)_Dest, (void*)_First, sizeInBytes);
        // Converts bytes back to int elements so the result points just past the copied block.
        return (int*)_Dest + sizeInBytes / sizeof(int);
    }
    
    /// <summary>
    /// Same zero-initialisation of three words as iiz, returning self.
    /// </summary>
    internal static unsafe std.aeb* ijc(std.aeb* self)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// Empty body; first and last are not touched.
    /// </summary>
    internal static unsafe void ijd(std.ads* self, int* first, int* last)
    {
    }
    
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.adx* ije(std.adx* self)
    {
        return self;
    }
    
    internal static unsafe std.acx* ijf(std.acx* _Arg)
    {
        return _Arg;
    }
    
    /// <summary>
    /// Zeroes the three words at offsets 0, 4 and 8; _Val1 and the tag are ignored.
    /// </summary>
    internal static unsafe std.ada* ijg(std.ada* self, std._One_then_variadic_args_t tag, std.acx* _Val1)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// uint counterpart of ijb: memmove of the byte span, returning _Dest advanced by the number of
    /// uint elements copied.
    /// </summary>
    internal static unsafe uint* ijh(uint* _First, uint* _Last, uint* _Dest, std.acx* _Al)
    {
        uint sizeInBytes = (uint)((byte*)(void*)_Last - (byte*)(void*)_First);
        memmove((void*)_Dest, (void*)_First, sizeInBytes);
        return (uint*)_Dest + sizeInBytes / sizeof(uint);
    }
    
    /// <summary>
    /// Empty body; no element in the range is visited.
    /// </summary>
    internal static unsafe void iji(int* first, int* last, std.adx* allocator, std.bi tag)
    {
    }
    
    internal static unsafe int* ijj(int* _Src)
    {
        return _Src;
    }
    
    /// <summary>
    /// Returns self untouched; the first and last pointers are never read.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ijk(std._Really_trivial_ptr_iterator_tag* self, int** first, int** last)
    {
        return self;
    }
    
    /// <summary>
    /// Same memmove copy as ijb; the iterator and category tags only select this overload and are
    /// not read.
    /// </summary>
    internal static unsafe int* ijl(int* _First, int* _Last, int* _Dest, std.adx* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.bi categoryTag)
    {
        uint sizeInBytes = (uint)((byte*)(void*)_Last - (byte*)(void*)_First);
        memmove((void*)_Dest, (void*)_First, sizeInBytes);
        return (int*)_Dest + sizeInBytes / sizeof(int);
    }
    
    /// <summary>
    /// Stores the pointer value as a 32-bit int into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe int** ijm(int** _Dest, int* _Src)
    {
        *(int*)(void*)_Dest = (int)_Src;
        return _Dest;
    }
    
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ijn(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last)
    {
        return self;
    }
    
    /// <summary>
    /// uint copy identical to ijh, with the tag arguments ignored.
    /// </summary>
    internal static unsafe uint* ijo(uint* _First, uint* _Last, uint* _Dest, std.acx* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.bi categoryTag)
    {
        uint sizeInBytes = (uint)((byte*)(void*)_Last - (byte*)(void*)_First);
        memmove((void*)_Dest, (void*)_First, sizeInBytes);
        return (uint*)_Dest + sizeInBytes / sizeof(uint);
    }
    
    /// <summary>
    /// int copy without an allocator argument; the result is _Dest advanced by the copied element
    /// count.
    /// </summary>
    internal static unsafe int* ijp(int* _First, int* _Last, int* _Dest)
    {
        uint sizeInBytes = (uint)((byte*)(void*)_Last - (byte*)(void*)_First);
        memmove((void*)_Dest, (void*)_First, sizeInBytes);
        return (int*)_Dest + sizeInBytes / sizeof(int);
    }
    
    /// <summary>
    /// Always reports false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ikv(AdoNetDatasourceFactory* self)
    {
        return false;
    }
    
    /// <summary>
    /// Stores the metadata processor pointer in the 32-bit field at offset 8.
    /// </summary>
    internal static unsafe void ikx(AdoNetDatasource* self, TeltaTro.Ixbemex.MIMetadataProcessor* pMetaDP)
    {
        *(int*)(void*)((byte*)self + 8) = (int)pMetaDP;
    }
    
    /// <summary>
    /// Stores the data access engine pointer in the field at offset 12, next to the one written by
    /// ikx.
    /// </summary>
    internal static unsafe void iky(AdoNetDatasource* self, TeltaTro.Ixbemex.MIDataAccessEngine* pDAE)
    {
        *(int*)(void*)((byte*)self + 12) = (int)pDAE;
    }
    
    /// <summary>
    /// Always reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ilb(AdoNetDatasource* self)
    {
        return 1 != 0;
    }
    
    /// <summary>
    /// Forwards to the C runtime _time32, which returns the 32-bit time and also writes it through
    /// _Time when _Time is not null.
    /// </summary>
    internal static unsafe int ilm(int* _Time)
    {
        return _time32(_Time);
    }
    
    /// <summary>
    /// Runs enp on self viewed as MIColumnInfo first, then clears this type's own field at offset
    /// 188.
    /// </summary>
    internal static unsafe void ilv(AdoNetColumnInfo* self)
    {
        enp((TeltaTro.Ixbemex.MIColumnInfo*)(void*)self);
        *(int*)(void*)((byte*)self + 188) = 0;
    }
    
    /// <summary>
    /// This and the next two getters always return zero.
    /// </summary>
    internal static unsafe uint ilw(AdoNetDataset* self)
    {
        return 0U;
    }
    
    internal static unsafe ulong ily(AdoNetDataset* self)
    {
        return 0UL;
    }
    
    internal static unsafe uint ilz(AdoNetDataset* self)
    {
        return 0U;
    }
    
    /// <summary>
    /// Reads the byte flag at offset 80; any non-zero byte counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ima(AdoNetDataset* self)
    {
        return *(byte*)(void*)((byte*)self + 80) != 0;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool imb(AdoNetDataset* self)
    {
        return 1 != 0;
    }
    
    /// <summary>
    /// Returns false and leaves *value unwritten, so callers must not read it after this call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool imc(AdoNetDataset* self, std.us** value)
    {
        return 0 != 0;
    }
    
    internal static unsafe TeltaTro.Ixbemex.flist* imd(AdoNetDataset* self)
    {
        return null;
    }
    
    /// <summary>
    /// Returns the list pointer stored at offset 92; iod, iog and ioh test the same slot for
    /// non-zero.
    /// </summary>
    internal static unsafe MIManagedArrayList* ime(AdoNetDataset* self)
    {
        return (MIManagedArrayList*)(nint)(*(int*)(void*)((byte*)self + 92));
    }
    
    /// <summary>
    /// Unhooks the row event listener from the managed table and releases the listener wrapper at
    /// offset 88. Nothing happens unless both the table at offset 84 and the listener slot are set.
    /// </summary>
    internal static unsafe void inl(AdoNetDataset* self)
    {
        MIAdoDotNetObject* refObject;
        DataTableEventListener listener;
        uint managedTable = (uint)(*(int*)(void*)((byte*)self + 84));
        // A zero handle slot means no table, so ipy is only called on an allocated handle.
        System.Data.DataTable table = managedTable != 0U ? ipy((afj*)(nint)managedTable) : null;
        
        if (table is not null && *(int*)(void*)((byte*)self + 88) != 0)
        {
            listener = null;
            
            try
            {
                // If the object behind slot 88 is not a DataTableEventListener, the cast throws
                // and the method returns early, leaving slot 88 set.
                listener = (DataTableEventListener)gdx((ut*)(nint)(*(int*)(void*)((byte*)self + 88)));
            }
            catch (System.InvalidCastException)
            {
                return;
            }
            
            // Removing a delegate matches on target and method, so new delegates bound to the same
            // listener instance remove the earlier subscriptions.
            table.RowChanged -= new System.Data.DataRowChangeEventHandler(listener.Row_Changed);
            table.RowDeleted -= new System.Data.DataRowChangeEventHandler(listener.Row_Deleted);
            // After the handlers are detached, the wrapper is passed to gdz and deleted as 4
            // bytes; the slot is then zeroed so a second call does nothing.
            refObject = (MIAdoDotNetObject*)(nint)(*(int*)(void*)((byte*)self + 88));
            
            if (refObject is not null)
            {
                gdz((ut*)refObject);
                delete(refObject, 4U);
            }
            
            *(int*)(void*)((byte*)self + 88) = 0;
        }
    }
    
    /// <summary>
    /// Allocates a GCHandle with no target into slot 0 through ipw; the list is attached later by
    /// setting the handle's target.
    /// </summary>
    internal static unsafe MIManagedArrayList* inn(MIManagedArrayList* self)
    {
        ipw((afi*)self);
        return self;
    }
    
    /// <summary>
    /// Same as inn for the reader wrapper: ipo allocates an empty handle into slot 0.
    /// </summary>
    internal static unsafe MIAdoDotNetIDataReader* inp(MIAdoDotNetIDataReader* self)
    {
        ipo((afg*)self);
        return self;
    }
    
    /// <summary>
    /// Decides whether the requested access mode is allowed. Read-only is rejected and reported
    /// through kvi; read-write is always allowed. Shared read-write is allowed only when the
    /// command handle at offset 96 has no target, and any other value is refused.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool inq(AdoNetDataset* self, TeltaTro.Ixbemex.BeginAccessType type)
    {
        if (type == TeltaTro.Ixbemex.BeginAccessType.ENUM_READONLY)
        {
            kvi((TeltaTro.Ixbemex.eErrorLevel)4, 16, 90, 0, 0);
            return 0 != 0;
        }
        
        if (type == TeltaTro.Ixbemex.BeginAccessType.ENUM_READWRITE)
        {
            return 1 != 0;
        }
        
        if (type != TeltaTro.Ixbemex.BeginAccessType.ENUM_READWRITESHARED)
        {
            return 0 != 0;
        }
        
        // A null command target means the dataset is not command-based, so shared access is
        // granted.
        return ipq((afh*)(nint)(*(int*)(void*)((byte*)self + 96))) is null;
    }
    
    /// <summary>
    /// Returns the 32-bit field at offset 48.
    /// </summary>
    internal static unsafe uint inu(AdoNetDataset* self)
    {
        return (uint)(*(int*)(void*)((byte*)self + 48));
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool inx(AdoNetDataset* self)
    {
        return ipq((afh*)(nint)(*(int*)(void*)((byte*)self + 96))) is null;
    }
    
    /// <summary>
    /// Returns the field at offset 56, reinterpreted from uint to int.
    /// </summary>
    internal static unsafe int iny(AdoNetDataset* self)
    {
        return (int)(*(uint*)(void*)((byte*)self + 56));
    }
    
    /// <summary>
    /// Builds a key object for this dataset into *ppKey and returns whether one was produced. A
    /// table-based dataset (no command target and a zero ushort at offset 40) gets a 12-byte
    /// AdoNetKey from iql. Otherwise it gets a 20-byte ADONetCommandKey from iqv, which also
    /// receives the value at offset 104.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool inz(AdoNetDataset* self, TeltaTro.Ixbemex.MIDataKey** ppKey, char* pSerializedKey)
    {
        ADONetCommandKey* refADONetKey;
        AdoNetKey* refKey;
        
        if (ipq((afh*)(nint)(*(int*)(void*)((byte*)self + 96))) is null && (uint)(*(ushort*)(void*)((byte*)self + 40)) == 0)
        {
            // If @new returns null, *ppKey is set to 0 and the method returns false.
            refKey = (AdoNetKey*)@new(12U);
            
            bool verify = false;
            try
            {
                if (refKey is not null)
                {
                    *(int*)(void*)ppKey = (int)iql(refKey, self, pSerializedKey);
                }
                else
                {
                    *(int*)(void*)ppKey = 0;
                }
                
                // Set only after *ppKey is written, so the finally block frees the allocation just
                // when iql threw.
                verify = true;
            }
            finally
            {
                if (!verify)
                {
                    delete(refKey, 12U);
                }
            }
        }
        else
        {
            // Command-based path; the same try/finally guard frees the 20-byte block if iqv
            // throws.
            refADONetKey = (ADONetCommandKey*)@new(20U);
            
            bool verify2 = false;
            try
            {
                if (refADONetKey is not null)
                {
                    *(int*)(void*)ppKey = (int)iqv(refADONetKey, self, (uint)(*(int*)(void*)((byte*)self + 104)), pSerializedKey);
                }
                else
                {
                    *(int*)(void*)ppKey = 0;
                }
                
                verify2 = true;
            }
            finally
            {
                if (!verify2)
                {
                    delete(refADONetKey, 20U);
                }
            }
        }
        
        // Success is judged only by a non-zero key pointer.
        return *(int*)(void*)ppKey != 0;
    }
    
    /// <summary>
    /// Refuses any pack request carrying TPACK_SAVE; otherwise packing is possible only when the
    /// list at offset 92 exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iod(AdoNetDataset* self, TeltaTro.Ixbemex.ETablePackType ePackType)
    {
        if ((ePackType & TeltaTro.Ixbemex.ETablePackType.TPACK_SAVE) != 0)
        {
            return 0 != 0;
        }
        
        return *(int*)(void*)((byte*)self + 92) != 0;
    }
    
    /// <summary>
    /// Returns self unchanged.
    /// </summary>
    internal static unsafe ADONETPACKINFO* ioe(ADONETPACKINFO* self)
    {
        return self;
    }
    
    /// <summary>
    /// Begins a pack. The first four bytes of pvoidPackInfo are read as the pack type. When
    /// TPACK_DELETE is set, inm runs and may update *pKeysChanged; otherwise *pKeysChanged is left
    /// as it was. It fails without the list at offset 92.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iog(AdoNetDataset* self, void* pvoidPackInfo, bool* pKeysChanged)
    {
        if (*(int*)(void*)((byte*)self + 92) == 0)
        {
            return 0 != 0;
        }
        
        if ((*(TeltaTro.Ixbemex.ETablePackType*)pvoidPackInfo & TeltaTro.Ixbemex.ETablePackType.TPACK_DELETE) != 0)
        {
            inm(self, pKeysChanged);
        }
        
        return 1 != 0;
    }
    
    /// <summary>
    /// Ends a pack by deleting the 4-byte pack info block, which is only freed when the list at
    /// offset 92 exists. bPassed is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ioh(AdoNetDataset* self, void* pvoidPackInfo, [MarshalAs(UnmanagedType.U1)] bool bPassed)
    {
        if (*(int*)(void*)((byte*)self + 92) == 0)
        {
            return 0 != 0;
        }
        
        delete(pvoidPackInfo, 4U);
        return 1 != 0;
    }
    
    /// <summary>
    /// Writes null into *pCSys and returns false, so callers always get an empty result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ioi(AdoNetDataset* self, TeltaTro.Ixbemex.CSYS** pCSys)
    {
        *(int*)(void*)pCSys = 0;
        return 0 != 0;
    }
    
    /// <summary>
    /// Overload that always returns null.
    /// </summary>
    internal static unsafe TeltaTro.Ixbemex.CSYS* ioi(AdoNetDataset* self)
    {
        return null;
    }
    
    /// <summary>
    /// Both MBR queries return false without writing MBR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ioj(AdoNetDataset* self, TeltaTro.Ixbemex.LRECT* MBR, TeltaTro.Ixbemex.eMBRType MBRType)
    {
        return 0 != 0;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iok(AdoNetDataset* self, TeltaTro.Ixbemex.LRECT* MBR, TeltaTro.Ixbemex.eMBRType MBRType)
    {
        return 0 != 0;
    }
    
    /// <summary>
    /// This and the next four counters always return zero.
    /// </summary>
    internal static unsafe int iol(AdoNetDataset* self)
    {
        return 0;
    }
    
    internal static unsafe int iom(AdoNetDataset* self)
    {
        return 0;
    }
    
    internal static unsafe int ion(AdoNetDataset* self)
    {
        return 0;
    }
    
    internal static unsafe int ioo(AdoNetDataset* self)
    {
        return 0;
    }
    
    internal static unsafe int iop(AdoNetDataset* self)
    {
        return 0;
    }
    
    /// <summary>
    /// Frees the list's GCHandle and, when bit 0 of flags is set, also deletes the 4-byte wrapper.
    /// The returned pointer is no longer valid after that deletion.
    /// </summary>
    internal static unsafe void* iou(MIManagedArrayList* self, uint flags)
    {
        ipv((afi*)self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 4U);
        }
        
        return self;
    }
    
    /// <summary>
    /// Same release-then-optional-delete pattern for the DataTable wrapper, using ipz.
    /// </summary>
    internal static unsafe void* iov(MIAdoDotNetDataTable* self, uint flags)
    {
        ipz((afj*)self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 4U);
        }
        
        return self;
    }
    
    /// <summary>
    /// Same pattern for the command wrapper, using ipr.
    /// </summary>
    internal static unsafe void* iow(MIAdoDotNetIDbCommand* self, uint flags)
    {
        ipr((afh*)self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 4U);
        }
        
        return self;
    }
    
    /// <summary>
    /// Frees only the handle; the wrapper memory stays allocated.
    /// </summary>
    internal static unsafe void iox(MIManagedArrayList* self)
    {
        ipv((afi*)self);
    }
    
    internal static unsafe void ioy(MIAdoDotNetDataTable* self)
    {
        ipz((afj*)self);
    }
    
    internal static unsafe void ioz(MIAdoDotNetIDbCommand* self)
    {
        ipr((afh*)self);
    }
    
    /// <summary>
    /// Dispatches on the binary type. Type 0 checks that the table at offset 84 resolves to a
    /// DataTable; the two ADO types go to ipb and ipc; any other value yields false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ipa(AdoNetDataset* self, TeltaTro.Ixbemex.AllType* pAllType, TeltaTro.Ixbemex.PROCESSBINARY_TYPE type)
    {
        switch (type)
        {
            case 0:
            {
                uint managedTable = (uint)(*(int*)(void*)((byte*)self + 84));
                return managedTable != 0U && ipy((afj*)(nint)managedTable) is not null;
            }
            
            case TeltaTro.Ixbemex.PROCESSBINARY_TYPE.BINARYTYPE_ADO_USE:
            {
                return ipb(self, pAllType);
            }
            
            case TeltaTro.Ixbemex.PROCESSBINARY_TYPE.BINARYTYPE_ADO_COMMAND:
            {
                return ipc(self, pAllType);
            }
            
            default:
            {
                return 0 != 0;
            }
        }
    }
    
    /// <summary>
    /// Hands out the open reader stored at offset 76. If the command's connection at offset 96 has
    /// closed, the reader is released through ipf and false is returned, so callers never get a
    /// reader over a closed connection. This path assumes the command handle resolves to a command.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ipd(AdoNetDataset* self, MIAdoDotNetIDataReader** ppReader)
    {
        if (*(int*)(void*)((byte*)self + 76) != 0 && ppReader is not null)
        {
            if (ipp((afh*)(nint)(*(int*)(void*)((byte*)self + 96))).Connection.State == System.Data.ConnectionState.Closed)
            {
                ipf(self);
                return 0 != 0;
            }
            
            *(int*)(void*)ppReader = *(int*)(void*)((byte*)self + 76);
            return 1 != 0;
        }
        
        return 0 != 0;
    }
    
    /// <summary>
    /// Releases the reader only when pReader is the same wrapper stored at offset 76; any other
    /// pointer is ignored.
    /// </summary>
    internal static unsafe void ipe(AdoNetDataset* self, MIAdoDotNetIDataReader* pReader)
    {
        uint readerSlot = (uint)(*(int*)(void*)((byte*)self + 76));
        if (readerSlot != 0U && pReader is not null && readerSlot == (nuint)pReader)
        {
            ipf(self);
        }
    }
    
    /// <summary>
    /// Closes and disposes the current reader. The managed reader is closed while its handle still
    /// resolves. The handle is then freed, the 4-byte wrapper deleted and the slot zeroed. If the
    /// flag byte at offset 73 is set and the connection is open, the connection is closed
    /// afterwards.
    /// </summary>
    internal static unsafe void ipf(AdoNetDataset* self)
    {
        MIAdoDotNetIDataReader* refReader;
        uint readerSlot = (uint)(*(int*)(void*)((byte*)self + 76));
        
        // A slot whose handle has a null target is skipped entirely and stays set.
        if (readerSlot != 0U && ipl((afg*)(nint)readerSlot) is not null)
        {
            ipk((afg*)(nint)(*(int*)(void*)((byte*)self + 76))).Close();
            refReader = (MIAdoDotNetIDataReader*)(nint)(*(int*)(void*)((byte*)self + 76));
            
            if (refReader is not null)
            {
                ipn((afg*)refReader);
                delete(refReader, 4U);
            }
            
            *(int*)(void*)((byte*)self + 76) = 0;
            
            // The connection is checked after the reader is gone, because a connection is not
            // usually closed while a reader on it is still active.
            if (*(byte*)(void*)((byte*)self + 73) != 0 && ipp((afh*)(nint)(*(int*)(void*)((byte*)self + 96))).Connection.State == System.Data.ConnectionState.Open)
            {
                ipp((afh*)(nint)(*(int*)(void*)((byte*)self + 96))).Connection.Close();
            }
        }
    }
    
    /// <summary>
    /// Frees the reader's handle and, when bit 0 of flags is set, deletes the 4-byte wrapper.
    /// </summary>
    internal static unsafe void* ipg(MIAdoDotNetIDataReader* self, uint flags)
    {
        ipn((afg*)self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 4U);
        }
        
        return self;
    }
    
    internal static unsafe void iph(MIAdoDotNetIDataReader* self)
    {
        ipn((afg*)self);
    }
    
    /// <summary>
    /// Turns the int in slot 0 back into a GCHandle and casts its target. A null target yields
    /// null; a target of another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.IDataReader ipk(afg* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.IDataReader)gchandle.Target;
    }
    
    /// <summary>
    /// Identical to ipk.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.IDataReader ipl(afg* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.IDataReader)gchandle.Target;
    }

    /// <summary>
    /// Replaces the target of an already allocated handle; slot 0 must hold a live handle, as
    /// created by ipo.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe afg* ipm(afg* self, System.Data.IDataReader t)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = t;
        return self;
    }
    
    /// <summary>
    /// Frees the handle and zeroes slot 0, so later checks see 0 rather than a freed handle value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ipn(afg* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Free();
        *(int*)(void*)self = 0;
    }
    
    /// <summary>
    /// Allocates a normal GCHandle with no target and stores it as a 32-bit int in slot 0; ipm
    /// fills in the target later.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe afg* ipo(afg* self)
    {
        System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)(void*)self = (int)value.ToPointer();
        return self;
    }
    
    /// <summary>
    /// Resolves slot 0 to the IDbCommand; ipq below behaves identically.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.IDbCommand ipp(afh* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.IDbCommand)gchandle.Target;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.IDbCommand ipq(afh* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.IDbCommand)gchandle.Target;
    }
    
    /// <summary>
    /// Frees the command handle and zeroes the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ipr(afh* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Free();
        *(int*)(void*)self = 0;
    }
    
    /// <summary>
    /// Resolves slot 0 to an ArrayList; ipt is identical.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.ArrayList ips(afi* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Collections.ArrayList)gchandle.Target;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.ArrayList ipt(afi* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Collections.ArrayList)gchandle.Target;
    }
    
    /// <summary>
    /// Points self's existing handle at the same ArrayList as r's handle. Each wrapper keeps its
    /// own handle, so freeing one does not affect the other.
    /// </summary>
    internal static unsafe afi* ipu(afi* self, afi* r)
    {
        System.Collections.ArrayList x = ipt(r);
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = x;
        return self;
    }
    
    /// <summary>
    /// Sets the target of self's existing handle to t.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe afi* ipu(afi* self, System.Collections.ArrayList t)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = t;
        return self;
    }
    
    /// <summary>
    /// Frees the list handle and zeroes slot 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ipv(afi* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Free();
        *(int*)(void*)self = 0;
    }
    
    /// <summary>
    /// Allocates a new handle whose target is t and stores it in slot 0.
    /// </summary>
    internal static unsafe afi* ipw(afi* self, System.Collections.ArrayList t)
    {
        System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(int*)(void*)self = (int)value.ToPointer();
        return self;
    }
    
    /// <summary>
    /// Allocates an empty handle; the list is attached later through ipu.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe afi* ipw(afi* self)
    {
        System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)(void*)self = (int)value.ToPointer();
        return self;
    }
    
    /// <summary>
    /// Resolves slot 0 to the DataTable; ipy is identical and is the one used by inl and ipa.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.DataTable ipx(afj* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.DataTable)gchandle.Target;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.DataTable ipy(afj* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return (System.Data.DataTable)gchandle.Target;
    }
    
    /// <summary>
    /// Frees the table handle and zeroes slot 0.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ipz(afj* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Free();
        *(int*)(void*)self = 0;
    }
    
    /// <summary>
    /// Returns the field at offset 44.
    /// </summary>
    internal static unsafe uint iqd(AdoNetDataset* self)
    {
        return (uint)(*(int*)(void*)((byte*)self + 44));
    }
    
    /// <summary>
    /// Returns the row id held at offset 8 of the key.
    /// </summary>
    internal static unsafe int iqh(AdoNetKey* self)
    {
        return *(int*)(void*)((byte*)self + 8);
    }
    
    /// <summary>
    /// Resets the row id at offset 8 to 0, then parses pchValue into it through kxx. A null string
    /// keeps the id at 0 and reports success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iqm(AdoNetKey* self, char* pchValue)
    {
        bool result;
        AdoNetKey* refKeyValue = (AdoNetKey*)((byte*)self + 8);
        *(int*)(void*)refKeyValue = 0;
        
        if (pchValue is not null)
        {
            result = kxx(pchValue, (int*)refKeyValue, 0);
        }
        else
        {
            result = 1 != 0;
        }

        return result;
    }
    
    /// <summary>
    /// Stores rowid directly and always succeeds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iqn(AdoNetKey* self, int rowid)
    {
        *(int*)(void*)((byte*)self + 8) = rowid;
        return 1 != 0;
    }
    
    /// <summary>
    /// Unlike iqm, a null string fails and leaves the stored id unchanged; a non-null string resets
    /// the id to 0 and then parses it with kxx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iqp(AdoNetKey* self, char* pSerializedKey)
    {
        if (pSerializedKey is null)
        {
            return 0 != 0;
        }
        
        AdoNetKey* refKeyValue = (AdoNetKey*)((byte*)self + 8);
        *(int*)(void*)refKeyValue = 0;
        
        bool result = kxx(pSerializedKey, (int*)refKeyValue, 0);
        return result;
    }
    
    /// <summary>
    /// Always reports false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iqs(AdoNetKey* self)
    {
        return 0 != 0;
    }
    
    /// <summary>
    /// Copies only the words at offsets 4 and 8 from rhs; offset 0 of self is left as it was.
    /// </summary>
    internal static unsafe AdoNetKey* iqt(AdoNetKey* self, AdoNetKey* rhs)
    {
        *(int*)(void*)((byte*)self + 4) = *(int*)(void*)((byte*)rhs + 4);
        *(int*)(void*)((byte*)self + 8) = *(int*)(void*)((byte*)rhs + 8);
        return self;
    }
    
    /// <summary>
    /// Assigns a plain row id to offset 8.
    /// </summary>
    internal static unsafe AdoNetKey* iqt(AdoNetKey* self, int rhs)
    {
        *(int*)(void*)((byte*)self + 8) = rhs;
        return self;
    }
    
    /// <summary>
    /// Runs gea on the wrapper and returns it.
    /// </summary>
    internal static unsafe MIAdoDotNetKeyColData* iqx(MIAdoDotNetKeyColData* self)
    {
        gea((ut*)self);
        return self;
    }
    
    /// <summary>
    /// Runs gdz and, when bit 0 of flags is set, deletes the 8-byte object.
    /// </summary>
    internal static unsafe void* iqz(MIAdoDotNetKeyColData* self, uint flags)
    {
        gdz((ut*)self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 8U);
        }
        
        return self;
    }
    
    /// <summary>
    /// Releases the vector's buffer with isu, then deletes the 12-byte vector object itself if bit
    /// 0 of flags is set.
    /// </summary>
    internal static unsafe void* ira(std.afs* self, uint flags)
    {
        isu(self);
        if ((flags & 1U) != 0U)
        {
            delete(self, 12U);
        }
        
        return self;
    }
    
    internal static unsafe void irb(MIAdoDotNetKeyColData* self)
    {
        gdz((ut*)self);
    }
    
    /// <summary>
    /// Returns the dataset pointer stored at offset 12 of a command key.
    /// </summary>
    internal static unsafe AdoNetDataset* irc(ADONetCommandKey* self)
    {
        return (AdoNetDataset*)(nint)(*(int*)(void*)((byte*)self + 12));
    }
    
    /// <summary>
    /// Returns the 32-bit value at offset 16 of a command key.
    /// </summary>
    internal static unsafe uint irf(ADONetCommandKey* self)
    {
        return (uint)(*(int*)(void*)((byte*)self + 16));
    }
    
    /// <summary>
    /// Returns the handle target as a plain object with no cast.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe object irq(ut* self)
    {
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        return gchandle.Target;
    }
    
    /// <summary>
    /// Copies the target of r's handle into self's existing handle, as ipu does for lists.
    /// </summary>
    internal static unsafe ut* gdy(ut* self, ut* r)
    {
        object x = gdx(r);
        System.IntPtr value = (nint)(*(int*)(void*)self);
        System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
        gchandle.Target = x;
        return self;
    }
    
    /// <summary>
    /// Element address for 24-byte entries: first + _Pos * 24, so position 2 is 48 bytes in. _Pos
    /// is not checked against the size.
    /// </summary>
    internal static unsafe std.dl* irr(std.aft* self, uint _Pos)
    {
        return (std.dl*)((byte*)(nint)(*(int*)(void*)self) + _Pos * 24U);
    }
    
    /// <summary>
    /// Size in elements: (last - first) / 24; for example, a 72-byte span gives 3.
    /// </summary>
    internal static unsafe uint irs(std.aft* self)
    {
        return (uint)((*(int*)(void*)((byte*)self + 4) - *(int*)(void*)self) / 24);
    }
    
    /// <summary>
    /// Appending is delegated to iru.
    /// </summary>
    internal static unsafe void irt(std.aft* self, std.dl* _Val)
    {
        iru(self, _Val);
    }
    
    /// <summary>
    /// Releasing is delegated to isl.
    /// </summary>
    internal static unsafe void irv(std.aft* self)
    {
        isl(self);
    }
    
    /// <summary>
    /// Leaves the vector empty by zeroing first, last and end.
    /// </summary>
    internal static unsafe std.aft* irw(std.aft* self)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// Element address for the 4-byte pointer vector: first + _Pos * 4, unchecked.
    /// </summary>
    internal static unsafe MIAdoDotNetKeyColData** irx(std.afs* self, uint _Pos)
    {
        return (MIAdoDotNetKeyColData**)((byte*)(nint)(*(int*)(void*)self) + _Pos * 4U);
    }
    
    internal static unsafe void iry(std.afs* self, MIAdoDotNetKeyColData** _Val)
    {
        irz(self, _Val);
    }
    
    internal static unsafe void isa(std.afs* self)
    {
        isu(self);
    }
    
    internal static unsafe std.afs* isb(std.afs* self)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// isc and lgn both return the address of the last pointer at offset 4.
    /// </summary>
    internal static unsafe std.dl** isc(std.afu* self)
    {
        return (std.dl**)((byte*)self + 4);
    }
    
    internal static unsafe std.dl** lgn(std.afu* self)
    {
        return (std.dl**)((byte*)self + 4);
    }
    
    /// <summary>
    /// isd and lgo both return the address of the first pointer at offset 0.
    /// </summary>
    internal static unsafe std.dl** isd(std.afu* self)
    {
        return (std.dl**)self;
    }
    
    internal static unsafe std.dl** lgo(std.afu* self)
    {
        return (std.dl**)self;
    }
    
    /// <summary>
    /// Reinterprets the vector as its allocator view at the same address.
    /// </summary>
    internal static unsafe std.afv* ise(std.afu* self)
    {
        return (std.afv*)self;
    }
    
    internal static unsafe std.afu* isf(std.afu* self)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// Address of the last pointer at offset 4 for the key-column vector.
    /// </summary>
    internal static unsafe MIAdoDotNetKeyColData*** isg(std.afw* self)
    {
        return (MIAdoDotNetKeyColData***)((byte*)self + 4);
    }
    
    /// <summary>
    /// Address of the first pointer at offset 0.
    /// </summary>
    internal static unsafe MIAdoDotNetKeyColData*** ish(std.afw* self)
    {
        return (MIAdoDotNetKeyColData***)self;
    }
    
    internal static unsafe std.afx* isi(std.afw* self)
    {
        return (std.afx*)self;
    }
    
    /// <summary>
    /// Zeroes the three pointers, leaving an empty vector.
    /// </summary>
    internal static unsafe std.afw* isj(std.afw* self)
    {
        *(int*)(void*)self = 0;
        *(int*)(void*)((byte*)self + 4) = 0;
        *(int*)(void*)((byte*)self + 8) = 0;
        return self;
    }
    
    /// <summary>
    /// Picks a new capacity for the 24-byte vector. The current capacity (end - first) / 24 grows
    /// by half unless that would pass 178956970, the bound also returned by isq. The result is
    /// never below _Newsize. For example, capacity 10 grows to 15; a request for 12 gets 15, and a
    /// request for 20 gets 20.
    /// </summary>
    internal static unsafe uint isn(std.aft* self, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)(void*)((byte*)self + 8) - *(int*)(void*)self) / 24);
        uint grown;
        uint half = capacity >> 1;
        
        // Testing capacity against the bound minus half keeps the sum from passing the bound; near
        // the bound, exactly _Newsize is used.
        if (capacity <= 178956970 - half)
        {
            grown = half + capacity;
            capacity = ((grown >= _Newsize) ? grown : _Newsize);
        }
        else
        {
            capacity = _Newsize;
        }
        
        return capacity;
    }
    
    /// <summary>
    /// Moves a range of 24-byte elements through iuj, with self acting as the allocator.
    /// </summary>
    internal static unsafe void iso(std.aft* self, std.dl* _First, std.dl* _Last, std.dl* _Dest)
    {
        iuj(_First, _Last, _Dest, (std.afv*)self);
    }
    
    /// <summary>
    /// True while spare capacity remains, meaning end differs from last.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool isp(std.aft* self)
    {
        return *(int*)(void*)((byte*)self + 8) != *(int*)(void*)((byte*)self + 4);
    }
    
    internal static unsafe uint isq(std.aft* self)
    {
        return 178956970U;
    }
    
    /// <summary>
    /// Passes the count and element size 24 to egr for the new buffer.
    /// </summary>
    internal static unsafe std.dl* isr(std.afv* self, uint _Count)
    {
        return (std.dl*)egr(_Count, 24U, true);
    }
    
    /// <summary>
    /// Releases a buffer of _Count 24-byte elements through egs.
    /// </summary>
    internal static unsafe void iss(std.afv* self, std.dl* _Ptr, uint _Count)
    {
        egs(_Ptr, _Count, 24U);
    }
    
    /// <summary>
    /// Frees the pointer buffer and zeroes first, last and end, so a second call or a call on an
    /// empty vector does nothing.
    /// </summary>
    internal static unsafe void isu(std.afs* self)
    {
        uint first = (uint)(*(int*)(void*)self);
        
        if (first != 0U)
        {
            // The capacity in elements passed to egs is (end - first) >> 2, which is bytes divided
            // by 4.
            egs((void*)first, ((uint)(*(int*)(void*)((byte*)self + 8)) - first) >> 2, 4U);
            *(int*)(void*)self = 0;
            *(int*)(void*)((byte*)self + 4) = 0;
            *(int*)(void*)((byte*)self + 8) = 0;
        }
    }
    
    /// <summary>
    /// Swaps in a new buffer, freeing the old one first when present. The pointers are set in
    /// element units; for example, size 3 and capacity 6 place last 12 bytes and end 24 bytes after
    /// _Newvec.
    /// </summary>
    internal static unsafe void isv(std.afs* self, MIAdoDotNetKeyColData** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        uint first = (uint)(*(int*)(void*)self);
        if (first != 0U)
        {
            egs((void*)first, ((uint)(*(int*)(void*)((byte*)self + 8)) - first) >> 2, 4U);
        }
        
        *(int*)(void*)self = (int)_Newvec;
        *(int*)(void*)((byte*)self + 4) = (int)(_Newvec + _Newsize);
        *(int*)(void*)((byte*)self + 8) = (int)(_Newvec + _Newcapacity);
    }
    
    /// <summary>
    /// Same 1.5-times growth rule as isn, but for 4-byte entries, bounded by 1073741823 as returned
    /// by isz.
    /// </summary>
    internal static unsafe uint isw(std.afs* self, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)(void*)((byte*)self + 8) - *(int*)(void*)self) / (nint)4U);
        uint grown;
        uint half = capacity >> 1;
        
        if (capacity <= 1073741823 - half)
        {
            grown = half + capacity;
            capacity = ((grown >= _Newsize) ? grown : _Newsize);
        }
        else
        {
            capacity = _Newsize;
        }
        
        return capacity;
    }
    
    /// <summary>
    /// Moves a range of element pointers byte for byte; overlapping ranges are allowed.
    /// </summary>
    internal static unsafe void isx(std.afs* self, MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, MIAdoDotNetKeyColData** _Dest)
    {
        memmove((void*)_Dest, (void*)_First, (uint)((byte*)(void*)_Last - (byte*)(void*)_First));
    }
    
    /// <summary>
    /// True while there is room left before end.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool isy(std.afs* self)
    {
        return *(int*)(void*)((byte*)self + 8) != *(int*)(void*)((byte*)self + 4);
    }
    
    internal static unsafe uint isz(std.afs* self)
    {
        return 1073741823U;
    }
    
    /// <summary>
    /// Number of stored pointers: (last - first) / 4.
    /// </summary>
    internal static unsafe uint ita(std.afs* self)
    {
        return (uint)(*(int*)(void*)((byte*)self + 4) - *(int*)(void*)self) / 4U;
    }
    
    /// <summary>
    /// Asks egr for _Count 4-byte slots.
    /// </summary>
    internal static unsafe MIAdoDotNetKeyColData** itb(std.afx* self, uint _Count)
    {
        return (MIAdoDotNetKeyColData**)egr(_Count, 4U, true);
    }
    
    /// <summary>
    /// Releases _Count 4-byte slots through egs.
    /// </summary>
    internal static unsafe void itc(std.afx* self, MIAdoDotNetKeyColData** _Ptr, uint _Count)
    {
        egs((void*)_Ptr, _Count, 4U);
    }
    
    /// <summary>
    /// Reinterprets self as the allocator view at the same address.
    /// </summary>
    internal static unsafe std.afv* itd(std.afy* self)
    {
        return (std.afv*)self;
    }
}
