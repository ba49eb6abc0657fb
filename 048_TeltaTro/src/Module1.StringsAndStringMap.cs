/*
 * Managed helpers that work directly on the 32-bit memory layouts of standard-library strings,
 * vectors and ordered maps, plus handle slots that tie native objects to managed wrappers. Strings
 * keep a 16-byte inline buffer or heap pointer at offset 0, the size at 16 and the capacity at 20,
 * and the capacity decides which storage is live. AllocateBlock and DeallocateBlock are the shared
 * memory path: every allocate and deallocate helper here passes through them, and both sides must
 * agree on count and element size. Style getters and connection-event handlers turn a stored
 * GCHandle back into its managed target before calling into it.
 */
using TeltaTro.ToolsWrapper;
using TeltaTro.StylesWrapper;
using TeltaTro.DBMSWrapper;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
	/// <summary>
	/// Placement form: returns _Where unchanged and allocates nothing.
	/// </summary>
	internal static unsafe void* @new(uint _Size, void* _Where) => _Where;

	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self) => __ExceptionPtrDestroy(self);

	[SpecialName]
	internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs) {
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	internal static unsafe void AssignNarrowChar(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

	/// <summary>
	/// Intentionally empty: this container base tracks no iterators, so there is nothing to orphan.
	/// </summary>
	internal static unsafe void OrphanAll(std._Container_base0* self) {
	}

	[SpecialName]
	internal static unsafe std._Container_base12* CopyContainerBase(std._Container_base12* self, std._Container_base12* other) {
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// A null parent leaves the iterator untouched; otherwise the iterator takes the parent's first
	/// word.
	/// </summary>
	internal static unsafe void AdoptContainer(std._Iterator_base12* self, std._Container_base12* _Parent) {
		if (_Parent != null) {
			*(int*)self = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal static unsafe std.cl* CopyTag(std.cl* self, std.cl* other) => self;

	internal static int MaxIntValue() => int.MaxValue;

	/// <summary>
	/// Blocks of 4096 bytes or more on the aligned path are over-allocated and rounded up to a
	/// 32-byte boundary, and the raw pointer is stored in the 4 bytes just below the returned block
	/// so DeallocateBlock can recover it.
	/// </summary>
	internal static unsafe void* AllocateBlock(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation) {
		// A zero count returns null without allocating.
		if (_Count == 0) {
			return null;
		}
		// Tests for overflow before multiplying, so a count whose byte size will not fit in a uint
		// goes to jpm instead of wrapping.
		if (uint.MaxValue / _Sz < _Count) {
			jpm();
		}
		void* block;
		uint size = _Count * _Sz;
		if (_Try_aligned_allocation && 4096 <= size) {
			uint rawBlock;
			// 35 is 31 bytes of rounding slack plus 4 bytes for the stored raw pointer.
			uint paddedSize = size + 35;
			// If adding the padding wraps past uint.MaxValue, the sum ends up no larger than size.
			if (paddedSize <= size) {
				jpm();
			}
			rawBlock = (uint)@new(paddedSize);
			if (rawBlock == 0) {
				_invalid_parameter_noinfo_noreturn();
			}
			// Example: raw 0x10000004 plus 35 is 0x10000027, and masking off the low 5 bits gives
			// 0x10000020; the raw pointer is then written at 0x1000001C, 28 bytes above raw.
			block = (void*)((rawBlock + 35) & 4294967264u);
			*(int*)((uint)block - 4) = (int)rawBlock;
			return block;
		}
		// Small requests, and any request without alignment, come straight from @new.
		block = @new(size);
		if (block == null) {
			_invalid_parameter_noinfo_noreturn();
		}
		return block;
	}

	/// <summary>
	/// Expects the same count and element size used to allocate, because the byte total picks the
	/// path: a block of 4096 bytes or more is assumed to carry the stored raw pointer.
	/// </summary>
	internal static unsafe void DeallocateBlock(void* _Ptr, uint _Count, uint _Sz) {
		uint rawBlock = 0;
		bool valid = false;
		if (_Count <= uint.MaxValue / _Sz) {
			// Below 4096 bytes the pointer is the raw allocation and is freed directly.
			if (4096 > _Count * _Sz) {
				delete(_Ptr);
				return;
			}
			// The aligned form needs a 32-byte-aligned pointer and a stored raw pointer between 4
			// and 35 bytes below it, the range AllocateBlock can produce.
			if (((uint)_Ptr & 0x1F) == 0) {
				rawBlock = (uint)(*(int*)((uint)_Ptr - 4));
				if (rawBlock < (uint)_Ptr) {
					uint offset = (uint)_Ptr - rawBlock;
					valid = 4 <= offset && offset <= 35;
				}
			}
		}
		// A count that overflows, a misaligned pointer or an out-of-range offset all end in
		// _invalid_parameter_noinfo_noreturn instead of a free.
		if (!valid) {
			_invalid_parameter_noinfo_noreturn();
		}
		delete((void*)rawBlock);
	}

	/// <summary>
	/// The GCHandle slot sits 4 bytes into self. GC.KeepAlive keeps the managed style wrapper
	/// reachable until its unmanaged pointer has been taken out, because the returned pointer does
	/// not keep the wrapper alive.
	/// </summary>
	internal static unsafe Ixbemex.cSymbol* GetPointStyle(MIAddToolDataPassThrough* self) {
		ISymbol symbol = GetToolData((dq*)((uint)self + 4)).GetPntStyle();
		void* nativeSymbol = symbol.GetUnManagedcSymbolInternal();
		GC.KeepAlive(symbol);
		return (Ixbemex.cSymbol*)nativeSymbol;
	}

	internal static unsafe Ixbemex.cPen* GetLineStyle(MIAddToolDataPassThrough* self) {
		// Same pattern as GetPointStyle; the tool data object is also kept alive until the pen
		// pointer has been extracted.
		dq* toolDataHandle = (dq*)((uint)self + 4);
		mPen pen = GetToolData(toolDataHandle).GetLineStyle();
		void* nativePen = pen.GetUnManagedcPenInternal();
		GC.KeepAlive(pen);
		GC.KeepAlive(GetToolDataConst(toolDataHandle));
		return (Ixbemex.cPen*)nativePen;
	}

	internal static unsafe Ixbemex.cAreaStyle* GetAreaStyle(MIAddToolDataPassThrough* self) {
		// Same pattern as GetLineStyle, for the area style.
		dq* toolDataHandle = (dq*)((uint)self + 4);
		mAreaStyle areaStyle = GetToolData(toolDataHandle).GetAreaStyle();
		void* nativeAreaStyle = areaStyle.GetUnManagedcAreaStyleInternal();
		GC.KeepAlive(GetToolDataConst(toolDataHandle));
		GC.KeepAlive(areaStyle);
		return (Ixbemex.cAreaStyle*)nativeAreaStyle;
	}

	internal static unsafe Ixbemex.cTextStyle* GetTextStyle(MIAddToolDataPassThrough* self) {
		// Same pattern as GetLineStyle, for the text style.
		dq* toolDataHandle = (dq*)((uint)self + 4);
		mTextStyle textStyle = GetToolData(toolDataHandle).GetTextStyle();
		void* nativeTextStyle = textStyle.GetUnManagedcTextStyleInternal();
		GC.KeepAlive(GetToolDataConst(toolDataHandle));
		GC.KeepAlive(textStyle);
		return (Ixbemex.cTextStyle*)nativeTextStyle;
	}

	/// <summary>
	/// The slot holds a GCHandle as a 32-bit integer. A zeroed slot, for example after
	/// FreeToolData, makes GCHandle.FromIntPtr throw, and a target of another type fails the cast.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe IAddToolData GetToolData(dq* self) => (IAddToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)self)).Target;

	[SecuritySafeCritical]
	internal static unsafe IAddToolData GetToolDataConst(dq* self) => (IAddToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)self)).Target;

	/// <summary>
	/// Zeroing the slot after Free makes any later lookup fail instead of reaching a released
	/// handle. Call it once for each AssignToolData.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeToolData(dq* self) {
		((GCHandle)new IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Allocates a normal handle that keeps target alive until FreeToolData. Assigning over a
	/// filled slot leaves the earlier handle allocated.
	/// </summary>
	internal static unsafe dq* AssignToolData(dq* self, IAddToolData target) {
		IntPtr handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// Intentionally empty: heap storage is released by TidyNarrowString, not here.
	/// </summary>
	internal static unsafe void DestroyNarrowString(std.ev* self) {
	}

	internal static unsafe void DestroyNarrowStringAlloc(std.ez* self) {
	}

	internal static unsafe void DestroyNarrowStringVal(std.fd* self) {
	}

	internal static unsafe void DestroyNarrowBuffer(std.fd._Bxty* self) {
	}

	/// <summary>
	/// A capacity of 16 or more means the text lives on the heap; 15 or less means it sits inline
	/// at offset 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLargeNarrowString(std.fd* self) => !((uint)(*(int*)((uint)self + 20)) < 16);

	/// <summary>
	/// Example: capacity 15 returns self, the inline buffer; capacity 31 returns the pointer stored
	/// at offset 0.
	/// </summary>
	internal static unsafe sbyte* GetNarrowPointer(std.fd* self) {
		ref sbyte* heapPointer = ref *(sbyte**)self;
		sbyte* result = (sbyte*)self;
		if ((uint)(*(int*)((uint)self + 20)) >= 16) {
			result = heapPointer;
		}
		return result;
	}

	internal static unsafe std.fk* CopyNarrowAllocator(std.fk* self, std.fk* _Al) => self;

	internal static unsafe std.fd* GetNarrowVal(std.ev* self) => (std.fd*)self;

	internal static unsafe std.fd* GetNarrowValConst(std.ev* self) => (std.fd*)self;

	internal static unsafe std.fk* GetNarrowAllocator(std.ev* self) => (std.fk*)self;

	internal static unsafe std.fk* GetNarrowAllocatorConst(std.ev* self) => (std.fk*)self;

	internal static unsafe void FreeNarrowProxy(std.ev* self) {
	}

	/// <summary>
	/// Capacity is read before the reset, because the reset overwrites it. The buffer holds
	/// capacity + 1 bytes for the terminator, so capacity 31 frees 32 bytes. The string is then
	/// left empty and small: size 0, capacity 15, first byte 0.
	/// </summary>
	internal static unsafe void TidyNarrowString(std.df* self) {
		uint capacity = (uint)(*(int*)((uint)self + 20));
		if (capacity >= 16) {
			DeallocateBlock(*(void**)self, capacity + 1, 1);
		}
		*(int*)((uint)self + 16) = 0;
		*(int*)((uint)self + 20) = 15;
		*(sbyte*)self = 0;
	}

	internal static unsafe uint NarrowMaxSize(std.df* self) => 2147483647u;

	/// <summary>
	/// Compares as unsigned and returns _Left on a tie.
	/// </summary>
	internal static unsafe uint* MaxOf(uint* _Left, uint* _Right) => ((uint)(*(int*)_Left) < (uint)(*(int*)_Right)) ? _Right : _Left;

	/// <summary>
	/// Always asks for the aligned path, so narrow buffers of 4096 bytes or more get the
	/// stored-pointer layout DeallocateNarrow expects.
	/// </summary>
	internal static unsafe sbyte* AllocateNarrow(std.fk* self, uint _Count) => (sbyte*)AllocateBlock(_Count, 1u, true);

	internal static unsafe void DeallocateNarrow(std.fk* self, sbyte* _Ptr, uint _Count) => DeallocateBlock(_Ptr, _Count, 1u);

	internal static unsafe std.fd* GetNarrowAllocVal(std.ez* self) => (std.fd*)self;

	internal static unsafe std.fd* GetNarrowAllocValConst(std.ez* self) => (std.fd*)self;

	internal static unsafe std.fk* GetNarrowAllocAllocator(std.ez* self) => (std.fk*)self;

	internal static unsafe std.fk* GetNarrowAllocAllocatorConst(std.ez* self) => (std.fk*)self;

	internal static unsafe uint NarrowAllocatorMaxSize(std.fk* allocator) => uint.MaxValue;

	/// <summary>
	/// Compares as unsigned and returns _Left on a tie.
	/// </summary>
	internal static unsafe uint* MinOf(uint* _Left, uint* _Right) => ((uint)(*(int*)_Right) < (uint)(*(int*)_Left)) ? _Right : _Left;

	internal static unsafe sbyte* UnfancyNarrow(sbyte* _Ptr) => _Ptr;

	internal static unsafe sbyte** ForwardNarrowPointer(sbyte** _Val) => _Val;

	internal static unsafe void DestroyNarrowPointer(std.fk* allocator, sbyte** _Ptr) {
	}

	/// <summary>
	/// Copies the pointer value itself, not the characters it points to.
	/// </summary>
	internal static unsafe void ConstructNarrowPointer(std.fk* allocator, sbyte** _Ptr, sbyte** value) {
		*(int*)_Ptr = *(int*)value;
	}

	internal static unsafe std.fd._Bxty* ConstructNarrowBuffer(std.fd._Bxty* self) => self;

	internal static unsafe std.fk* ForwardNarrowAllocator(std.fk* _Arg) => _Arg;

	internal static unsafe sbyte** ForwardNarrowPointerArgument(sbyte** _Arg) => _Arg;

	/// <summary>
	/// Packs year into bytes 0–1, month into byte 2 and day into byte 3, with no range checks.
	/// </summary>
	internal static unsafe Ixbemex.miDATE* InitDate(Ixbemex.miDATE* self, short year, sbyte month, sbyte day) {
		*(short*)self = year;
		*(sbyte*)((uint)self + 2) = month;
		*(sbyte*)((uint)self + 3) = day;
		return self;
	}

	/// <summary>
	/// Copies one 16-bit code unit.
	/// </summary>
	internal static unsafe void AssignWideChar(char* _Left, char* _Right) => *(short*)_Left = *(short*)_Right;

	/// <summary>
	/// The wide inline buffer holds 8 chars (16 bytes), so a capacity of 8 or more selects the heap
	/// pointer.
	/// </summary>
	internal static unsafe char* GetWidePointer(std.dw* self) {
		ref char* heapPointer = ref *(char**)self;
		char* result = (char*)self;
		if ((uint)(*(int*)((uint)self + 20)) >= 8) {
			result = heapPointer;
		}
		return result;
	}

	internal static unsafe void DestroyWideString(std.eu* self) {
	}

	internal static unsafe void DestroyWideStringAlloc(std.ey* self) {
	}

	internal static unsafe void DestroyWideStringVal(std.fc* self) {
	}

	internal static unsafe void DestroyWideBuffer(std.fc._Bxty* self) {
	}

	internal static unsafe char* GetWideValPointer(std.fc* self) {
		ref char* heapPointer = ref *(char**)self;
		char* result = (char*)self;
		if ((uint)(*(int*)((uint)self + 20)) >= 8) {
			result = heapPointer;
		}
		return result;
	}

	internal static unsafe std.fc* GetWideVal(std.eu* self) => (std.fc*)self;

	/// <summary>
	/// Example: capacity 15 frees 16 elements of 2 bytes, 32 bytes in all, below 4096, so it is a
	/// plain delete. The string is left empty and small with capacity 7.
	/// </summary>
	internal static unsafe void TidyWideString(std.dw* self) {
		uint capacity = (uint)(*(int*)((uint)self + 20));
		if (capacity >= 8) {
			DeallocateBlock(*(void**)self, capacity + 1, 2);
		}
		*(int*)((uint)self + 16) = 0;
		*(int*)((uint)self + 20) = 7;
		*(short*)self = 0;
	}

	/// <summary>
	/// Resets to empty without freeing, so use it only once the heap buffer has already been
	/// released or taken over elsewhere.
	/// </summary>
	internal static unsafe void ResetWideString(std.dw* self) {
		*(int*)((uint)self + 16) = 0;
		*(int*)((uint)self + 20) = 7;
		*(short*)self = 0;
	}

	internal static unsafe std.fc* GetWideAllocVal(std.ey* self) => (std.fc*)self;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLargeWideString(std.fc* self) => !((uint)(*(int*)((uint)self + 20)) < 8);

	internal static unsafe std.fc* GetWideValConst(std.eu* self) => (std.fc*)self;

	internal static unsafe std.fr* GetWideAllocator(std.eu* self) => (std.fr*)self;

	internal static unsafe void FreeWideProxy(std.eu* self) {
	}

	internal static unsafe void DeallocateWide(std.fr* self, char* _Ptr, uint _Count) => DeallocateBlock(_Ptr, _Count, 2u);

	internal static unsafe std.fc* GetWideAllocValConst(std.ey* self) => (std.fc*)self;

	internal static unsafe std.fr* GetWideAllocAllocator(std.ey* self) => (std.fr*)self;

	internal static unsafe char* UnfancyWide(char* _Ptr) => _Ptr;

	internal static unsafe char** ForwardWidePointer(char** _Val) => _Val;

	internal static unsafe void DestroyWidePointer(std.fr* allocator, char** _Ptr) {
	}

	internal static unsafe std.fr* ForwardWideAllocator(std.fr* self) => self;

	internal static unsafe std.fc._Bxty* ConstructWideBuffer(std.fc._Bxty* self) => self;

	/// <summary>
	/// Elements are 24-byte wide strings with no bounds check; _Pos 2 lands 48 bytes past the first
	/// element.
	/// </summary>
	internal static unsafe std.dw* GetElementAt(std.ob* self, uint _Pos) => (std.dw*)(*(int*)self + (int)(_Pos * 24u));

	/// <summary>
	/// The vector stores its first, last and end pointers at offsets 0, 4 and 8; the byte span
	/// divided by 24 gives the element count.
	/// </summary>
	internal static unsafe uint GetElementCount(std.ob* self) => (uint)((*(int*)((uint)self + 4) - *(int*)self) / 24);

	internal static unsafe void DestroyWideStringVector(std.ob* self) => fiq(self);

	/// <summary>
	/// Three null pointers make an empty vector that owns no storage.
	/// </summary>
	internal static unsafe std.ob* InitWideStringVector(std.ob* self) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)((uint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Slot accessors return the addresses of the first (offset 0), last (4) and end (8) pointers,
	/// so callers can rewrite them in place.
	/// </summary>
	internal static unsafe std.dw** GetLastSlot(std.oc* self) => (std.dw**)((uint)self + 4);

	internal static unsafe std.dw** GetFirstSlot(std.oc* self) => (std.dw**)self;

	internal static unsafe std.dw** GetFirstSlotConst(std.oc* self) => (std.dw**)self;

	internal static unsafe std.oc* InitVectorVal(std.oc* self) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)((uint)self + 8) = 0;
		return self;
	}

	internal static unsafe std.dw** GetEndSlot(std.oc* self) => (std.dw**)((uint)self + 8);

	internal static unsafe std.dw** GetLastSlotConst(std.oc* self) => (std.dw**)((uint)self + 4);

	internal static unsafe std.od* GetVectorVal(std.oc* self) => (std.od*)self;

	internal static unsafe std.od* GetVectorValConst(std.oc* self) => (std.od*)self;

	internal static unsafe std.oe* GetVectorAllocator(std.oc* self) => (std.oe*)self;

	internal static unsafe void DestroyVectorVal(std.oc* self) {
	}

	/// <summary>
	/// Uses the end pointer instead of last, so this counts reserved slots.
	/// </summary>
	internal static unsafe uint GetElementCapacity(std.ob* self) => (uint)((*(int*)((uint)self + 8) - *(int*)self) / 24);

	internal static unsafe void DeallocateElements(std.oe* self, std.dw* _Ptr, uint _Count) => DeallocateBlock(_Ptr, _Count, 24u);

	internal static unsafe std.od* GetVectorPairVal(std.of* self) => (std.od*)self;

	internal static unsafe std.od* GetVectorPairValConst(std.of* self) => (std.od*)self;

	internal static unsafe std.oe* GetVectorPairAllocator(std.of* self) => (std.oe*)self;

	internal static unsafe std.dw** GetEndSlotConst(std.oc* self) => (std.dw**)((uint)self + 8);

	internal static unsafe std.of* InitVectorPair(std.of* self, std._Zero_then_variadic_args_t tag) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)((uint)self + 8) = 0;
		return self;
	}

	internal static unsafe std.od* InitVectorData(std.od* self) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)((uint)self + 8) = 0;
		return self;
	}

	internal static unsafe std.oe* InitVectorAllocator(std.oe* self) => self;

	internal static unsafe std.dw* UnfancyWideString(std.dw* _Ptr) => _Ptr;

	/// <summary>
	/// Subject notifications are ignored.
	/// </summary>
	internal static unsafe void OnSubjectNotify(MIDAConnectionEventSink* self, Ixbemex.MISubject* pSubject, _GUID* guidEventSink) {
	}

	/// <summary>
	/// pRDBEngine is only tested for null; the event goes to the managed engine whose GCHandle sits
	/// 8 bytes into self.
	/// </summary>
	internal static unsafe void OnConnectionFailed(MIDAConnectionEventSink* self, RDBEngine* pRDBEngine, Ixbemex.MIConnectionEventData* pData) {
		if (pRDBEngine != null) {
			GetEngine((qy*)((uint)self + 8))._ConnectionFailed(pData);
		}
	}

	/// <summary>
	/// Same guard and routing as OnConnectionFailed.
	/// </summary>
	internal static unsafe void OnConnectionLost(MIDAConnectionEventSink* self, RDBEngine* pRDBEngine, MIConnectionLostEventData* pData) {
		if (pRDBEngine != null) {
			GetEngine((qy*)((uint)self + 8))._ConnectionLost(pData);
		}
	}

	/// <summary>
	/// Same handle pattern as GetToolData: a zeroed slot or a wrong target type fails.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe mDBMSEngine GetEngine(qy* self) => (mDBMSEngine)GCHandle.FromIntPtr(new IntPtr(*(int*)self)).Target;

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeEngine(qy* self) {
		((GCHandle)new IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// The handle keeps the engine alive until FreeEngine; reassigning without freeing leaves the
	/// old handle allocated.
	/// </summary>
	internal static unsafe qy* AssignEngine(qy* self, mDBMSEngine target) {
		IntPtr handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWideStringEmpty(std.dw* self) => *(int*)((uint)self + 16) == 0;

	internal static unsafe uint GetWideLength(std.dw* self) => (uint)(*(int*)((uint)self + 16));

	/// <summary>
	/// Returns the int stored 4 bytes into the accessor.
	/// </summary>
	internal static unsafe int GetAccessorValue(CMIAccessor* self) => *(int*)((uint)self + 4);

	/// <summary>
	/// Code units compare as unsigned 16-bit values, and the result is -1, 0 or 1 at the first
	/// difference. Example: "ab" against "aZ" stops at 0x62 versus 0x5A and returns 1. A zero _N
	/// returns 0.
	/// </summary>
	internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N) {
		while (_N > 0) {
			if (*(short*)_S1 != *(short*)_S2) {
				return (*(ushort*)_S1 >= *(ushort*)_S2) ? 1 : (-1);
			}
			_S1++;
			_S2++;
			_N--;
		}
		return 0;
	}

	/// <summary>
	/// _N counts chars, so it is doubled into bytes; memmove copes with overlapping ranges.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N) => (char*)memmove(_S1, _S2, _N * 2);

	/// <summary>
	/// Intentionally empty placement delete.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place) {
	}

	/// <summary>
	/// Gives the same result as wmemcmp; 2 / sizeof(char) is 1, so each step moves one char.
	/// </summary>
	internal static unsafe int CompareWide(char* _First1, char* _First2, uint _Count) {
		uint remaining = _Count;
		char* right = _First2;
		char* left = _First1;
		if (_Count <= 0) {
			return 0;
		}
		while (*(short*)left == *(short*)right) {
			left += 2 / sizeof(char);
			right += 2 / sizeof(char);
			if (--remaining <= 0) {
				return 0;
			}
		}
		return (*(ushort*)left >= *(ushort*)right) ? 1 : (-1);
	}

	/// <summary>
	/// Scans to the zero terminator, then halves the byte distance. Example: "abc" ends 6 bytes in,
	/// giving 3; an empty string gives 0.
	/// </summary>
	internal static unsafe uint GetWideTextLength(char* _First) {
		char* end = _First;
		if (*(short*)_First != 0) {
			do {
				end += 2 / sizeof(char);
			}
			while (*(short*)end != 0);
		}
		return (uint)((int)((uint)end - (uint)_First) >> 1);
	}

	internal static unsafe char* MoveWide(char* _First1, char* _First2, uint _Count) => (char*)memmove(_First1, _First2, _Count * 2);

	internal static unsafe void AdoptIteratorBase(std._Iterator_base0* self, void* container) {
	}

	internal static uint ForwardLength(uint _Len) => _Len;

	internal static unsafe std.cl* InitTag(std.cl* self) => self;

	internal static unsafe void DestroyMap(std.vy* self) => fsn((std.wa*)self);

	/// <summary>
	/// Reads the int stored 8 bytes into the list.
	/// </summary>
	internal static unsafe int GetParameterCount(CMIParameterList* self) => *(int*)((uint)self + 8);

	internal static unsafe CMIParameterListInterface* CreateParameterList() {
		CMIParameterList* memory = (CMIParameterList*)@new(16u);
		bool constructed = false;
		CMIParameterList* list;
		try {
			if (memory != null) {
				list = fru(memory);
			}
			else {
				list = null;
			}
			constructed = true;
		}
		finally {
			if (!constructed) {
				delete(memory, (void*)16u);
			}
		}
		return (CMIParameterListInterface*)list;
	}

	/// <summary>
	/// Same shape as CreateParameterList, but fru also receives pList as its source.
	/// </summary>
	internal static unsafe CMIParameterListInterface* DupParameterList(CMIParameterListInterface* pList) {
		CMIParameterList* memory = (CMIParameterList*)@new(16u);
		bool constructed = false;
		CMIParameterList* list;
		try {
			if (memory != null) {
				list = fru(memory, (CMIParameterList*)pList);
			}
			else {
				list = null;
			}
			constructed = true;
		}
		finally {
			if (!constructed) {
				delete(memory, (void*)16u);
			}
		}
		return (CMIParameterListInterface*)list;
	}

	/// <summary>
	/// Iterators are equal exactly when they hold the same node pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsDiffer(std.vu* self, std.vu* _Right) => *(int*)self != *(int*)_Right;

	/// <summary>
	/// A node's value starts 16 bytes in, after its link fields.
	/// </summary>
	internal static unsafe std.vz* GetIteratorValue(std.vt* self) => (std.vz*)(*(int*)self + 16);

	internal static unsafe std.vt* InitIterator(std.vt* self) {
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// The tree stores its head node at offset 0 and its element count at offset 4.
	/// </summary>
	internal static unsafe uint GetTreeSize(std.wa* self) => (uint)(*(int*)((uint)self + 4));

	/// <summary>
	/// The end iterator is the head node itself.
	/// </summary>
	internal static unsafe std.vt* GetTreeEnd(std.wa* self, std.vt* result) {
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// Head and size are zeroed before fuk runs, so the map holds null rather than garbage while
	/// the head is created.
	/// </summary>
	internal static unsafe std.vy* InitMap(std.vy* self) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)self = (int)fuk((std.we*)self);
		return self;
	}

	internal static unsafe uint GetWideSize(std.dw* self) => (uint)(*(int*)((uint)self + 16));

	/// <summary>
	/// The offset is in chars, so it is shifted left once into bytes: _Off 3 is 6 bytes in. There
	/// is no bounds check.
	/// </summary>
	internal static unsafe char* GetWideCharAt(std.dw* self, uint _Off) {
		ref char* heapPointer = ref *(char**)self;
		char* result = (char*)self;
		if ((uint)(*(int*)((uint)self + 20)) >= 8) {
			result = heapPointer;
		}
		return (char*)((_Off << 1) + (int)result);
	}

	/// <summary>
	/// Self-assignment is skipped. Otherwise the source's live storage is chosen by its capacity
	/// and passed to fto with the source size.
	/// </summary>
	internal static unsafe std.dw* AssignWideString(std.dw* self, std.dw* _Right) {
		if (self != _Right) {
			ref char* heapPointer = ref *(char**)_Right;
			char* first = (char*)_Right;
			if ((uint)(*(int*)((uint)_Right + 20)) >= 8) {
				first = heapPointer;
			}
			fto(self, first, (uint)(*(int*)((uint)_Right + 16)));
		}
		return self;
	}

	internal static unsafe std.wc* GetIteratorNode(std.wb* self) => (std.wc*)(*(int*)self);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(std.vu* self, std.vu* _Right) => *(int*)self == *(int*)_Right;

	internal static unsafe std.vz* GetConstIteratorValue(std.vu* self) => (std.vz*)(*(int*)self + 16);

	internal static unsafe std.vu* InitConstIterator(std.vu* self) {
		*(int*)self = 0;
		return self;
	}

	internal static unsafe std.vt* InitIteratorBase(std.vt* self) {
		fuc((std.wb*)self);
		return self;
	}

	internal static unsafe std.vz* GetIteratorValueConst(std.vt* self) => (std.vz*)(*(int*)self + 16);

	/// <summary>
	/// _Plist is ignored; the iterator stores only the node.
	/// </summary>
	internal static unsafe std.vt* InitIterator(std.vt* self, std.wc* _Pnode, std.wd* _Plist) {
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe uint* GetTreeSizeSlot(std.we* self) => (uint*)((uint)self + 4);

	internal static unsafe uint* GetTreeSizeSlotConst(std.we* self) => (uint*)((uint)self + 4);

	internal static unsafe std.wc** GetHeadSlot(std.we* self) => (std.wc**)self;

	internal static unsafe std.wd* GetTreeVal(std.we* self) => (std.wd*)self;

	internal static unsafe std.wf* GetTreeComparer(std.we* self) => (std.wf*)self;

	/// <summary>
	/// The head is a single 48-byte node, the same size as every other node.
	/// </summary>
	internal static unsafe void FreeHeadNode(std.we* self) => DeallocateBlock(*(void**)self, 1u, 48u);

	/// <summary>
	/// Keys are wide strings at the start of the node value, 16 bytes into the node.
	/// </summary>
	internal static unsafe std.dw* GetNodeKey(std.wa* self, std.wc* _Pnode) => (std.dw*)((uint)_Pnode + 16);

	/// <summary>
	/// The head node keeps the leftmost node at offset 0, the root at 4 and the rightmost at 8.
	/// </summary>
	internal static unsafe std.wc** GetRootSlot(std.wa* self) => (std.wc**)(*(int*)self + 4);

	internal static unsafe std.wc** GetRightmostSlot(std.wa* self) => (std.wc**)(*(int*)self + 8);

	internal static unsafe std.wc** GetLeftmostSlot(std.wa* self) => (std.wc**)(*(int*)self);

	internal static unsafe std.wg* FindEqualRange(std.wa* self, std.wg* result, std.dw* _Keyval) {
		fus(self, result, _Keyval);
		return result;
	}

	/// <summary>
	/// The iterator simply wraps the node pointer returned by fut.
	/// </summary>
	internal static unsafe std.vt* FindIterator(std.wa* self, std.vt* result, std.dw* _Keyval) {
		*(int*)result = (int)fut(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Same steps as InitMap; _Parg is ignored.
	/// </summary>
	internal static unsafe std.wa* InitTree(std.wa* self, std.wf* _Parg) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)self = (int)fuk((std.we*)self);
		return self;
	}

	/// <summary>
	/// True only when fvj reports a negative result, so equal keys are not less.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareLess(std.wf* self, std.dw* _Left, std.dw* _Right) {
		if (fvj(_Left, _Right) >= 0) {
			return false;
		}
		return true;
	}

	internal static unsafe char* GetWideValPointerConst(std.fc* self) {
		ref char* heapPointer = ref *(char**)self;
		char* result = (char*)self;
		if ((uint)(*(int*)((uint)self + 20)) >= 8) {
			result = heapPointer;
		}
		return result;
	}

	internal static unsafe std.fr* GetWideAllocatorConst(std.eu* self) => (std.fr*)self;

	internal static unsafe void InitWideString(std.eu* self, std.fr* _Al) {
	}

	/// <summary>
	/// Returns _Val unchanged.
	/// </summary>
	internal static unsafe std.vz* ForwardValue(std.vz* _Val) => _Val;

	internal static unsafe std.wj* GetNodeAllocPair(std.wi* self) => (std.wj*)self;

	internal static unsafe std.wf* GetPairComparer(std.wi* self) => (std.wf*)self;

	internal static unsafe std.wd* GetPairTreeVal(std.wj* self) => (std.wd*)self;

	internal static unsafe std.wb* InitIteratorNode(std.wb* self) {
		*(int*)self = 0;
		return self;
	}

	internal static unsafe std.vu* InitConstIteratorBase(std.vu* self) {
		fuc((std.wb*)self);
		return self;
	}

	internal static unsafe std.vu* InitConstIterator(std.vu* self, std.wc* _Pnode, std.wd* _Plist) {
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe void DeallocateNodes(std.wk* self, std.wc* _Ptr, uint _Count) => DeallocateBlock(_Ptr, _Count, 48u);

	internal static unsafe std.wc** GetHeadSlotConst(std.we* self) => (std.wc**)self;

	internal static unsafe std.wd* GetTreeValConst(std.we* self) => (std.wd*)self;

	internal static unsafe std.wk* GetNodeAllocator(std.we* self) => (std.wk*)self;

	internal static unsafe void FreeNode(std.we* self, std.wc* _Pnode) => DeallocateBlock(_Pnode, 1u, 48u);

	/// <summary>
	/// Same zero-then-create order as InitMap, applied to the tree value directly.
	/// </summary>
	internal static unsafe std.we* InitTreeComp(std.we* self, std.wf* _Parg) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		*(int*)self = (int)fuk(self);
		return self;
	}

	internal static unsafe std.dw* GetValueKey(std.wa* self, std.vz* _Val) => (std.dw*)_Val;

	internal static unsafe std.fr* GetWideAllocAllocatorConst(std.ey* self) => (std.fr*)self;

	internal static unsafe std.wj* GetNodeAllocPairConst(std.wi* self) => (std.wj*)self;

	internal static unsafe std.wd* GetPairTreeValConst(std.wj* self) => (std.wd*)self;

	internal static unsafe std.wk* GetPairNodeAllocator(std.wj* self) => (std.wk*)self;

	internal static unsafe std.wb* InitIteratorNode(std.wb* self, std.wc* _Pnode, std.wd* _Plist) {
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe void CreateHead(std.we* self) => *(int*)self = (int)fuk(self);

	/// <summary>
	/// Nodes are 48 bytes, so a single node takes the plain path; only a count of 86 or more
	/// reaches 4096 bytes and is aligned.
	/// </summary>
	internal static unsafe std.wc* AllocateNodes(std.wk* self, uint _Count) => (std.wc*)AllocateBlock(_Count, 48u, true);

	internal static unsafe std.wd* ForwardTreeVal(std.wd* _Val) => _Val;

	/// <summary>
	/// Fills result through fvo and returns it for chaining.
	/// </summary>
	internal static unsafe std.wl* FindInMap(std.vy* self, std.wl* result, std.dw* _Keyval) {
		fvo(self, result, _Keyval);
		return result;
	}

	internal static unsafe std.dw* ForwardWideString(std.dw* _Val) => _Val;

	internal static unsafe std.vz* PassValue(std.vz* _Val) => _Val;

	/// <summary>
	/// Same rule as CompareLess, without a comparer object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WideLess(std.dw* _Left, std.dw* _Right) {
		if (fvj(_Left, _Right) >= 0) {
			return false;
		}
		return true;
	}

	internal static unsafe void PropagateWideAllocator(std.fr* _Left, std.fr* _Right) {
	}

	internal static unsafe std.wc** ForwardNodePointer(std.wc** _Val) => _Val;

	internal static unsafe void DestroyNodePointer(std.wk* allocator, std.wc** _Ptr) {
	}

	/// <summary>
	/// Zeroes head and size only; unlike InitTreeComp, it creates no head node.
	/// </summary>
	internal static unsafe std.wi* InitNodeAllocPair(std.wi* self, std._One_then_variadic_args_t oneArgs, std.wf* _Val1, std._Zero_then_variadic_args_t* zeroArgs) {
		*(int*)self = 0;
		*(int*)((uint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// The key is the first member of the value, so the cast needs no offset.
	/// </summary>
	internal static unsafe std.dw* KeyOfValue(std.vz* _Val) => (std.dw*)_Val;
}
