/*
 * Connects native table code to managed objects in both directions. Native table-event sinks carry
 * a GCHandle as a 32-bit int at byte offset 12, and the Forward callbacks resolve it to the
 * managed mMITable and pass row updates, inserts and deletes to it; other helpers store GCHandles
 * in native slots so DataTable and mMITable objects can be reached from native memory. Native
 * vectors here are three 32-bit words at offsets 4, 8 and 12 (begin, end and capacity end) over
 * 4-byte elements, and each iterator is a single pointer word, so counting, iterating and freeing
 * all reduce to reading and resetting those words. The remaining helpers read strings, paths and
 * column records from native metadata at fixed byte offsets.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using TeltaTro.DataAccessWrapper;

internal partial class Module
{
    // Table event sink callbacks: forward native notifications to the managed table.

    public static unsafe void ForwardRowUpdated(MITableTableEventSink* sink, MITable* pTable, MIDataKey* pMIDataKey, OrdinalVector* pOrds, GeoObject* pNewObj, CSYS* pNewObjCSys, GeoObject* pOldObj)
    {
        // The sink must already hold, at offset 12, a handle whose target is an mMITable, or the
        // cast on the next line throws. sink and pTable themselves are not passed on, so the
        // managed table sees the change only through the key, ordinals and objects.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)sink + 12)));
        ((mMITable)handle.Target)._OnRowUpdated(pMIDataKey, pOrds, pNewObj, pNewObjCSys, pOldObj);
    }

    public static unsafe void ForwardRowInserted(MITableTableEventSink* sink, MITable* pTable, MIDataKey* pMIDataKey, GeoObject* pNewObj, CSYS* pNewObjCSys)
    {
        // Same handle lookup as ForwardRowUpdated; an insert has no old object, so only the key,
        // the new object and pNewObjCSys are passed.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)sink + 12)));
        ((mMITable)handle.Target)._OnRowInserted(pMIDataKey, pNewObj, pNewObjCSys);
    }

    public static unsafe void ForwardRowDeleted(MITableTableEventSink* sink, MITable* pTable, MIDataKey* pMIDataKey, GeoObject* pOldObj)
    {
        // Same handle lookup again; a delete passes only the key and the old object.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)sink + 12)));
        ((mMITable)handle.Target)._OnRowDeleted(pMIDataKey, pOldObj);
    }

    public static unsafe void ForwardTableSave(MITableTableEventSink* sink, MITable* pTable, bool bSave)
    {
    }

    public static unsafe void IgnoreTableEventOne(MITableTableEventSink* sink, MITable* pTable)
    {
    }

    public static unsafe void IgnoreTableEventTwo(MITableTableEventSink* sink, MITable* pTable)
    {
    }

    public static unsafe void IgnoreTableEventThree(MITableTableEventSink* sink, MITable* pTable)
    {
    }

    // Handles to managed tables.

    public static unsafe DataTableHandleSlot* CreateHandleFromTable(DataTableHandleSlot* slot, mMITable table)
    {
        // GCHandle.Alloc without a type gives a normal handle, which keeps the table from being
        // collected until the handle is freed; its value is written into the slot as a 32-bit int
        // for ReadTableFromHandle to resolve.
        GCHandle handle = GCHandle.Alloc(table);
        *(int*)slot = GCHandle.ToIntPtr(handle).ToInt32();
        return slot;
    }

    public static unsafe mMITable ReadTableFromHandle(DataTableHandleSlot* slot)
    {
        // Turns the int written by CreateHandleFromTable back into a handle; a slot of 0 makes
        // GCHandle.FromIntPtr throw InvalidOperationException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        // A target that is not an mMITable makes this cast throw InvalidCastException; a null
        // target comes back as null.
        return (mMITable)handle.Target;
    }

    // Vector helpers.

    public static unsafe PointerVector* InitPointerVector(PointerVector* vector, ColumnDefAllocator* allocator)
    {
        // Offsets 4, 8 and 12 hold begin, end and capacity end; zeroing all three leaves an empty
        // vector with no buffer, which the Count, Capacity and Release helpers recognise by begin
        // being 0. The word at offset 0 is left untouched.
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleasePointerVector(PointerVector* vector)
    {
        // The buffer is deleted only when begin is nonzero, and all three words are zeroed
        // afterwards, so a second call finds begin 0 and deletes nothing.
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe uint CountColumnDefs(ColumnDefVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        // Shift binds looser than subtraction, so this is (end - begin) / 4: begin 0x1000 and end
        // 0x100C span 12 bytes, giving 3 elements. A zero begin returns 0 without reading end.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 8) - begin >> 2);
    }

    public static unsafe ColumnDefAllocator* GetColumnDefAllocator(ColumnDefAllocator* allocator)
    {
        return allocator;
    }

    public static unsafe OrdinalVector* InitOrdinalVector(OrdinalVector* vector, UIntAllocator* allocator)
    {
        // Same three-word reset as InitPointerVector, applied to an ordinal vector.
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleaseOrdinalVector(OrdinalVector* vector)
    {
        // Same free-then-zero sequence as ReleasePointerVector, so repeated calls are harmless.
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe uint CountUInts(UIntVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        // Same (end - begin) >> 2 count as CountColumnDefs, here over 4-byte uint elements.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 8) - begin >> 2);
    }

    public static unsafe UIntAllocator* GetUIntAllocator(UIntAllocator* allocator)
    {
        return allocator;
    }

    public static unsafe TablePointerVector* InitTablePointerVector(TablePointerVector* vector, TableAllocator* allocator)
    {
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleaseTablePointerVector(TablePointerVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            // Deletes the block of table pointers only; the MITable objects they point at are not
            // touched here.
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe uint CountTables(TableVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        // Counts table pointers by the same (end - begin) >> 2 rule; an empty vector gives 0.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 8) - begin >> 2);
    }

    public static unsafe TableAllocator* GetTableAllocator(TableAllocator* allocator)
    {
        return allocator;
    }

    public static unsafe ColumnDefVector* InitColumnDefVector(ColumnDefVector* vector, ColumnDefAllocator* _Al)
    {
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleaseColumnDefVector(ColumnDefVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe uint GetColumnDefCapacity(ColumnDefVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        // Uses the capacity-end word at offset 12 instead of end, so this counts allocated slots,
        // not filled ones: begin 0x1000 and capacity end 0x1020 give 8 even when only 3 are in
        // use.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 12) - begin >> 2);
    }

    public static unsafe ColumnDefVector.iterator* BeginColumnDefs(ColumnDefVector* vector, ColumnDefVector.iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        // Copies the begin word into result, while EndColumnDefs copies the end word, so a loop
        // from one to the other visits exactly the filled elements; an empty vector gives 0 for
        // both, and such a loop runs zero times.
        return result;
    }

    public static unsafe ColumnDefVector.iterator* EndColumnDefs(ColumnDefVector* vector, ColumnDefVector.iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 8);
        return result;
    }

    public static unsafe MIAddColumnDef** FillColumnDefsN(ColumnDefVector* vector, MIAddColumnDef** _Ptr, uint _Count, MIAddColumnDef** _Val)
    {
        // The vector pointer itself is passed where an allocator is expected.
        FillColumnDefsTagged(_Ptr, _Count, _Val, (ColumnDefAllocator*)vector, new std._Scalar_ptr_iterator_tag());
        // Returns one past the last filled slot: a _Count of 3 gives _Ptr + 3, which is 12 bytes
        // further on.
        return _Ptr + _Count;
    }

    public static unsafe UIntVector* InitUIntVector(UIntVector* vector, UIntAllocator* _Al)
    {
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleaseUIntVector(UIntVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe uint GetUIntCapacity(UIntVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        // Same capacity rule as GetColumnDefCapacity, over uint elements.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 12) - begin >> 2);
    }

    public static unsafe UIntVector.const_iterator* BeginUIntsConst(UIntVector* vector, UIntVector.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        return result;
    }

    public static unsafe UIntVector.iterator* EndUInts(UIntVector* vector, UIntVector.iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 8);
        return result;
    }

    public static unsafe uint* FillUIntsN(UIntVector* vector, uint* _Ptr, uint _Count, uint* _Val)
    {
        FillUIntsTagged(_Ptr, _Count, _Val, (UIntAllocator*)vector, new std._Scalar_ptr_iterator_tag());
        return _Ptr + _Count;
    }

    public static unsafe uint GetBufferBegin(SizedBuffer* buffer)
    {
        // Reads the 32-bit word at offset 4, the position the vectors use for begin, and returns
        // it as an unsigned value.
        return (uint)(*(int*)((byte*)buffer + 4));
    }

    public static unsafe TableVector* InitTableVector(TableVector* vector, TableAllocator* _Al)
    {
        byte* p = (byte*)vector;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
        return vector;
    }

    public static unsafe void ReleaseTableVector(TableVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe TableVector.iterator* BeginTables(TableVector* vector, TableVector.iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        return result;
    }

    public static unsafe MIAddColumnDef** DereferenceColumnDefIterator(ColumnDefVector.iterator* iterator)
    {
        // Yields the address stored in the iterator, that is, a pointer to the element slot rather
        // than the MIAddColumnDef pointer held in it.
        return *(MIAddColumnDef***)iterator;
    }

    public static unsafe uint* DereferenceUIntConstIterator(UIntVector.const_iterator* iterator)
    {
        return *(uint**)iterator;
    }

    public static unsafe MITable** DereferenceTableIterator(TableVector.iterator* iterator)
    {
        return *(MITable***)iterator;
    }

    public static unsafe void ClearColumnDefVector(ColumnDefVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            // Clearing frees the buffer rather than keeping it, so afterwards both count and
            // capacity read 0, exactly as after ReleaseColumnDefVector.
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe std.ColumnDefAllocatorRef* InitColumnDefAllocatorRef(std.ColumnDefAllocatorRef* allocatorRef, ColumnDefAllocator* _Al)
    {
        return allocatorRef;
    }

    public static unsafe ColumnDefAllocator* AssignColumnDefAllocator(ColumnDefAllocator* allocator, ColumnDefAllocator* other)
    {
        return allocator;
    }

    public static unsafe UIntVector.iterator* BeginUInts(UIntVector* vector, UIntVector.iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        return result;
    }

    public static unsafe void ClearUIntVector(UIntVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            // Same free-then-zero sequence as ClearColumnDefVector; capacity is not kept.
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe std.UIntAllocatorRef* InitUIntAllocatorRef(std.UIntAllocatorRef* allocatorRef, UIntAllocator* _Al)
    {
        return allocatorRef;
    }

    public static unsafe UIntAllocator* AssignUIntAllocator(UIntAllocator* allocator, UIntAllocator* other)
    {
        return allocator;
    }

    public static unsafe void ClearTableVector(TableVector* vector)
    {
        byte* p = (byte*)vector;
        int begin = *(int*)(p + 4);
        if (begin != 0)
        {
            // Same free-then-zero sequence; the MITable objects that were pointed to are not
            // deleted.
            delete((void*)begin);
        }
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(int*)(p + 12) = 0;
    }

    public static unsafe std.TableAllocatorRef* InitTableAllocatorRef(std.TableAllocatorRef* allocatorRef, TableAllocator* _Al)
    {
        return allocatorRef;
    }

    public static unsafe TableAllocator* AssignTableAllocator(TableAllocator* allocator, TableAllocator* other)
    {
        return allocator;
    }

    // Iterator helpers.

    public static unsafe ColumnDefVector.iterator* SetColumnDefIteratorPtr(ColumnDefVector.iterator* iterator, MIAddColumnDef** _Ptr)
    {
        *(MIAddColumnDef***)iterator = _Ptr;
        // Stores _Ptr as the iterator's position; the iterator is then read back by
        // DereferenceColumnDefIterator or moved by AdvanceColumnDefIterator.
        return iterator;
    }

    public static unsafe ColumnDefVector.iterator* AdvanceColumnDefIterator(ColumnDefVector.iterator* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + (_Off << 2);
        // Moves by _Off elements of 4 bytes: _Off 2 adds 8, a negative _Off moves backwards.
        // Nothing checks the result against the vector's begin or end.
        return iterator;
    }

    public static unsafe MIAddColumnDef** DereferenceColumnDefConstIterator(ColumnDefVector.const_iterator* iterator)
    {
        return *(MIAddColumnDef***)iterator;
    }

    public static unsafe UIntVector.const_iterator* SetUIntConstIteratorPtr(UIntVector.const_iterator* iterator, uint* _Ptr)
    {
        *(uint**)iterator = _Ptr;
        return iterator;
    }

    public static unsafe UIntVector.const_iterator* AdvanceUIntConstIterator(UIntVector.const_iterator* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + (_Off << 2);
        // Same 4-byte-per-step arithmetic as AdvanceColumnDefIterator, on a uint const iterator.
        return iterator;
    }

    public static unsafe UIntVector.iterator* SetUIntIteratorPtr(UIntVector.iterator* iterator, uint* _Ptr)
    {
        *(uint**)iterator = _Ptr;
        return iterator;
    }

    public static unsafe TableVector.iterator* SetTableIteratorPtr(TableVector.iterator* iterator, MITable** _Ptr)
    {
        *(MITable***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe TableVector.iterator* AdvanceTableIterator(TableVector.iterator* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + (_Off << 2);
        // Same step arithmetic over table pointers: _Off -1 moves back 4 bytes.
        return iterator;
    }

    public static unsafe MITable** DereferenceTableConstIterator(TableVector.const_iterator* iterator)
    {
        return *(MITable***)iterator;
    }

    public static unsafe uint GetColumnDefMaxSize(ColumnDefVector* vector)
    {
        // Returns a fixed 1073741823 (2^30 - 1) without reading the vector; the uint and table
        // versions and the three allocator versions return the same value.
        return 1073741823u;
    }

    public static unsafe void ConstructColumnDefRange(ColumnDefVector* vector, MIAddColumnDef** _First, MIAddColumnDef** _Last)
    {
    }

    public static unsafe void DeallocateColumnDefs(ColumnDefAllocator* allocator, MIAddColumnDef** _Ptr, uint count)
    {
        // Frees with delete no matter what count says, so _Ptr has to be the start of the block,
        // not a pointer into its middle.
        delete((void*)_Ptr);
    }

    public static unsafe uint GetUIntMaxSize(UIntVector* vector)
    {
        return 1073741823u;
    }

    public static unsafe void ConstructUIntRange(UIntVector* vector, uint* _First, uint* _Last)
    {
    }

    public static unsafe void DeallocateUInts(UIntAllocator* allocator, uint* _Ptr, uint count)
    {
        // Same as DeallocateColumnDefs: the whole block at _Ptr is deleted and count plays no
        // part.
        delete((void*)_Ptr);
    }

    public static unsafe uint GetTableMaxSize(TableVector* vector)
    {
        return 1073741823u;
    }

    public static unsafe void ConstructTableRange(TableVector* vector, MITable** _First, MITable** _Last)
    {
    }

    public static unsafe void DeallocateTables(TableAllocator* allocator, MITable** _Ptr, uint count)
    {
        // Deletes only the array of table pointers; the tables themselves stay alive.
        delete((void*)_Ptr);
    }

    public static unsafe ColumnDefVector.const_iterator* SetColumnDefConstIteratorPtr(ColumnDefVector.const_iterator* iterator, MIAddColumnDef** _Ptr)
    {
        *(MIAddColumnDef***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe int DistanceColumnDefConstIterators(ColumnDefVector.const_iterator* iterator, ColumnDefVector.const_iterator* _Right)
    {
        // Element distance between two iterators: left 0x1010 and right 0x1004 differ by 12 bytes,
        // giving 3; the shift keeps the sign, so a left before right gives a negative count, for
        // example -3.
        return *(int*)iterator - *(int*)_Right >> 2;
    }

    public static unsafe int DistanceUIntConstIterators(UIntVector.const_iterator* iterator, UIntVector.const_iterator* _Right)
    {
        // Same signed distance rule, counted in uint elements.
        return *(int*)iterator - *(int*)_Right >> 2;
    }

    public static unsafe UIntVector.iterator* AdvanceUIntIterator(UIntVector.iterator* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + (_Off << 2);
        // Moves a mutable uint iterator by _Off elements, as AdvanceUIntConstIterator does for the
        // const form.
        return iterator;
    }

    public static unsafe TableVector.const_iterator* SetTableConstIteratorPtr(TableVector.const_iterator* iterator, MITable** _Ptr)
    {
        *(MITable***)iterator = _Ptr;
        return iterator;
    }

    public static unsafe uint GetColumnDefAllocatorMaxSize(ColumnDefAllocator* allocator)
    {
        return 1073741823u;
    }

    public static unsafe uint GetUIntAllocatorMaxSize(UIntAllocator* allocator)
    {
        return 1073741823u;
    }

    public static unsafe uint GetTableAllocatorMaxSize(TableAllocator* allocator)
    {
        return 1073741823u;
    }

    // Range fill, copy and move helpers.

    public static unsafe void FillColumnDefsWithAllocator(MIAddColumnDef** _First, uint _Count, MIAddColumnDef** _Val, ColumnDefAllocator* _Al)
    {
        // Runs the same fill routine as FillColumnDefsN, but takes the allocator directly and
        // returns nothing.
        FillColumnDefsTagged(_First, _Count, _Val, _Al, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe void FillUIntsWithAllocator(uint* _First, uint _Count, uint* _Val, UIntAllocator* _Al)
    {
        // uint counterpart of FillColumnDefsWithAllocator, through FillUIntsTagged.
        FillUIntsTagged(_First, _Count, _Val, _Al, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe MIAddColumnDef** CopyColumnDefRange(ColumnDefVector* vector, MIAddColumnDef** _First, MIAddColumnDef** _Last, MIAddColumnDef** _Ptr)
    {
        // The vector pointer again stands in for the allocator argument; the returned pointer
        // comes straight from CopyColumnDefsTagged.
        return CopyColumnDefsTagged(_First, _Last, _Ptr, (ColumnDefAllocator*)vector, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe void FillColumnDefRange(MIAddColumnDef** _First, MIAddColumnDef** _Last, MIAddColumnDef** _Val)
    {
        // Writes the pointer value held at _Val into every slot from _First up to but not
        // including _Last; equal pointers write nothing, and the loop never checks for null.
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    public static unsafe MIAddColumnDef** MoveColumnDefsBackward(MIAddColumnDef** _First, MIAddColumnDef** _Last, MIAddColumnDef** _Dest)
    {
        // Passes a scalar-pointer tag so the memmove-based MoveColumnDefsBackwardCore handles the
        // move.
        return MoveColumnDefsBackwardCore(_First, _Last, _Dest, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe uint* CopyUIntRange(UIntVector* vector, uint* _First, uint* _Last, uint* _Ptr)
    {
        // uint counterpart of CopyColumnDefRange, with the vector pointer passed as the allocator.
        return CopyUIntsTagged(_First, _Last, _Ptr, (UIntAllocator*)vector, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe void FillUIntRange(uint* _First, uint* _Last, uint* _Val)
    {
        // Same half-open fill as FillColumnDefRange, for uints: _First == _Last writes nothing.
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    public static unsafe uint* MoveUIntsBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        // Hands the uint range to MoveUIntsBackwardCore, which moves it with memmove.
        return MoveUIntsBackwardCore(_First, _Last, _Dest, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe void DestroyColumnDefRange(MIAddColumnDef** _First, MIAddColumnDef** _Last, ColumnDefAllocator* _Al)
    {
    }

    public static unsafe void DestroyUIntRange(uint* _First, uint* _Last, UIntAllocator* _Al)
    {
    }

    public static unsafe void DestroyTableRange(MITable** _First, MITable** _Last, TableAllocator* _Al)
    {
    }

    public static unsafe std._Scalar_ptr_iterator_tag CreateColumnDefIteratorTag(MIAddColumnDef** first, MIAddColumnDef** second)
    {
        return new std._Scalar_ptr_iterator_tag();
    }

    public static unsafe MIAddColumnDef** MoveColumnDefsBackwardAlloc(MIAddColumnDef** _First, MIAddColumnDef** _Last, MIAddColumnDef** _Dest, ColumnDefAllocator* _Al)
    {
        // Hands the range, _Dest and the allocator to CopyColumnDefsTagged, the routine
        // CopyColumnDefRange also uses, and returns its result.
        return CopyColumnDefsTagged(_First, _Last, _Dest, _Al, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe MIAddColumnDef** MoveColumnDefsBackwardCore(MIAddColumnDef** _First, MIAddColumnDef** _Last, MIAddColumnDef** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // Element count times 4 gives the byte count: 3 elements span 12 bytes.
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        // The block is placed so it ends at _Dest and starts byteCount bytes before it; memmove
        // copies correctly when source and destination overlap, as when elements shift toward the
        // end of the same buffer. The returned pointer is the new position of the first element.
        return (MIAddColumnDef**)memmove((void*)((byte*)_Dest - byteCount), (void*)_First, byteCount);
    }

    public static unsafe uint* MoveUIntsBackwardAlloc(uint* _First, uint* _Last, uint* _Dest, UIntAllocator* _Al)
    {
        // uint counterpart of MoveColumnDefsBackwardAlloc, delegating to CopyUIntsTagged.
        return CopyUIntsTagged(_First, _Last, _Dest, _Al, new std._Scalar_ptr_iterator_tag());
    }

    public static unsafe uint* MoveUIntsBackwardCore(uint* _First, uint* _Last, uint* _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)(((int)_Last - (int)_First >> 2) * 4);
        // Same end-anchored move as MoveColumnDefsBackwardCore: 5 uints give 20 bytes, copied to
        // _Dest - 20.
        return (uint*)memmove((void*)((byte*)_Dest - byteCount), (void*)_First, byteCount);
    }

    public static unsafe void DestroyColumnDefRangeTagged(MIAddColumnDef** _First, MIAddColumnDef** _Last, ColumnDefAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    public static unsafe bool AllocateColumnDefs(uint size, MIAddColumnDef*** pPtr, bool Pool, bool zeroMem)
    {
        // pPtr is handed to falloc_ as a void** for the new block's address, Pool and zeroMem are
        // passed through unchanged, and falloc_'s bool is returned as is.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static unsafe void DestroyUIntRangeTagged(uint* _First, uint* _Last, UIntAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    public static unsafe bool AllocateUInts(uint size, uint** pPtr, bool Pool, bool zeroMem)
    {
        // Same falloc_ call as AllocateColumnDefs, typed for a uint buffer.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static unsafe std._Scalar_ptr_iterator_tag CreateTableIteratorTag(MITable** first, MITable** second)
    {
        return new std._Scalar_ptr_iterator_tag();
    }

    public static unsafe void DestroyTableRangeTagged(MITable** _First, MITable** _Last, TableAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    public static unsafe bool AllocateTables(uint size, MITable*** pPtr, bool Pool, bool zeroMem)
    {
        // Same falloc_ call, typed for an array of table pointers.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static unsafe void ConstructColumnDef(ColumnDefAllocator* allocator, MIAddColumnDef** _Ptr, MIAddColumnDef** _Val)
    {
        // A null destination is skipped silently; otherwise the pointer value at _Val is copied
        // into the slot, and the MIAddColumnDef it points at is not duplicated.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static unsafe void DestroyColumnDef(ColumnDefAllocator* allocator, MIAddColumnDef** _Ptr)
    {
    }

    public static unsafe void ConstructUInt(UIntAllocator* allocator, uint* _Ptr, uint* _Val)
    {
        // Copies a single uint into the slot unless the slot pointer is null.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static unsafe void DestroyUInt(UIntAllocator* allocator, uint* _Ptr)
    {
    }

    public static unsafe void ConstructColumnDefPointer(MIAddColumnDef** _p, MIAddColumnDef** _v)
    {
        // Same null-checked single copy as ConstructColumnDef, without an allocator argument.
        if (_p != null)
        {
            *_p = *_v;
        }
    }

    public static unsafe void DestroyColumnDefPointer(MIAddColumnDef** _p)
    {
    }

    public static unsafe void ConstructUIntPointer(uint* _p, uint* _v)
    {
        // Null-checked copy of one uint, the same rule as ConstructUInt.
        if (_p != null)
        {
            *_p = *_v;
        }
    }

    public static unsafe void DestroyUIntPointer(uint* _p)
    {
    }

    // Strings, specifications and table metadata.

    public static unsafe mtl.@string* AssignStringFrom(mtl.@string* target, mtl.@string* _X)
    {
        // Offset 0 with a count of uint.MaxValue is the widest range AssignStringRange can be
        // asked for; both mtl strings are treated as their StringBase.
        AssignStringRange((StringBase*)target, (StringBase*)_X, 0u, uint.MaxValue);
        return target;
    }

    public static unsafe mtl.@string* CastSpecificationToString(MISpecification* specification)
    {
        // Reinterprets the start of the specification as a string, so its first member must be
        // laid out as an mtl string.
        return (mtl.@string*)specification;
    }

    public static unsafe mtl.@string* GetSpecificationStringField(MISpecification* specification)
    {
        // Returns the address of the embedded string at offset 28, not a copy, so writes through
        // it change the specification.
        return (mtl.@string*)((byte*)specification + 28);
    }

    public static unsafe Metadata* GetTableMetadataSource(MITableMetadata* metadata)
    {
        // LoadTableMetadata runs before the pointer at offset 12 is read, so the caller gets the
        // value as it stands after loading.
        LoadTableMetadata(metadata);
        return *(Metadata**)((byte*)metadata + 12);
    }

    public static unsafe mtl.@string* GetTableDataPathString(MITableMetadata* metadata)
    {
        // Address of the embedded data-path string at offset 24; writing through it changes the
        // metadata itself.
        return (mtl.@string*)((byte*)metadata + 24);
    }

    public static unsafe mtl.@string* GetTableTablePathString(MITableMetadata* metadata)
    {
        // Address of the embedded table-path string at offset 52, handed out the same way as the
        // data path.
        return (mtl.@string*)((byte*)metadata + 52);
    }

    public static unsafe uint CountTableColumnInfos(MITableMetadata* metadata)
    {
        // The column-info list is embedded at offset 108 with the usual vector layout, so begin
        // and end are read at 112 and 116.
        byte* columns = (byte*)metadata + 108;
        int begin = *(int*)(columns + 4);
        // Gives (end - begin) >> 2, the number of 4-byte entries, or 0 when begin is null.
        return begin == 0 ? 0u : (uint)(*(int*)(columns + 8) - begin >> 2);
    }

    public static unsafe bool CheckTableAccess(MITableMetadata* metadata, int iRead, int iReadAll, int iEdit)
    {
        // && stops at the first failing check: if read access fails, the read-all and edit checks
        // are never called.
        return CheckReadAccess(metadata, iRead) && CheckReadAllAccess(metadata, iReadAll) && CheckEditAccess(metadata, iEdit);
    }

    public static unsafe bool CheckTablePaths(MITableMetadata* metadata, char* pchDataPath, char* pchTablePath)
    {
        // The table path is checked only if the data path check passes.
        return CheckDataPath(metadata, pchDataPath) && CheckTablePath(metadata, pchTablePath);
    }

    public static unsafe MIColumnInfo* GetColumnInfo(MITableMetadata* metadata, MIColumnInfo* cif)
    {
        *((byte*)metadata + 8) = 1;
        // The byte at offset 8 is set to 1 before either branch, so it is set whether the column
        // is found or created. The first uint of cif is compared with the column-info count: with
        // 5 entries, 4 goes to FindColumnInfo and 5 or more goes to CreateColumnInfo.
        if (*(uint*)cif < CountTableColumnInfos(metadata))
        {
            return FindColumnInfo(metadata, cif);
        }
        return CreateColumnInfo(metadata, cif);
    }

    public static unsafe MIColumnInfo* CopyColumnInfo(MIColumnInfo* target, MIColumnInfo* source)
    {
        // Copies field by field at fixed byte offsets rather than as one block, so the string at
        // offset 84 can go through AssignStringRange instead of being copied bytewise.
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(int*)dst = *(int*)src;
        ushort* dstName = (ushort*)(dst + 4);
        ushort* srcName = (ushort*)(src + 4);
        // 32 UTF-16 units, 64 bytes, covering offsets 4 to 67.
        for (int i = 0; i < 32; i++)
        {
            dstName[i] = srcName[i];
        }
        // Two single bytes at 68 and 69; the int fields resume at 72.
        dst[68] = src[68];
        dst[69] = src[69];
        *(int*)(dst + 72) = *(int*)(src + 72);
        *(int*)(dst + 76) = *(int*)(src + 76);
        *(int*)(dst + 80) = *(int*)(src + 80);
        // The embedded string at offset 84 is assigned with the same widest-range call used by
        // AssignStringFrom.
        AssignStringRange((StringBase*)(dst + 84), (StringBase*)(src + 84), 0u, uint.MaxValue);
        *(int*)(dst + 112) = *(int*)(src + 112);
        dst[116] = src[116];
        ushort* dstAlias = (ushort*)(dst + 118);
        ushort* srcAlias = (ushort*)(src + 118);
        // A second 32-unit block covering offsets 118 to 181; the last int sits at 184, so the
        // record spans at least 188 bytes.
        for (int i = 0; i < 32; i++)
        {
            dstAlias[i] = srcAlias[i];
        }
        *(int*)(dst + 184) = *(int*)(src + 184);
        return target;
    }

    // Handles to managed objects held by native code.

    public static unsafe WMSMapDefinition* InitWmsMapDefinitionHandle(WMSMapDefinition* definition)
    {
        // Allocates a normal handle with a null target and stores its value as a 32-bit int in the
        // first word of the definition.
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)definition = GCHandle.ToIntPtr(handle).ToInt32();
        return definition;
    }

    public static unsafe MIAdoDotNetDataTable* InitAdoDataTableHandle(MIAdoDotNetDataTable* dataTable)
    {
        // Same null-target handle setup as InitWmsMapDefinitionHandle, for the data-table wrapper.
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)dataTable = GCHandle.ToIntPtr(handle).ToInt32();
        return dataTable;
    }

    public static unsafe MIAdoDotNetIDbCommand* InitAdoDbCommandHandle(MIAdoDotNetIDbCommand* command)
    {
        // Same null-target handle setup, for the command wrapper.
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)command = GCHandle.ToIntPtr(handle).ToInt32();
        return command;
    }

    public static unsafe StringBase* AssignStringCopy(StringBase* target, StringBase* _Right)
    {
        // Whole-string copy of _Right into target, with offset 0 and a count of uint.MaxValue.
        return AssignStringRange(target, _Right, 0u, uint.MaxValue);
    }

    public static unsafe StringBase* AssignStringFromChars(StringBase* target, char* _Ptr)
    {
        // The length comes from CharLength(_Ptr) and is computed before the assignment begins.
        return AssignCharRange(target, _Ptr, CharLength(_Ptr));
    }

    public static unsafe uint CountColumnIndexes(ColumnIndexList* list)
    {
        byte* p = (byte*)list;
        int begin = *(int*)(p + 4);
        // Same (end - begin) >> 2 count with the list's begin and end at offsets 4 and 8; a null
        // begin gives 0.
        return begin == 0 ? 0u : (uint)(*(int*)(p + 8) - begin >> 2);
    }

    public static unsafe BlockAllocator* GetBlockAllocatorSelf(BlockAllocator* allocator)
    {
        return allocator;
    }

    public static unsafe DataTableHandle* InitDataTableHandle(DataTableHandle* handleSlot)
    {
        // Starts with a null target; SetDataTableHandleTarget fills it in later and
        // ReleaseDataTableHandle frees it.
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)handleSlot = GCHandle.ToIntPtr(handle).ToInt32();
        return handleSlot;
    }

    public static unsafe void ReleaseDataTableHandle(DataTableHandle* handleSlot)
    {
        // Frees the handle and then zeroes the slot; from then on Get, Set or a second Release on
        // this slot make GCHandle.FromIntPtr throw instead of reaching a freed handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)handleSlot));
        handle.Free();
        *(int*)handleSlot = 0;
    }

    public static unsafe DataTableHandle* SetDataTableHandleTarget(DataTableHandle* handleSlot, DataTable target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)handleSlot));
        // Replaces the target of the existing handle instead of allocating a new one, so the
        // slot's value stays the same and the earlier target is no longer held through it.
        handle.Target = target;
        return handleSlot;
    }

    public static unsafe DataTable GetDataTableFromHandle(DataTableHandle* handleSlot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)handleSlot));
        // A handle still at its initial null target returns null; a target that is not a DataTable
        // makes the cast throw.
        return (DataTable)handle.Target;
    }
}
