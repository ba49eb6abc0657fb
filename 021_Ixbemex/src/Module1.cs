/*
 * Static helpers that work on raw unmanaged memory through fixed byte offsets: buffer allocation
 * and release, character storage that is either inline or on the heap, three-pointer element
 * arrays, reference counts guarded by critical sections, and field accessors for column, metadata
 * and order-by records. Allocate and Deallocate are a pair that must see the same element count
 * and size, because Deallocate recomputes the byte size to decide whether the block carries a
 * saved raw pointer below a 32-byte-aligned address. The character and array Tidy, ChangeArray and
 * element allocators all go through that pair. Every offset and pointer-to-int cast assumes
 * pointers occupy 4 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 626

internal partial class Module1
{
        /// <summary>
        /// Constructs nothing and returns the caller's storage unchanged; _Size is ignored.
        /// </summary>
        internal static unsafe void* @new(uint _Size, void* _Where)
        {
          return _Where;
        }

        internal static unsafe void DestroyExceptionPtr(std.exception_ptr* b)
        {
          __ExceptionPtrDestroy((void*) b);
        }

        [SpecialName]
        internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* b, std.exception_ptr* _Rhs)
        {
          // Copies the right-hand exception state into b and returns b so assignments can chain.
          __ExceptionPtrCopy((void*) b, (void*) _Rhs);
          return b;
        }

        internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
        {
          *_Left = *_Right;
        }

        internal static unsafe void OrphanAllIterators(std._Container_base0* b)
        {
        }

        /// <summary>
        /// Ignores A_0 and zeroes the first int of b, so none of the source's state is carried
        /// over.
        /// </summary>
        [SpecialName]
        internal static unsafe std._Container_base12* AssignContainer(std._Container_base12* b, std._Container_base12* A_0)
        {
          *(int*) b = 0;
          return b;
        }

        internal static unsafe void AdoptContainer(std._Iterator_base12* b, std._Container_base12* _Parent)
        {
          // A null parent leaves b untouched; otherwise b's first int is copied from the parent's
          // first int.
          if (_Parent == null)
            return;
          *(int*) b = *(int*) _Parent;
        }

        [SpecialName]
        internal static unsafe std.cd* AssignValue(std.cd* b, std.cd* A_0)
        {
          return b;
        }

        internal static int GetMaxInt()
        {
          return int.MaxValue;
        }

        internal static unsafe void* Allocate(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
        {
          // Zero elements gives a null pointer without allocating, so callers and Deallocate must
          // accept null for empty buffers.
          if (_Count == 0U)
            return (void*) 0;
          // Rejects counts whose byte total would not fit in a uint before multiplying, e.g. _Sz 4
          // with _Count 0x40000000 goes to kve.
          if (uint.MaxValue / _Sz < _Count)
            Module1.kve();
          uint size = _Count * _Sz;
          // Blocks of 4096 bytes or more get extra room so the returned address can be rounded to
          // a 32-byte boundary.
          if (_Try_aligned_allocation && 4096U <= size)
          {
            // The 35 extra bytes cover up to 31 bytes of rounding plus the 4-byte slot for the
            // saved raw address.
            uint blockSize = size + 35U;
            // If adding 35 wraps past uint.MaxValue the sum is not larger than size, so overflow
            // goes to kve.
            if (blockSize <= size)
              Module1.kve();
            void* rawPtr = Module1.@new(blockSize);
            if (rawPtr == null)
              Module1._invalid_parameter_noinfo_noreturn();
            // Example: raw 0x1008 plus 35 is 0x102B, masked down to 0x1020, which is 24 bytes in;
            // the offset always lands between 4 and 35, leaving room for the header.
            void* aligned = (void*) ((uint) rawPtr + 35U & 4294967264U);
            *(int*) ((IntPtr) aligned - 4) = (int) rawPtr;
            return aligned;
          }
          // Otherwise the block is handed back as allocated, with no header.
          void* block = Module1.@new(size);
          if (block == null)
            Module1._invalid_parameter_noinfo_noreturn();
          return block;
        }

        internal static unsafe void Deallocate(void* _Ptr, uint _Count, uint _Sz)
        {
          // Recomputes the byte size from the count and size given to Allocate; a pair that
          // overflows skips the direct free and fails the aligned check.
          bool sizeValid = _Count <= uint.MaxValue / _Sz;
          // Under 4096 bytes Allocate returned the raw block, so it is freed directly.
          if (sizeValid && 4096U > _Count * _Sz)
          {
            Module1.delete(_Ptr);
            return;
          }
          uint rawPtr = 0;
          bool alignedValid = false;
          // An aligned block must sit on a 32-byte boundary; its raw address is then read from the
          // 4 bytes just below it.
          if (sizeValid && ((uint) _Ptr & 31U) == 0U)
          {
            rawPtr = (uint) *(int*) ((IntPtr) _Ptr - 4);
            // The saved address must lie 4 to 35 bytes below the pointer, the only range Allocate
            // produces; anything else goes to _invalid_parameter_noinfo_noreturn before delete
            // runs.
            if (rawPtr < (uint) _Ptr)
            {
              uint offset = (uint) _Ptr - rawPtr;
              alignedValid = 4U <= offset && offset <= 35U;
            }
          }
          if (!alignedValid)
            Module1._invalid_parameter_noinfo_noreturn();
          // Frees the original block, not the aligned pointer the caller held.
          Module1.delete((void*) rawPtr);
        }

        /// <summary>
        /// Both CopyConstants and AssignConstants return b and read nothing from A_0.
        /// </summary>
        internal static unsafe DataAccessMetadataConstants* CopyConstants(
          DataAccessMetadataConstants* b,
          DataAccessMetadataConstants* A_0)
        {
          return b;
        }

        internal static unsafe DataAccessMetadataConstants* AssignConstants(
          DataAccessMetadataConstants* b,
          DataAccessMetadataConstants* A_0)
        {
          return b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool MIIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
        {
          // Compares the two 16-byte values byte by byte, returning false at the first difference
          // and true once all 16 match.
          byte* left = (byte*) rguid1;
          byte* right = (byte*) rguid2;
          uint remaining = 16;
          while (*left == *right)
          {
            if (remaining == 1U)
              return true;
            --remaining;
            ++left;
            ++right;
          }
          return false;
        }

        internal static unsafe void Lock(MIGuard* b)
        {
          // The critical section sits 4 bytes into the guard; Lock and Unlock must be paired on
          // the same object.
          Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*) ((IntPtr) b + 4));
        }

        internal static unsafe void Unlock(MIGuard* b)
        {
          Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) ((IntPtr) b + 4));
        }

        internal static unsafe void AddRef(MIComponent* b)
        {
          // The count at offset 4 is only changed or read while holding the critical section at
          // offset 16, which GetRefCount shares.
          _RTL_CRITICAL_SECTION* criticalSection = (_RTL_CRITICAL_SECTION*) ((IntPtr) b + 16);
          Module1.EnterCriticalSection(criticalSection);
          *(int*) ((IntPtr) b + 4) = *(int*) ((IntPtr) b + 4) + 1;
          Module1.LeaveCriticalSection(criticalSection);
        }

        internal static unsafe uint GetRefCount(MIComponent* b)
        {
          _RTL_CRITICAL_SECTION* criticalSection = (_RTL_CRITICAL_SECTION*) ((IntPtr) b + 16);
          Module1.EnterCriticalSection(criticalSection);
          // The value is copied out before leaving the section, so another thread may change the
          // count before the caller uses it.
          int refCount = *(int*) ((IntPtr) b + 4);
          Module1.LeaveCriticalSection(criticalSection);
          return (uint) refCount;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsInitialized(MIComponent* b)
        {
          // Any nonzero byte at offset 8 counts as initialized.
          return (uint) *(byte*) ((IntPtr) b + 8) > 0U;
        }

        /// <summary>
        /// SetAllType, ClearAllType and GetAllType share the pointer slot at offset 64; clearing
        /// writes zero there, and both setters always return true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool SetAllType(DABaseColumn* b, Ixbemex.AllType* pAllType)
        {
          *(Ixbemex.AllType**) ((IntPtr) b + 64) = pAllType;
          return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ClearAllType(DABaseColumn* b)
        {
          *(int*) ((IntPtr) b + 64) = 0;
          return true;
        }

        internal static unsafe Ixbemex.AllType* GetAllType(DABaseColumn* b)
        {
          return *(Ixbemex.AllType**) ((IntPtr) b + 64);
        }

        internal static unsafe Ixbemex.MIDataset* GetDataset(DABaseColumn* b)
        {
          // Both dataset getters read the same pointer at offset 60.
          return *(Ixbemex.MIDataset**) ((IntPtr) b + 60);
        }

        internal static unsafe Ixbemex.MIDataset* GetDatasetConst(DABaseColumn* b)
        {
          return *(Ixbemex.MIDataset**) ((IntPtr) b + 60);
        }

        internal static unsafe uint GetOrdinal(DABaseColumn* b)
        {
          // The ordinal is stored as an int at offset 56 and reinterpreted as unsigned.
          return (uint) *(int*) ((IntPtr) b + 56);
        }

        /// <summary>
        /// These Destroy overloads have no body, so they release nothing.
        /// </summary>
        internal static unsafe void Destroy(std.ej* b)
        {
        }

        internal static unsafe void Destroy(std.en* b)
        {
        }

        internal static unsafe void Destroy(std.er* b)
        {
        }

        internal static unsafe void Destroy(std.er._Bxty* b)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool UsesHeapBuffer(std.er* b)
        {
          // A capacity of 16 or more at offset 20 means the characters live in a separate buffer
          // whose address fills the first 4 bytes; below 16 they sit inline in the object.
          return (uint) *(int*) ((IntPtr) b + 20) >= 16U;
        }

        internal static unsafe sbyte* GetCharPtr(std.er* b)
        {
          sbyte* chars = (sbyte*) b;
          // Example: capacity 15 returns b itself; capacity 31 returns the pointer stored at b.
          int onHeap = (uint) *(int*) ((IntPtr) b + 20) >= 16U ? 1 : 0;
          if (onHeap != 0)
            chars = (sbyte*) *(int*) b;
          return chars;
        }

        internal static unsafe std.ew* CopyAllocator(std.ew* b, std.ew* _Al)
        {
          return b;
        }

        internal static unsafe std.er* GetStringValue(std.ej* b)
        {
          // The cast alone yields the value because it starts at offset 0; the allocator accessors
          // below return that same address.
          return (std.er*) b;
        }

        internal static unsafe std.er* GetStringValueConst(std.ej* b)
        {
          return (std.er*) b;
        }

        internal static unsafe std.ew* GetAllocator(std.ej* b)
        {
          return (std.ew*) b;
        }

        internal static unsafe std.ew* GetAllocatorConst(std.ej* b)
        {
          return (std.ew*) b;
        }

        internal static unsafe void FreeStringProxy(std.ej* b)
        {
        }

        internal static unsafe void Tidy(std.cz* b)
        {
          // Frees capacity + 1 bytes when on the heap, the extra byte covering the terminator,
          // then restores the empty inline state: size 0 at offset 16, capacity 15 at offset 20,
          // first char zero. Example: capacity 31 releases 32 bytes.
          uint capacity = (uint) *(int*) ((IntPtr) b + 20);
          int onHeap = capacity >= 16U ? 1 : 0;
          if (onHeap != 0)
            Module1.Deallocate((void*) *(int*) b, capacity + 1U, 1U);
          *(int*) ((IntPtr) b + 16) = 0;
          *(int*) ((IntPtr) b + 20) = 15;
          *(sbyte*) b = (sbyte) 0;
        }

        internal static unsafe uint GetMaxSize(std.cz* b)
        {
          return (uint) int.MaxValue;
        }

        internal static unsafe uint* MaxOf(uint* _Left, uint* _Right)
        {
          // Ties return _Left.
          return (uint) *_Left >= (uint) *_Right ? _Left : _Right;
        }

        internal static unsafe sbyte* AllocateElements(std.ew* b, uint _Count)
        {
          // Allocates single-byte elements through Allocate, so buffers of 4096 bytes or more come
          // back 32-byte aligned and must be released with DeallocateElements and the same count.
          return (sbyte*) Module1.Allocate(_Count, 1U, true);
        }

        internal static unsafe void DeallocateElements(std.ew* b, sbyte* _Ptr, uint _Count)
        {
          Module1.Deallocate((void*) _Ptr, _Count, 1U);
        }

        internal static unsafe std.er* GetStringValue(std.en* b)
        {
          return (std.er*) b;
        }

        internal static unsafe std.er* GetStringValueConst(std.en* b)
        {
          return (std.er*) b;
        }

        internal static unsafe std.ew* GetAllocator(std.en* b)
        {
          return (std.ew*) b;
        }

        internal static unsafe std.ew* GetAllocatorConst(std.en* b)
        {
          return (std.ew*) b;
        }

        internal static unsafe uint GetMaxSize(std.ew* A_0)
        {
          return 4294967295U;
        }

        internal static unsafe uint* MinOf(uint* _Left, uint* _Right)
        {
          // Ties return _Left.
          return (uint) *_Right >= (uint) *_Left ? _Left : _Right;
        }

        internal static unsafe sbyte* Unfancy(sbyte* _Ptr)
        {
          return _Ptr;
        }

        internal static unsafe sbyte** AddressOf(sbyte** _Val)
        {
          return _Val;
        }

        internal static unsafe void DestroyPointer(std.ew* __unnamed000, sbyte** _Ptr)
        {
        }

        internal static unsafe void ConstructPointer(std.ew* __unnamed000, sbyte** _Ptr, sbyte** b)
        {
          *_Ptr = *b;
        }

        internal static unsafe std.er._Bxty* ConstructBuffer(std.er._Bxty* b)
        {
          return b;
        }

        internal static unsafe std.ew* Forward(std.ew* _Arg)
        {
          return _Arg;
        }

        internal static unsafe sbyte** Forward(sbyte** _Arg)
        {
          return _Arg;
        }

        internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
        {
          // Shifting by one turns a count of 2-byte units into bytes; memmove allows the regions
          // to overlap.
          return (char*) Module1.memmove((void*) _S1, (void*) _S2, _N << 1);
        }

        internal static unsafe uint WideStringLength(char* _First)
        {
          char* end = _First;
          // An empty string returns 0 without stepping; otherwise end advances one 2-byte unit at
          // a time until it reaches a zero unit.
          if ((int) *(short*) _First != 0)
          {
            do
            {
              end = end + 1;
            }
            while ((int) *(short*) end != 0);
          }
          // Halves the byte distance to get units: three chars before the terminator span 6 bytes,
          // giving 3.
          return (uint) ((int) end - (int) _First >> 1);
        }

        internal static unsafe char* MoveWideChars(char* _First1, char* _First2, uint _Count)
        {
          return (char*) Module1.memmove((void*) _First1, (void*) _First2, _Count << 1);
        }

        internal static unsafe void AssignWideChar(char* _Left, char* _Right)
        {
          *(short*) _Left = *(short*) _Right;
        }

        internal static uint ConvertLength(uint _Len)
        {
          return _Len;
        }

        internal static unsafe MIUnknown* QueryInterface(MIUnknown* b, _GUID* A_0)
        {
          // Returns null whatever GUID is asked for; the Const form does the same.
          return (MIUnknown*) 0;
        }

        internal static unsafe MIUnknown* QueryInterfaceConst(MIUnknown* b, _GUID* A_0)
        {
          return (MIUnknown*) 0;
        }

        internal static unsafe Ixbemex.MITable* GetTable(DAColumn* b)
        {
          // GetTable and SetTable share the pointer slot at offset 48.
          return *(Ixbemex.MITable**) ((IntPtr) b + 48);
        }

        internal static unsafe void SetTable(DAColumn* b, Ixbemex.MITable* pTable)
        {
          *(Ixbemex.MITable**) ((IntPtr) b + 48) = pTable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool TryGetDataset(DAColumn* b, Ixbemex.MIDataset** A_0)
        {
          // Never supplies a dataset and leaves A_0 untouched.
          return false;
        }

        internal static unsafe char* GetColumnName(DAColumn* b)
        {
          // Reads the pointer at offset 44, the same one GetColumnInfo returns, and gives the
          // address 8 bytes into that object.
          return (char*) (*(int*) ((IntPtr) b + 44) + 8);
        }

        internal static unsafe Ixbemex.MIColumnInfo* GetColumnInfo(DAColumn* b)
        {
          return *(Ixbemex.MIColumnInfo**) ((IntPtr) b + 44);
        }

        /// <summary>
        /// These evaluation hooks give fixed answers whatever packet is passed: never constant,
        /// expression type EXPR_COLUMN, simple, one column; BeginEvaluation and EndEvaluation do
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsConstantExpression(DAColumn* b, Ixbemex.ExprPacket* A_0)
        {
          return false;
        }

        internal static unsafe void BeginEvaluation(DAColumn* b, Ixbemex.ExprPacket* A_0)
        {
        }

        internal static unsafe void EndEvaluation(DAColumn* b, Ixbemex.ExprPacket* A_0)
        {
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE GetExpressionType(DAColumn* b, Ixbemex.ExprPacket* context)
        {
          return Ixbemex.EXPRESSION_TYPE.EXPR_COLUMN;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsSimpleExpression(DAColumn* b, Ixbemex.ExprPacket* context)
        {
          return true;
        }

        internal static unsafe int GetColumnCount(DAColumn* b, Ixbemex.ExprPacket* context)
        {
          return 1;
        }

        internal static unsafe char* GetWideCharPtr(std.dl* b)
        {
          char* chars = (char*) b;
          // The wide-character form switches to heap storage at capacity 8 rather than 16, since
          // each unit takes 2 bytes.
          int onHeap = (uint) *(int*) ((IntPtr) b + 20) >= 8U ? 1 : 0;
          if (onHeap != 0)
            chars = (char*) *(int*) b;
          return chars;
        }

        internal static unsafe void Destroy(std.ei* b)
        {
        }

        internal static unsafe void Destroy(std.em* b)
        {
        }

        internal static unsafe void Destroy(std.eq* b)
        {
        }

        internal static unsafe void Destroy(std.eq._Bxty* b)
        {
        }

        internal static unsafe char* GetWideCharPtr(std.eq* b)
        {
          char* chars = (char*) b;
          int onHeap = (uint) *(int*) ((IntPtr) b + 20) >= 8U ? 1 : 0;
          if (onHeap != 0)
            chars = (char*) *(int*) b;
          return chars;
        }

        internal static unsafe std.fb* CopyAllocator(std.fb* b, std.fb* _Al)
        {
          return b;
        }

        internal static unsafe std.eq* GetStringValue(std.ei* b)
        {
          return (std.eq*) b;
        }

        internal static unsafe std.fb* GetAllocator(std.ei* b)
        {
          return (std.fb*) b;
        }

        internal static unsafe std.fb* GetAllocatorConst(std.ei* b)
        {
          return (std.fb*) b;
        }

        internal static unsafe void Tidy(std.dl* b)
        {
          // Frees capacity + 1 two-byte units when on the heap, then resets size 0, capacity 7 and
          // a zero first unit.
          uint capacity = (uint) *(int*) ((IntPtr) b + 20);
          int onHeap = capacity >= 8U ? 1 : 0;
          if (onHeap != 0)
            Module1.Deallocate((void*) *(int*) b, capacity + 1U, 2U);
          *(int*) ((IntPtr) b + 16) = 0;
          *(int*) ((IntPtr) b + 20) = 7;
          *(short*) b = (short) 0;
        }

        /// <summary>
        /// Writes the same empty state as Tidy but frees nothing, so it suits only objects whose
        /// storage is not on the heap or was already released.
        /// </summary>
        internal static unsafe void ResetToEmpty(std.dl* b)
        {
          *(int*) ((IntPtr) b + 16) = 0;
          *(int*) ((IntPtr) b + 20) = 7;
          *(short*) b = (short) 0;
        }

        internal static unsafe std.eq* GetStringValue(std.em* b)
        {
          return (std.eq*) b;
        }

        internal static unsafe std.fb* GetAllocator(std.em* b)
        {
          return (std.fb*) b;
        }

        internal static unsafe std.fb* GetAllocatorConst(std.em* b)
        {
          return (std.fb*) b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool UsesHeapBuffer(std.eq* b)
        {
          return (uint) *(int*) ((IntPtr) b + 20) >= 8U;
        }

        internal static unsafe char* GetWideCharPtrConst(std.eq* b)
        {
          char* chars = (char*) b;
          int onHeap = (uint) *(int*) ((IntPtr) b + 20) >= 8U ? 1 : 0;
          if (onHeap != 0)
            chars = (char*) *(int*) b;
          return chars;
        }

        internal static unsafe std.eq* GetStringValueConst(std.ei* b)
        {
          return (std.eq*) b;
        }

        internal static unsafe void FreeStringProxy(std.ei* b)
        {
        }

        internal static unsafe uint GetMaxSize(std.dl* b)
        {
          // Returns 2147483646 as the limit, unlike the int.MaxValue returned for the 2-byte
          // allocator.
          return 2147483646U;
        }

        internal static unsafe char* AllocateElements(std.fb* b, uint _Count)
        {
          // Allocates 2-byte elements, so the count passed to DeallocateElements must match.
          return (char*) Module1.Allocate(_Count, 2U, true);
        }

        internal static unsafe void DeallocateElements(std.fb* b, char* _Ptr, uint _Count)
        {
          Module1.Deallocate((void*) _Ptr, _Count, 2U);
        }

        internal static unsafe std.eq* GetStringValueConst(std.em* b)
        {
          return (std.eq*) b;
        }

        internal static unsafe uint GetMaxSize(std.fb* A_0)
        {
          return (uint) int.MaxValue;
        }

        internal static unsafe char* Unfancy(char* _Ptr)
        {
          return _Ptr;
        }

        internal static unsafe char** AddressOf(char** _Val)
        {
          return _Val;
        }

        internal static unsafe void DestroyPointer(std.fb* __unnamed000, char** _Ptr)
        {
        }

        internal static unsafe void ConstructPointer(std.fb* __unnamed000, char** _Ptr, char** b)
        {
          *_Ptr = *b;
        }

        internal static unsafe std.fb* ConstructAllocator(std.fb* b)
        {
          return b;
        }

        internal static unsafe std.eq._Bxty* ConstructBuffer(std.eq._Bxty* b)
        {
          return b;
        }

        internal static unsafe std.fb* Forward(std.fb* _Arg)
        {
          return _Arg;
        }

        internal static unsafe char** Forward(char** _Arg)
        {
          return _Arg;
        }

        internal static unsafe void AdoptContainer(std._Iterator_base0* b, void* A_0)
        {
        }

        internal static unsafe uint GetColumnOrdinal(Ixbemex.MIOrderBy* b)
        {
          // Each order-by entry is 8 bytes: the ordinal at offset 0 and the direction at offset 4.
          return (uint) *(int*) b;
        }

        internal static unsafe Ixbemex.MIOrderBy.MIOrderByDirection GetDirection(Ixbemex.MIOrderBy* b)
        {
          return (Ixbemex.MIOrderBy.MIOrderByDirection) *(int*) ((IntPtr) b + 4);
        }

        internal static unsafe std.dl* GetSpecificationString(Ixbemex.MISpecification* b)
        {
          // Returns the address of the string stored inline at offset 48, not a copy.
          return (std.dl*) ((IntPtr) b + 48);
        }

        internal static unsafe void ResetSessionMetadata(Ixbemex.MITableSessionMetadata* b)
        {
          Module1.fjh(b, 0);
        }

        internal static unsafe Ixbemex.Metadata* GetMetadata(Ixbemex.MITableMetadata* b)
        {
          // fkn is called on b before the pointer at offset 12 is read, so that call comes first
          // on every read.
          Module1.fkn(b);
          return *(Ixbemex.Metadata**) ((IntPtr) b + 12);
        }

        internal static unsafe std.dl* GetMetadataString(Ixbemex.MITableMetadata* b)
        {
          return (std.dl*) ((IntPtr) b + 72);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool CheckPermissions(Ixbemex.MITableMetadata* b, int iRead, int iReadAll, int iEdit)
        {
          // Short-circuits: eof runs only when eod passes, and eoe only when both pass.
          return Module1.eod(b, iRead) && Module1.eof(b, iReadAll) && Module1.eoe(b, iEdit);
        }

        /// <summary>
        /// Sets the byte at offset 8 to 1, then compares cif's int at offset 4 with the element
        /// count of the 4-byte array spanning offsets 96 and 100 of b; at or past that count fjq
        /// handles cif, otherwise fjr. Example: 5 entries and a value of 5 go to fjq.
        /// </summary>
        internal static unsafe Ixbemex.MIColumnInfo* SetColumnInfo(Ixbemex.MITableMetadata* b, Ixbemex.MIColumnInfo* cif)
        {
          *(sbyte*) ((IntPtr) b + 8) = (sbyte) 1;
          return (uint) *(int*) ((IntPtr) cif + 4) >= (uint) (*(int*) ((IntPtr) b + 96 + 4) - *(int*) ((IntPtr) b + 96) >> 2) ? Module1.fjq(b, cif) : Module1.fjr(b, cif);
        }

        internal static unsafe Ixbemex.MIDataKey* GetDataKey(DATableKey* b)
        {
          // Both key getters read the pointer at offset 8.
          return *(Ixbemex.MIDataKey**) ((IntPtr) b + 8);
        }

        internal static unsafe Ixbemex.MIDataKey* GetDataKeyConst(DATableKey* b)
        {
          return *(Ixbemex.MIDataKey**) ((IntPtr) b + 8);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsDefaultOrderBy(std.ki* pColList, uint* pGroupByColOrds, Ixbemex.MIOrderBy* pOrderColOrds)
        {
          bool matches = true;
          // If any of the three lists is null, the result stays true.
          if (pColList != null && pGroupByColOrds != null && pOrderColOrds != null)
          {
            // Column count is the byte span between pColList's first two ints divided by 4.
            uint columnCount = (uint) (*(int*) ((IntPtr) pColList + 4) - *(int*) pColList >> 2);
            uint groupByCount = 0;
            uint* groupByOrdinal = pGroupByColOrds;
            // Group-by ordinals end at the first value not below the column count, so the list
            // must contain such a terminator.
            while (*groupByOrdinal < columnCount)
            {
              ++groupByCount;
              groupByOrdinal = groupByOrdinal + 1;
            }
            uint orderByCount = 0;
            int* directionPtr = (int*) ((IntPtr) pOrderColOrds + 4);
            // Order-by entries end at the first zero direction, stepping two ints per 8-byte
            // entry.
            while (*directionPtr != 0)
            {
              ++orderByCount;
              directionPtr = directionPtr + 2;
            }
            // Example: group-by 2, 0 and order-by (2, d), (0, d) with nonzero d give counts of 2
            // and matching ordinals, so true; order-by (0, d), (2, d) fails at index 0.
            if (groupByCount == orderByCount)
            {
              // Only ordinals are compared; directions do not affect the result.
              for (uint index = 0; index < orderByCount && matches; ++index)
                matches = *(int*) ((IntPtr) pOrderColOrds + (int) (index * 8U)) == (int) pGroupByColOrds[index];
            }
            else
              matches = false;
          }
          return matches;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsOderByDesc(Ixbemex.MIOrderBy* pOrderColOrds)
        {
          // Scans the direction at offset 4 of each 8-byte entry until a zero, returning true on
          // the first Descending; a list that starts with zero gives false.
          uint index = 0;
          int direction = *(int*) ((IntPtr) pOrderColOrds + 4);
          while (direction != 0)
          {
            if (direction == (int) Ixbemex.MIOrderBy.MIOrderByDirection.Descending)
              return true;
            ++index;
            direction = *(int*) ((IntPtr) pOrderColOrds + (int) (index * 8U) + 4);
          }
          return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IteratorNotEqual(std.kk* b, std.kk* _Right)
        {
          // Iterators compare by their stored pointer alone.
          return *(int*) b != *(int*) _Right;
        }

        internal static unsafe DAColumn** Dereference(std.kl* b)
        {
          return *(DAColumn***) b;
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE* ElementAt(
          std.km* b,
          uint _Pos)
        {
          // Adds _Pos * 4 to the begin pointer at offset 0; _Pos must be below GetSize for the
          // result to point at an element.
          return (Ixbemex.EXPRESSION_TYPE*) ((int) (_Pos * 4U) + *(int*) b);
        }

        internal static unsafe uint GetSize(std.km* b)
        {
          // Element count is the byte span between the pointers at offsets 0 and 4 divided by 4.
          return (uint) (*(int*) ((IntPtr) b + 4) - *(int*) b >> 2);
        }

        internal static unsafe void PushBack(std.km* b, Ixbemex.EXPRESSION_TYPE* _Val)
        {
          Module1.eou(b, _Val);
        }

        internal static unsafe void Destroy(std.km* b)
        {
          Module1.Tidy(b);
        }

        /// <summary>
        /// Zeroes the begin, end and storage-end pointers, the state Tidy treats as owning nothing.
        /// </summary>
        internal static unsafe std.km* InitializeEmpty(std.km* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe uint GetSize(std.kp* b)
        {
          return (uint) (*(int*) ((IntPtr) b + 4) - *(int*) b >> 2);
        }

        internal static unsafe uint GetSize(std.kj* b)
        {
          return (uint) (*(int*) ((IntPtr) b + 4) - *(int*) b >> 2);
        }

        internal static unsafe std.kl* End(std.kj* b, std.kl* e)
        {
          *(int*) e = *(int*) ((IntPtr) b + 4);
          return e;
        }

        internal static unsafe std.kl* Begin(std.kj* b, std.kl* e)
        {
          *(int*) e = *(int*) b;
          return e;
        }

        internal static unsafe void PushBack(std.kj* b, DAColumn** _Val)
        {
          Module1.epc(b, _Val);
        }

        internal static unsafe void Destroy(std.kj* b)
        {
          Module1.Tidy(b);
        }

        internal static unsafe std.kj* InitializeEmpty(std.kj* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe void PushBack(std.kq* b, Ixbemex.AllType** _Val)
        {
          Module1.epg(b, _Val);
        }

        internal static unsafe void Destroy(std.kq* b)
        {
          Module1.era(b);
        }

        internal static unsafe std.kq* InitializeEmpty(std.kq* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe Ixbemex.ExprPacket** ElementAt(std.ki* b, uint _Pos)
        {
          return (Ixbemex.ExprPacket**) ((int) (_Pos * 4U) + *(int*) b);
        }

        internal static unsafe uint GetSize(std.ki* b)
        {
          return (uint) (*(int*) ((IntPtr) b + 4) - *(int*) b >> 2);
        }

        internal static unsafe char* GetWideCharPtrConst(std.dl* b)
        {
          char* chars = (char*) b;
          int onHeap = (uint) *(int*) ((IntPtr) b + 20) >= 8U ? 1 : 0;
          if (onHeap != 0)
            chars = (char*) *(int*) b;
          return chars;
        }

        internal static unsafe void Clear(std.dl* b)
        {
          Module1.erj(b, 0U);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IteratorEqual(std.kk* b, std.kk* _Right)
        {
          return *(int*) b == *(int*) _Right;
        }

        internal static unsafe DAColumn** Dereference(std.kk* b)
        {
          return *(DAColumn***) b;
        }

        internal static unsafe std.kl* Increment(std.kl* b)
        {
          *(int*) b = *(int*) b + 4;
          return b;
        }

        internal static unsafe std.kl* InitializeIterator(std.kl* b, DAColumn** _Parg, std._Container_base0* _Pvector)
        {
          *(DAColumn***) b = _Parg;
          return b;
        }

        internal static unsafe DAColumn*** GetLastPtr(std.kr* b)
        {
          // The kr, ku, kw, ky and lb accessors all place the first pointer at offset 0 and the
          // last at offset 4.
          return (DAColumn***) ((IntPtr) b + 4);
        }

        internal static unsafe DAColumn*** GetLastPtrConst(std.kr* b)
        {
          return (DAColumn***) ((IntPtr) b + 4);
        }

        internal static unsafe DAColumn*** GetFirstPtr(std.kr* b)
        {
          return (DAColumn***) b;
        }

        internal static unsafe DAColumn*** GetFirstPtrConst(std.kr* b)
        {
          return (DAColumn***) b;
        }

        internal static unsafe std.ks* GetAllocator(std.kr* b)
        {
          return (std.ks*) b;
        }

        internal static unsafe std.kt* GetVectorValue(std.kr* b)
        {
          return (std.kt*) b;
        }

        internal static unsafe std.kr* InitializeEmpty(std.kr* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe Ixbemex.AllType*** GetLastPtr(std.ku* b)
        {
          return (Ixbemex.AllType***) ((IntPtr) b + 4);
        }

        internal static unsafe Ixbemex.AllType*** GetFirstPtr(std.ku* b)
        {
          return (Ixbemex.AllType***) b;
        }

        internal static unsafe std.kv* GetAllocator(std.ku* b)
        {
          return (std.kv*) b;
        }

        internal static unsafe std.ku* InitializeEmpty(std.ku* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE** GetLastPtr(std.kw* b)
        {
          return (Ixbemex.EXPRESSION_TYPE**) ((IntPtr) b + 4);
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE** GetLastPtrConst(std.kw* b)
        {
          return (Ixbemex.EXPRESSION_TYPE**) ((IntPtr) b + 4);
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE** GetFirstPtr(std.kw* b)
        {
          return (Ixbemex.EXPRESSION_TYPE**) b;
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE** GetFirstPtrConst(std.kw* b)
        {
          return (Ixbemex.EXPRESSION_TYPE**) b;
        }

        internal static unsafe std.kx* GetAllocator(std.kw* b)
        {
          return (std.kx*) b;
        }

        internal static unsafe std.kw* InitializeEmpty(std.kw* b)
        {
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
          return b;
        }

        internal static unsafe void Tidy(std.km* b)
        {
          uint first = (uint) *(int*) b;
          // A null begin pointer means nothing is owned, so nothing is freed or reset.
          if (first <= 0U)
            return;
          // Capacity in elements comes from the span between offsets 8 and 0; with element size 4
          // it must match what AllocateElements received so Deallocate recomputes the same byte
          // size.
          Module1.Deallocate((void*) first, (uint) ((int) ((uint) *(int*) ((IntPtr) b + 8) - first) >> 2), 4U);
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
        }

        internal static unsafe void ChangeArray(
          std.km* b,
          Ixbemex.EXPRESSION_TYPE* _Newvec,
          uint _Newsize,
          uint _Newcapacity)
        {
          // Frees the old buffer first, then installs the new one with end pointers from the new
          // size and capacity. Example: size 3 and capacity 6 at address A give A + 12 and A + 24.
          uint first = (uint) *(int*) b;
          if (first > 0U)
            Module1.Deallocate((void*) first, (uint) ((int) ((uint) *(int*) ((IntPtr) b + 8) - first) >> 2), 4U);
          *(Ixbemex.EXPRESSION_TYPE**) b = _Newvec;
          *(int*) ((IntPtr) b + 4) = (int) _Newsize * 4 + (int) _Newvec;
          *(int*) ((IntPtr) b + 8) = (int) _Newcapacity * 4 + (int) _Newvec;
        }

        internal static unsafe uint CalculateGrowth(std.km* b, uint _Newsize)
        {
          // Grows by half the current capacity, falling back to _Newsize when that would pass
          // 1073741823 elements or still fall short. Example: capacity 10 gives 15; a request for
          // 20 returns 20.
          uint capacity = (uint) (*(int*) ((IntPtr) b + 8) - *(int*) b >> 2);
          uint half = capacity >> 1;
          if (capacity > 1073741823U - half)
            return _Newsize;
          uint growth = half + capacity;
          if (growth >= _Newsize)
            return growth;
          return _Newsize;
        }

        internal static unsafe void MoveElements(
          std.km* b,
          Ixbemex.EXPRESSION_TYPE* _First,
          Ixbemex.EXPRESSION_TYPE* _Last,
          Ixbemex.EXPRESSION_TYPE* _Dest)
        {
          // Moves the bytes from _First up to _Last to _Dest; overlap is allowed.
          Module1.memmove((void*) _Dest, (void*) _First, (uint) ((int) _Last - (int) _First));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool HasUnusedCapacity(std.km* b)
        {
          // There is spare room while the end pointer at offset 4 differs from the storage end at
          // offset 8.
          return *(int*) ((IntPtr) b + 8) != *(int*) ((IntPtr) b + 4);
        }

        internal static unsafe uint GetMaxSize(std.km* b)
        {
          // 1073741823 is uint.MaxValue divided by the 4-byte element size.
          return 1073741823U;
        }

        internal static unsafe Ixbemex.EXPRESSION_TYPE* AllocateElements(std.kx* b, uint _Count)
        {
          // Allocates 4-byte elements through Allocate, so large arrays come back 32-byte aligned.
          return (Ixbemex.EXPRESSION_TYPE*) Module1.Allocate(_Count, 4U, true);
        }

        internal static unsafe void DeallocateElements(
          std.kx* b,
          Ixbemex.EXPRESSION_TYPE* _Ptr,
          uint _Count)
        {
          Module1.Deallocate((void*) _Ptr, _Count, 4U);
        }

        internal static unsafe Ixbemex.ExprPacket*** GetLastPtr(std.ky* b)
        {
          return (Ixbemex.ExprPacket***) ((IntPtr) b + 4);
        }

        internal static unsafe Ixbemex.ExprPacket*** GetFirstPtr(std.ky* b)
        {
          return (Ixbemex.ExprPacket***) b;
        }

        internal static unsafe Ixbemex.MIColumnInfo*** GetLastPtr(std.lb* b)
        {
          return (Ixbemex.MIColumnInfo***) ((IntPtr) b + 4);
        }

        internal static unsafe Ixbemex.MIColumnInfo*** GetFirstPtr(std.lb* b)
        {
          return (Ixbemex.MIColumnInfo***) b;
        }

        internal static unsafe void Tidy(std.kj* b)
        {
          // Same release as the EXPRESSION_TYPE array: nothing happens when the begin pointer is
          // null, otherwise the capacity span is freed and all three pointers are zeroed.
          uint first = (uint) *(int*) b;
          if (first <= 0U)
            return;
          Module1.Deallocate((void*) first, (uint) ((int) ((uint) *(int*) ((IntPtr) b + 8) - first) >> 2), 4U);
          *(int*) b = 0;
          *(int*) ((IntPtr) b + 4) = 0;
          *(int*) ((IntPtr) b + 8) = 0;
        }
}
