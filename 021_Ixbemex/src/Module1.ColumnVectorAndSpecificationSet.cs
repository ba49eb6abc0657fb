/*
 * Manages two raw 32-bit memory layouts: a growable array of MIColumnInfo pointers and an ordered
 * tree of MISpecification values, plus helpers that check identifiers and expressions. The column
 * array is three words at offsets 0, 4 and 8: the first element, the end of the used elements and
 * the end of capacity. Its iterators are a single element address moved in 4-byte steps, and every
 * copy or move helper reduces to memmove over a byte count. The specification tree keeps a
 * head-node pointer at offset 0 and an element count at offset 4. The head node's words at 0, 4
 * and 8 lead to the leftmost node, the root and the rightmost node, and each node holds its value
 * at offset 16. Node blocks are passed to egr and egs with size 92 and column blocks with size 4,
 * so each allocate and release pair shares one element size.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Writes the address of _This, truncated to 32 bits, into the first word of self and returns
    /// self so the call can be chained.
    /// </summary>
    internal static unsafe std.ad.__l2.pr* StoreVectorOwner(std.ad.__l2.pr* self, std.kp* _This)
    {
        *(int*)self = (int)_This;
        return self;
    }

    /// <summary>
    /// Hands the insertion position and the value pointer to fod. Returning result lets the caller
    /// read the iterator that fod wrote there.
    /// </summary>
    internal static unsafe std.ph* InsertColumn(std.kp* self, std.ph* result, std.pg _Where, Ixbemex.MIColumnInfo** _Val)
    {
        fod(self, result, _Where, _Val);
        return result;
    }

    /// <summary>
    /// Forwards to fmc, which receives the address of the pointer to append.
    /// </summary>
    internal static unsafe void PushBackColumn(std.kp* self, Ixbemex.MIColumnInfo** _Val)
    {
        fmc(self, _Val);
    }

    /// <summary>
    /// Release happens in TidyColumnVector, so a vector still in the all-zero state from
    /// InitColumnVector passes through without any call to egs.
    /// </summary>
    internal static unsafe void DestroyColumnVector(std.kp* self)
    {
        TidyColumnVector(self);
    }

    /// <summary>
    /// All three words zero means the vector has no storage. TidyColumnVector and ChangeColumnArray
    /// both test the first word against zero before passing anything to egs, so a vector must be
    /// put in this state before either of them runs.
    /// </summary>
    internal static unsafe std.kp* InitColumnVector(std.kp* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// The length is read from offset 16. When _Off is greater than the length, fgx is called
    /// before erj; an offset equal to the length goes straight to erj. For example, with length 5,
    /// _Off 5 reaches erj directly, while _Off 6 calls fgx first.
    /// </summary>
    internal static unsafe std.dl* EraseFrom(std.dl* self, uint _Off)
    {
        if ((uint)(*(int*)((nint)self + 16)) < _Off)
        {
            fgx();
        }

        erj(self, _Off);
        return self;
    }

    /// <summary>
    /// Assigning an object to itself does nothing. Otherwise the source's capacity at offset 20
    /// decides where its characters are.
    /// </summary>
    internal static unsafe std.dl* AssignString(std.dl* self, std.dl* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            char* text = (char*)_Right;
            int isLarge;
            // With a capacity below 8, the characters sit inline at the start of the object. From
            // 8 up, the first word holds a pointer to them. For example, capacity 7 uses _Right's
            // own address as text, while capacity 15 uses the pointer stored in its first word.
            if (8u > (uint)(*(int*)((nint)_Right + 20)))
            {
                isLarge = 0;
            }
            else
            {
                isLarge = 1;
            }

            if ((byte)isLarge != 0)
            {
                text = (char*)*(int*)_Right;
            }

            // emf receives the located text and the source length read from offset 16. It is not
            // given the source capacity.
            emf(self, text, (uint)(*(int*)((nint)_Right + 16)));
        }

        return self;
    }

    /// <summary>
    /// Two iterators are equal when they hold the same element address. No owning vector is
    /// consulted, so iterators from different vectors compare only by address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ColumnIteratorsEqual(std.pg* self, std.pg* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Only the element address is stored. The vector argument leaves no trace in the iterator.
    /// </summary>
    internal static unsafe std.pg* InitConstColumnIterator(std.pg* self, Ixbemex.MIColumnInfo** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    /// <summary>
    /// Each step is one 4-byte pointer slot, so _Off 3 adds 12 bytes. A negative _Off moves
    /// backward because the left shift keeps the sign: -2 subtracts 8.
    /// </summary>
    internal static unsafe std.ph* AdvanceColumnIterator(std.ph* self, int _Off)
    {
        *(int*)self = *(int*)self + (_Off << 2);
        return self;
    }

    /// <summary>
    /// Moves to the next pointer slot, 4 bytes further on.
    /// </summary>
    internal static unsafe std.ph* IncrementColumnIterator(std.ph* self)
    {
        *(int*)self = *(int*)self + 4;
        return self;
    }

    internal static unsafe std.ph* InitColumnIterator(std.ph* self, Ixbemex.MIColumnInfo** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    /// <summary>
    /// Returns the address of the second word, the end of the used elements, so writing through the
    /// result changes the vector's length.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo*** ColumnDataLast(std.lb* self)
    {
        return (Ixbemex.MIColumnInfo***)((nint)self + 4);
    }

    /// <summary>
    /// The first word, the start of the elements, lies at the object's own address.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo*** ColumnDataFirst(std.lb* self)
    {
        return (Ixbemex.MIColumnInfo***)self;
    }

    internal static unsafe std.ln* ColumnDataAsStorage(std.lb* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.pu* ColumnDataAllocator(std.lb* self)
    {
        return (std.pu*)self;
    }

    /// <summary>
    /// Gives the same empty three-word state as InitColumnVector.
    /// </summary>
    internal static unsafe std.lb* InitColumnData(std.lb* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Does nothing when the first word is zero. Otherwise the capacity in elements is (end -
    /// first) &gt;&gt; 2; for example, a block from 0x1000 to 0x1018 gives 6. That count and
    /// element size 4 go to egs. All three words are then zeroed, so a second call finds an empty
    /// vector and does nothing.
    /// </summary>
    internal static unsafe void TidyColumnVector(std.kp* self)
    {
        uint first = (uint)(*(int*)self);
        if (first != 0u)
        {
            egs((void*)first, (uint)((int)((uint)(*(int*)((nint)self + 8)) - first) >> 2), 4u);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// The old block's capacity is computed from the old words and passed to egs before those words
    /// are overwritten. After that, last = _Newvec + 4 * _Newsize and end = _Newvec + 4 *
    /// _Newcapacity. For example, size 3 with capacity 6 puts last 12 bytes and end 24 bytes past
    /// _Newvec. The method does not compare _Newsize with _Newcapacity.
    /// </summary>
    internal static unsafe void ChangeColumnArray(std.kp* self, Ixbemex.MIColumnInfo** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        uint first = (uint)(*(int*)self);
        if (first != 0u)
        {
            egs((void*)first, (uint)((int)((uint)(*(int*)((nint)self + 8)) - first) >> 2), 4u);
        }

        *(int*)self = (int)_Newvec;
        *(int*)((nint)self + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
    }

    /// <summary>
    /// Proposes the current capacity plus half of it, unless that is smaller than the request or
    /// would pass the limit that ColumnVectorMaxSize returns. For example, capacity 10 gives half 5
    /// and a candidate of 15: a request for 12 gets 15, and a request for 20 gets 20.
    /// </summary>
    internal static unsafe uint CalculateColumnGrowth(std.kp* self, uint _Newsize)
    {
        uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
        uint half = capacity >> 1;
        // Comparing capacity with the limit minus half, instead of adding first, keeps the sum
        // from passing the limit or wrapping. When the test fails, the requested size is returned
        // unchanged.
        if (capacity > 1073741823u - half)
        {
            return _Newsize;
        }

        uint geometric = half + capacity;
        uint growth;
        if (geometric >= _Newsize)
        {
            growth = geometric;
        }
        else
        {
            growth = _Newsize;
        }

        return growth;
    }

    /// <summary>
    /// The byte count is _Last minus _First. memmove allows the source and destination to overlap,
    /// so this can also shift elements within the same array.
    /// </summary>
    internal static unsafe void MoveColumnRange(std.kp* self, Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        memmove((void*)_Dest, (void*)_First, (uint)(int)((nint)_Last - (nint)_First));
    }

    /// <summary>
    /// True when the end of capacity differs from the end of the used elements, meaning at least
    /// one more pointer fits without changing the array.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasUnusedCapacity(std.kp* self)
    {
        int result;
        if (*(int*)((nint)self + 8) == *(int*)((nint)self + 4))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// This is the same element limit that CalculateColumnGrowth tests against.
    /// </summary>
    internal static unsafe uint ColumnVectorMaxSize(std.kp* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Asks egr for _Count elements of 4 bytes. DeallocateColumns passes a count and the same
    /// element size 4 to egs.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** AllocateColumns(std.pu* self, uint _Count)
    {
        return (Ixbemex.MIColumnInfo**)egr(_Count, 4u, true);
    }

    internal static unsafe void DeallocateColumns(std.pu* self, Ixbemex.MIColumnInfo** _Ptr, uint _Count)
    {
        egs((void*)_Ptr, _Count, 4u);
    }

    internal static unsafe void InitStringAllocatorProxy(std.ei* self, std.fb* _Al)
    {
    }

    /// <summary>
    /// Forwards the character to fng and returns self for chaining.
    /// </summary>
    internal static unsafe std.dl* AppendChar(std.dl* self, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        fng(self, _Ch);
        return self;
    }

    internal static unsafe std.ln* ColumnPairAsStorage(std.lr* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.pu* ColumnPairAllocator(std.lr* self)
    {
        return (std.pu*)self;
    }

    internal static unsafe void CheckColumnIteratorCompat(std.pg* self, std.pg* other)
    {
    }

    internal static unsafe std.pg* AdvanceConstColumnIterator(std.pg* self, int _Off)
    {
        *(int*)self = *(int*)self + (_Off << 2);
        return self;
    }

    /// <summary>
    /// Returns the same limit as ColumnVectorMaxSize.
    /// </summary>
    internal static unsafe uint ColumnAllocatorMaxSize(std.pu* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe Ixbemex.MIColumnInfo*** ColumnDataEnd(std.lb* self)
    {
        return (Ixbemex.MIColumnInfo***)((nint)self + 8);
    }

    internal static unsafe Ixbemex.MIColumnInfo*** ConstColumnDataEnd(std.lb* self)
    {
        return (Ixbemex.MIColumnInfo***)((nint)self + 8);
    }

    internal static unsafe std.pu* ConstColumnDataAllocator(std.lb* self)
    {
        return (std.pu*)self;
    }

    internal static unsafe void OrphanColumnData(std.lb* self)
    {
    }

    internal static unsafe void OrphanColumnRange(std.kp* self, Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last)
    {
    }

    internal static unsafe void MoveColumnRangeTrivially(std.kp* self, Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest, std.bi tag)
    {
        memmove((void*)_Dest, (void*)_First, (uint)(int)((nint)_Last - (nint)_First));
    }

    /// <summary>
    /// Capacity is the byte distance from the first word to the third, divided by 4.
    /// </summary>
    internal static unsafe uint ColumnVectorCapacity(std.kp* self)
    {
        return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
    }

    internal static unsafe std.pu* ConstColumnPairAllocator(std.lr* self)
    {
        return (std.pu*)self;
    }

    /// <summary>
    /// Supplies a default-valued Ixbemex.kd as the extra argument to fhy and returns whatever fhy
    /// returns.
    /// </summary>
    internal static unsafe char* GetMetadataValue(Ixbemex.MITableMetadata* self, std.dl* strKey, char** Value)
    {
        Ixbemex.kd tag = default(Ixbemex.kd);
        return fhy(self, strKey, Value, tag);
    }

    internal static unsafe std.ln* ForwardStorage(std.ln* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ln* MoveStorage(std.ln* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns _Dest plus the byte count, one past the last slot written. For example, copying 3
    /// pointers to D returns D + 12, ready for the next placement.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** CopyColumns(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    internal static unsafe Ixbemex.MIColumnInfo** UnfancyColumn(Ixbemex.MIColumnInfo** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyColumnSlot(std.pu* allocator, Ixbemex.MIColumnInfo** _Ptr)
    {
    }

    internal static unsafe Ixbemex.MIColumnInfo** ForwardColumn(Ixbemex.MIColumnInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies a single 32-bit pointer value into the slot.
    /// </summary>
    internal static unsafe void ConstructColumnSlot(std.pu* allocator, Ixbemex.MIColumnInfo** _Ptr, Ixbemex.MIColumnInfo** source)
    {
        *(int*)_Ptr = *(int*)source;
    }

    internal static unsafe std.dl* MoveString(std.dl* _Val)
    {
        return _Val;
    }

    internal static unsafe std.lr* InitColumnPair(std.lr* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void CheckStringAllocators(std.fb* _Left, std.fb* _Right)
    {
    }

    internal static unsafe void DestroyColumnRange(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, std.pu* _Al)
    {
    }

    /// <summary>
    /// Behaves the same as CopyColumns. The returned end address is where the next element would
    /// go.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** UninitializedMoveColumns(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest, std.pu* _Al)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    internal static unsafe std.ln* InitStorage(std.ln* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyColumnElements(std.kp* self, Ixbemex.MIColumnInfo** first, Ixbemex.MIColumnInfo** last)
    {
    }

    /// <summary>
    /// Same memmove copy. The returned end address marks where the moved block stops at the
    /// destination.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** MoveColumnsInto(std.kp* self, Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    internal static unsafe std.pu* SelectColumnAllocator(std.pu* self)
    {
        return self;
    }

    /// <summary>
    /// Reads the element address held in the iterator.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** ColumnIteratorPointer(std.ph* _Iter)
    {
        return (Ixbemex.MIColumnInfo**)*(int*)_Iter;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* GetColumnIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, Ixbemex.MIColumnInfo*** first, Ixbemex.MIColumnInfo*** last)
    {
        return self;
    }

    /// <summary>
    /// Same copy-and-return-end behaviour as CopyColumns.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** CopyColumnsTrivially(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    internal static unsafe Ixbemex.MIColumnInfo** MoveColumnValue(Ixbemex.MIColumnInfo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructMovedColumnSlot(std.pu* allocator, Ixbemex.MIColumnInfo** _Ptr, Ixbemex.MIColumnInfo** source)
    {
        *(int*)_Ptr = *(int*)source;
    }

    /// <summary>
    /// Places the range so that it ends at _Dest, starting at _Dest minus the byte count, and
    /// returns that start. For example, 3 pointers with _Dest at D occupy D - 12 up to D, and the
    /// result is D - 12. memmove handles any overlap with the source.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** CopyColumnsBackward(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        return (Ixbemex.MIColumnInfo**)memmove((void*)((nint)_Dest - (int)size), (void*)_First, size);
    }

    internal static unsafe void CheckStringAllocators(std.fb* left, std.fb* right, std.kg tag)
    {
    }

    internal static unsafe void DestroyColumnRangeTrivially(Ixbemex.MIColumnInfo** first, Ixbemex.MIColumnInfo** last, std.pu* allocator, std.bi tag)
    {
    }

    internal static unsafe Ixbemex.MIColumnInfo** MoveColumnSource(Ixbemex.MIColumnInfo** _Src)
    {
        return _Src;
    }

    internal static unsafe Ixbemex.MIColumnInfo** UninitializedMoveColumnsTrivially(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest, std.pu* allocator, std._Really_trivial_ptr_iterator_tag category, std.bi tag)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    /// <summary>
    /// Stores the 32-bit address _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo*** AssignColumnPointer(Ixbemex.MIColumnInfo*** _Dest, Ixbemex.MIColumnInfo** _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    /// <summary>
    /// Forward copy through memmove, returning the destination end address like CopyColumns.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** MoveColumns(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, size);
        return (Ixbemex.MIColumnInfo**)((int)size + (nint)_Dest);
    }

    internal static unsafe Ixbemex.MIColumnInfo** ForwardColumnArgument(Ixbemex.MIColumnInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same backward placement as CopyColumnsBackward: the block ends at _Dest and the start is
    /// returned.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** MoveColumnsBackwardTrivially(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        return (Ixbemex.MIColumnInfo**)memmove((void*)((nint)_Dest - (int)size), (void*)_First, size);
    }

    internal static unsafe Ixbemex.MIColumnInfo** MoveColumnsBackward(Ixbemex.MIColumnInfo** _First, Ixbemex.MIColumnInfo** _Last, Ixbemex.MIColumnInfo** _Dest)
    {
        uint size = (uint)(int)((nint)_Last - (nint)_First);
        return (Ixbemex.MIColumnInfo**)memmove((void*)((nint)_Dest - (int)size), (void*)_First, size);
    }

    /// <summary>
    /// Orders first by the string at offset 24 of each specification. A negative fsp result means
    /// left sorts first. When the offset-24 string is not smaller, fhi is asked about the two keys,
    /// and only when it returns true does the string at offset 0 decide. The comparer methods
    /// CompareSpecifications and CompareSpecificationKeys both delegate here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SpecificationLess(Ixbemex.MISpecification* left, Ixbemex.MISpecification* right)
    {
        Ixbemex.MISpecification* rightKey = (Ixbemex.MISpecification*)((nint)right + 24);
        Ixbemex.MISpecification* leftKey = (Ixbemex.MISpecification*)((nint)left + 24);
        if (fsp((std.dl*)leftKey, (std.dl*)rightKey) < 0)
        {
            return true;
        }

        return fhi((std.dl*)leftKey, (std.dl*)rightKey) && fsp((std.dl*)left, (std.dl*)right) < 0;
    }

    /// <summary>
    /// Forwards to fqd, viewing the set as its tree part.
    /// </summary>
    internal static unsafe void DestroySpecificationSet(std.rn* self)
    {
        fqd((std.rp*)self);
    }

    /// <summary>
    /// Passes the value to fhr.
    /// </summary>
    internal static unsafe void DestroySpecificationValue(std.ro* self)
    {
        fhr((Ixbemex.MISpecification*)self);
    }

    /// <summary>
    /// Compares the node addresses held by the two iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SpecificationIteratorsDiffer(std.rm* self, std.rm* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SpecificationIteratorsEqual(std.rm* self, std.rm* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// The step itself is done by frb on the single-pointer iterator. self is returned so
    /// increments can be chained.
    /// </summary>
    internal static unsafe std.rl* IncrementSpecificationIterator(std.rl* self)
    {
        frb((std.rq*)self);
        return self;
    }

    /// <summary>
    /// The iterator holds a node address, and the value starts 16 bytes into the node.
    /// </summary>
    internal static unsafe std.ro* SpecificationIteratorValue(std.rl* self)
    {
        return (std.ro*)(*(int*)self + 16);
    }

    /// <summary>
    /// Empty is decided by the count at offset 4 alone. The head node is not examined.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SpecificationTreeEmpty(std.rp* self)
    {
        int result;
        if (*(int*)((nint)self + 4) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// The first element is the node stored in the head node's first word, read through
    /// SpecificationLeftmostRef.
    /// </summary>
    internal static unsafe std.rl* SpecificationTreeBegin(std.rp* self, std.rl* result)
    {
        *(int*)result = (int)*SpecificationLeftmostRef(self);
        return result;
    }

    /// <summary>
    /// The head word and count are zeroed, then the head word is replaced by frw's return value for
    /// this object. The count stays zero.
    /// </summary>
    internal static unsafe std.rn* InitSpecificationSet(std.rn* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)frw((std.rt*)self);
        return self;
    }

    /// <summary>
    /// Returns the node address held in the iterator.
    /// </summary>
    internal static unsafe std.rr* SpecificationIteratorNode(std.rq* self)
    {
        return (std.rr*)*(int*)self;
    }

    internal static unsafe std.rm* IncrementConstSpecificationIterator(std.rm* self)
    {
        frb((std.rq*)self);
        return self;
    }

    internal static unsafe std.ro* ConstSpecificationIteratorValue(std.rm* self)
    {
        return (std.ro*)(*(int*)self + 16);
    }

    internal static unsafe std.ro* SpecificationIteratorArrow(std.rl* self)
    {
        return (std.ro*)(*(int*)self + 16);
    }

    internal static unsafe std.rl* InitSpecificationIterator(std.rl* self, std.rr* _Pnode, std.rs* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// The head pointer is the first word of the tree object, so the object's own address is
    /// returned as its location.
    /// </summary>
    internal static unsafe std.rr** SpecificationHeadNodeRef(std.rt* self)
    {
        return (std.rr**)self;
    }

    internal static unsafe std.rs* SpecificationTreeData(std.rt* self)
    {
        return (std.rs*)self;
    }

    internal static unsafe std.ru* SpecificationComparer(std.rt* self)
    {
        return (std.ru*)self;
    }

    /// <summary>
    /// Passes the head node with count 1 and size 92 to egs, matching the size used for every node.
    /// </summary>
    internal static unsafe void FreeSpecificationHeadNode(std.rt* self)
    {
        egs((void*)*(int*)self, 1u, 92u);
    }

    /// <summary>
    /// A node's value, and so its key, starts at offset 16.
    /// </summary>
    internal static unsafe Ixbemex.MISpecification* SpecificationNodeKey(std.rp* self, std.rr* _Pnode)
    {
        return (Ixbemex.MISpecification*)((nint)_Pnode + 16);
    }

    /// <summary>
    /// Reads the head pointer and treats it as the address of the head's first word. Dereferencing
    /// the result gives the leftmost node.
    /// </summary>
    internal static unsafe std.rr** SpecificationLeftmostRef(std.rp* self)
    {
        return (std.rr**)*(int*)self;
    }

    /// <summary>
    /// fse writes the bounds into result, which is returned for chaining.
    /// </summary>
    internal static unsafe std.rv* FindSpecificationBounds(std.rp* self, std.rv* result, Ixbemex.MISpecification* _Keyval)
    {
        fse(self, result, _Keyval);
        return result;
    }

    /// <summary>
    /// The node address returned by fsf becomes the iterator's only word.
    /// </summary>
    internal static unsafe std.rl* LowerBoundSpecification(std.rp* self, std.rl* result, Ixbemex.MISpecification* _Keyval)
    {
        *(int*)result = (int)fsf(self, _Keyval);
        return result;
    }

    /// <summary>
    /// The count is read from offset 4.
    /// </summary>
    internal static unsafe uint SpecificationTreeSize(std.rp* self)
    {
        return (uint)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// Initialises the same way as InitSpecificationSet: zero the head and count, then store frw's
    /// head node.
    /// </summary>
    internal static unsafe std.rp* InitSpecificationTree(std.rp* self, std.ru* _Parg)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)frw((std.rt*)self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareSpecifications(std.ru* self, Ixbemex.MISpecification* _Left, Ixbemex.MISpecification* _Right)
    {
        return SpecificationLess(_Left, _Right);
    }

    internal static unsafe std.ro* ForwardSpecificationValue(std.ro* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ry* SpecificationTreeValues(std.rx* self)
    {
        return (std.ry*)self;
    }

    internal static unsafe std.ru* SpecificationPairComparer(std.rx* self)
    {
        return (std.ru*)self;
    }

    internal static unsafe std.rs* SpecificationValuesData(std.ry* self)
    {
        return (std.rs*)self;
    }

    internal static unsafe std.rm* InitConstSpecificationIterator(std.rm* self, std.rr* _Pnode, std.rs* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the address of the count word, so callers can update the size in place.
    /// </summary>
    internal static unsafe uint* SpecificationSizeRef(std.rt* self)
    {
        return (uint*)((nint)self + 4);
    }

    internal static unsafe std.rr** ConstSpecificationHeadNodeRef(std.rt* self)
    {
        return (std.rr**)self;
    }

    /// <summary>
    /// Passes a single node of 92 bytes to egs.
    /// </summary>
    internal static unsafe void FreeSpecificationNode(std.rt* self, std.rr* _Pnode)
    {
        egs((void*)_Pnode, 1u, 92u);
    }

    /// <summary>
    /// Same zero-then-frw sequence as the other tree initialisers, applied to the storage object
    /// itself.
    /// </summary>
    internal static unsafe std.rt* InitSpecificationTreeStorage(std.rt* self, std.ru* _Parg)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)frw(self);
        return self;
    }

    internal static unsafe Ixbemex.MISpecification* SpecificationValueKey(std.rp* self, std.ro* _Val)
    {
        return (Ixbemex.MISpecification*)_Val;
    }

    internal static unsafe std.rq* InitSpecificationIteratorBase(std.rq* self, std.rr* _Pnode, std.rs* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Passes _Count nodes of 92 bytes each to egs.
    /// </summary>
    internal static unsafe void DeallocateSpecificationNodes(std.rz* self, std.rr* _Ptr, uint _Count)
    {
        egs((void*)_Ptr, _Count, 92u);
    }

    internal static unsafe uint* ConstSpecificationSizeRef(std.rt* self)
    {
        return (uint*)((nint)self + 4);
    }

    internal static unsafe std.rs* ConstSpecificationTreeData(std.rt* self)
    {
        return (std.rs*)self;
    }

    internal static unsafe std.rz* SpecificationNodeAllocator(std.rt* self)
    {
        return (std.rz*)self;
    }

    /// <summary>
    /// Replaces the head word with frw's result without touching the count.
    /// </summary>
    internal static unsafe void AllocateSpecificationHead(std.rt* self)
    {
        *(int*)self = (int)frw(self);
    }

    /// <summary>
    /// The root link is the head node's second word, at offset 4.
    /// </summary>
    internal static unsafe std.rr** SpecificationRootRef(std.rp* self)
    {
        return (std.rr**)(*(int*)self + 4);
    }

    /// <summary>
    /// The rightmost link is the head node's third word, at offset 8.
    /// </summary>
    internal static unsafe std.rr** SpecificationRightmostRef(std.rp* self)
    {
        return (std.rr**)(*(int*)self + 8);
    }

    /// <summary>
    /// A non-zero byte at offset 13 stops the walk, both on entry and after each step. For each
    /// node it first recurses into the link at offset 8, then follows the link at offset 0 inside
    /// the loop, so recursion depth grows only along offset-8 links.
    /// </summary>
    internal static unsafe void EraseSpecificationNodes(std.rp* self, std.rr* _Rootnode)
    {
        std.rr* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                EraseSpecificationNodes(self, (std.rr*)*(int*)((nint)node + 8));
                // The next link is read before the node's value goes to fhr and the node goes to
                // egs. The node is not read again after that.
                node = (std.rr*)*(int*)node;
                std.ro* value = (std.ro*)((nint)_Rootnode + 16);
                fhr((Ixbemex.MISpecification*)value);
                egs((void*)_Rootnode, 1u, 92u);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 13) == 0);
        }
    }

    internal static unsafe std.ry* ConstSpecificationTreeValues(std.rx* self)
    {
        return (std.ry*)self;
    }

    internal static unsafe std.rs* ConstSpecificationValuesData(std.ry* self)
    {
        return (std.rs*)self;
    }

    internal static unsafe std.rz* SpecificationValuesAllocator(std.ry* self)
    {
        return (std.rz*)self;
    }

    /// <summary>
    /// Requests _Count blocks of 92 bytes from egr, the same size that the node release methods
    /// pass to egs.
    /// </summary>
    internal static unsafe std.rr* AllocateSpecificationNodes(std.rz* self, uint _Count)
    {
        return (std.rr*)egr(_Count, 92u, true);
    }

    /// <summary>
    /// Left sorts first when fsp returns a negative value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringLess(std.dl* _Left, std.dl* _Right)
    {
        return fsp(_Left, _Right) < 0;
    }

    /// <summary>
    /// Insertion without a position hint: fst receives false and a default _Nil, and its outcome is
    /// written into result.
    /// </summary>
    internal static unsafe std.sa* InsertSpecification(std.rp* self, std.sa* result, std.ro* _Val)
    {
        std._Nil nil = default(std._Nil);
        fst(self, result, false, _Val, nil);
        return result;
    }

    internal static unsafe std.rs* ForwardSpecificationTreeData(std.rs* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// fsv writes the emplace result into result, which is returned to the caller.
    /// </summary>
    internal static unsafe std.sa* EmplaceSpecification(std.rn* self, std.sa* result, Ixbemex.MISpecification* _Keyval)
    {
        fsv(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.ro* MoveSpecificationValue(std.ro* _Val)
    {
        return _Val;
    }

    internal static unsafe std.rr** ForwardSpecificationNodeRef(std.rr** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroySpecificationNodeRef(std.rz* allocator, std.rr** _Ptr)
    {
    }

    /// <summary>
    /// Zeroes the two words of the pair. The comparer argument contributes no state.
    /// </summary>
    internal static unsafe std.rx* InitSpecificationCompressedPair(std.rx* self, std._One_then_variadic_args_t tag, std.ru* _Val1, std._Zero_then_variadic_args_t* zeroArgs)
    {
        std._Zero_then_variadic_args_t zeroTag = *zeroArgs;
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe Ixbemex.MISpecification* SpecificationValueAsKey(std.ro* _Val)
    {
        return (Ixbemex.MISpecification*)_Val;
    }

    internal static unsafe void DestroySpecificationInPlace(std.rz* allocator, std.ro* _Ptr)
    {
        fhr((Ixbemex.MISpecification*)_Ptr);
    }

    internal static unsafe void ConstructSpecificationNodeRef(std.rz* allocator, std.rr** _Ptr, std.rr** source)
    {
        *(int*)_Ptr = *(int*)source;
    }

    /// <summary>
    /// Runs fhr on the value. Only when bit 0 of flags is set is the object also passed to delete
    /// with size 76. self is returned either way: flags 0 only runs fhr, while flags 1 also calls
    /// delete.
    /// </summary>
    internal static unsafe void* DeleteSpecificationValue(std.ro* self, uint flags)
    {
        fhr((Ixbemex.MISpecification*)self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 76u);
        }

        return (void*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareSpecificationKeys(std.rp* self, Ixbemex.MISpecification* _Left, Ixbemex.MISpecification* _Right)
    {
        // Tree-side comparison; it gives the same answer as CompareSpecifications for the same
        // pair.
        return SpecificationLess(_Left, _Right);
    }

    internal static unsafe std.ru* ConstSpecificationComparer(std.rt* self)
    {
        return (std.ru*)self;
    }

    internal static unsafe std.ru* ConstSpecificationPairComparer(std.rx* self)
    {
        return (std.ru*)self;
    }

    internal static unsafe Ixbemex.MISpecification* ForwardSpecification(Ixbemex.MISpecification* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DATableMetadata** ForwardTableMetadata(DATableMetadata** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ro* ForwardSpecificationValueArg(std.ro* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ru* ForwardSpecificationComparer(std.ru* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the head and count words.
    /// </summary>
    internal static unsafe std.ry* InitSpecificationValues(std.ry* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.rr** ForwardSpecificationNodeArg(std.rr** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Delegates the backward step to ftg and returns self.
    /// </summary>
    internal static unsafe std.rl* DecrementSpecificationIterator(std.rl* self)
    {
        ftg((std.rq*)self);
        return self;
    }

    /// <summary>
    /// Zeroes the two words of the tree data.
    /// </summary>
    internal static unsafe std.rs* InitSpecificationTreeData(std.rs* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.rz* InitSpecificationNodeAllocator(std.rz* self)
    {
        return self;
    }

    internal static unsafe void CheckSpecificationGrowth(std.rp* self, std._Nil nil)
    {
    }

    /// <summary>
    /// Same backward step through ftg as DecrementSpecificationIterator.
    /// </summary>
    internal static unsafe std.rm* DecrementConstSpecificationIterator(std.rm* self)
    {
        ftg((std.rq*)self);
        return self;
    }

    internal static unsafe std.rs* MoveSpecificationTreeData(std.rs* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ro* ForwardSpecificationPayload(std.ro* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Ixbemex.MISpecification* ForwardSpecificationKey(Ixbemex.MISpecification* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The tuple is one word holding the specification address.
    /// </summary>
    internal static unsafe std.se* InitSpecificationTuple(std.se* self, Ixbemex.MISpecification* specification)
    {
        *(int*)self = (int)specification;
        return self;
    }

    /// <summary>
    /// The node returned by fty for the construct and argument packs is passed to ftz, together
    /// with the hint and the node's value address at offset 16. ftz writes the resulting iterator
    /// into result.
    /// </summary>
    internal static unsafe std.rl* EmplaceSpecificationHint(std.rp* self, std.rl* result, std.rm _Where, std.piecewise_construct_t* construct, std.se* keyArgs, std.cd* valueArgs)
    {
        std.rr* node = fty((std.rt*)self, construct, keyArgs, valueArgs);
        ftz(self, result, _Where, (std.ro*)((nint)node + 16), node);
        return result;
    }

    internal static unsafe std.rl* ForwardSpecificationIterator(std.rl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Both tree and node allocator report this same fixed limit.
    /// </summary>
    internal static unsafe uint SpecificationTreeMaxSize(std.rp* self)
    {
        return 46684427u;
    }

    internal static unsafe uint SpecificationNodeMaxSize(std.rz* allocator)
    {
        return 46684427u;
    }

    internal static unsafe std.rz* ConstSpecificationNodeAllocator(std.rt* self)
    {
        return (std.rz*)self;
    }

    internal static unsafe std.rz* ConstSpecificationValuesAllocator(std.ry* self)
    {
        return (std.rz*)self;
    }

    internal static unsafe std.rm* ForwardConstSpecificationIterator(std.rm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Asks fuc for a node made from _Val. The _Nil argument is not passed on.
    /// </summary>
    internal static unsafe std.rr* BuySpecificationNode(std.rp* self, std._Nil nil, std.ro* _Val)
    {
        return fuc((std.rt*)self, _Val);
    }

    internal static unsafe std.rl* MoveSpecificationIterator(std.rl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.se* InitSpecificationTupleFrom(std.se* self, Ixbemex.MISpecification* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.se* ForwardSpecificationTuple(std.se* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A zeroed iterator holds no node address.
    /// </summary>
    internal static unsafe std.rm* InitConstSpecificationIterator(std.rm* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void ReleaseSpecificationNode(std.rt* self, std.rr* _Pnode)
    {
        egs((void*)_Pnode, 1u, 92u);
    }

    /// <summary>
    /// The value at offset 16 goes to fhr before the 92-byte node goes to egs.
    /// </summary>
    internal static unsafe void DestroySpecificationNode(std.rp* self, std.rr* _Newnode)
    {
        std.ro* value = (std.ro*)((nint)_Newnode + 16);
        fhr((Ixbemex.MISpecification*)value);
        egs((void*)_Newnode, 1u, 92u);
    }

    /// <summary>
    /// Zeroes the single node word.
    /// </summary>
    internal static unsafe std.rq* InitSpecificationIteratorBase(std.rq* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.se* InitSpecificationTupleExact(std.se* self, std._Exact_args_t tag, Ixbemex.MISpecification* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.ro* ForwardSpecificationValueRef(std.ro* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the specification address as the reference's only word.
    /// </summary>
    internal static unsafe std.sf* InitSpecificationReference(std.sf* self, Ixbemex.MISpecification* _Arg)
    {
        *(int*)self = (int)_Arg;
        return self;
    }

    internal static unsafe std.rr* PassSpecificationNode(std.rp* self, std.rr* _Node, std.ro* value)
    {
        return _Node;
    }

    internal static unsafe std.se* MoveSpecificationTuple(std.se* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads back the address stored in the tuple's first word.
    /// </summary>
    internal static unsafe Ixbemex.MISpecification* SpecificationTupleValue(std.se* _Tuple)
    {
        return (Ixbemex.MISpecification*)*(int*)_Tuple;
    }

    /// <summary>
    /// Rejects an empty string, and a first character that is a decimal digit or '#'.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool isidentifier(char* pStr)
    {
        ushort first = *(ushort*)pStr;
        if (first == 0 || (first >= 48u && first <= 57u) || first == 35)
        {
            return false;
        }

        // Walks every character and moves forward with kwg rather than a fixed 2-byte step.
        // Characters for which kwh returns false go to fus, with isLast true only at the final
        // character of a string longer than one. For example, "ab" passes 'a' with false and 'b'
        // with true, while "a" passes false. Any false from fus rejects the whole string.
        bool isFirst = true;
        do
        {
            if (!kwh(pStr))
            {
                bool isLast;
                if (*(ushort*)((nint)pStr + 2) == 0 && !isFirst)
                {
                    isLast = true;
                }
                else
                {
                    isLast = false;
                }

                if (!fus((char)(*(ushort*)pStr), isLast))
                {
                    return false;
                }
            }

            pStr = kwg(pStr);
            isFirst = false;
        } while (*(ushort*)pStr != 0);

        return true;
    }

    /// <summary>
    /// True exactly when QueryDABaseColumnInterface returns a non-null pointer for the packet.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SimpleExpression(Ixbemex.ExprPacket* pExpr)
    {
        int result;
        if ((nint)QueryDABaseColumnInterface(pExpr) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// Passes every argument unchanged to CreateCursorCacheTable and returns its result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CreateCacheTable(Ixbemex.MIDataAccessor* pCursor, Ixbemex.MIDataAccessEngine* pDAE, Ixbemex.MITable** ppCacheTable, Ixbemex.MITableMetadata** ppCacheMetadata, char* dataSource)
    {
        return CreateCursorCacheTable(pCursor, pDAE, ppCacheTable, ppCacheMetadata, dataSource);
    }
}
