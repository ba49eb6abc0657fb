using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.StylesWrapper;
// The managed AllType, not the native struct of the same name.
using AllType = TeltaTro.AllTypeWrapper.AllType;

internal unsafe partial class Module
{
#if DUPLICATE_COPY // repeat of the declaration kept in Module.RuntimeImportsAndAllTypeVector.cs
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void delete(void* pointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool falloc_(uint size, void** result, bool pool, bool zeroMemory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memmove(void* destination, void* source, uint byteCount);
#endif

    // Spatial statement pointer ranges

    public static RDBSpatialStatement** CopyRangeWithAllocator(std.ElementList* list, RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Ptr)
    {
        // The list pointer is passed on as the allocator that receives the copied range.
        return UninitializedCopyStatements(_First, _Last, _Ptr, (mtl.AllocatorBase*)list, default(std._Scalar_ptr_iterator_tag));
    }

    public static void FillStatementRange(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Val)
    {
        // *_Val is re-read on every pass and copied into each slot. When _First equals _Last,
        // nothing is written.
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    public static RDBSpatialStatement** MoveStatementsBackward(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Dest)
    {
        return MoveStatementsBackwardCore(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static std._Scalar_ptr_iterator_tag MakeStatementIteratorTag(RDBSpatialStatement** first, RDBSpatialStatement** last)
    {
        // The tag carries no data. It only selects the plain pointer-copy overloads.
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static RDBSpatialStatement** MoveStatementsForward(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)((_Last - _First) * sizeof(RDBSpatialStatement*));
        // memmove tolerates overlapping source and destination. The result is one past the last
        // pointer written. For example, 3 pointers at 4 bytes each is 12 bytes, so the result is
        // _Dest + 3.
        return (RDBSpatialStatement**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    /// <summary>
    /// The elements are raw pointers, so nothing needs to be destroyed. The objects they point to
    /// are not owned by this range.
    /// </summary>
    public static void DestroyStatementRange(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, mtl.AllocatorBase* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    public static RDBSpatialStatement** CopyStatementsWithAllocator(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Dest, mtl.AllocatorBase* _Al)
    {
        return UninitializedCopyStatements(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static RDBSpatialStatement** MoveStatementsBackwardCore(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // _Dest marks the end of the target range, so the copy lands at [_Dest - count, _Dest).
        // memmove keeps this correct when the ranges overlap, as when a tail is shifted right
        // inside one buffer.
        long count = _Last - _First;
        uint byteCount = (uint)(count * sizeof(RDBSpatialStatement*));
        // The result is the start of the written block, not its end. For example, with count 2 and
        // _Dest at slot 10, the block is slots 8 and 9 and the result points at slot 8.
        return (RDBSpatialStatement**)memmove(_Dest - count, _First, byteCount);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TryAllocateStatements(uint size, RDBSpatialStatement*** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
    {
        // size is passed through unchanged to falloc_. On success the new block is stored in
        // *pPtr. The return value reports whether the allocation succeeded.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static void AssignPointerIfSet(mtl.AllocatorBase* allocator, RDBSpatialStatement** _Ptr, RDBSpatialStatement** _Val)
    {
        // A null target slot is skipped, so only *_Val is read when a slot exists.
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static void DestroyPointerNoop(mtl.AllocatorBase* allocator, RDBSpatialStatement** _Ptr)
    {
    }

    public static void AssignPointerValue(RDBSpatialStatement** _p, RDBSpatialStatement** _v)
    {
        if (_p != null)
        {
            *_p = *_v;
        }
    }

    public static void DestroyPointerSlot(RDBSpatialStatement** _p)
    {
    }

    // Buffer and block headers

    public static void* ResetAndFreeBufferHeader(mtl.BufferHeader* header, uint flags)
    {
        // The fields are reset before the header itself may be freed, because the reset reads word
        // 1 of the header.
        ResetBufferHeader(header);
        // Bit 0 of flags asks for the header's own memory to be deleted as well. The returned
        // pointer is then no longer valid to dereference.
        if ((flags & 1u) != 0u)
        {
            delete(header);
        }
        return header;
    }

    public static void* ResetAndFreeBlockHeader(mtl.BlockHeader* header, uint flags)
    {
        ResetBlockHeader(header);
        if ((flags & 1u) != 0u)
        {
            delete(header);
        }
        return header;
    }

    public static mtl.BufferHeader* ConstructEmptyBufferHeader(mtl.BufferHeader* header, mtl.StyleAllocator* _a)
    {
        // The header is read as 32-bit words: word 1 is the start of the buffer, word 2 the end of
        // the used part, and word 3 the end of the capacity. Word 0 is left untouched.
        int* words = (int*)header;
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
        return header;
    }

    public static void ResetBufferHeader(mtl.BufferHeader* header)
    {
        // The buffer is freed only when one was allocated. All three words are then zeroed, so a
        // second reset finds word 1 zero and frees nothing.
        int* words = (int*)header;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static mtl.StyleAllocator* ReturnStyleAllocator(mtl.StyleAllocator* allocator)
    {
        return allocator;
    }

    public static mtl.BlockHeader* ConstructEmptyBlockHeader(mtl.BlockHeader* header, mtl.CharAllocator* _a)
    {
        int* words = (int*)header;
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
        return header;
    }

    public static void ResetBlockHeader(mtl.BlockHeader* header)
    {
        int* words = (int*)header;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static mtl.CharAllocator* ReturnCharAllocator(mtl.CharAllocator* allocator)
    {
        return allocator;
    }

    // Style vector

    public static std.StyleVector* ConstructEmptyStyleVector(std.StyleVector* vector, mtl.StyleAllocator* _Al)
    {
        int* words = (int*)vector;
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
        return vector;
    }

    public static void ReleaseStyleVectorStorage(std.StyleVector* vector)
    {
        int* words = (int*)vector;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static uint GetStyleVectorCapacity(std.StyleVector* vector)
    {
        int* words = (int*)vector;
        int first = words[1];
        // The byte distance is shifted right by 2 because each element is a 4-byte pointer. For
        // example, start 0x1000 and capacity end 0x1020 give 32 bytes, so 8 elements. A vector
        // with no buffer (start 0) reports 0.
        return first == 0 ? 0u : (uint)((words[3] - first) >> 2);
    }

    public static std.StyleVector.iterator* GetStyleVectorEnd(std.StyleVector* vector, std.StyleVector.iterator* result)
    {
        *(int*)result = ((int*)vector)[2];
        return result;
    }

    public static uint GetStyleVectorCount(std.StyleVector* vector)
    {
        int* words = (int*)vector;
        int first = words[1];
        // The used length is the end of the used part minus the start, divided by 4. For example,
        // start 0x1000 and end 0x100C give 3 elements. A vector with no buffer reports 0.
        return first == 0 ? 0u : (uint)((words[2] - first) >> 2);
    }

    public static cAllStyle** FillStyleVectorUninitialized(std.StyleVector* vector, cAllStyle** _Ptr, uint _Count, cAllStyle** _Val)
    {
        UninitializedFillStyles(_Ptr, _Count, _Val, (mtl.StyleAllocator*)vector, default(std._Scalar_ptr_iterator_tag));
        // The result is one past the last filled slot. For example, with _Count 5 it is _Ptr + 5.
        return _Ptr + _Count;
    }

    // Char vector

    public static std.CharVector* ConstructEmptyCharVector(std.CharVector* vector, mtl.CharAllocator* _Al)
    {
        int* words = (int*)vector;
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
        return vector;
    }

    public static void ReleaseCharVectorStorage(std.CharVector* vector)
    {
        int* words = (int*)vector;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static uint GetCharVectorCapacity(std.CharVector* vector)
    {
        int* words = (int*)vector;
        int first = words[1];
        // Same rule as the style vector: the capacity in bytes divided by 4 gives the number of
        // pointer slots, and a vector with no buffer reports 0.
        return first == 0 ? 0u : (uint)((words[3] - first) >> 2);
    }

    public static std.CharVector.iterator* GetCharVectorEnd(std.CharVector* vector, std.CharVector.iterator* result)
    {
        *(int*)result = ((int*)vector)[2];
        return result;
    }

    public static uint GetCharVectorCount(std.CharVector* vector)
    {
        int* words = (int*)vector;
        int first = words[1];
        // The count is the used bytes divided by the 4-byte pointer size, and 0 when no buffer
        // exists.
        return first == 0 ? 0u : (uint)((words[2] - first) >> 2);
    }

    public static char** FillCharVectorUninitialized(std.CharVector* vector, char** _Ptr, uint _Count, char** _Val)
    {
        UninitializedFillChars(_Ptr, _Count, _Val, (mtl.CharAllocator*)vector, default(std._Scalar_ptr_iterator_tag));
        // The result is one past the last filled slot, _Ptr + _Count.
        return _Ptr + _Count;
    }

    public static std.StyleVector.iterator* GetStyleVectorBegin(std.StyleVector* vector, std.StyleVector.iterator* result)
    {
        *(int*)result = ((int*)vector)[1];
        return result;
    }

    public static void ClearStyleVectorBuffer(std.StyleVector* vector)
    {
        int* words = (int*)vector;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static std.StyleAllocatorWrapper* WrapStyleAllocator(std.StyleAllocatorWrapper* wrapper, mtl.StyleAllocator* _Al)
    {
        return wrapper;
    }

    public static mtl.StyleAllocator* ReturnStyleAllocatorCopy(mtl.StyleAllocator* allocator, mtl.StyleAllocator* other)
    {
        return allocator;
    }

    public static std.CharVector.iterator* GetCharVectorBegin(std.CharVector* vector, std.CharVector.iterator* result)
    {
        *(int*)result = ((int*)vector)[1];
        return result;
    }

    public static void ClearCharVectorBuffer(std.CharVector* vector)
    {
        int* words = (int*)vector;
        if (words[1] != 0)
        {
            delete((void*)words[1]);
        }
        words[1] = 0;
        words[2] = 0;
        words[3] = 0;
    }

    public static std.CharAllocatorWrapper* WrapCharAllocator(std.CharAllocatorWrapper* wrapper, mtl.CharAllocator* _Al)
    {
        return wrapper;
    }

    public static mtl.CharAllocator* ReturnCharAllocatorCopy(mtl.CharAllocator* allocator, mtl.CharAllocator* other)
    {
        return allocator;
    }

    // Iterators

    public static std.StyleVector.iterator* SetStyleIteratorPosition(std.StyleVector.iterator* iterator, cAllStyle** _Ptr)
    {
        *(cAllStyle***)iterator = _Ptr;
        return iterator;
    }

    public static std.CharVector.iterator* SetCharIteratorPosition(std.CharVector.iterator* iterator, char** _Ptr)
    {
        *(char***)iterator = _Ptr;
        return iterator;
    }

    public static uint GetStyleVectorMaxSize(std.StyleVector* vector)
    {
        // 1073741823 is 2^30 - 1. That count times 4 bytes is 4294967292, which still fits in a
        // 32-bit uint, so size computations in bytes cannot wrap.
        return 1073741823u;
    }

    public static void DestroyStyleVectorRange(std.StyleVector* vector, cAllStyle** _First, cAllStyle** _Last)
    {
    }

    /// <summary>
    /// The whole block is freed with a single delete. count is not used.
    /// </summary>
    public static void DeallocateStyles(mtl.StyleAllocator* allocator, cAllStyle** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    public static uint GetCharVectorMaxSize(std.CharVector* vector)
    {
        return 1073741823u;
    }

    public static void DestroyCharVectorRange(std.CharVector* vector, char** _First, char** _Last)
    {
    }

    public static void DeallocateChars(mtl.CharAllocator* allocator, char** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    public static std.StyleVector.iterator* AdvanceStyleIterator(std.StyleVector.iterator* iterator, int _Off)
    {
        *(cAllStyle***)iterator += _Off;
        return iterator;
    }

    public static std.StyleVector.const_iterator* SetStyleConstIterator(std.StyleVector.const_iterator* iterator, cAllStyle** _Ptr)
    {
        *(cAllStyle***)iterator = _Ptr;
        return iterator;
    }

    public static int StyleConstIteratorDistance(std.StyleVector.const_iterator* iterator, std.StyleVector.const_iterator* _Right)
    {
        // The distance is counted in elements, not bytes, because both sides are cAllStyle**
        // pointers.
        return (int)(*(cAllStyle***)iterator - *(cAllStyle***)_Right);
    }

    public static std.CharVector.iterator* AdvanceCharIterator(std.CharVector.iterator* iterator, int _Off)
    {
        *(char***)iterator += _Off;
        return iterator;
    }

    public static std.CharVector.const_iterator* SetCharConstIterator(std.CharVector.const_iterator* iterator, char** _Ptr)
    {
        *(char***)iterator = _Ptr;
        return iterator;
    }

    public static int CharConstIteratorDistance(std.CharVector.const_iterator* iterator, std.CharVector.const_iterator* _Right)
    {
        // The distance is counted in char* elements. The result is negative when iterator lies
        // before _Right.
        return (int)(*(char***)iterator - *(char***)_Right);
    }

    public static uint GetStyleAllocatorMaxSize(mtl.StyleAllocator* allocator)
    {
        return 1073741823u;
    }

    public static uint GetCharAllocatorMaxSize(mtl.CharAllocator* allocator)
    {
        return 1073741823u;
    }

    // Style and char pointer ranges

    public static void FillStylesWithAllocator(cAllStyle** _First, uint _Count, cAllStyle** _Val, mtl.StyleAllocator* _Al)
    {
        UninitializedFillStyles(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static void FillCharsWithAllocator(char** _First, uint _Count, char** _Val, mtl.CharAllocator* _Al)
    {
        UninitializedFillChars(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static cAllStyle** CopyStylesWithAllocator(std.StyleVector* vector, cAllStyle** _First, cAllStyle** _Last, cAllStyle** _Ptr)
    {
        return UninitializedCopyStyles(_First, _Last, _Ptr, (mtl.StyleAllocator*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    public static void FillStyleRange(cAllStyle** _First, cAllStyle** _Last, cAllStyle** _Val)
    {
        // Each slot in [_First, _Last) receives the pointer *_Val. An empty range writes nothing.
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    public static cAllStyle** MoveStylesBackward(cAllStyle** _First, cAllStyle** _Last, cAllStyle** _Dest)
    {
        return MoveStylesBackwardCore(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static char** CopyCharsWithAllocator(std.CharVector* vector, char** _First, char** _Last, char** _Ptr)
    {
        return UninitializedCopyChars(_First, _Last, _Ptr, (mtl.CharAllocator*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    public static void FillCharRange(char** _First, char** _Last, char** _Val)
    {
        // Each slot in [_First, _Last) receives the pointer *_Val. An empty range writes nothing.
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    public static char** MoveCharsBackward(char** _First, char** _Last, char** _Dest)
    {
        return MoveCharsBackwardCore(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static void DestroyStyleRange(cAllStyle** _First, cAllStyle** _Last, mtl.StyleAllocator* _Al)
    {
    }

    public static void DestroyCharRange(char** _First, char** _Last, mtl.CharAllocator* _Al)
    {
    }

    public static std._Scalar_ptr_iterator_tag MakeStyleIteratorTag(cAllStyle** first, cAllStyle** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static std._Scalar_ptr_iterator_tag MakeCharIteratorTag(char** first, char** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static cAllStyle** MoveStylesBackwardWithAllocator(cAllStyle** _First, cAllStyle** _Last, cAllStyle** _Dest, mtl.StyleAllocator* _Al)
    {
        return UninitializedCopyStyles(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static cAllStyle** MoveStylesBackwardCore(cAllStyle** _First, cAllStyle** _Last, cAllStyle** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // _Dest is the end of the target range, and the block is written backward from it. The
        // result is the first written slot, _Dest - count.
        long count = _Last - _First;
        uint byteCount = (uint)(count * sizeof(cAllStyle*));
        return (cAllStyle**)memmove(_Dest - count, _First, byteCount);
    }

    public static char** MoveCharsBackwardWithAllocator(char** _First, char** _Last, char** _Dest, mtl.CharAllocator* _Al)
    {
        return UninitializedCopyChars(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static char** MoveCharsBackwardCore(char** _First, char** _Last, char** _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // _Dest is the end of the target range, and the block is written backward from it. The
        // result is the first written slot, _Dest - count.
        long count = _Last - _First;
        uint byteCount = (uint)(count * sizeof(char*));
        return (char**)memmove(_Dest - count, _First, byteCount);
    }

    public static void DestroyStyleRangeTagged(cAllStyle** _First, cAllStyle** _Last, mtl.StyleAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TryAllocateStyles(uint size, cAllStyle*** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
    {
        // On success falloc_ stores the allocation in *pPtr. zeroMem asks for the block to be
        // zeroed.
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static void DestroyCharRangeTagged(char** _First, char** _Last, mtl.CharAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TryAllocateChars(uint size, char*** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
    {
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    public static void AssignStylePointerIfSet(mtl.StyleAllocator* allocator, cAllStyle** _Ptr, cAllStyle** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static void DestroyStylePointer(mtl.StyleAllocator* allocator, cAllStyle** _Ptr)
    {
    }

    public static void AssignCharPointerIfSet(mtl.CharAllocator* allocator, char** _Ptr, char** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static void DestroyCharPointer(mtl.CharAllocator* allocator, char** _Ptr)
    {
    }

    public static void AssignStylePointerValue(cAllStyle** _p, cAllStyle** _v)
    {
        if (_p != null)
        {
            *_p = *_v;
        }
    }

    public static void DestroyStylePointerSlot(cAllStyle** _p)
    {
    }

    public static void AssignCharPointerValue(char** _p, char** _v)
    {
        if (_p != null)
        {
            *_p = *_v;
        }
    }

    public static void DestroyCharPointerSlot(char** _p)
    {
    }

    // The pass-through modifier forwards its calls to a managed IFeatureStyleModifierWrapper.

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsModifierPassThroughEnabled(GeoModifierPassThrough* modifier)
    {
        // This modifier always reports itself as enabled, whatever the wrapper's Enabled value.
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SetModifierName(GeoModifierPassThrough* modifier, char* pName)
    {
        string name = new string(pName);
        // Offset 12 of the native modifier holds a GCHandle, stored as a 32-bit int, to the
        // managed wrapper. new string copies the characters up to the first null.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)modifier + 12)));
        ((IFeatureStyleModifierWrapper)handle.Target).Name = name;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetModifierEnabled(GeoModifierPassThrough* modifier)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)modifier + 12)));
        return ((IFeatureStyleModifierWrapper)handle.Target).Enabled;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SetModifierEnabled(GeoModifierPassThrough* modifier, [MarshalAs(UnmanagedType.U1)] bool bNewValue)
    {
        // The new value is not forwarded to the wrapper, and the call always reports false.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ProcessModifier(GeoModifierPassThrough* modifier)
    {
        // The preparation step must run before RunModifierProcessing, and the result comes only
        // from the second call.
        PrepareModifierProcessing(modifier);
        return RunModifierProcessing(modifier);
    }

    public static void GetModifierStateHandle(GeoModifierPassThrough* modifier, mtl.ModifierStateHolder** stateOut)
    {
        // When offset 36 holds null, *stateOut keeps whatever value the caller put there.
        mtl.ModifierStateHolder* state = *(mtl.ModifierStateHolder**)((byte*)modifier + 36);
        if (state != null)
        {
            *stateOut = state;
        }
    }

    public static void* ReleaseModifierState(mtl.ModifierStateHolder* state, uint flags)
    {
        // The state's storage is released before the state object itself may be deleted. Bit 0 of
        // flags controls that deletion.
        ReleaseRawVectorHeader(state);
        if ((flags & 1u) != 0u)
        {
            delete(state);
        }
        return state;
    }

    public static ExprPacket* GetModifierExpression(GeoModifierPassThrough* modifier)
    {
        // This modifier supplies no expression, so callers always receive null.
        return null;
    }

    public static void EndModifierDraw(GeoModifierPassThrough* modifier)
    {
        // EndDraw runs on the managed wrapper first. Only afterwards is the handle at offset 40
        // cleared, so the drawing context stays reachable for the whole call.
        GCHandle wrapperHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)modifier + 12)));
        ((IFeatureStyleModifierWrapper)wrapperHandle.Target).EndDraw();
        GCHandle contextHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)modifier + 40)));
        // Only the handle's target is set to null. The handle itself stays allocated for later
        // reuse.
        contextHandle.Target = null;
    }

    // Handle slots that hold managed objects for native code

    public static FeatureHandleSlot* AllocFeatureHandleSlot(FeatureHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeFeatureHandleSlot(FeatureHandleSlot* slot)
    {
        // The handle must be freed exactly once. Zeroing the slot afterwards leaves no stale
        // handle value in it.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static FeatureHandleSlot* SetFeatureHandleTarget(FeatureHandleSlot* slot, IFeatureStyleModifierWrapper target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static IFeatureStyleModifierWrapper GetFeatureHandleTarget(FeatureHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (IFeatureStyleModifierWrapper)handle.Target;
    }

    public static AppHandleSlot* AllocAppHandleSlot(AppHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeAppHandleSlot(AppHandleSlot* slot)
    {
        // Free is called once, and the slot is then set to zero.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static AppHandleSlot* SetAppHandleTarget(AppHandleSlot* slot, mMIApp target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static mMIApp GetAppHandleTarget(AppHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mMIApp)handle.Target;
    }

    public static StyleToolHandleSlot* AllocStyleToolHandleSlot(StyleToolHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeStyleToolHandleSlot(StyleToolHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static StyleToolHandleSlot* SetStyleToolHandleTarget(StyleToolHandleSlot* slot, mStyleToolSettingsArray target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static mStyleToolSettingsArray GetStyleToolHandleTarget(StyleToolHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mStyleToolSettingsArray)handle.Target;
    }

    public static mStyleToolSettingsArray GetStyleToolHandleTargetCopy(StyleToolHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mStyleToolSettingsArray)handle.Target;
    }

    public static AllStyleHandleSlot* AllocAllStyleHandleSlot(AllStyleHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeAllStyleHandleSlot(AllStyleHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static AllStyleHandleSlot* SetAllStyleHandleTarget(AllStyleHandleSlot* slot, mAllStyle target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static mAllStyle GetAllStyleHandleTarget(AllStyleHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mAllStyle)handle.Target;
    }

    public static mAllStyle GetAllStyleHandleTargetCopy(AllStyleHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mAllStyle)handle.Target;
    }

    public static AllTypeHandleSlot* AllocAllTypeHandleSlot(AllTypeHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeAllTypeHandleSlot(AllTypeHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static AllTypeHandleSlot* SetAllTypeHandleTarget(AllTypeHandleSlot* slot, AllType target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static DataTableHandleSlot* AllocDataTableHandleSlot(DataTableHandleSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    public static void FreeDataTableHandleSlot(DataTableHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Free();
        *(int*)slot = 0;
    }

    public static DataTableHandleSlot* SetDataTableHandleTarget(DataTableHandleSlot* slot, mMITable target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    public static mMITable GetDataTableHandleTarget(DataTableHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        return (mMITable)handle.Target;
    }
}
