/*
 * Provides low-level helpers that read and write raw 32-bit memory layouts by adding byte offsets
 * to a base address and storing pointers as ints. The layouts covered are vectors of 4-byte
 * pointer slots (begin, end and capacity fields), a container of 24-byte elements with
 * bounds-checked access, a fixed-offset layer-info record, and an int-keyed tree of 44-byte nodes.
 * Storage release goes through eyt and node allocation through eys. Instance data is kept either
 * in the current request's HttpContext.Items or in one static field on mMIApp. Native selection
 * events reach a managed mKeyListSet through a GCHandle, so InitHandle must run before GetTarget
 * or OnSelectionChanged, and FreeHandle must come last.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using TeltaTro.ApplicationWrapper;
using TeltaTro.SelectionWrapper;

internal partial class Module1
{
	/// <summary>
	/// Returns self reinterpreted with no offset, so the allocator view and the vector fields share
	/// one address.
	/// </summary>
	internal static unsafe std.ff* GetAllocator(std.fm* self)
	{
		return (std.ff*)self;
	}

	internal static unsafe std.fo* GetVectorValue(std.fe* self)
	{
		return (std.fo*)self;
	}

	internal static unsafe std.fo* GetVectorValue(std.fm* self)
	{
		return (std.fo*)self;
	}

	/// <summary>
	/// Writes zero to the single byte at offset 20 of bm, leaves every other field alone, and
	/// reports success on every call.
	/// </summary>
	internal static unsafe bool ClearFlag(bm* self)
	{
		*((sbyte*)((long)self + 20L)) = 0;
		return true;
	}

	/// <summary>
	/// bm keeps begin at offset 4 and end at offset 8. The byte distance shifted right by 2 counts
	/// 4-byte slots: begin 0x2000 and end 0x200C give 12 &gt;&gt; 2 = 3.
	/// </summary>
	internal static unsafe uint GetCount(bm* self)
	{
		return (uint)(*(int*)((long)self + 8L) - *(int*)((long)self + 4L) >> 2);
	}

	/// <summary>
	/// There is no bounds check: idx 0 yields begin itself, and idx equal to the count yields the
	/// end address.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** GetItemAddress(bm* self, int idx)
	{
		return (PacketIdentifierResolver**)(idx * 4L + *(int*)((long)self + 4L));
	}

	internal static unsafe PacketIdentifierResolver** Forward(PacketIdentifierResolver** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PacketIdentifierResolver** Unfancy(PacketIdentifierResolver** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Elements are plain pointer slots, so constructing one is a 4-byte copy. The destroy helpers
	/// below have empty bodies and never touch what the slots point to.
	/// </summary>
	internal static unsafe void ConstructElement(std.ff* allocator, PacketIdentifierResolver** _Ptr, PacketIdentifierResolver** value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal static unsafe void DestroyElement(std.ff* allocator, PacketIdentifierResolver** _Ptr)
	{
	}

	internal static unsafe void DestroyRange(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, std.ff* _Al)
	{
	}

	/// <summary>
	/// memmove copies correctly even when source and destination overlap. The return value is one
	/// past the last slot written; moving 3 entries to 0x3000 returns 0x300C.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** UninitializedMove(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.ff* _Al)
	{
		uint byteCount = (uint)((long)_Last - (long)_First);
		memmove(_Dest, _First, byteCount);
		return (PacketIdentifierResolver**)((long)byteCount + (long)_Dest);
	}

	/// <summary>
	/// Equality compares only the stored address, so two iterators are equal exactly when they hold
	/// the same slot address.
	/// </summary>
	internal static unsafe bool IteratorEquals(std.ga* self, std.ga* _Right)
	{
		return (*(int*)self == *(int*)_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// An iterator here is a single int holding the element's address, and that address is returned
	/// as is.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** GetIteratorPointer(std.gb* self)
	{
		return (PacketIdentifierResolver**)*(int*)self;
	}

	/// <summary>
	/// A zeroed iterator holds no address.
	/// </summary>
	internal static unsafe std.gb* InitIterator(std.gb* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe void OrphanRange(std.dp* self, PacketIdentifierResolver** first, PacketIdentifierResolver** last)
	{
	}

	/// <summary>
	/// dp keeps begin at offset 0, unlike bm, which keeps it at 4. There is no bounds check.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** GetItemAddress(std.dp* self, uint _Pos)
	{
		return (PacketIdentifierResolver**)(_Pos * 4L + *(int*)self);
	}

	/// <summary>
	/// Copies the end field at offset 4 into the caller's result and returns result.
	/// </summary>
	internal static unsafe std.gb* GetEnd(std.dp* self, std.gb* result)
	{
		*(int*)result = *(int*)((long)self + 4L);
		return result;
	}

	internal static unsafe std.gb* GetBegin(std.dp* self, std.gb* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// Sets end equal to begin, so the count becomes zero while the storage and the capacity field
	/// stay. Nothing is released here, so a later Tidy still sees begin and passes it to eyt.
	/// </summary>
	internal static unsafe void Clear(std.dp* self)
	{
		*(int*)((long)self + 4L) = *(int*)self;
	}

	/// <summary>
	/// All teardown is delegated to Tidy, so calling Destroy on an empty vector does nothing.
	/// </summary>
	internal static unsafe void Destroy(std.dp* self)
	{
		Tidy(self);
	}

	/// <summary>
	/// Zero in all three fields describes an empty vector that owns no storage; Tidy skips such a
	/// vector because begin is 0.
	/// </summary>
	internal static unsafe std.dp* InitVector(std.dp* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe void CheckCompatible(std.ga* self, std.ga* other)
	{
	}

	internal static unsafe PacketIdentifierResolver** GetIteratorPointer(std.ga* self)
	{
		return (PacketIdentifierResolver**)*(int*)self;
	}

	internal static unsafe std.ga* InitIterator(std.ga* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Advances by one 4-byte slot.
	/// </summary>
	internal static unsafe std.gb* Increment(std.gb* self)
	{
		*(int*)self += 4;
		return self;
	}

	/// <summary>
	/// The container argument is not read; the iterator records only the address.
	/// </summary>
	internal static unsafe std.gb* InitIterator(std.gb* self, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static unsafe std.fe* InitVector(std.fe* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe void Tidy(std.dp* self)
	{
		uint begin = (uint)(*(int*)self);
		// A zero begin marks a vector with no storage, so eyt is not called and the fields stay as
		// they are.
		if (begin != 0u)
		{
			// The count passed is capacity, not size: it runs to the capacity field at offset 8.
			// For example, begin 0x1000 and capacity end 0x1020 pass 8 elements of size 4. The
			// three fields are then zeroed so that a repeated Tidy or Destroy skips eyt.
			eyt(begin, (uint)((int)((*(int*)((long)self + 8L)) - begin) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((long)self + 4L) = 0;
			*(int*)((long)self + 8L) = 0;
		}
	}

	internal static unsafe std.ga* Increment(std.ga* self)
	{
		*(int*)self += 4;
		return self;
	}

	internal static unsafe std.ga* InitIterator(std.ga* self, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static unsafe void DestroyRange(PacketIdentifierResolver** first, PacketIdentifierResolver** last, std.ff* allocator, std.bp tag)
	{
	}

	internal static unsafe PacketIdentifierResolver** UnwrapIterator(PacketIdentifierResolver** _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Returns the tag as is, without inspecting the range; the tag only selects the
	/// UninitializedMove overload below.
	/// </summary>
	internal static unsafe std._Really_trivial_ptr_iterator_tag* GetIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, PacketIdentifierResolver*** first, PacketIdentifierResolver*** last)
	{
		return self;
	}

	/// <summary>
	/// Same memmove path as the four-argument overload; the category and tag parameters are not
	/// read.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** UninitializedMove(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.ff* allocator, std._Really_trivial_ptr_iterator_tag category, std.bp tag)
	{
		uint byteCount = (uint)((long)_Last - (long)_First);
		memmove(_Dest, _First, byteCount);
		return (PacketIdentifierResolver**)((long)byteCount + (long)_Dest);
	}

	/// <summary>
	/// Stores _Src as a 32-bit int into the slot _Dest points to and returns _Dest.
	/// </summary>
	internal static unsafe PacketIdentifierResolver*** AssignPointer(PacketIdentifierResolver*** _Dest, PacketIdentifierResolver** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal static unsafe std.fo* Forward(std.fo* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Zeroes the three vector fields; the tag argument only picks this overload.
	/// </summary>
	internal static unsafe std.fm* InitCompressedPair(std.fm* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe std.fo* InitVectorValue(std.fo* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe std.ff* Forward(std.ff* self)
	{
		return self;
	}

	/// <summary>
	/// Uses the same memmove path, so copies stay correct when the ranges overlap. Returns _Dest
	/// plus the bytes moved.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** MoveRange(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
	{
		uint byteCount = (uint)((long)_Last - (long)_First);
		memmove(_Dest, _First, byteCount);
		return (PacketIdentifierResolver**)((long)byteCount + (long)_Dest);
	}

	internal static unsafe void SwapProxy(std._Container_base0* self, std._Container_base0* other)
	{
	}

	/// <summary>
	/// acc keeps begin at 0 and end at 4. When _Pos is not below the count, god is called before
	/// the address is formed: with 2 elements, _Pos 2 triggers it, while _Pos 1 returns begin + 4.
	/// </summary>
	internal static unsafe Ixbemex.GeopackageDatasource** At(std.acc* self, uint _Pos)
	{
		int begin = *(int*)self;
		if ((uint)(*(int*)((long)self + 4L) - begin >> 2) <= _Pos)
		{
			god();
		}
		return (Ixbemex.GeopackageDatasource**)(_Pos * 4L + begin);
	}

	/// <summary>
	/// Size in 4-byte units is (end − begin) &gt;&gt; 2.
	/// </summary>
	internal static unsafe uint GetCount(std.acc* self)
	{
		return (uint)(*(int*)((long)self + 4L) - *(int*)self >> 2);
	}

	internal static unsafe void Destroy(std.acc* self)
	{
		Tidy(self);
	}

	/// <summary>
	/// Takes all three fields from _Right and then zeroes _Right, so only self later hands the
	/// storage to eyt through Tidy; _Right is left as an empty vector.
	/// </summary>
	internal static unsafe std.acc* MoveConstruct(std.acc* self, std.acc* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((long)self + 8L) = *(int*)((long)_Right + 8L);
		*(int*)_Right = 0;
		*(int*)((long)_Right + 4L) = 0;
		*(int*)((long)_Right + 8L) = 0;
		return self;
	}

	/// <summary>
	/// acd keeps its first field at 0, last at 4 and end at 8. Each accessor returns the address of
	/// one of these, and the Const variants return the same addresses.
	/// </summary>
	internal static unsafe Ixbemex.GeopackageDatasource*** GetLastField(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)((long)self + 4L);
	}

	internal static unsafe Ixbemex.GeopackageDatasource*** GetFirstField(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)self;
	}

	internal static unsafe Ixbemex.GeopackageDatasource*** GetFirstFieldConst(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)self;
	}

	internal static unsafe std.ace* GetAllocator(std.acd* self)
	{
		return (std.ace*)self;
	}

	/// <summary>
	/// Same release-and-reset sequence as Tidy for dp, applied to the acc layout.
	/// </summary>
	internal static unsafe void Tidy(std.acc* self)
	{
		uint begin = (uint)(*(int*)self);
		if (begin != 0u)
		{
			eyt(begin, (uint)((int)((*(int*)((long)self + 8L)) - begin) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((long)self + 4L) = 0;
			*(int*)((long)self + 8L) = 0;
		}
	}

	/// <summary>
	/// Same field transfer as MoveConstruct, without returning self.
	/// </summary>
	internal static unsafe void MoveFrom(std.acc* self, std.acc* _Right, std.bp tag)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((long)self + 8L) = *(int*)((long)_Right + 8L);
		*(int*)_Right = 0;
		*(int*)((long)_Right + 4L) = 0;
		*(int*)((long)_Right + 8L) = 0;
	}

	internal static unsafe std.ace* GetAllocator(std.acf* self)
	{
		return (std.ace*)self;
	}

	internal static unsafe Ixbemex.GeopackageDatasource*** GetEndField(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)((long)self + 8L);
	}

	internal static unsafe Ixbemex.GeopackageDatasource*** GetLastFieldConst(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)((long)self + 4L);
	}

	internal static unsafe std.acg* GetVectorValue(std.acd* self)
	{
		return (std.acg*)self;
	}

	internal static unsafe std.acg* GetVectorValueConst(std.acd* self)
	{
		return (std.acg*)self;
	}

	internal static unsafe void SwapProxyAndIterators(std.acd* self, std.acd* _Right)
	{
	}

	internal static unsafe void OrphanAll(std.acd* self)
	{
	}

	internal static unsafe void DestroyRange(std.acc* self, Ixbemex.GeopackageDatasource** _First, Ixbemex.GeopackageDatasource** _Last)
	{
	}

	/// <summary>
	/// Capacity in 4-byte units; this is the same count that Tidy passes to eyt.
	/// </summary>
	internal static unsafe uint GetCapacity(std.acc* self)
	{
		return (uint)(*(int*)((long)self + 8L) - *(int*)self >> 2);
	}

	/// <summary>
	/// Passes the pointer, the count and element size 4 to eyt, the same argument shape Tidy uses.
	/// </summary>
	internal static unsafe void Deallocate(std.ace* self, Ixbemex.GeopackageDatasource** _Ptr, uint _Count)
	{
		eyt(_Ptr, _Count, 4u);
	}

	internal static unsafe std.acg* GetVectorValue(std.acf* self)
	{
		return (std.acg*)self;
	}

	internal static unsafe std.acg* GetVectorValueConst(std.acf* self)
	{
		return (std.acg*)self;
	}

	internal static unsafe Ixbemex.GeopackageDatasource*** GetEndFieldConst(std.acd* self)
	{
		return (Ixbemex.GeopackageDatasource***)((long)self + 8L);
	}

	internal static unsafe std.ace* Forward(std.ace* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// _Al is not read; the vector starts empty.
	/// </summary>
	internal static unsafe std.acd* InitVectorValue(std.acd* self, std.ace* _Al)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe std.acc* Forward(std.acc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyRange(Ixbemex.GeopackageDatasource** _First, Ixbemex.GeopackageDatasource** _Last, std.ace* _Al)
	{
	}

	internal static unsafe std.ace* Move(std.ace* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Neither the tag nor _Val1 is read; all three fields are zeroed.
	/// </summary>
	internal static unsafe std.acf* InitCompressedPair(std.acf* self, std._One_then_variadic_args_t tag, std.ace* _Val1)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe void DestroyRange(Ixbemex.GeopackageDatasource** first, Ixbemex.GeopackageDatasource** last, std.ace* allocator, std.bp tag)
	{
	}

	internal static unsafe std.acg* InitVectorValue(std.acg* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)((long)self + 8L) = 0;
		return self;
	}

	internal static unsafe void* DeletingDestructor(std.ob* self, uint flags)
	{
		fiq(self);
		if ((flags & 1u) != 0u)
		{
			@delete(self, 12u);
		}
		return self;
	}

	/// <summary>
	/// Elements are 24 bytes wide, so the count is the byte span divided by 24. For example, begin
	/// 0x4000 and end 0x4048 give 72 / 24 = 3; _Pos 3 calls goz, and _Pos 2 returns 0x4030.
	/// </summary>
	internal static unsafe std.dw* At(std.ob* self, uint _Pos)
	{
		int begin = *(int*)self;
		if ((uint)((*(int*)((long)self + 4L) - begin) / 24) <= _Pos)
		{
			goz();
		}
		return (std.dw*)(_Pos * 24L + begin);
	}

	internal static unsafe std.fr* Forward(std.fr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.dw* Forward(std.dw* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.fc* Forward(std.fc* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Passes the caller's buffer, the field at offset 8 and 260 to jty. 260 two-byte chars span
	/// 520 bytes, so this field ends at 528, where the description starts.
	/// </summary>
	internal static unsafe void GetFileName(CGeoLayerInfo* self, char* pFileName)
	{
		jty(pFileName, (char*)((long)self + 8L), 260u);
	}

	/// <summary>
	/// The description's 260 chars run from 528 to 1048, and the zoom doubles follow at 1056.
	/// </summary>
	internal static unsafe void GetDescription(CGeoLayerInfo* self, char* pDesc)
	{
		jty(pDesc, (char*)((long)self + 528L), 260u);
	}

	/// <summary>
	/// The value is read through the pointer argument. Layer zoom min sits at 1056 and max at 1064,
	/// separate from the label zoom pair.
	/// </summary>
	internal static unsafe void SetZoomMin(CGeoLayerInfo* self, double* dZoomMin)
	{
		*(double*)((long)self + 1056L) = *dZoomMin;
	}

	internal static unsafe void SetZoomMax(CGeoLayerInfo* self, double* dZoomMax)
	{
		*(double*)((long)self + 1064L) = *dZoomMax;
	}

	/// <summary>
	/// Any nonzero byte at 1072 counts as true.
	/// </summary>
	internal static unsafe bool GetLayerFlag(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1072L)) != 0;
	}

	/// <summary>
	/// CGeoLayerInfo pairs a one-byte presence flag with a 32-bit object pointer four bytes later:
	/// brush 1074/1076, pen 1080/1084, second pen 1088/1092, font 1096/1100, symbol 1104/1108.
	/// </summary>
	internal static unsafe bool HasBrush(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1074L)) != 0;
	}

	/// <summary>
	/// Reads the pointer field whatever the HasBrush byte holds; checking HasBrush first is left to
	/// the caller, and the same applies to the other getters.
	/// </summary>
	internal static unsafe Ixbemex.cBrush* GetBrush(CGeoLayerInfo* self)
	{
		return (Ixbemex.cBrush*)*(int*)((long)self + 1076L);
	}

	internal static unsafe bool HasPen(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1080L)) != 0;
	}

	internal static unsafe Ixbemex.cPen* GetPen(CGeoLayerInfo* self)
	{
		return (Ixbemex.cPen*)*(int*)((long)self + 1084L);
	}

	internal static unsafe bool HasSecondPen(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1088L)) != 0;
	}

	internal static unsafe Ixbemex.cPen* GetSecondPen(CGeoLayerInfo* self)
	{
		return (Ixbemex.cPen*)*(int*)((long)self + 1092L);
	}

	internal static unsafe bool HasFont(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1096L)) != 0;
	}

	internal static unsafe Ixbemex.cFont* GetFont(CGeoLayerInfo* self)
	{
		return (Ixbemex.cFont*)*(int*)((long)self + 1100L);
	}

	internal static unsafe bool HasSymbol(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1104L)) != 0;
	}

	internal static unsafe Ixbemex.cSymbol* GetSymbol(CGeoLayerInfo* self)
	{
		return (Ixbemex.cSymbol*)*(int*)((long)self + 1108L);
	}

	/// <summary>
	/// Label zoom limits live at 1120 and 1128, apart from the layer zoom pair at 1056 and 1064.
	/// </summary>
	internal static unsafe double GetLabelZoomMin(CGeoLayerInfo* self)
	{
		return *(double*)((long)self + 1120L);
	}

	internal static unsafe void SetLabelZoomMin(CGeoLayerInfo* self, double* dLabelZoomMin)
	{
		*(double*)((long)self + 1120L) = *dLabelZoomMin;
	}

	internal static unsafe double GetLabelZoomMax(CGeoLayerInfo* self)
	{
		return *(double*)((long)self + 1128L);
	}

	internal static unsafe void SetLabelZoomMax(CGeoLayerInfo* self, double* dLabelZoomMax)
	{
		*(double*)((long)self + 1128L) = *dLabelZoomMax;
	}

	/// <summary>
	/// The label flag byte is at 1144; the last flag at 1166 is the highest offset read here.
	/// </summary>
	internal static unsafe bool GetLabelFlag(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1144L)) != 0;
	}

	internal static unsafe bool GetLastFlag(CGeoLayerInfo* self)
	{
		return *((sbyte*)((long)self + 1166L)) != 0;
	}

	/// <summary>
	/// 27 is the Win32 virtual-key code for Escape. GetAsyncKeyState sets the high bit 0x8000 while
	/// the key is down and the low bit when it was pressed since the previous query. Either bit
	/// makes this true: 0x8000 gives true, 0x0001 gives true, and 0 gives false.
	/// </summary>
	internal static unsafe bool IsEscapePressed(cAppCheckEscCallback* self, bool value)
	{
		bool result;
		short asyncKeyState = GetAsyncKeyState(27);
		if ((asyncKeyState & 32768) == 0 && (short)(asyncKeyState & 1) == 0)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	internal static unsafe void DestroyEscCallback(cAppCheckEscCallback* self)
	{
	}

	/// <summary>
	/// Reinterprets adg as adi and hands it to gtj.
	/// </summary>
	internal static unsafe void Destroy(std.adg* self)
	{
		gtj((std.adi*)self);
	}

	/// <summary>
	/// During a request the data goes into HttpContext.Items, which is scoped to that request.
	/// Otherwise it goes into one static field on mMIApp, shared by every caller outside a request.
	/// A null pointer clears whichever place applies. The result is true on every path.
	/// </summary>
	internal unsafe static bool MsilSetInstanceData(Ixbemex.InstanceData* pinstanceData)
	{
		System.Web.HttpContext current = System.Web.HttpContext.Current;
		if (current != null)
		{
			if (pinstanceData == null)
			{
				// Removal uses TeltaTroNativeContext.SlotName while storing uses Globals.SlotName,
				// so both must name the same key for removal and lookup to find the stored entry.
				current.Items.Remove(TeltaTro.ApplicationWrapper.TeltaTroNativeContext.SlotName);
			}
			else
			{
				// Each call wraps the pointer in a new context object that replaces any earlier
				// entry under the slot key.
				TeltaTro.ApplicationWrapper.TeltaTroNativeContext context = new TeltaTro.ApplicationWrapper.TeltaTroNativeContext(pinstanceData);
				current.Items[Globals.SlotName] = context;
			}
		}
		else if (pinstanceData == null)
		{
			// Clearing the static field makes MsilGetInstanceData return null outside a request.
			TeltaTro.ApplicationWrapper.mMIApp.m_pNonAspNetContext = null;
		}
		else
		{
			TeltaTro.ApplicationWrapper.mMIApp.m_pNonAspNetContext = new TeltaTro.ApplicationWrapper.TeltaTroNativeContext(pinstanceData);
		}
		return true;
	}

	/// <summary>
	/// Reads from the same place MsilSetInstanceData wrote to, chosen by whether a request is
	/// active; returns null when nothing was stored or the stored item is not an
	/// TeltaTroNativeContext.
	/// </summary>
	internal unsafe static Ixbemex.InstanceData* MsilGetInstanceData()
	{
		TeltaTro.ApplicationWrapper.TeltaTroNativeContext teltaTroNativeContext;
		System.Web.HttpContext current = System.Web.HttpContext.Current;
		if (current != null)
		{
			teltaTroNativeContext = (current.Items[TeltaTro.ApplicationWrapper.TeltaTroNativeContext.SlotName] as TeltaTro.ApplicationWrapper.TeltaTroNativeContext);
		}
		else
		{
			teltaTroNativeContext = TeltaTro.ApplicationWrapper.mMIApp.m_pNonAspNetContext;
		}
		if (teltaTroNativeContext != null)
		{
			return teltaTroNativeContext.Data();
		}
		return null;
	}

	/// <summary>
	/// Copies the head field value at offset 0 into result.
	/// </summary>
	internal static unsafe std.adj* GetBegin(std.adi* self, std.adj* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// Zeroes the head and the size at offset 4 before calling guk, then stores guk's result as the
	/// head. The size stays 0, so the new tree starts empty.
	/// </summary>
	internal static unsafe std.adg* InitTree(std.adg* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)self = (int)guk((std.mitevex*)self);
		return self;
	}

	internal static unsafe std.adj* InitIterator(std.adj* self, std.adk* _Pnode, std.adl* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// mitevex keeps its head pointer at 0 and its size at 4. The head, tree-value, allocator and
	/// comparator views all start at self.
	/// </summary>
	internal static unsafe std.adk** GetHeadField(std.mitevex* self)
	{
		return (std.adk**)self;
	}

	internal static unsafe std.adl* GetTreeValue(std.mitevex* self)
	{
		return (std.adl*)self;
	}

	/// <summary>
	/// Passes the stored head, count 1 and node size 44 to eyt; the head field itself is not
	/// cleared.
	/// </summary>
	internal static unsafe void FreeHead(std.mitevex* self)
	{
		eyt(*(int*)self, 1u, 44u);
	}

	internal static unsafe std.adi* InitTree(std.adi* self, std.adn* _Parg)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)self = (int)guk((std.mitevex*)self);
		return self;
	}

	internal static unsafe std.adp* GetTreeValue(std.ado* self)
	{
		return (std.adp*)self;
	}

	internal static unsafe std.adl* GetTreeValue(std.adp* self)
	{
		return (std.adl*)self;
	}

	internal static unsafe std.adf* InitIterator(std.adf* self, std.adk* _Pnode, std.adl* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Passes one 44-byte node to eyt, the same call DeallocateNode makes.
	/// </summary>
	internal static unsafe void FreeNode(std.mitevex* self, std.adk* _Pnode)
	{
		eyt(_Pnode, 1u, 44u);
	}

	internal static unsafe std.mitevex* InitTree(std.mitevex* self, std.adn* _Parg)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		*(int*)self = (int)guk(self);
		return self;
	}

	internal static unsafe std.adq* InitIterator(std.adq* self, std.adk* _Pnode, std.adl* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// The negation of IteratorEquals: iterators differ when they hold different node addresses.
	/// </summary>
	internal static unsafe bool IteratorNotEquals(std.adf* self, std.adf* _Right)
	{
		return (((*(int*)self == *(int*)_Right ? 1 : 0) == 0) ? 1 : 0) != 0;
	}

	internal static unsafe bool IteratorEquals(std.adf* self, std.adf* _Right)
	{
		return (*(int*)self == *(int*)_Right ? 1 : 0) != 0;
	}

	/// <summary>
	/// Passes _Count nodes of 44 bytes each to eyt.
	/// </summary>
	internal static unsafe void Deallocate(std.adr* allocator, std.adk* _Ptr, uint _Count)
	{
		eyt(_Ptr, _Count, 44u);
	}

	internal static unsafe std.adr* GetAllocator(std.mitevex* self)
	{
		return (std.adr*)self;
	}

	/// <summary>
	/// Stores guk's result as the head, overwriting whatever the head field held.
	/// </summary>
	internal static unsafe void AllocateHead(std.mitevex* self)
	{
		*(int*)self = (int)guk(self);
	}

	internal static unsafe std.adk** GetHeadNode(std.adi* self)
	{
		return (std.adk**)*(int*)self;
	}

	internal static unsafe std.adr* GetAllocator(std.adp* self)
	{
		return (std.adr*)self;
	}

	internal static unsafe std.adk* GetNode(std.adq* self)
	{
		return (std.adk*)*(int*)self;
	}

	internal static unsafe std.adf* ConstructIterator(std.adf* self)
	{
		gus((std.adq*)self);
		return self;
	}

	internal static unsafe uint* GetSizeField(std.mitevex* self)
	{
		return (uint*)((long)self + 4L);
	}

	internal static unsafe std.adk** GetHeadFieldConst(std.mitevex* self)
	{
		return (std.adk**)self;
	}

	/// <summary>
	/// The head node keeps the root pointer at head + 4 and the rightmost pointer at head + 8. Both
	/// addresses come from the current head, so they are meaningful only after InitTree or
	/// AllocateHead has set one.
	/// </summary>
	internal static unsafe std.adk** GetRootField(std.adi* self)
	{
		return (std.adk**)(*(int*)self + 4);
	}

	internal static unsafe std.adk** GetRightmostField(std.adi* self)
	{
		return (std.adk**)(*(int*)self + 8);
	}

	/// <summary>
	/// Passes the count, node size 44 and true to eys, and treats the returned address as the first
	/// node.
	/// </summary>
	internal static unsafe std.adk* Allocate(std.adr* self, uint _Count)
	{
		return (std.adk*)eys(_Count, 44u, true);
	}

	internal static unsafe std.adl* GetTreeValueConst(std.mitevex* self)
	{
		return (std.adl*)self;
	}

	internal static unsafe std.adp* GetTreeValueConst(std.ado* self)
	{
		return (std.adp*)self;
	}

	internal static unsafe std.adl* GetTreeValueConst(std.adp* self)
	{
		return (std.adl*)self;
	}

	/// <summary>
	/// gvr returns a node for _Val. Its value area starts 16 bytes in, the same offset GetKey uses,
	/// and gvs receives the hint, that value address and the node, then fills result.
	/// </summary>
	internal static unsafe std.adj* InsertHint(std.adg* self, std.adj* result, std.adf _Where, std.adh* _Val)
	{
		std.adf _Where2 = _Where;
		std.adk* ptr = gvr((std.mitevex*)self, _Val);
		gvs((std.adi*)self, result, _Where2, (std.adt*)((long)ptr + 16L), ptr);
		return result;
	}

	internal static unsafe std.adl* Forward(std.adl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.adk** Forward(std.adk** _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyElement(std.adr* allocator, std.adk** _Ptr)
	{
	}

	internal static unsafe std.ado* InitCompressedPair(std.ado* self, std._One_then_variadic_args_t tag, std.adn* _Val1, std._Zero_then_variadic_args_t* zeroArgs)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.adt* Forward(std.adt* _Val)
	{
		return _Val;
	}

	internal static unsafe void ConstructElement(std.adr* allocator, std.adk** _Ptr, std.adk** value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal static unsafe int* Forward(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.dw* Move(std.dw* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adh* Forward(std.adh* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same sequence as the adg overload, working directly on adi.
	/// </summary>
	internal static unsafe std.adj* InsertHint(std.adi* self, std.adj* result, std.adf _Where, std.adh* value)
	{
		std.adk* ptr = gvr((std.mitevex*)self, value);
		gvs(self, result, _Where, (std.adt*)((long)ptr + 16L), ptr);
		return result;
	}

	internal static unsafe std.adn* Forward(std.adn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Zeroes both two-int fields.
	/// </summary>
	internal static unsafe std.adp* InitCompressedPair(std.adp* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.adk** Move(std.adk** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adl* InitTreeValue(std.adl* self)
	{
		*(int*)self = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.adr* Forward(std.adr* self)
	{
		return self;
	}

	internal static unsafe std.adf* ConstructDefaultIterator(std.adf* self)
	{
		gwd((std.adq*)self);
		return self;
	}

	internal static unsafe std.adf* InitIterator(std.adf* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe std.adn* GetComparator(std.mitevex* self)
	{
		return (std.adn*)self;
	}

	internal static unsafe void DeallocateNode(std.mitevex* self, std.adk* _Pnode)
	{
		eyt(_Pnode, 1u, 44u);
	}

	/// <summary>
	/// The key is the first int of the value stored at node + 16. The adt overloads read the start
	/// of the value directly, so all three GetKey forms agree.
	/// </summary>
	internal static unsafe int* GetKey(std.adi* self, std.adk* _Pnode)
	{
		return (int*)((long)_Pnode + 16L);
	}

	internal static unsafe int* GetKey(std.adi* self, std.adt* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Reads the size field at offset 4.
	/// </summary>
	internal static unsafe uint GetCount(std.adi* self)
	{
		return (uint)(*(int*)((long)self + 4L));
	}

	/// <summary>
	/// Strict less-than on int keys, so equal keys compare false both ways. Compare(5, 5) and its
	/// reverse are both false, which is how two keys count as equivalent.
	/// </summary>
	internal static unsafe bool Compare(std.adn* self, int* _Left, int* _Right)
	{
		return (*(int*)_Left < *(int*)_Right ? 1 : 0) != 0;
	}

	internal static unsafe std.adn* GetComparator(std.ado* self)
	{
		return (std.adn*)self;
	}

	internal static unsafe std.adq* InitIterator(std.adq* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe uint* GetSizeFieldConst(std.mitevex* self)
	{
		return (uint*)((long)self + 4L);
	}

	/// <summary>
	/// Copies the int key, then calls kkw on the dw that sits 4 bytes into both values;
	/// CopyConstruct follows the same two steps.
	/// </summary>
	internal static unsafe void ConstructElement(std.adr* allocator, std.adt* _Ptr, std.adh* value)
	{
		*(int*)_Ptr = *(int*)value;
		kkw((std.dw*)((long)_Ptr + 4L), (std.dw*)((long)value + 4L));
	}

	internal static unsafe std.adt* Move(std.adt* _Arg)
	{
		return _Arg;
	}

	internal static unsafe int* GetKey(std.adt* _Val)
	{
		return (int*)_Val;
	}

	internal static unsafe std.adj* ConstructIterator(std.adj* self)
	{
		gwd((std.adq*)self);
		return self;
	}

	/// <summary>
	/// Both GetMaxSize overloads return the same fixed value whatever argument they receive.
	/// </summary>
	internal static unsafe uint GetMaxSize(std.adi* self)
	{
		return 97612893u;
	}

	internal static unsafe uint GetMaxSize(std.adr* allocator)
	{
		return 97612893u;
	}

	internal static unsafe std.adr* GetAllocatorConst(std.mitevex* self)
	{
		return (std.adr*)self;
	}

	internal static unsafe std.adr* GetAllocatorConst(std.adp* self)
	{
		return (std.adr*)self;
	}

	internal static unsafe std.adt* CopyConstruct(std.adt* self, std.adh* _Right)
	{
		*(int*)self = *(int*)_Right;
		kkw((std.dw*)((long)self + 4L), (std.dw*)((long)_Right + 4L));
		return self;
	}

	/// <summary>
	/// Returns _Node unchanged; value is not read.
	/// </summary>
	internal static unsafe std.adk* SelectNode(std.adi* self, std.adk* _Node, std.adt* value)
	{
		return _Node;
	}

	internal static unsafe int* Move(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.dw* AddressOf(std.dw* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adj* Forward(std.adj* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.adj* Move(std.adj* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// aen holds a single 32-bit pointer at offset 0.
	/// </summary>
	internal static unsafe Ixbemex.yw* GetPointer(std.aen* self)
	{
		return (Ixbemex.yw*)*(int*)self;
	}

	internal static unsafe Ixbemex.yw* GetPointerConst(std.aen* self)
	{
		return (Ixbemex.yw*)*(int*)self;
	}

	/// <summary>
	/// Stores _Ptr over whatever the slot held, without reading it first.
	/// </summary>
	internal static unsafe std.aen* InitUniquePointer(std.aen* self, Ixbemex.yw* _Ptr)
	{
		*(int*)self = (int)_Ptr;
		return self;
	}

	/// <summary>
	/// The managed handle sits 12 bytes into the sink. table, selection, bSelect and
	/// pResultSetTable are forwarded to the target's _OnSelectionChanged; tools is not passed on.
	/// </summary>
	internal static unsafe void OnSelectionChanged(MIKeyListSetSelectionEventSink* self, Ixbemex.MITable* table, Ixbemex.ym* selection, Ixbemex.cToolSettings* tools, bool bSelect, Ixbemex.MITable* pResultSetTable)
	{
		GetTarget((aew*)((long)self + 12L))._OnSelectionChanged(table, selection, bSelect, pResultSetTable);
	}

	/// <summary>
	/// Range selection notifications are ignored.
	/// </summary>
	internal static unsafe void OnRangeSelectionChanged(MIKeyListSetSelectionEventSink* self, Ixbemex.MITable* table, Ixbemex.NODE_RANGE* NodeRange, bool bSelect)
	{
	}

	/// <summary>
	/// Subject notifications are ignored.
	/// </summary>
	internal static unsafe void OnSubjectNotify(MIKeyListSetSelectionEventSink* self, Ixbemex.MISubject* pSubject, _GUID* guidEventSink)
	{
	}

	/// <summary>
	/// Reinterprets the stored int as a GCHandle and casts its Target to mKeyListSet, which throws
	/// InvalidCastException if the target has another type. This needs a handle set by InitHandle
	/// and not yet freed.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static mKeyListSet GetTarget(aew* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		return (mKeyListSet)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe mKeyListSet GetTargetConst(aew* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		return (mKeyListSet)gchandle.Target;
	}

	/// <summary>
	/// Frees the handle, then zeroes the slot so that it no longer refers to the freed handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeHandle(aew* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle, which keeps target reachable until FreeHandle. The
	/// handle is stored as a 32-bit int at offset 0.
	/// </summary>
	internal static unsafe aew* InitHandle(aew* self, mKeyListSet target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)intPtr.ToPointer();
		return self;
	}
}
