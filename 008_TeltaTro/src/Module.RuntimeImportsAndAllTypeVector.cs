using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe static partial class Module
{
    [DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl)] internal static extern void delete(void* p);
    [DllImport("tab", CallingConvention = CallingConvention.Cdecl)] [return: MarshalAs(UnmanagedType.I1)] static extern bool falloc_(uint size, void** pPtr, [MarshalAs(UnmanagedType.I1)] bool Pool, [MarshalAs(UnmanagedType.I1)] bool zeroMem);
    [DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl)] static extern uint hlf(char* p);
    [DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl)] static extern int memcmp(void* p0, void* p1, uint p2);
    [DllImport("msvcr90", CallingConvention = CallingConvention.Cdecl)] static extern void* memmove(void* p0, void* p1, uint p2);

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe HandleSlot2* AllocCommandHandle(HandleSlot2* self) { GCHandle handle = GCHandle.Alloc(null); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    /// <summary>
    /// Frees the GCHandle and zeroes the slot. A second call then reads a zero slot, and converting
    /// zero back to a GCHandle throws, so call this once per allocation.
    /// </summary>
    static unsafe void FreeCommandHandle(HandleSlot2* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    /// <summary>
    /// Retargets the existing handle and allocates none. The slot must still hold a live handle
    /// from AllocCommandHandle.
    /// </summary>
    static unsafe HandleSlot2* SetCommandHandleTarget(HandleSlot2* self, System.Data.IDbCommand target) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; handle.Target = target; return self; }
    /// <summary>
    /// Returns null while no target has been set, because the handle was allocated with a null
    /// target.
    /// </summary>
    static unsafe System.Data.IDbCommand GetCommandHandleTarget(HandleSlot2* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (System.Data.IDbCommand)handle.Target; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe ClientHandleSlot* AllocClientHandle(ClientHandleSlot* self, TeltaTro.Wms.WmsClient target) { GCHandle handle = GCHandle.Alloc(target); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeClientHandle(ClientHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    static unsafe ClientHandleSlot* SetClientHandleTarget(ClientHandleSlot* self, TeltaTro.Wms.WmsClient target) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; handle.Target = target; return self; }
    static unsafe TeltaTro.Wms.WmsClient GetClientHandleTarget(ClientHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (TeltaTro.Wms.WmsClient)handle.Target; }

    //-------------------------------------------------------------------------
    static unsafe StringBase* AppendCString(StringBase* self, char* _Ptr) { return AppendCString(self, _Ptr, hlf(_Ptr)); }
    /// <summary>
    /// Position 0 with the largest count assigns all of _Right.
    /// </summary>
    static unsafe StringBase* AssignCString(StringBase* self, StringBase* _Right) { return AssignCString(self, _Right, 0U, uint.MaxValue); }

    //-------------------------------------------------------------------------
    static unsafe ColumnIndexList.const_iterator* GetColumnsBegin(ColumnIndexList* self, ColumnIndexList.const_iterator* result) { *(int*)result = *(int*)((sbyte*)self + 4); return result; }
    static unsafe MIColumnInfo** DereferenceColumnIterator(ColumnIndexList.const_iterator* self) { return (MIColumnInfo**)*(int*)self; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe ColumnIndexList.const_iterator* InitColumnIterator(ColumnIndexList.const_iterator* self, MIColumnInfo** _Ptr) { *(int*)self = (int)_Ptr; return self; }
    /// <summary>
    /// Moves by whole 4-byte slots. An offset of 3 adds 12 bytes and a negative offset moves
    /// backward.
    /// </summary>
    static unsafe ColumnIndexList.const_iterator* AdvanceColumnIterator(ColumnIndexList.const_iterator* self, int _Off) { *(int*)self = *(int*)self + (_Off << 2); return self; }


    //-------------------------------------------------------------------------
    static unsafe void* DeleteVectorData(VectorData* self, uint flags)
    {
        // Always empties the vector. Bit 0 of the flags alone decides whether the vector's own
        // memory is deleted too.
        DestroyVectorData(self);
        if ((flags & 1U) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Every vector here keeps three 32-bit pointers at offsets 4, 8 and 12. The code reads 4 as
    /// the start, 8 as the end of the used range and 12 as the end of storage. All three start at
    /// zero, which stands for no storage.
    /// </summary>
    [SpecialName] static unsafe VectorData* InitVectorData(VectorData* self, AllocatorBase2* _a) { *(int*)((sbyte*)self + 4) = default(int); *(int*)((sbyte*)self + 8) = default(int); *(int*)((sbyte*)self + 12) = default(int); return self; }
    /// <summary>
    /// After this all three pointers are zero, so a later call skips the delete because the start
    /// is zero.
    /// </summary>
    static unsafe void DestroyVectorData(VectorData* self)
    {
        int* first = (int*)((sbyte*)self + 4);
        uint _Bx = unchecked((uint)(*first));
        if (_Bx != 0)
        {
            delete((void*)_Bx);
        }
        *first = default(int);
        *(int*)((sbyte*)self + 8) = default(int);
        *(int*)((sbyte*)self + 12) = default(int);
    }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe AllocatorBase2* InitAllocator(AllocatorBase2* self) { return self; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe AllTypeVector* InitAllTypeVector(AllTypeVector* self, AllocatorBase2* _Al) { *(int*)((sbyte*)self + 4) = default(int); *(int*)((sbyte*)self + 8) = default(int); *(int*)((sbyte*)self + 12) = default(int); return self; }
    static unsafe void DestroyAllTypeVector(AllTypeVector* self)
    {
        uint _Bx = unchecked((uint)(*(int*)((sbyte*)self + 4)));
        if (_Bx != 0)
        {
            delete((void*)_Bx);
        }
        *(int*)((sbyte*)self + 4) = default(int);
        *(int*)((sbyte*)self + 8) = default(int);
        *(int*)((sbyte*)self + 12) = default(int);
    }
    static unsafe uint GetAllTypeCapacity(AllTypeVector* self)
    {
        int _Diff;
        uint _Bx = unchecked((uint)(*(int*)((sbyte*)self + 4)));
        // Capacity in elements is the byte span from the start to the storage end, divided by 4
        // through the shift. For example a start of 0x1000 and a storage end of 0x1010 give 16
        // bytes, which is 4 slots. With no storage the result is 0.
        _Diff = (_Bx == 0 ? 0 : *(int*)((sbyte*)self + 12) - unchecked((int)_Bx) >> 2);
        return unchecked((uint)_Diff);
    }
    /// <summary>
    /// End iterator is the end of the used range at offset 8, not the end of storage at offset 12.
    /// </summary>
    static unsafe AllTypeVector.iterator* GetAllTypeEnd(AllTypeVector* self, AllTypeVector.iterator* result) { *(int*)result = *(int*)((sbyte*)self + 8); return result; }

    //-------------------------------------------------------------------------
    static unsafe AllType** FillUninitialized(AllTypeVector* self, AllType** _Ptr, uint _Count, AllType** _Val) { gey(_Ptr, _Count, _Val, (AllocatorBase2*)self, default(std._Scalar_ptr_iterator_tag)); return _Ptr + _Count; }
    static unsafe void TidyAllTypeVector(AllTypeVector* self)
    {
        uint _Bx = unchecked((uint)(*(int*)((sbyte*)self + 4)));
        if (_Bx != 0)
        {
            delete((void*)_Bx);
        }
        *(int*)((sbyte*)self + 4) = default(int);
        *(int*)((sbyte*)self + 8) = default(int);
        *(int*)((sbyte*)self + 12) = default(int);
    }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe StdAllocatorHolder* InitAllocatorHolder(StdAllocatorHolder* self, AllocatorBase2* _Al) { return self; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe AllocatorBase2* InitAllocator(AllocatorBase2* self, AllocatorBase2* __unnamed000) { return self; }

    //-------------------------------------------------------------------------
    static unsafe uint GetAllTypeMaxSize(AllTypeVector* self) { return uint.MaxValue / 4; }
    /// <summary>
    /// The elements are plain pointers, so destroying a range has nothing to release.
    /// </summary>
    static unsafe void DestroyAllTypeRange(AllTypeVector* self, AllType** _First, AllType** _Last)
    {
    }

    //-------------------------------------------------------------------------
    static unsafe void DeallocateAllTypes(AllocatorBase2* self, AllType** _Ptr, uint __unnamed001) { delete(_Ptr); }
    /// <summary>
    /// The byte difference is shifted right by 2 to give an element count. For example 0x1010 minus
    /// 0x1000 gives 16 bytes, which is 4 elements. The result is negative when the left iterator is
    /// before the right one.
    /// </summary>
    static unsafe int AllTypeIteratorDistance(AllTypeVector.const_iterator* self, AllTypeVector.const_iterator* _Right) { return *(int*)self - *(int*)_Right >> 2; }
    /// <summary>
    /// Same limit as GetAllTypeMaxSize, so that a byte size never overflows 32 bits.
    /// </summary>
    static unsafe uint AllocatorMaxSize(AllocatorBase2* self) { return uint.MaxValue / 4; }
    //-------------------------------------------------------------------------
    static unsafe void UninitializedFill(AllType** _First, uint _Count, AllType** _Val, AllocatorBase2* _Al) { gey(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag)); }

    //-------------------------------------------------------------------------
    static unsafe AllType** UmoveAllTypes(AllTypeVector* self, AllType** _First, AllType** _Last, AllType** _Ptr) { return gfc(_First, _Last, _Ptr, (AllocatorBase2*)self, default(std._Scalar_ptr_iterator_tag)); }
    static unsafe void FillAllTypes(AllType** _First, AllType** _Last, AllType** _Val)
    {
        // An empty range writes nothing. Otherwise every slot gets the same 4-byte value as *_Val.
        if (_First != _Last)
        {
            do
            {
                *(int*)_First = *(int*)_Val;
                ++_First;
            } while (_First != _Last);
        }
    }

    //-------------------------------------------------------------------------
    static unsafe AllType** CopyBackwardAllTypes(AllType** _First, AllType** _Last, AllType** _Dest) { return CopyBackwardScalars(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag)); }

    //-------------------------------------------------------------------------
    static unsafe void DestroyAllTypes(AllType** _First, AllType** _Last, AllocatorBase2* _Al)
    {
    }

    //-------------------------------------------------------------------------
    static unsafe std._Scalar_ptr_iterator_tag GetIteratorCategory(AllType** __unnamed000, AllType** __unnamed001) { return default(std._Scalar_ptr_iterator_tag); }

    //-------------------------------------------------------------------------
    static unsafe AllType** UninitializedCopyAllTypes(AllType** _First, AllType** _Last, AllType** _Dest, AllocatorBase2* _Al) { return gfc(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag)); }

    //-------------------------------------------------------------------------
    static unsafe AllType** CopyBackwardScalars(AllType** _First, AllType** _Last, AllType** _Dest, std._Scalar_ptr_iterator_tag __unnamed003) { uint n = unchecked((uint)(int)(((uint)_Last - (uint)_First >> 2) * 4)); return (AllType**)memmove((sbyte*)_Dest - (int)n, _First, n); }

    //-------------------------------------------------------------------------
    static unsafe void DestroyAllTypes(AllType** _First, AllType** _Last, AllocatorBase2* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)]
    static unsafe bool AllocateAllTypes(uint size, AllType*** pPtr, [MarshalAs(UnmanagedType.I1)] bool Pool, [MarshalAs(UnmanagedType.I1)] bool zeroMem)
    {
        // The result and the pointer written through pPtr come straight from falloc_, and no check
        // is done here.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }
    static unsafe void ConstructAllType(AllocatorBase2* self, AllType** _Ptr, AllType** _Val)
    {
        // A null target is skipped silently instead of written to.
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }
    static unsafe void DestroyAllType(AllocatorBase2* self, AllType** _Ptr)
    {
    }

    //-------------------------------------------------------------------------
    static unsafe void ConstructAllTypeAt(AllType** _p, AllType** _v)
    {
        // Same rule as ConstructAllType: a null target is skipped.
        if (null != _p)
        {
            *(int*)_p = *(int*)_v;
        }
    }
    static unsafe void DestroyAllTypeAt(AllType** _p)
    {
    }


    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool DrectsEqual(DRECT* lhs, DRECT* rhs) { return 0 == memcmp(lhs, rhs, 32U); }
    /// <summary>
    /// Same 32-byte bitwise comparison as DrectsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool EQUAL_DRECTS(DRECT* lhs, DRECT* rhs) { return 0 == memcmp(lhs, rhs, 32U); }
    /// <summary>
    /// Notification is accepted and dropped.
    /// </summary>
    static unsafe void IgnoreObjWinNotification(TeltaTro.GeoObjectDocWrapper.ObjWinCallbackPassThrough* self, MIWindow* __unnamed000, OBJWINCLASSREC* __unnamed001)
    {
    }
    static unsafe void IgnoreObjWinClassNotification(TeltaTro.GeoObjectDocWrapper.ObjWinCallbackPassThrough* self, MIWindow* __unnamed000, OBJWINCLASSREC* __unnamed001)
    {
    }
    /// <summary>
    /// Every callback is reported as accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool AcceptsObjWinCallback(TeltaTro.GeoObjectDocWrapper.ObjWinCallbackPassThrough* self) { return true; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe ObjWinHandleSlot* AllocObjWinCallbackHandle(ObjWinHandleSlot* self) { GCHandle handle = GCHandle.Alloc(null); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeObjWinCallbackHandle(ObjWinHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    static unsafe ObjWinHandleSlot* SetObjWinCallbackTarget(ObjWinHandleSlot* self, TeltaTro.GeoObjectDocWrapper.IObjWinCallbackWrapper target) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; handle.Target = target; return self; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe ObjWinClassHandleSlot* AllocObjWinRecordHandle(ObjWinClassHandleSlot* self) { GCHandle handle = GCHandle.Alloc(null); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeObjWinRecordHandle(ObjWinClassHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    static unsafe ObjWinClassHandleSlot* SetObjWinRecordTarget(ObjWinClassHandleSlot* self, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC target) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; handle.Target = target; return self; }

    //-------------------------------------------------------------------------
    static unsafe void NotifyCSysChanged(TeltaTro.GeoObjectDocWrapper.ObjWinCallbackPassThrough* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)((sbyte*)self + 4)); GCHandle handle = (GCHandle)hndl; ((TeltaTro.GeoObjectDocWrapper.IObjWinCallbackWrapper)handle.Target).CSysChanged(); }
    static unsafe TeltaTro.GeoObjectDocWrapper.IObjWinCallbackWrapper GetObjWinCallbackTarget(ObjWinHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (TeltaTro.GeoObjectDocWrapper.IObjWinCallbackWrapper)handle.Target; }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)]
    static bool IsFirstTypeGroup(int Type) { switch (Type) { case 4: case 3: { return true; } default: { return false; } } }
    [return: MarshalAs(UnmanagedType.I1)]
    static bool IsSecondTypeGroup(int Type) { switch (Type) { case 2: case 8: { return true; } default: { return false; } } }
    [return: MarshalAs(UnmanagedType.I1)]
    static bool IsEitherTypeGroup(int Type) { return IsSecondTypeGroup(Type) || IsFirstTypeGroup(Type); }

    //-------------------------------------------------------------------------
    static unsafe void ForwardSelectionChanged(MIRSTableSetSelectionEventSink* self, MITable* table, SelectionSet* selection, cToolSettings* tools, [MarshalAs(UnmanagedType.I1)] bool bSelect, MITable* pResultSetTable) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)((sbyte*)self + 12)); GCHandle handle = (GCHandle)hndl; ((TeltaTro.SelectionWrapper.mRSTableSet)handle.Target)._OnSelectionChanged(table, selection, bSelect, pResultSetTable); }
    /// <summary>
    /// Range changes and removals are accepted and ignored.
    /// </summary>
    static unsafe void IgnoreSelectionRangeChanged(MIRSTableSetSelectionEventSink* self, MITable* table, NODE_RANGE* NodeRange, [MarshalAs(UnmanagedType.I1)] bool bSelect)
    {
    }
    static unsafe void IgnoreSelectionRemoved(MIRSTableSetSelectionEventSink* self, MISubject* pSubject, _GUID* guidEventSink) { }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe SelectionHandleSlot* AllocSelectionHandle(SelectionHandleSlot* self, TeltaTro.SelectionWrapper.mRSTableSet target) { GCHandle handle = GCHandle.Alloc(target); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeSelectionHandle(SelectionHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    static unsafe TeltaTro.SelectionWrapper.mRSTableSet GetSelectionTarget(SelectionHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (TeltaTro.SelectionWrapper.mRSTableSet)handle.Target; }
    /// <summary>
    /// Same lookup as GetSelectionTarget.
    /// </summary>
    static unsafe TeltaTro.SelectionWrapper.mRSTableSet ToSelectionTarget(SelectionHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (TeltaTro.SelectionWrapper.mRSTableSet)handle.Target; }


    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool SetModifierName(TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough* self, char* pName) { string name = new string(pName); ((TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 12))).Target).Name = name; return true; }
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool ModifierEnabled(TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 12))).Target).Enabled; }
    /// <summary>
    /// Always reports false and does not reach the wrapper, so native callers cannot change Enabled
    /// through this.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool SetModifierEnabled(TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough* self, [MarshalAs(UnmanagedType.I1)] bool bNewValue) { return false; }

    //-------------------------------------------------------------------------
    static unsafe void BeginModifierDraw(TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough* self) { ((TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 12))).Target).BeginDraw(); }
    static unsafe void EndModifierDraw(TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough* self) { ((TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 12))).Target).EndDraw(); }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe FeatureHandleSlot* AllocFeatureHandleSlot(FeatureHandleSlot* self, TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper target) { GCHandle handle = GCHandle.Alloc(target); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }

    //-------------------------------------------------------------------------
    static unsafe CustomPropertyContainer* GetUserDrawProperties(TeltaTro.GeoObjectDocWrapper.UserDrawLayerPassThrough* self) { return (CustomPropertyContainer*)*(int*)((sbyte*)self - 32); }

    //-------------------------------------------------------------------------
    static unsafe void* DeleteViewLayerCallback(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self, uint flags)
    {
        // Runs gom on the callback first. Bit 0 of the flags then decides whether the memory is
        // deleted.
        gom(self);
        if ((flags & 1U) != 0)
        {
            delete(self);
        }
        return self;
    }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe UserDrawHandleSlot* AllocUserDrawHandle(UserDrawHandleSlot* self) { GCHandle handle = GCHandle.Alloc(null); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeUserDrawHandle(UserDrawHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }
    static unsafe UserDrawHandleSlot* SetUserDrawTarget(UserDrawHandleSlot* self, TeltaTro.GeoObjectDocWrapper.IUserDrawLayerWrapper target) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; handle.Target = target; return self; }
    static unsafe TeltaTro.GeoObjectDocWrapper.IUserDrawLayerWrapper GetUserDrawTarget(UserDrawHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); GCHandle handle = (GCHandle)hndl; return (TeltaTro.GeoObjectDocWrapper.IUserDrawLayerWrapper)handle.Target; }

    //-------------------------------------------------------------------------
    [SpecialName] static unsafe DrawHandleSlot* AllocDrawHandle(DrawHandleSlot* self) { GCHandle handle = GCHandle.Alloc(null); *(int*)self = ((IntPtr)handle).ToInt32(); return self; }
    static unsafe void FreeDrawHandle(DrawHandleSlot* self) { IntPtr hndl = default(IntPtr); hndl = new IntPtr(*(int*)self); ((GCHandle)hndl).Free(); *(int*)self = default(int); }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool AllTypeIteratorsDiffer(AllTypeVector.const_iterator* self, AllTypeVector.const_iterator* _Right) { return *(int*)self != *(int*)_Right ? true : false; }
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool ExprPacketIteratorsDiffer(ExprPacketVector.const_iterator* self, ExprPacketVector.const_iterator* _Right) { return *(int*)self != *(int*)_Right ? true : false; }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool AllTypeIteratorsEqual(AllTypeVector.const_iterator* self, AllTypeVector.const_iterator* _Right) { return *(int*)self == *(int*)_Right; }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool ExprPacketIteratorsEqual(ExprPacketVector.const_iterator* self, ExprPacketVector.const_iterator* _Right) { return *(int*)self == *(int*)_Right; }

    //-------------------------------------------------------------------------
    static unsafe AllType** CopyAllTypes(AllType** _First, AllType** _Last, AllType** _Dest) { return CopyAllTypeScalars(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag)); }
    static unsafe ExprPacket** CopyExprPackets(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest) { return CopyExprPacketScalars(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag)); }

    //-------------------------------------------------------------------------
    static unsafe AllType** CopyAllTypeScalars(AllType** _First, AllType** _Last, AllType** _Dest, std._Scalar_ptr_iterator_tag __unnamed003) { uint n = unchecked((uint)(int)(((uint)_Last - (uint)_First >> 2) * 4)); return (AllType**)((sbyte*)memmove(_Dest, _First, n) + (int)n); }
    /// <summary>
    /// Same layout as CopyAllTypeScalars: 4-byte slots copied with memmove, returning the end of
    /// the destination.
    /// </summary>
    static unsafe ExprPacket** CopyExprPacketScalars(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, std._Scalar_ptr_iterator_tag __unnamed003) { uint n = unchecked((uint)(int)(((uint)_Last - (uint)_First >> 2) * 4)); return (ExprPacket**)((sbyte*)memmove(_Dest, _First, n) + (int)n); }

    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool InvokeIsVisible(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).IsVisible(); }
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool InvokeEnabled(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).Enabled(); }
    /// <summary>
    /// The window argument is not passed on. Only the new value reaches Enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool InvokeEnabled(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self, [MarshalAs(UnmanagedType.I1)] bool bNewValue, MIWindow* win) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).Enabled(bNewValue); }
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool InvokeZoomLayered(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).ZoomLayered(); }
    [return: MarshalAs(UnmanagedType.I1)] static unsafe bool InvokeZoomLayered(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self, [MarshalAs(UnmanagedType.I1)] bool bNewValue) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).ZoomLayered(bNewValue); }
    static unsafe double InvokeZoomMin(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).ZoomMin(); }
    static unsafe double InvokeZoomMin(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self, double dNewValue) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).ZoomMin(dNewValue); }
    static unsafe double InvokeZoomMax(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* self) { return ((TeltaTro.GeoObjectDocWrapper.IViewLayerCallback)((GCHandle)new IntPtr(*(int*)((sbyte*)self + 4))).Target).ZoomMax(); }
}
