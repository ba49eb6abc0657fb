/*
 * Low-level helpers that work on vectors, string-keyed maps, a wide-character string and a few
 * datasource fields by reading and writing raw 32-bit words at fixed byte offsets. Each vector
 * object is three words at bytes 0, 4 and 8: the start of its block, one past the last element,
 * and one past the end of its storage. Sizes and capacities therefore come from dividing byte
 * distances by 4. Reallocation, growth and freeing all go through that same word triple, with
 * blocks obtained from egr and released through egs. Map objects keep in their first word the
 * pointer returned by ezz or fad, and their nodes are released as 44-byte blocks. Every address is
 * cast to int, so the layout assumes 4-byte pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Ixbemex
{
internal partial class Module1
{
	/// <summary>
	/// Extern method with no body; MethodImplOptions.Unmanaged binds it to native code, and
	/// PreserveSig keeps its signature exactly as declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void delete(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void delete(void* p0);

	/// <summary>
	/// Installs newVector as the vector's storage. If word 0 is nonzero, the old block is released
	/// first, because the three writes that follow overwrite the only record of it. Nothing is
	/// copied here, so any elements to keep must already be in newVector. Example: newVector at
	/// 4096 with newSize 3 and newCapacity 6 sets last to 4108 and end to 4120.
	/// </summary>
	internal unsafe static void ColumnVectorChangeArray(std.kj* self, Ixbemex.DAColumn** newVector, uint newSize, uint newCapacity)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0)
		{
			// The count passed to egs is the full capacity, taken from word 8, not the element
			// count taken from word 4.
			egs((void*)first, (uint)((*(int*)((IntPtr)self + 8) - (int)first) >> 2), 4u);
		}
		*(int*)self = (int)newVector;
		*(int*)((IntPtr)self + 4) = (int)(newSize * 4 + (uint)newVector);
		*(int*)((IntPtr)self + 8) = (int)(newCapacity * 4 + (uint)newVector);
	}

	/// <summary>
	/// Proposes a capacity of one and a half times the current one, but never less than newSize.
	/// Example: capacity 10 gives half 5 and grown 15, so newSize 12 returns 15 and newSize 20
	/// returns 20.
	/// </summary>
	internal unsafe static uint ColumnVectorCalculateGrowth(std.kj* self, uint newSize)
	{
		uint capacity = (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) >> 2);
		uint half = capacity >> 1;
		// Tests capacity plus half against the 1073741823 element limit without forming the sum,
		// so the addition cannot wrap. Example: capacity 800000000 has half 400000000, exceeds
		// 673741823, and returns newSize unchanged.
		if (capacity > 1073741823u - half)
		{
			return newSize;
		}
		uint grown = capacity + half;
		return grown >= newSize ? grown : newSize;
	}

	/// <summary>
	/// Copies the pointer range [_First, _Last) to _Dest with memmove, which permits overlapping
	/// ranges, as when elements shift within one block. The byte count is _Last minus _First, so an
	/// empty range copies nothing.
	/// </summary>
	internal unsafe static void ColumnVectorMoveRange(std.kj* self, Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, Ixbemex.DAColumn** _Dest)
	{
		memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
	}

	/// <summary>
	/// Returns true when word 8 (end of storage) differs from word 4 (end of elements), meaning at
	/// least one slot is free for an append without reallocating.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ColumnVectorHasUnusedCapacity(std.kj* self)
	{
		int hasRoom;
		if (*(int*)((IntPtr)self + 8) == *(int*)((IntPtr)self + 4))
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		return hasRoom != 0;
	}

	/// <summary>
	/// 1073741823 is the largest element count whose byte size, times 4, still fits in 32 bits.
	/// CalculateGrowth caps growth at the same limit.
	/// </summary>
	internal unsafe static uint ColumnVectorMaxSize(std.kj* self)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Requests _Count elements of 4 bytes each from egr and casts the result; the third argument
	/// is always true.
	/// </summary>
	internal unsafe static Ixbemex.DAColumn** ColumnAllocatorAllocate(std.kt* self, uint _Count)
	{
		return (Ixbemex.DAColumn**)egr(_Count, 4u, (byte)1 != 0);
	}

	/// <summary>
	/// Releases a block through egs, passing the element count and the 4-byte element size along
	/// with the pointer.
	/// </summary>
	internal unsafe static void ColumnAllocatorDeallocate(std.kt* self, Ixbemex.DAColumn** _Ptr, uint _Count)
	{
		egs((void*)_Ptr, _Count, 4u);
	}

	/// <summary>
	/// Frees the type vector's block and zeroes all three words, so the vector reads as empty with
	/// size and capacity 0. A vector whose word 0 is already zero is left untouched.
	/// </summary>
	internal unsafe static void TypeVectorTidy(std.kq* self)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0)
		{
			// The zeroing after this free matters: a later Tidy or ChangeArray tests word 0 and
			// would otherwise pass the released block to egs again.
			egs((void*)first, (uint)((*(int*)((IntPtr)self + 8) - (int)first) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((IntPtr)self + 4) = 0;
			*(int*)((IntPtr)self + 8) = 0;
		}
	}

	/// <summary>
	/// Same replacement as ColumnVectorChangeArray, for the AllType pointer vector: release the old
	/// block by capacity, then point start, last and end at newVector plus 0, newSize*4 and
	/// newCapacity*4 bytes.
	/// </summary>
	internal unsafe static void TypeVectorChangeArray(std.kq* self, Ixbemex.AllType** newVector, uint newSize, uint newCapacity)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0)
		{
			egs((void*)first, (uint)((*(int*)((IntPtr)self + 8) - (int)first) >> 2), 4u);
		}
		*(int*)self = (int)newVector;
		*(int*)((IntPtr)self + 4) = (int)(newSize * 4 + (uint)newVector);
		*(int*)((IntPtr)self + 8) = (int)(newCapacity * 4 + (uint)newVector);
	}

	/// <summary>
	/// Same 1.5x rule as ColumnVectorCalculateGrowth. Example: capacity 4 becomes 6, and a request
	/// for 7 overrides that to 7.
	/// </summary>
	internal unsafe static uint TypeVectorCalculateGrowth(std.kq* self, uint newSize)
	{
		uint capacity = (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) >> 2);
		uint half = capacity >> 1;
		if (capacity > 1073741823u - half)
		{
			return newSize;
		}
		uint grown = capacity + half;
		return grown >= newSize ? grown : newSize;
	}

	internal unsafe static void TypeVectorMoveRange(std.kq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest)
	{
		memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TypeVectorHasUnusedCapacity(std.kq* self)
	{
		int hasRoom;
		if (*(int*)((IntPtr)self + 8) == *(int*)((IntPtr)self + 4))
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		return hasRoom != 0;
	}

	internal unsafe static uint TypeVectorMaxSize(std.kq* self)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Element count is the byte distance from start to last divided by 4; an empty vector, with
	/// both words 0, yields 0.
	/// </summary>
	internal unsafe static uint TypeVectorSize(std.kq* self)
	{
		return (uint)((*(int*)((IntPtr)self + 4) - *(int*)self) >> 2);
	}

	internal unsafe static Ixbemex.AllType** TypeAllocatorAllocate(std.kv* self, uint _Count)
	{
		return (Ixbemex.AllType**)egr(_Count, 4u, (byte)1 != 0);
	}

	internal unsafe static void TypeAllocatorDeallocate(std.kv* self, Ixbemex.AllType** _Ptr, uint _Count)
	{
		egs((void*)_Ptr, _Count, 4u);
	}

	/// <summary>
	/// Stores the new length at offset 16, then writes a zero character right after the last
	/// character. Example: newSize 3 puts the terminator at byte 6 of whichever buffer is active.
	/// </summary>
	internal unsafe static void WideStringSetSize(std.dl* self, uint newSize)
	{
		*(int*)((IntPtr)self + 16) = (int)newSize;
		void* chars = self;
		uint capacity = (uint)(*(int*)((IntPtr)self + 20));
		int onHeap;
		// A capacity (offset 20) below 8 means the characters sit inline in the first 16 bytes of
		// the object. Once it is 8 or more, word 0 holds the address of a separate buffer.
		if (8 > capacity)
		{
			onHeap = 0;
		}
		else
		{
			onHeap = 1;
		}
		if (onHeap != 0)
		{
			chars = (void*)(*(int*)self);
		}
		*(short*)((newSize * 2u + (uint)chars)) = 0;
	}

	/// <summary>
	/// Like the other ...Of and ...OfRef accessors in this class, this only reinterprets self as
	/// another pointer type at offset 0; no memory is read.
	/// </summary>
	internal unsafe static std.ks* ColumnVectorPairValuesOf(std.ld* self)
	{
		return (std.ks*)self;
	}

	internal unsafe static std.kt* ColumnVectorPairAllocatorOf(std.ld* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static void ColumnIteratorCompatible(std.kk* self, std.kk* other)
	{
	}

	/// <summary>
	/// Advances the stored element address by 4 bytes, one pointer-sized element, and returns self
	/// so calls can be chained.
	/// </summary>
	internal unsafe static std.kk* ColumnIteratorIncrement(std.kk* self)
	{
		*(int*)self = *(int*)self + 4;
		return self;
	}

	/// <summary>
	/// Stores only _Parg; _Pvector is not read, so the iterator holds just an address.
	/// </summary>
	internal unsafe static std.kk* ColumnIteratorConstruct(std.kk* self, Ixbemex.DAColumn** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal unsafe static uint ColumnAllocatorMaxSize(std.kt* allocator)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Both EndOfStorage accessors return the address of word 8, so writing through the result
	/// changes the vector's end-of-storage pointer directly.
	/// </summary>
	internal unsafe static Ixbemex.DAColumn*** ColumnVectorEndOfStorage(std.kr* self)
	{
		return (Ixbemex.DAColumn***)((IntPtr)self + 8);
	}

	internal unsafe static Ixbemex.DAColumn*** ColumnVectorEndOfStorageRef(std.kr* self)
	{
		return (Ixbemex.DAColumn***)((IntPtr)self + 8);
	}

	internal unsafe static std.ks* ColumnVectorValuesOf(std.kr* self)
	{
		return (std.ks*)self;
	}

	internal unsafe static std.kt* ColumnVectorAllocatorOf(std.kr* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static void ColumnVectorOrphanAll(std.kr* self)
	{
	}

	internal unsafe static std.kv* TypeVectorPairAllocatorOf(std.lf* self)
	{
		return (std.kv*)self;
	}

	internal unsafe static uint TypeAllocatorMaxSize(std.kv* allocator)
	{
		return 1073741823u;
	}

	internal unsafe static Ixbemex.AllType*** TypeVectorEndOfStorage(std.ku* self)
	{
		return (Ixbemex.AllType***)((IntPtr)self + 8);
	}

	internal unsafe static Ixbemex.AllType*** TypeVectorEndOfStorageRef(std.ku* self)
	{
		return (Ixbemex.AllType***)((IntPtr)self + 8);
	}

	/// <summary>
	/// Last is word 4 and First is word 0 of the same three-word layout.
	/// </summary>
	internal unsafe static Ixbemex.AllType*** TypeVectorLast(std.ku* self)
	{
		return (Ixbemex.AllType***)((IntPtr)self + 4);
	}

	internal unsafe static Ixbemex.AllType*** TypeVectorFirst(std.ku* self)
	{
		return (Ixbemex.AllType***)self;
	}

	internal unsafe static std.lh* TypeVectorValuesOf(std.ku* self)
	{
		return (std.lh*)self;
	}

	internal unsafe static std.kv* TypeVectorAllocatorOf(std.ku* self)
	{
		return (std.kv*)self;
	}

	internal unsafe static void TypeVectorOrphanAll(std.ku* self)
	{
	}

	internal unsafe static std.kx* ExpressionVectorPairAllocatorOf(std.li* self)
	{
		return (std.kx*)self;
	}

	internal unsafe static uint ExpressionAllocatorMaxSize(std.kx* allocator)
	{
		return 1073741823u;
	}

	internal unsafe static Ixbemex.EXPRESSION_TYPE** ExpressionVectorEndOfStorage(std.kw* self)
	{
		return (Ixbemex.EXPRESSION_TYPE**)((IntPtr)self + 8);
	}

	internal unsafe static Ixbemex.EXPRESSION_TYPE** ExpressionVectorEndOfStorageRef(std.kw* self)
	{
		return (Ixbemex.EXPRESSION_TYPE**)((IntPtr)self + 8);
	}

	internal unsafe static std.lk* ExpressionVectorValuesOf(std.kw* self)
	{
		return (std.lk*)self;
	}

	internal unsafe static std.lk* ExpressionVectorValuesOfRef(std.kw* self)
	{
		return (std.lk*)self;
	}

	internal unsafe static std.kx* ExpressionVectorAllocatorOf(std.kw* self)
	{
		return (std.kx*)self;
	}

	internal unsafe static void ExpressionVectorOrphanAll(std.kw* self)
	{
	}

	internal unsafe static void ExpressionVectorDestroyRange(std.km* self, Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last)
	{
	}

	/// <summary>
	/// The tag argument is not read; the move is a plain memmove of the 4-byte entries.
	/// </summary>
	internal unsafe static void ExpressionVectorMoveRangeTagged(std.km* self, Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last, Ixbemex.EXPRESSION_TYPE* _Dest, std.bi tag)
	{
		memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
	}

	/// <summary>
	/// Capacity counts 4-byte slots from word 0 to word 8. Example: a start of 1000 and an end of
	/// 1040 gives 10.
	/// </summary>
	internal unsafe static uint ExpressionVectorCapacity(std.km* self)
	{
		return (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) >> 2);
	}

	internal unsafe static std.ll* RecordPairValuesOf(std.ky* self)
	{
		return (std.ll*)self;
	}

	internal unsafe static std.ln* RecordTreeValuesOf(std.lb* self)
	{
		return (std.ln*)self;
	}

	internal unsafe static void ColumnVectorDestroyRange(std.kj* self, Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last)
	{
	}

	internal unsafe static void ColumnVectorMoveRangeTagged(std.kj* self, Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, Ixbemex.DAColumn** _Dest, std.bi tag)
	{
		memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
	}

	internal unsafe static uint ColumnVectorCapacity(std.kj* self)
	{
		return (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) >> 2);
	}

	internal unsafe static void TypeVectorDestroyRange(std.kq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last)
	{
	}

	internal unsafe static void TypeVectorMoveRangeTagged(std.kq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.bi tag)
	{
		memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
	}

	internal unsafe static uint TypeVectorCapacity(std.kq* self)
	{
		return (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) >> 2);
	}

	internal unsafe static std.ks* ColumnVectorPairValuesOfRef(std.ld* self)
	{
		return (std.ks*)self;
	}

	internal unsafe static std.kt* ColumnVectorPairAllocatorOfRef(std.ld* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static std.lh* TypeVectorPairValuesOf(std.lf* self)
	{
		return (std.lh*)self;
	}

	internal unsafe static std.kv* TypeVectorPairAllocatorOfRef(std.lf* self)
	{
		return (std.kv*)self;
	}

	internal unsafe static std.lh* TypeVectorValuesOfRef(std.ku* self)
	{
		return (std.lh*)self;
	}

	internal unsafe static std.lk* ExpressionVectorPairValuesOf(std.li* self)
	{
		return (std.lk*)self;
	}

	internal unsafe static std.lk* ExpressionVectorPairValuesOfRef(std.li* self)
	{
		return (std.lk*)self;
	}

	internal unsafe static std.kx* ExpressionVectorPairAllocatorOfRef(std.li* self)
	{
		return (std.kx*)self;
	}

	internal unsafe static std.ll* RecordPairValuesOfRef(std.lo* self)
	{
		return (std.ll*)self;
	}

	internal unsafe static std.ln* RecordTreeValuesOfRef(std.lr* self)
	{
		return (std.ln*)self;
	}

	internal unsafe static std.lh* TypeVectorPairValuesOfRef(std.lf* self)
	{
		return (std.lh*)self;
	}

	internal static void Nop()
	{
	}

	/// <summary>
	/// Passes the address of the string pointer, not the pointer itself, to ffree_.
	/// </summary>
	internal unsafe static void FreeString(char** ptr)
	{
		ffree_((void**)ptr);
	}

	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionAddressOf(Ixbemex.EXPRESSION_TYPE* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionUnfancy(Ixbemex.EXPRESSION_TYPE* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copies one 32-bit word from value into the slot at _Ptr; the allocator argument is not read.
	/// </summary>
	internal unsafe static void ExpressionConstruct(std.kx* allocator, Ixbemex.EXPRESSION_TYPE* _Ptr, Ixbemex.EXPRESSION_TYPE* value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static void ExpressionDestroy(std.kx* allocator, Ixbemex.EXPRESSION_TYPE* _Ptr)
	{
	}

	internal unsafe static std.ks* ColumnVectorValuesForward(std.ks* _Val)
	{
		return _Val;
	}

	internal unsafe static Ixbemex.DAColumn** ColumnAddressOf(Ixbemex.DAColumn** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Ixbemex.DAColumn** ColumnUnfancy(Ixbemex.DAColumn** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void ColumnConstruct(std.kt* allocator, Ixbemex.DAColumn** _Ptr, Ixbemex.DAColumn** value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static void ColumnDestroy(std.kt* allocator, Ixbemex.DAColumn** _Ptr)
	{
	}

	internal unsafe static Ixbemex.AllType** TypeAddressOf(Ixbemex.AllType** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Ixbemex.AllType** TypeUnfancy(Ixbemex.AllType** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void TypeConstruct(std.kv* allocator, Ixbemex.AllType** _Ptr, Ixbemex.AllType** value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static void TypeDestroy(std.kv* allocator, Ixbemex.AllType** _Ptr)
	{
	}

	/// <summary>
	/// Zeroing all three words gives an empty vector with no block. Size and capacity are both 0,
	/// and the nonzero-start checks in ChangeArray and Tidy skip the free.
	/// </summary>
	internal unsafe static std.ld* ColumnVectorPairConstruct(std.ld* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static std.lf* TypeVectorPairConstruct(std.lf* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static std.li* ExpressionVectorPairConstruct(std.li* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static void ExpressionDestroyRange(Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last, std.kx* _Al)
	{
	}

	/// <summary>
	/// Copies the range with memmove and returns _Dest advanced by the same byte count: the
	/// position just past the last copied element. Example: 3 elements from 200 to 212 moved to 500
	/// return 512.
	/// </summary>
	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionUninitializedMove(Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last, Ixbemex.EXPRESSION_TYPE* _Dest, std.kx* _Al)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.EXPRESSION_TYPE*)((int)byteCount + (int)_Dest);
	}

	internal unsafe static void ColumnDestroyRange(Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, std.kt* _Al)
	{
	}

	/// <summary>
	/// Same memmove-and-advance as ExpressionUninitializedMove, applied to DAColumn pointers.
	/// </summary>
	internal unsafe static Ixbemex.DAColumn** ColumnUninitializedMove(Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, Ixbemex.DAColumn** _Dest, std.kt* _Al)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.DAColumn**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static void TypeDestroyRange(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, std.kv* _Al)
	{
	}

	internal unsafe static Ixbemex.AllType** TypeUninitializedMove(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.kv* _Al)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static std.ks* ColumnVectorValuesConstruct(std.ks* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static std.lh* TypeVectorValuesConstruct(std.lh* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static std.lk* ExpressionVectorValuesConstruct(std.lk* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static void ExpressionVectorOrphanRange(std.km* self, Ixbemex.EXPRESSION_TYPE* first, Ixbemex.EXPRESSION_TYPE* last)
	{
	}

	/// <summary>
	/// Returns the same allocator pointer unchanged.
	/// </summary>
	internal unsafe static std.kx* ExpressionAllocatorSelectOnCopy(std.kx* allocator)
	{
		return allocator;
	}

	internal unsafe static void ColumnVectorOrphanRange(std.kj* self, Ixbemex.DAColumn** first, Ixbemex.DAColumn** last)
	{
	}

	internal unsafe static std.kt* ColumnAllocatorSelectOnCopy(std.kt* allocator)
	{
		return allocator;
	}

	internal unsafe static void TypeVectorOrphanRange(std.kq* self, Ixbemex.AllType** first, Ixbemex.AllType** last)
	{
	}

	internal unsafe static std.kv* TypeAllocatorSelectOnCopy(std.kv* allocator)
	{
		return allocator;
	}

	internal unsafe static void ExpressionDestroyRangeTagged(Ixbemex.EXPRESSION_TYPE* first, Ixbemex.EXPRESSION_TYPE* last, std.kx* allocator, std.bi tag)
	{
	}

	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionGetUnwrapped(Ixbemex.EXPRESSION_TYPE* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Returns the caller's result pointer without writing to it; first and dest are not read.
	/// </summary>
	internal unsafe static std._Really_trivial_ptr_iterator_tag* ExpressionPtrCategory(std._Really_trivial_ptr_iterator_tag* result, Ixbemex.EXPRESSION_TYPE** first, Ixbemex.EXPRESSION_TYPE** dest)
	{
		return result;
	}

	/// <summary>
	/// The category and tag arguments are not read; the copy is the same memmove-and-advance as
	/// ExpressionUninitializedMove.
	/// </summary>
	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionUninitializedCopyTagged(Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last, Ixbemex.EXPRESSION_TYPE* _Dest, std.kx* allocator, std._Really_trivial_ptr_iterator_tag category, std.bi tag)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.EXPRESSION_TYPE*)((int)byteCount + (int)_Dest);
	}

	/// <summary>
	/// Writes _Src into the slot at _Dest and returns _Dest.
	/// </summary>
	internal unsafe static Ixbemex.EXPRESSION_TYPE** ExpressionSeekWrapped(Ixbemex.EXPRESSION_TYPE** _Dest, Ixbemex.EXPRESSION_TYPE* _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void ColumnDestroyRangeTagged(Ixbemex.DAColumn** first, Ixbemex.DAColumn** last, std.kt* allocator, std.bi tag)
	{
	}

	internal unsafe static Ixbemex.DAColumn** ColumnGetUnwrapped(Ixbemex.DAColumn** _Src)
	{
		return _Src;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* ColumnPtrCategory(std._Really_trivial_ptr_iterator_tag* result, Ixbemex.DAColumn*** first, Ixbemex.DAColumn*** dest)
	{
		return result;
	}

	internal unsafe static Ixbemex.DAColumn** ColumnUninitializedCopyTagged(Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, Ixbemex.DAColumn** _Dest, std.kt* allocator, std._Really_trivial_ptr_iterator_tag category, std.bi tag)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.DAColumn**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static Ixbemex.DAColumn*** ColumnSeekWrapped(Ixbemex.DAColumn*** _Dest, Ixbemex.DAColumn** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static void TypeDestroyRangeTagged(Ixbemex.AllType** first, Ixbemex.AllType** last, std.kv* allocator, std.bi tag)
	{
	}

	internal unsafe static Ixbemex.AllType** TypeGetUnwrapped(Ixbemex.AllType** _Src)
	{
		return _Src;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* TypePtrCategory(std._Really_trivial_ptr_iterator_tag* result, Ixbemex.AllType*** first, Ixbemex.AllType*** dest)
	{
		return result;
	}

	internal unsafe static Ixbemex.AllType** TypeUninitializedCopyTagged(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.kv* allocator, std._Really_trivial_ptr_iterator_tag category, std.bi tag)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static Ixbemex.AllType*** TypeSeekWrapped(Ixbemex.AllType*** _Dest, Ixbemex.AllType** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	/// <summary>
	/// Copies [_First, _Last) to _Dest and returns the address just past the copied bytes, so equal
	/// pointers copy nothing and return _Dest.
	/// </summary>
	internal unsafe static Ixbemex.EXPRESSION_TYPE* ExpressionCopyMemmove(Ixbemex.EXPRESSION_TYPE* _First, Ixbemex.EXPRESSION_TYPE* _Last, Ixbemex.EXPRESSION_TYPE* _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.EXPRESSION_TYPE*)((int)byteCount + (int)_Dest);
	}

	internal unsafe static Ixbemex.DAColumn** ColumnCopyMemmove(Ixbemex.DAColumn** _First, Ixbemex.DAColumn** _Last, Ixbemex.DAColumn** _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.DAColumn**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static Ixbemex.AllType** TypeCopyMemmove(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((int)byteCount + (int)_Dest);
	}

	/// <summary>
	/// Both overloads set *ppcdf to null and return false for every input, so callers always get no
	/// column definition.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DatasourceGetColumnDefinition(Ixbemex.DADatasource* self, char* pch, Ixbemex.ExprPacket* pxpp, Ixbemex.MIColumnDefinition** ppcdf)
	{
		*(int*)ppcdf = 0;
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DatasourceGetColumnDefinition(Ixbemex.DADatasource* self, char* pch, Ixbemex.MIDataDefinition* ddf, Ixbemex.MIColumnDefinition** ppcdf)
	{
		*(int*)ppcdf = 0;
		return false;
	}

	/// <summary>
	/// Reads the 32-bit word at byte 4 of the datasource as the factory pointer.
	/// </summary>
	internal unsafe static Ixbemex.MIDatasetFactory* DatasourceGetFactory(Ixbemex.DADatasource* self)
	{
		return (Ixbemex.MIDatasetFactory*)(*(int*)((IntPtr)self + 4));
	}

	/// <summary>
	/// Returns the character buffer of the wide string embedded at byte 32 of the datasource, using
	/// the same rule as WideStringSetSize. The buffer is inline when the string's capacity at
	/// offset 20 is below 8, and otherwise is the address in its first word. In the inline case,
	/// the result points into the datasource object itself.
	/// </summary>
	internal unsafe static char* DatasourceGetName(Ixbemex.DADatasource* self)
	{
		std.dl* name = (std.dl*)((IntPtr)self + 32);
		char* chars = (char*)name;
		uint capacity = (uint)(*(int*)((IntPtr)name + 20));
		int onHeap;
		if (8 > capacity)
		{
			onHeap = 0;
		}
		else
		{
			onHeap = 1;
		}
		if (onHeap != 0)
		{
			chars = (char*)(*(int*)name);
		}
		return chars;
	}

	internal unsafe static void delete(void* memory, void* place)
	{
	}

	/// <summary>
	/// Always returns null; self is not read.
	/// </summary>
	internal unsafe static std._Container_base0* IteratorGetContainer(std._Iterator_base0* self)
	{
		return null;
	}

	internal unsafe static std.cd* PassThrough(std.cd* value)
	{
		return value;
	}

	/// <summary>
	/// Delegates entirely to ewr, with self reinterpreted as the tree type.
	/// </summary>
	internal unsafe static void ColumnMapDestroy(std.nd* self)
	{
		ewr((std.ng*)self);
	}

	internal unsafe static void ExpressionMapDestroy(std.ne* self)
	{
		exa((std.nj*)self);
	}

	/// <summary>
	/// The four factory getters read consecutive 32-bit words at bytes 20, 24, 28 and 32 of the
	/// manager.
	/// </summary>
	internal unsafe static Ixbemex.MIDatasetFactory* ManagerGetFirstFactory(Ixbemex.DADatasourceManager* self)
	{
		return (Ixbemex.MIDatasetFactory*)(*(int*)((IntPtr)self + 20));
	}

	internal unsafe static Ixbemex.MIDatasetFactory* ManagerGetSecondFactory(Ixbemex.DADatasourceManager* self)
	{
		return (Ixbemex.MIDatasetFactory*)(*(int*)((IntPtr)self + 24));
	}

	internal unsafe static Ixbemex.MIDatasetFactory* ManagerGetThirdFactory(Ixbemex.DADatasourceManager* self)
	{
		return (Ixbemex.MIDatasetFactory*)(*(int*)((IntPtr)self + 28));
	}

	internal unsafe static Ixbemex.MIDatasetFactory* ManagerGetFourthFactory(Ixbemex.DADatasourceManager* self)
	{
		return (Ixbemex.MIDatasetFactory*)(*(int*)((IntPtr)self + 32));
	}

	/// <summary>
	/// Iterators compare by the single node address they hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ColumnMapIteratorNotEqual(std.my* self, std.my* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// A node's stored value begins 16 bytes into the node, so the value address is the node
	/// address plus 16.
	/// </summary>
	internal unsafe static std.nf* ColumnMapIteratorValue(std.my* self)
	{
		return (std.nf*)(*(int*)self + 16);
	}

	/// <summary>
	/// Resets the held node address to 0 and returns self.
	/// </summary>
	internal unsafe static std.my* ColumnMapIteratorClear(std.my* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static std.nf* ColumnMapConstIteratorValue(std.mx* self)
	{
		return (std.nf*)(*(int*)self + 16);
	}

	/// <summary>
	/// Copies the map's first word into x. That word is the pointer stored at construction, the
	/// same address ColumnMapHeadNode returns.
	/// </summary>
	internal unsafe static std.mx* ColumnMapEnd(std.ng* self, std.mx* x)
	{
		*(int*)x = *(int*)self;
		return x;
	}

	/// <summary>
	/// Both words are zeroed before ezz runs; word 0 is then overwritten with ezz's result, while
	/// word 4 stays 0.
	/// </summary>
	internal unsafe static std.nd* ColumnMapConstruct(std.nd* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)ezz((std.np*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExpressionMapIteratorNotEqual(std.mz* self, std.mz* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// The work is done by eyr on the same object; self is returned so calls can be chained.
	/// </summary>
	internal unsafe static std.nh* ExpressionMapConstIteratorIncrement(std.nh* self)
	{
		eyr((std.ob*)self);
		return self;
	}

	internal unsafe static std.ni* ExpressionMapConstIteratorValue(std.nh* self)
	{
		return (std.ni*)(*(int*)self + 16);
	}

	internal unsafe static std.nh* ExpressionMapEnd(std.nj* self, std.nh* x)
	{
		*(int*)x = *(int*)self;
		return x;
	}

	internal unsafe static std.ne* ExpressionMapConstruct(std.ne* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)fad((std.nv*)self);
		return self;
	}

	internal unsafe static std.ni* ExpressionMapValueForward(std.ni* _Val)
	{
		return _Val;
	}

	internal unsafe static std.nf* ColumnMapValueForward(std.nf* _Val)
	{
		return _Val;
	}

	internal unsafe static std.nn* ColumnMapNodePointer(std.nm* self)
	{
		return (std.nn*)(*(int*)self);
	}

	internal unsafe static std.nm* ColumnMapNodeClear(std.nm* self)
	{
		*(int*)self = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ColumnMapIteratorEqual(std.my* self, std.my* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	internal unsafe static std.my* ColumnMapIteratorIncrement(std.my* self)
	{
		eyk((std.nm*)self);
		return self;
	}

	internal unsafe static std.nf* ColumnMapConstIteratorValueRef(std.mx* self)
	{
		return (std.nf*)(*(int*)self + 16);
	}

	internal unsafe static std.mx* ColumnMapConstIteratorConstruct(std.mx* self, std.nn* _Pnode, std.no* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.nn** ColumnMapHead(std.np* self)
	{
		return (std.nn**)self;
	}

	internal unsafe static std.no* ColumnMapScaryValue(std.np* self)
	{
		return (std.no*)self;
	}

	internal unsafe static Ixbemex.nq* ColumnMapNodeAllocator(std.np* self)
	{
		return (Ixbemex.nq*)self;
	}

	/// <summary>
	/// Frees the node held in word 0 as one 44-byte block, the same size ColumnMapFreeNode uses for
	/// ordinary nodes.
	/// </summary>
	internal unsafe static void ColumnMapFreeHead(std.np* self)
	{
		egs((void*)(*(int*)self), 1u, 44u);
	}

	/// <summary>
	/// The key starts at byte 16 of the node, where the stored value begins. This matches
	/// ColumnMapKeyOfValue, which treats the value's start as the key.
	/// </summary>
	internal unsafe static std.dl* ColumnMapNodeKey(std.ng* self, std.nn* _Pnode)
	{
		return (std.dl*)((IntPtr)_Pnode + 16);
	}

	internal unsafe static std.nn** ColumnMapHeadNode(std.ng* self)
	{
		return (std.nn**)(*(int*)self);
	}

	/// <summary>
	/// Both overloads let faz fill the caller's result buffer and return that buffer; only the
	/// result type differs.
	/// </summary>
	internal unsafe static std.nr* ColumnMapFindLowerBound(std.ng* self, std.nr* result, std.dl* _Keyval)
	{
		faz(self, result, _Keyval);
		return result;
	}

	internal unsafe static std.ns* ColumnMapFindLowerBound(std.ng* self, std.ns* result, std.dl* _Keyval)
	{
		faz(self, result, _Keyval);
		return result;
	}

	/// <summary>
	/// Stores the address returned by fba as the iterator's node.
	/// </summary>
	internal unsafe static std.mx* ColumnMapFind(std.ng* self, std.mx* x, std.dl* _Keyval)
	{
		*(int*)x = (int)fba(self, _Keyval);
		return x;
	}

	/// <summary>
	/// Builds the tree the same way as ColumnMapConstruct; _Parg is not read.
	/// </summary>
	internal unsafe static std.ng* ColumnMapTreeConstruct(std.ng* self, Ixbemex.nq* _Parg)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)ezz((std.np*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExpressionMapIteratorEqual(std.mz* self, std.mz* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	internal unsafe static std.mz* ExpressionMapIteratorIncrement(std.mz* self)
	{
		eyr((std.ob*)self);
		return self;
	}

	internal unsafe static std.ni* ExpressionMapConstIteratorValueRef(std.nh* self)
	{
		return (std.ni*)(*(int*)self + 16);
	}

	internal unsafe static std.nh* ExpressionMapConstIteratorConstruct(std.nh* self, std.nt* _Pnode, std.nu* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.nt** ExpressionMapHead(std.nv* self)
	{
		return (std.nt**)self;
	}

	internal unsafe static std.nu* ExpressionMapScaryValue(std.nv* self)
	{
		return (std.nu*)self;
	}

	/// <summary>
	/// Expression map nodes are likewise freed as single 44-byte blocks.
	/// </summary>
	internal unsafe static void ExpressionMapFreeHead(std.nv* self)
	{
		egs((void*)(*(int*)self), 1u, 44u);
	}

	internal unsafe static std.nt** ExpressionMapHeadNode(std.nj* self)
	{
		return (std.nt**)(*(int*)self);
	}

	internal unsafe static std.nw* ExpressionMapFindLowerBound(std.nj* self, std.nw* result, std.dl* _Keyval)
	{
		fbb(self, result, _Keyval);
		return result;
	}

	internal unsafe static std.nj* ExpressionMapTreeConstruct(std.nj* self, Ixbemex.nq* _Parg)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)fad((std.nv*)self);
		return self;
	}

	internal unsafe static Ixbemex.nq* NodeAllocatorForward(Ixbemex.nq* allocator)
	{
		return allocator;
	}

	internal unsafe static std.ny* TreeValueStorageOf(std.nx* self)
	{
		return (std.ny*)self;
	}

	internal unsafe static Ixbemex.nq* TreeNodeAllocatorOf(std.nx* self)
	{
		return (Ixbemex.nq*)self;
	}

	internal unsafe static std.no* TreeScaryValueOf(std.ny* self)
	{
		return (std.no*)self;
	}

	internal unsafe static std.my* ColumnMapIteratorConstruct(std.my* self, std.nn* _Pnode, std.no* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.nn** ColumnMapHeadRef(std.np* self)
	{
		return (std.nn**)self;
	}

	internal unsafe static void ColumnMapFreeNode(std.np* self, std.nn* _Pnode)
	{
		egs((void*)_Pnode, 1u, 44u);
	}

	/// <summary>
	/// Same zero-then-ezz sequence as ColumnMapConstruct, applied to the value object directly.
	/// </summary>
	internal unsafe static std.np* ColumnMapValueConstruct(std.np* self, Ixbemex.nq* _Parg)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)ezz(self);
		return self;
	}

	/// <summary>
	/// The key is the value's first member, so the key address equals the value address.
	/// </summary>
	internal unsafe static std.dl* ColumnMapKeyOfValue(std.ng* self, std.nf* _Val)
	{
		return (std.dl*)_Val;
	}

	internal unsafe static std.oa* ExpressionTreeValueStorageOf(std.nz* self)
	{
		return (std.oa*)self;
	}

	internal unsafe static std.nu* ExpressionTreeScaryValueOf(std.oa* self)
	{
		return (std.nu*)self;
	}

	internal unsafe static std.ni* ExpressionMapIteratorValue(std.mz* self)
	{
		return (std.ni*)(*(int*)self + 16);
	}

	internal unsafe static std.mz* ExpressionMapIteratorConstruct(std.mz* self, std.nt* _Pnode, std.nu* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.nt** ExpressionMapHeadRef(std.nv* self)
	{
		return (std.nt**)self;
	}

	internal unsafe static void ExpressionMapFreeNode(std.nv* self, std.nt* _Pnode)
	{
		egs((void*)_Pnode, 1u, 44u);
	}

	/// <summary>
	/// Same zero-then-fad sequence as ExpressionMapConstruct.
	/// </summary>
	internal unsafe static std.nv* ExpressionMapValueConstruct(std.nv* self, Ixbemex.nq* _Parg)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)fad(self);
		return self;
	}

	/// <summary>
	/// Wide string iterators compare by the character address they hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideStringIteratorNotEqual(std.lc* self, std.lc* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WideStringIteratorEqual(std.lc* self, std.lc* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Moves forward one UTF-16 character of 2 bytes. Example: address 300 becomes 302.
	/// </summary>
	internal unsafe static std.lc* WideStringIteratorIncrement(std.lc* self)
	{
		*(int*)self = *(int*)self + 2;
		return self;
	}

	/// <summary>
	/// Returns the held address as a char pointer, so reads and writes through it go straight to
	/// the string's buffer.
	/// </summary>
	internal unsafe static char* WideStringIteratorDereference(std.lc* self)
	{
		return (char*)(*(int*)self);
	}
}

}
