/*
 * Manages the raw 32-bit layout of small dynamic arrays, where each container is three 4-byte
 * pointers: first element, one past the last element, and end of storage, at byte offsets 0, 4 and
 * 8. Separate helper sets serve arrays of 12-byte AdoNetKey records, 20-byte ADONetCommandKey
 * records, 24-byte std.dl records and 4-byte pointers to MIAdoDotNetKeyColData. Size is (offset 4
 * − offset 0) divided by the element size, and capacity uses offset 8 instead. Appends construct
 * at the last pointer through iql or iqv and only then advance it, while range copies go through
 * memmove or per-element copies via iqt and irm. AdoNetKeyList and AdoNetCommandKeyList each hold
 * a pointer to their array at offset 4, which the count helpers read.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Fixed maximum element count for the 24-byte std.dl array: 178956970 × 24 = 4294967280, the
	/// largest multiple of 24 within a uint. The allocator argument is not read.
	/// </summary>
	internal unsafe static uint ite(std.afv* allocator)
	{
		return 178956970U;
	}

	/// <summary>
	/// Both itf and lgu return the address of the end-of-storage field at offset 8, not its value,
	/// so callers can read or overwrite it in place.
	/// </summary>
	internal unsafe static std.dl** itf(std.afu* self)
	{
		return (std.dl**)((byte*)self + 8);
	}

	internal unsafe static std.dl** lgu(std.afu* self)
	{
		return (std.dl**)((byte*)self + 8);
	}

	/// <summary>
	/// The three-pointer block starts at offset 0, so these views reinterpret the container pointer
	/// with no adjustment.
	/// </summary>
	internal unsafe static std.aga* itg(std.afu* self)
	{
		return (std.aga*)self;
	}

	internal unsafe static std.aga* lgv(std.afu* self)
	{
		return (std.aga*)self;
	}

	internal unsafe static std.afv* lgp(std.afu* self)
	{
		return (std.afv*)self;
	}

	internal unsafe static void ith(std.afu* self)
	{
	}

	internal unsafe static std.afx* iti(std.agb* self)
	{
		return (std.afx*)self;
	}

	/// <summary>
	/// Maximum count for the pointer array: 1073741823 × 4 = 4294967292, so the byte size of a full
	/// buffer still fits a uint.
	/// </summary>
	internal unsafe static uint itj(std.afx* allocator)
	{
		return 1073741823U;
	}

	/// <summary>
	/// Field addresses for the MIAdoDotNetKeyColData pointer array: itk and lgx give offset 8 (end
	/// of storage), lgq gives offset 4 (one past last) and lgr gives offset 0 (first).
	/// </summary>
	internal unsafe static MIAdoDotNetKeyColData*** itk(std.afw* self)
	{
		return (MIAdoDotNetKeyColData***)((byte*)self + 8);
	}

	internal unsafe static MIAdoDotNetKeyColData*** lgx(std.afw* self)
	{
		return (MIAdoDotNetKeyColData***)((byte*)self + 8);
	}

	internal unsafe static MIAdoDotNetKeyColData*** lgq(std.afw* self)
	{
		return (MIAdoDotNetKeyColData***)((byte*)self + 4);
	}

	internal unsafe static MIAdoDotNetKeyColData*** lgr(std.afw* self)
	{
		return (MIAdoDotNetKeyColData***)self;
	}

	internal unsafe static std.agd* itl(std.afw* self)
	{
		return (std.agd*)self;
	}

	internal unsafe static std.afx* lgs(std.afw* self)
	{
		return (std.afx*)self;
	}

	internal unsafe static void itm(std.afw* self)
	{
	}

	/// <summary>
	/// Forwards the copy of [_First, _Last) to _Dest to iuj, passing the container itself as the
	/// allocator view. The tag is not used.
	/// </summary>
	internal unsafe static void ito(std.aft* self, std.dl* _First, std.dl* _Last, std.dl* _Dest, std.bi tag)
	{
		Module1.iuj(_First, _Last, _Dest, (std.afv*)self);
	}

	/// <summary>
	/// Gives capacity, not size: the bytes from first to end of storage divided by 24. For example,
	/// a buffer spanning 96 bytes holds 4 slots.
	/// </summary>
	internal unsafe static uint itp(std.aft* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 24);
	}

	internal unsafe static void itq(std.afs* self, MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last)
	{
	}

	/// <summary>
	/// memmove tolerates overlapping source and destination, so this can shift pointers within one
	/// buffer. Unlike iul, it does not return the new end.
	/// </summary>
	internal unsafe static void itr(std.afs* self, MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, MIAdoDotNetKeyColData** _Dest, std.bi tag)
	{
		Module1.memmove(_Dest, _First, (uint)(int)((byte*)_Last - (byte*)_First));
	}

	/// <summary>
	/// Capacity of the pointer array: the bytes from first to end of storage shifted right by 2,
	/// which divides by the 4-byte pointer size. For example, 40 bytes gives 10.
	/// </summary>
	internal unsafe static uint its(std.afs* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) >> 2);
	}

	internal unsafe static std.aga* itt(std.afy* self)
	{
		return (std.aga*)self;
	}

	internal unsafe static std.aga* lgz(std.afy* self)
	{
		return (std.aga*)self;
	}

	internal unsafe static std.afv* lgt(std.afy* self)
	{
		return (std.afv*)self;
	}

	internal unsafe static std.agd* itu(std.agb* self)
	{
		return (std.agd*)self;
	}

	internal unsafe static std.afx* lgw(std.agb* self)
	{
		return (std.afx*)self;
	}

	internal unsafe static std.agd* lgy(std.afw* self)
	{
		return (std.agd*)self;
	}

	internal unsafe static std.agd* lha(std.agb* self)
	{
		return (std.agd*)self;
	}

	internal unsafe static std.dl* ity(std.dl* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static MIAdoDotNetKeyColData** iub(MIAdoDotNetKeyColData** _Arg)
	{
		return _Arg;
	}

	internal unsafe static MIAdoDotNetKeyColData** iud(MIAdoDotNetKeyColData** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copies the 4-byte pointer held in source into the slot _Ptr. The allocator is not used.
	/// </summary>
	internal unsafe static void iue(std.afx* allocator, MIAdoDotNetKeyColData** _Ptr, MIAdoDotNetKeyColData** source)
	{
		*(int*)_Ptr = *(int*)source;
	}

	internal unsafe static void iuf(std.afx* allocator, MIAdoDotNetKeyColData** _Ptr)
	{
	}

	/// <summary>
	/// Zeroes all three pointer fields, giving an empty array with no storage, so size and capacity
	/// both compute to 0. The constructors below do the same for their views.
	/// </summary>
	internal unsafe static std.afy* iug(std.afy* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.agb* iuh(std.agb* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void iuk(MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, std.afx* _Al)
	{
	}

	/// <summary>
	/// Copies the pointer range by memmove and returns _Dest advanced by the same byte count, which
	/// is the first unwritten slot. For example, 3 pointers span 12 bytes, so the result is _Dest +
	/// 3 slots. An empty range copies nothing and returns _Dest.
	/// </summary>
	internal unsafe static MIAdoDotNetKeyColData** iul(MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, MIAdoDotNetKeyColData** _Dest, std.afx* _Al)
	{
		uint byteCount = (uint)(int)((byte*)_Last - (byte*)_First);
		Module1.memmove(_Dest, _First, byteCount);
		return (MIAdoDotNetKeyColData**)((byte*)_Dest + byteCount);
	}

	internal unsafe static std.aga* ium(std.aga* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.agd* iun(std.agd* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void iuo(std.aft* self, std.dl* first, std.dl* last)
	{
	}

	internal unsafe static std.afv* iup(std.afv* self)
	{
		return self;
	}

	internal unsafe static void iuq(std.afs* self, MIAdoDotNetKeyColData** first, MIAdoDotNetKeyColData** last)
	{
	}

	internal unsafe static std.afx* iur(std.afx* self)
	{
		return self;
	}

	internal unsafe static std.dl* iut(std.dl* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Stores _Src into *_Dest and returns _Dest so the call can be chained.
	/// </summary>
	internal unsafe static std.dl** iuw(std.dl** _Dest, std.dl* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void iux(MIAdoDotNetKeyColData** first, MIAdoDotNetKeyColData** last, std.afx* allocator, std.bi tag)
	{
	}

	internal unsafe static MIAdoDotNetKeyColData** iuy(MIAdoDotNetKeyColData** _Src)
	{
		return _Src;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* iuz(std._Really_trivial_ptr_iterator_tag* self, MIAdoDotNetKeyColData*** first, MIAdoDotNetKeyColData*** last)
	{
		return self;
	}

	/// <summary>
	/// Same memmove copy as iul. The iterator and mover tags only select this overload.
	/// </summary>
	internal unsafe static MIAdoDotNetKeyColData** iva(MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, MIAdoDotNetKeyColData** _Dest, std.afx* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.bi moverTag)
	{
		uint byteCount = (uint)(int)((byte*)_Last - (byte*)_First);
		Module1.memmove(_Dest, _First, byteCount);
		return (MIAdoDotNetKeyColData**)((byte*)_Dest + byteCount);
	}

	internal unsafe static MIAdoDotNetKeyColData*** ivb(MIAdoDotNetKeyColData*** _Dest, MIAdoDotNetKeyColData** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// Delegates construction of one std.dl at _Ptr from source to lag. The allocator is ignored.
	/// </summary>
	internal unsafe static void ivc(std.afv* allocator, std.dl* _Ptr, std.dl* source)
	{
		Module1.lag(_Ptr, source);
	}

	/// <summary>
	/// Tagless variant of the same memmove range copy, returning the slot just past the copied
	/// pointers.
	/// </summary>
	internal unsafe static MIAdoDotNetKeyColData** ivd(MIAdoDotNetKeyColData** _First, MIAdoDotNetKeyColData** _Last, MIAdoDotNetKeyColData** _Dest)
	{
		uint byteCount = (uint)(int)((byte*)_Last - (byte*)_First);
		Module1.memmove(_Dest, _First, byteCount);
		return (MIAdoDotNetKeyColData**)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// AdoNetKeyList keeps a pointer to its AdoNetKey array at offset 4. ivw and ivx read that same
	/// pointer directly.
	/// </summary>
	internal unsafe static std.afe* ivf(AdoNetKeyList* self)
	{
		return *(std.afe**)((byte*)self + 4);
	}

	/// <summary>
	/// Tears down the array's contents through ixe, then frees the 12-byte container block itself
	/// only when bit 0 of flags is set. With flags 0, the contents are cleared but the block stays
	/// with the caller. self is returned either way.
	/// </summary>
	internal unsafe static void* ivp(std.afe* self, uint flags)
	{
		Module1.ixe(self);
		if ((flags & 1u) != 0u)
		{
			Module1.delete(self, 12u);
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ivr(AdoNetKeyList* self, Ixbemex.MIDataKey* Item1, Ixbemex.MIDataKey* Item2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ivv(AdoNetKeyList* self, Ixbemex.MIDataKey* Min, Ixbemex.MIDataKey* Max, bool* pFullRange)
	{
		return false;
	}

	/// <summary>
	/// Key count is (last − first) / 12. For example, two keys span 24 bytes, giving 2.
	/// </summary>
	internal unsafe static uint ivw(AdoNetKeyList* self)
	{
		std.afe* keys = *(std.afe**)((byte*)self + 4);
		return (uint)((*(int*)((byte*)keys + 4) - *(int*)keys) / 12);
	}

	/// <summary>
	/// Count clamped to at most 2: 0 and 1 pass through, and any larger count yields 2. For
	/// example, with 5 keys, 60 / 12 = 5 &gt; 1, so 2 is returned.
	/// </summary>
	internal unsafe static uint ivx(AdoNetKeyList* self)
	{
		std.afe* keys = *(std.afe**)((byte*)self + 4);
		int result;
		if ((uint)((*(int*)((byte*)keys + 4) - *(int*)keys) / 12) > 1u)
		{
			result = 2;
		}
		else
		{
			result = (*(int*)((byte*)keys + 4) - *(int*)keys) / 12;
		}
		return (uint)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool iwe(std.afl* self, std.afl* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool iwf(std.afl* self, std.afl* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Advances the iterator by one 12-byte AdoNetKey and returns it, like a prefix increment. No
	/// check against the end is made.
	/// </summary>
	internal unsafe static std.afl* iwg(std.afl* self)
	{
		*(int*)self = *(int*)self + 12;
		return self;
	}

	/// <summary>
	/// Dereference returns the element address held in the iterator.
	/// </summary>
	internal unsafe static AdoNetKey* iwh(std.afl* self)
	{
		return *(AdoNetKey**)self;
	}

	/// <summary>
	/// Same 12-byte step for the std.age iterator view. iwj dereferences it the same way.
	/// </summary>
	internal unsafe static std.age* iwi(std.age* self)
	{
		*(int*)self = *(int*)self + 12;
		return self;
	}

	internal unsafe static AdoNetKey* iwj(std.age* self)
	{
		return *(AdoNetKey**)self;
	}

	/// <summary>
	/// Element at _Pos is first + _Pos × 12 bytes, with no bounds check against size. For example,
	/// _Pos 2 yields first + 24.
	/// </summary>
	internal unsafe static AdoNetKey* iwk(std.afe* self, uint _Pos)
	{
		return (AdoNetKey*)((byte*)*(AdoNetKey**)self + _Pos * 12u);
	}

	/// <summary>
	/// Size uses the last pointer. ixs below uses end of storage and so yields capacity instead.
	/// </summary>
	internal unsafe static uint iwl(std.afe* self)
	{
		return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 12);
	}

	/// <summary>
	/// End iterator: copies the one-past-last pointer from offset 4. The overload below does the
	/// same for std.age, and iwn gives begin from offset 0.
	/// </summary>
	internal unsafe static std.afl* iwm(std.afe* self, std.afl* iterator)
	{
		*(int*)iterator = *(int*)((byte*)self + 4);
		return iterator;
	}

	internal unsafe static std.age* iwm(std.afe* self, std.age* iterator)
	{
		*(int*)iterator = *(int*)((byte*)self + 4);
		return iterator;
	}

	internal unsafe static std.afl* iwn(std.afe* self, std.afl* iterator)
	{
		*(int*)iterator = *(int*)self;
		return iterator;
	}

	internal unsafe static std.age* iwn(std.afe* self, std.age* iterator)
	{
		*(int*)iterator = *(int*)self;
		return iterator;
	}

	/// <summary>
	/// Appending one key is delegated entirely to iwr.
	/// </summary>
	internal unsafe static void iwq(std.afe* self, AdoNetKey* _Val)
	{
		Module1.iwr(self, _Val);
	}

	/// <summary>
	/// Clears through ixe, the same teardown ivp performs before freeing the block.
	/// </summary>
	internal unsafe static void iws(std.afe* self)
	{
		Module1.ixe(self);
	}

	internal unsafe static std.afe* iwt(std.afe* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void iwu(std.afl* self, std.afl* other)
	{
	}

	/// <summary>
	/// Builds an iterator holding _Parg. The container argument is ignored, so the iterator carries
	/// no link back to its array.
	/// </summary>
	internal unsafe static std.afl* iwv(std.afl* self, AdoNetKey* _Parg, std._Container_base0* _Pvector)
	{
		*(AdoNetKey**)self = _Parg;
		return self;
	}

	internal unsafe static std.age* iww(std.age* self, AdoNetKey* _Parg, std._Container_base0* _Pvector)
	{
		*(AdoNetKey**)self = _Parg;
		return self;
	}

	/// <summary>
	/// Field addresses in the std.afo view: iwx and lhb give offset 4 (last), iwy and lhc give
	/// offset 0 (first), and ixq and lhh further down give offset 8 (end of storage).
	/// </summary>
	internal unsafe static AdoNetKey** iwx(std.afo* self)
	{
		return (AdoNetKey**)((byte*)self + 4);
	}

	internal unsafe static AdoNetKey** lhb(std.afo* self)
	{
		return (AdoNetKey**)((byte*)self + 4);
	}

	internal unsafe static AdoNetKey** iwy(std.afo* self)
	{
		return (AdoNetKey**)self;
	}

	internal unsafe static AdoNetKey** lhc(std.afo* self)
	{
		return (AdoNetKey**)self;
	}

	internal unsafe static std.afp* iwz(std.afo* self)
	{
		return (std.afp*)self;
	}

	internal unsafe static std.afp* lhd(std.afo* self)
	{
		return (std.afp*)self;
	}

	internal unsafe static std.agf* ixa(std.afo* self)
	{
		return (std.agf*)self;
	}

	internal unsafe static void ixb(std.afo* self)
	{
	}

	internal unsafe static std.afo* ixc(std.afo* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Picks the capacity for a resize to _Newsize by growing the current capacity by half, or
	/// takes _Newsize if that is larger. For example, capacity 10 gives half 5 and grown 15, so
	/// _Newsize 12 yields 15 and _Newsize 20 yields 20.
	/// </summary>
	internal unsafe static uint ixg(std.afe* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 12);
		uint half = capacity >> 1;
		// Comparing capacity with limit − half avoids forming capacity + half when the sum would
		// pass 357913941. For example, capacity 300000000 exceeds 357913941 − 150000000, so
		// _Newsize is returned unchanged.
		if (capacity > 357913941u - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown >= _Newsize)
		{
			result = grown;
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	/// <summary>
	/// Delegates the range copy to iye, with the container viewed as its allocator.
	/// </summary>
	internal unsafe static void ixi(std.afe* self, AdoNetKey* _First, AdoNetKey* _Last, AdoNetKey* _Dest)
	{
		Module1.iye(_First, _Last, _Dest, (std.agf*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ixj(std.afe* self)
	{
		int hasRoom;
		if (*(int*)((byte*)self + 8) == *(int*)((byte*)self + 4))
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		return (byte)hasRoom != 0;
	}

	/// <summary>
	/// Maximum AdoNetKey count: 357913941 × 12 = 4294967292, the largest multiple of 12 within a
	/// uint. ixp below returns the same limit.
	/// </summary>
	internal unsafe static uint ixk(std.afe* self)
	{
		return 357913941u;
	}

	/// <summary>
	/// Allocates _Count 12-byte elements through egr. ixm hands the pointer, count and element size
	/// back to egs, so both calls must use the same _Count.
	/// </summary>
	internal unsafe static AdoNetKey* ixl(std.agf* self, uint _Count)
	{
		return (AdoNetKey*)Module1.egr(_Count, 12u, true);
	}

	internal unsafe static void ixm(std.agf* self, AdoNetKey* _Ptr, uint _Count)
	{
		Module1.egs(_Ptr, _Count, 12u);
	}

	internal unsafe static std.afp* ixn(std.afr* self)
	{
		return (std.afp*)self;
	}

	internal unsafe static std.afp* lhf(std.afr* self)
	{
		return (std.afp*)self;
	}

	internal unsafe static std.agf* ixo(std.afr* self)
	{
		return (std.agf*)self;
	}

	internal unsafe static uint ixp(std.agf* allocator)
	{
		return 357913941u;
	}

	internal unsafe static AdoNetKey** ixq(std.afo* self)
	{
		return (AdoNetKey**)((byte*)self + 8);
	}

	internal unsafe static AdoNetKey** lhh(std.afo* self)
	{
		return (AdoNetKey**)((byte*)self + 8);
	}

	internal unsafe static std.agf* lhe(std.afo* self)
	{
		return (std.agf*)self;
	}

	/// <summary>
	/// Tag-only overload of ixi, with the same iye delegation.
	/// </summary>
	internal unsafe static void ixr(std.afe* self, AdoNetKey* _First, AdoNetKey* _Last, AdoNetKey* _Dest, std.kg tag)
	{
		Module1.iye(_First, _Last, _Dest, (std.agf*)self);
	}

	/// <summary>
	/// Capacity is (end of storage − first) / 12, in contrast to iwl, which uses last.
	/// </summary>
	internal unsafe static uint ixs(std.afe* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 12);
	}

	internal unsafe static std.agf* lhg(std.afr* self)
	{
		return (std.agf*)self;
	}

	internal unsafe static std.afp* ixu(std.afp* _Val)
	{
		return _Val;
	}

	internal unsafe static std.afp* ixv(std.afp* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copy-constructs each AdoNetKey from [_First, _Last) into consecutive slots at _Dest via iqt,
	/// stepping 12 bytes on both sides. Returns one past the last written slot, and an empty range
	/// returns _Dest unchanged.
	/// </summary>
	internal unsafe static AdoNetKey* ixw(AdoNetKey* _First, AdoNetKey* _Last, AdoNetKey* _Dest)
	{
		AdoNetKey* target = _Dest;
		AdoNetKey* source = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.iqt(target, source);
				target = (AdoNetKey*)((byte*)target + 12);
				source = (AdoNetKey*)((byte*)source + 12);
			}
			while (source != _Last);
		}
		return target;
	}

	internal unsafe static AdoNetKey* ixx(AdoNetKey* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static AdoNetKey* ixz(AdoNetKey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Appends by constructing a copy of value in the slot at the last pointer, then moving last
	/// forward 12 bytes. That bump sits after the try block, so if iql throws it never runs and the
	/// size stays the same. No capacity check is made here, so a free slot (see ixj) must exist
	/// first.
	/// </summary>
	internal unsafe static void iya(std.afe* self, AdoNetKey* value)
	{
		AdoNetKey* slot = *(AdoNetKey**)((byte*)self + 4);
		AdoNetKey* start = slot;
		bool constructed = false;
		try
		{
			Module1.iql(slot, value);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, slot);
			}
		}
		*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 12;
	}

	/// <summary>
	/// Constructs one element at _Ptr from source via iql. The finally branch acts only when iql
	/// did not return normally, and the exception then continues outward.
	/// </summary>
	internal unsafe static void iyb(std.agf* allocator, AdoNetKey* _Ptr, AdoNetKey* source)
	{
		AdoNetKey* start = _Ptr;
		bool constructed = false;
		try
		{
			Module1.iql(_Ptr, source);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, _Ptr);
			}
		}
	}

	internal unsafe static std.afr* iyc(std.afr* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.afp* iyf(std.afp* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void iyg(std.afe* self, AdoNetKey* first, AdoNetKey* last)
	{
	}

	internal unsafe static std.agf* iyh(std.agf* self)
	{
		return self;
	}

	/// <summary>
	/// Same per-element copy as ixw, advancing the parameters directly. The tag only selects this
	/// overload.
	/// </summary>
	internal unsafe static AdoNetKey* iyj(AdoNetKey* _First, AdoNetKey* _Last, AdoNetKey* _Dest, std._General_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				Module1.iqt(_Dest, _First);
				_Dest = (AdoNetKey*)((byte*)_Dest + 12);
				_First = (AdoNetKey*)((byte*)_First + 12);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	internal unsafe static AdoNetKey* iyl(AdoNetKey* _Src)
	{
		return _Src;
	}

	internal unsafe static AdoNetKey** iyo(AdoNetKey** _Dest, AdoNetKey* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static AdoNetKey* iyp(AdoNetKey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same guarded single-element construction as iyb.
	/// </summary>
	internal unsafe static void iyq(std.agf* allocator, AdoNetKey* _Ptr, AdoNetKey* source)
	{
		AdoNetKey* start = _Ptr;
		bool constructed = false;
		try
		{
			Module1.iql(_Ptr, source);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, _Ptr);
			}
		}
	}

	internal unsafe static AdoNetKey* iyr(AdoNetKey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// AdoNetCommandKeyList keeps its ADONetCommandKey array pointer at offset 4. izk and izl read
	/// that same field.
	/// </summary>
	internal unsafe static std.aff* iyt(AdoNetCommandKeyList* self)
	{
		return *(std.aff**)((byte*)self + 4);
	}

	/// <summary>
	/// Same teardown-then-optional-free pattern as ivp: contents go through jas, and the 12-byte
	/// block is freed only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* izd(std.aff* self, uint flags)
	{
		Module1.jas(self);
		if ((flags & 1u) != 0u)
		{
			Module1.delete(self, 12u);
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool izf(AdoNetCommandKeyList* self, Ixbemex.MIDataKey* Item1, Ixbemex.MIDataKey* Item2)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool izj(AdoNetCommandKeyList* self, Ixbemex.MIDataKey* Min, Ixbemex.MIDataKey* Max, bool* pFullRange)
	{
		return false;
	}

	/// <summary>
	/// Count of 20-byte command keys. For example, three keys span 60 bytes, so 60 / 20 = 3.
	/// </summary>
	internal unsafe static uint izk(AdoNetCommandKeyList* self)
	{
		std.aff* keys = *(std.aff**)((byte*)self + 4);
		return (uint)((*(int*)((byte*)keys + 4) - *(int*)keys) / 20);
	}

	/// <summary>
	/// Clamped count: 0 or 1 pass through, and anything above 1 yields 2.
	/// </summary>
	internal unsafe static uint izl(AdoNetCommandKeyList* self)
	{
		std.aff* keys = *(std.aff**)((byte*)self + 4);
		int result;
		if ((uint)((*(int*)((byte*)keys + 4) - *(int*)keys) / 20) > 1u)
		{
			result = 2;
		}
		else
		{
			result = (*(int*)((byte*)keys + 4) - *(int*)keys) / 20;
		}
		return (uint)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool izs(std.afk* self, std.afk* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool izt(std.afk* self, std.afk* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Advances by one 20-byte ADONetCommandKey. izw below does the same for the std.agh view.
	/// </summary>
	internal unsafe static std.afk* izu(std.afk* self)
	{
		*(int*)self = *(int*)self + 20;
		return self;
	}

	internal unsafe static ADONetCommandKey* izv(std.afk* self)
	{
		return *(ADONetCommandKey**)self;
	}

	internal unsafe static std.agh* izw(std.agh* self)
	{
		*(int*)self = *(int*)self + 20;
		return self;
	}

	internal unsafe static ADONetCommandKey* izx(std.agh* self)
	{
		return *(ADONetCommandKey**)self;
	}

	/// <summary>
	/// Element at _Pos is first + _Pos × 20, unchecked. For example, _Pos 3 yields first + 60.
	/// </summary>
	internal unsafe static ADONetCommandKey* izy(std.aff* self, uint _Pos)
	{
		return (ADONetCommandKey*)((byte*)*(ADONetCommandKey**)self + _Pos * 20u);
	}

	internal unsafe static uint izz(std.aff* self)
	{
		return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 20);
	}

	/// <summary>
	/// End iterator from offset 4, and jab below gives begin from offset 0, in both iterator views.
	/// </summary>
	internal unsafe static std.afk* jaa(std.aff* self, std.afk* iterator)
	{
		*(int*)iterator = *(int*)((byte*)self + 4);
		return iterator;
	}

	internal unsafe static std.agh* jaa(std.aff* self, std.agh* iterator)
	{
		*(int*)iterator = *(int*)((byte*)self + 4);
		return iterator;
	}

	internal unsafe static std.afk* jab(std.aff* self, std.afk* iterator)
	{
		*(int*)iterator = *(int*)self;
		return iterator;
	}

	internal unsafe static std.agh* jab(std.aff* self, std.agh* iterator)
	{
		*(int*)iterator = *(int*)self;
		return iterator;
	}

	/// <summary>
	/// Appending one command key is delegated to jaf, and jag clears through jas.
	/// </summary>
	internal unsafe static void jae(std.aff* self, ADONetCommandKey* _Val)
	{
		Module1.jaf(self, _Val);
	}

	internal unsafe static void jag(std.aff* self)
	{
		Module1.jas(self);
	}

	internal unsafe static std.aff* jah(std.aff* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void jai(std.afk* self, std.afk* other)
	{
	}

	/// <summary>
	/// Iterator construction stores only _Parg and ignores the container argument.
	/// </summary>
	internal unsafe static std.afk* jaj(std.afk* self, ADONetCommandKey* _Parg, std._Container_base0* _Pvector)
	{
		*(ADONetCommandKey**)self = _Parg;
		return self;
	}

	internal unsafe static std.agh* jak(std.agh* self, ADONetCommandKey* _Parg, std._Container_base0* _Pvector)
	{
		*(ADONetCommandKey**)self = _Parg;
		return self;
	}

	/// <summary>
	/// std.afm field addresses: jal and lhi give offset 4 (last), jam and lhj give offset 0
	/// (first), and jbe and lho give offset 8 (end of storage).
	/// </summary>
	internal unsafe static ADONetCommandKey** jal(std.afm* self)
	{
		return (ADONetCommandKey**)((byte*)self + 4);
	}

	internal unsafe static ADONetCommandKey** lhi(std.afm* self)
	{
		return (ADONetCommandKey**)((byte*)self + 4);
	}

	internal unsafe static ADONetCommandKey** jam(std.afm* self)
	{
		return (ADONetCommandKey**)self;
	}

	internal unsafe static ADONetCommandKey** lhj(std.afm* self)
	{
		return (ADONetCommandKey**)self;
	}

	internal unsafe static std.afn* jan(std.afm* self)
	{
		return (std.afn*)self;
	}

	internal unsafe static std.afn* lhk(std.afm* self)
	{
		return (std.afn*)self;
	}

	internal unsafe static std.agi* jao(std.afm* self)
	{
		return (std.agi*)self;
	}

	internal unsafe static void jap(std.afm* self)
	{
	}

	internal unsafe static std.afm* jaq(std.afm* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same growth rule as ixg for 20-byte elements with limit 214748364. For example, capacity 8
	/// gives half 4 and grown 12, so _Newsize 9 yields 12 and _Newsize 13 yields 13. With capacity
	/// 200000000, the check fails and _Newsize is returned.
	/// </summary>
	internal unsafe static uint jau(std.aff* self, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 20);
		uint half = capacity >> 1;
		if (capacity > 214748364u - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown >= _Newsize)
		{
			result = grown;
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	internal unsafe static void jaw(std.aff* self, ADONetCommandKey* _First, ADONetCommandKey* _Last, ADONetCommandKey* _Dest)
	{
		Module1.jbs(_First, _Last, _Dest, (std.agi*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jax(std.aff* self)
	{
		int hasRoom;
		if (*(int*)((byte*)self + 8) == *(int*)((byte*)self + 4))
		{
			hasRoom = 0;
		}
		else
		{
			hasRoom = 1;
		}
		return (byte)hasRoom != 0;
	}

	/// <summary>
	/// Maximum command-key count: 214748364 × 20 = 4294967280, the largest multiple of 20 within a
	/// uint. jbd repeats it.
	/// </summary>
	internal unsafe static uint jay(std.aff* self)
	{
		return 214748364u;
	}

	/// <summary>
	/// Allocates _Count 20-byte elements via egr. jba frees with the same count and size through
	/// egs.
	/// </summary>
	internal unsafe static ADONetCommandKey* jaz(std.agi* self, uint _Count)
	{
		return (ADONetCommandKey*)Module1.egr(_Count, 20u, true);
	}

	internal unsafe static void jba(std.agi* self, ADONetCommandKey* _Ptr, uint _Count)
	{
		Module1.egs(_Ptr, _Count, 20u);
	}

	internal unsafe static std.afn* jbb(std.afq* self)
	{
		return (std.afn*)self;
	}

	internal unsafe static std.afn* lhm(std.afq* self)
	{
		return (std.afn*)self;
	}

	internal unsafe static std.agi* jbc(std.afq* self)
	{
		return (std.agi*)self;
	}

	internal unsafe static uint jbd(std.agi* allocator)
	{
		return 214748364u;
	}

	internal unsafe static ADONetCommandKey** jbe(std.afm* self)
	{
		return (ADONetCommandKey**)((byte*)self + 8);
	}

	internal unsafe static ADONetCommandKey** lho(std.afm* self)
	{
		return (ADONetCommandKey**)((byte*)self + 8);
	}

	internal unsafe static std.agi* lhl(std.afm* self)
	{
		return (std.agi*)self;
	}

	/// <summary>
	/// Tag-only overload of jaw, with the same jbs delegation.
	/// </summary>
	internal unsafe static void jbf(std.aff* self, ADONetCommandKey* _First, ADONetCommandKey* _Last, ADONetCommandKey* _Dest, std.kg tag)
	{
		Module1.jbs(_First, _Last, _Dest, (std.agi*)self);
	}

	/// <summary>
	/// Capacity is (end of storage − first) / 20.
	/// </summary>
	internal unsafe static uint jbg(std.aff* self)
	{
		return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 20);
	}

	internal unsafe static std.agi* lhn(std.afq* self)
	{
		return (std.agi*)self;
	}

	internal unsafe static std.afn* jbi(std.afn* _Val)
	{
		return _Val;
	}

	internal unsafe static std.afn* jbj(std.afn* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copy-constructs each ADONetCommandKey via irm, stepping 20 bytes. Returns one past the last
	/// written slot, or _Dest for an empty range.
	/// </summary>
	internal unsafe static ADONetCommandKey* jbk(ADONetCommandKey* _First, ADONetCommandKey* _Last, ADONetCommandKey* _Dest)
	{
		ADONetCommandKey* target = _Dest;
		ADONetCommandKey* source = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.irm(target, source);
				target = (ADONetCommandKey*)((byte*)target + 20);
				source = (ADONetCommandKey*)((byte*)source + 20);
			}
			while (source != _Last);
		}
		return target;
	}

	internal unsafe static ADONetCommandKey* jbl(ADONetCommandKey* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static ADONetCommandKey* jbn(ADONetCommandKey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Appends as iya does, but constructs through iqv and moves last by 20. The bump is skipped if
	/// iqv throws, and no capacity check is made.
	/// </summary>
	internal unsafe static void jbo(std.aff* self, ADONetCommandKey* value)
	{
		ADONetCommandKey* slot = *(ADONetCommandKey**)((byte*)self + 4);
		ADONetCommandKey* start = slot;
		bool constructed = false;
		try
		{
			Module1.iqv(slot, value);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, slot);
			}
		}
		*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 20;
	}

	/// <summary>
	/// Guarded construction of one command key through iqv. jce below is identical.
	/// </summary>
	internal unsafe static void jbp(std.agi* allocator, ADONetCommandKey* _Ptr, ADONetCommandKey* source)
	{
		ADONetCommandKey* start = _Ptr;
		bool constructed = false;
		try
		{
			Module1.iqv(_Ptr, source);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, _Ptr);
			}
		}
	}

	internal unsafe static std.afq* jbq(std.afq* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.afn* jbt(std.afn* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void jbu(std.aff* self, ADONetCommandKey* first, ADONetCommandKey* last)
	{
	}

	internal unsafe static std.agi* jbv(std.agi* self)
	{
		return self;
	}

	/// <summary>
	/// General-iterator overload of the jbk copy, advancing the parameters in place.
	/// </summary>
	internal unsafe static ADONetCommandKey* jbx(ADONetCommandKey* _First, ADONetCommandKey* _Last, ADONetCommandKey* _Dest, std._General_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				Module1.irm(_Dest, _First);
				_Dest = (ADONetCommandKey*)((byte*)_Dest + 20);
				_First = (ADONetCommandKey*)((byte*)_First + 20);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	internal unsafe static ADONetCommandKey* jbz(ADONetCommandKey* _Src)
	{
		return _Src;
	}

	internal unsafe static ADONetCommandKey** jcc(ADONetCommandKey** _Dest, ADONetCommandKey* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static ADONetCommandKey* jcd(ADONetCommandKey* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void jce(std.agi* allocator, ADONetCommandKey* _Ptr, ADONetCommandKey* source)
	{
		ADONetCommandKey* start = _Ptr;
		bool constructed = false;
		try
		{
			Module1.iqv(_Ptr, source);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(start, _Ptr);
			}
		}
	}

	internal unsafe static ADONetCommandKey* jcf(ADONetCommandKey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the 16-bit value stored at byte offset 40 of the dataset object, without any
	/// validation.
	/// </summary>
	internal unsafe static ushort jch(AdoNetDataset* self)
	{
		return *(ushort*)((byte*)self + 40);
	}
}
