using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using TeltaTro.Wms;

internal partial class Module1
{
    internal static unsafe std.aln* GetData(std.alh* self) { return (std.aln*)self; }

    internal static unsafe std.ali* GetAllocator(std.alh* self) { return (std.ali*)self; }

    internal static unsafe void FreeProxy(std.alh* self) { }

    internal static unsafe std.alk* GetAllocator(std.alo* self) { return (std.alk*)self; }

    /// <summary>
    /// 1073741823 is the largest count whose size in 4-byte elements still fits in 32 bits:
    /// 1073741823 * 4 = 4294967292.
    /// </summary>
    internal static unsafe uint MaxSize(std.alk* allocator) { return 1073741823u; }

    internal static unsafe Ixbemex.MIAddColumnDef*** GetCapacityEnd(std.alj* self) { return (Ixbemex.MIAddColumnDef***)((byte*)self + 8); }

    internal static unsafe Ixbemex.MIAddColumnDef*** GetCapacityEndConst(std.alj* self) { return (Ixbemex.MIAddColumnDef***)((byte*)self + 8); }

    internal static unsafe std.alq* GetData(std.alj* self) { return (std.alq*)self; }

    internal static unsafe std.alq* GetDataConst(std.alj* self) { return (std.alq*)self; }

    internal static unsafe std.alk* GetAllocator(std.alj* self) { return (std.alk*)self; }

    internal static unsafe void FreeProxy(std.alj* self) { }

    /// <summary>
    /// The elements are raw pointers, so there is nothing to destroy; the tables they point to are
    /// not freed here.
    /// </summary>
    internal static unsafe void Destroy(std.aje* self, Ixbemex.MITable** _First, Ixbemex.MITable** _Last) { }

    /// <summary>
    /// These vectors share one layout: first at offset 0, last at 4 and capacity end at 8, each a
    /// 32-bit pointer. The byte distance shifted right by 2 counts 4-byte slots, so pointers 16
    /// bytes apart give 4.
    /// </summary>
    internal static unsafe uint Capacity(std.aje* self) { return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2); }

    internal static unsafe void Deallocate(std.aji* self, Ixbemex.MITable** _Ptr, uint _Count) { eyt((void*)_Ptr, _Count, 4u); }

    internal static unsafe void Destroy(std.alg* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last) { }

    /// <summary>
    /// Uses memmove, so the source and destination ranges may overlap.
    /// </summary>
    internal static unsafe void MoveRange(std.alg* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest, std.bp tag) { memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First)); }

    internal static unsafe uint Capacity(std.alg* self) { return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2); }

    internal static unsafe void Destroy(std.lx* self, uint* _First, uint* _Last) { }

    internal static unsafe void MoveRange(std.lx* self, uint* _First, uint* _Last, uint* _Dest, std.bp tag) { memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First)); }

    internal static unsafe uint Capacity(std.lx* self) { return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2); }

    internal static unsafe std.ajg* GetData(std.ajh* self) { return (std.ajg*)self; }

    internal static unsafe std.ajg* GetDataConst(std.ajh* self) { return (std.ajg*)self; }

    internal static unsafe std.aji* GetAllocator(std.ajh* self) { return (std.aji*)self; }

    internal static unsafe Ixbemex.MITable*** GetCapacityEnd(std.ajf* self) { return (Ixbemex.MITable***)((byte*)self + 8); }

    internal static unsafe std.aln* GetData(std.all* self) { return (std.aln*)self; }

    internal static unsafe std.aln* GetDataConst(std.all* self) { return (std.aln*)self; }

    internal static unsafe std.ali* GetAllocator(std.all* self) { return (std.ali*)self; }

    internal static unsafe std.alq* GetData(std.alo* self) { return (std.alq*)self; }

    internal static unsafe std.alq* GetDataConst(std.alo* self) { return (std.alq*)self; }

    internal static unsafe std.alk* GetAllocatorConst(std.alo* self) { return (std.alk*)self; }

    internal static unsafe Ixbemex.MIAddColumnDef** Forward(Ixbemex.MIAddColumnDef** _Arg) { return _Arg; }

    internal static unsafe Ixbemex.MIAddColumnDef** Unfancy(Ixbemex.MIAddColumnDef** _Ptr) { return _Ptr; }

    /// <summary>
    /// Copies only the 4-byte pointer value.
    /// </summary>
    internal static unsafe void Construct(std.alk* allocator, Ixbemex.MIAddColumnDef** _Ptr, Ixbemex.MIAddColumnDef** value) { *(int*)_Ptr = *(int*)value; }

    internal static unsafe void Destroy(std.alk* allocator, Ixbemex.MIAddColumnDef** _Ptr) { }

    internal static unsafe uint* Forward(uint* _Arg) { return _Arg; }

    internal static unsafe uint* ForwardLvalue(uint* _Arg) { return _Arg; }

    internal static unsafe uint* Unfancy(uint* _Ptr) { return _Ptr; }

    internal static unsafe void Construct(std.ali* allocator, uint* _Ptr, uint* value) { *(int*)_Ptr = *(int*)value; }

    internal static unsafe void Destroy(std.ali* allocator, uint* _Ptr) { }

    internal static unsafe uint* ForwardConst(uint* _Arg) { return _Arg; }

    internal static unsafe void ConstructCopy(std.ali* allocator, uint* _Ptr, uint* value) { *(int*)_Ptr = *(int*)value; }

    /// <summary>
    /// All three pointers at zero is the empty state: size and capacity are both 0, and Tidy frees
    /// nothing.
    /// </summary>
    internal static unsafe std.ajh* InitializePair(std.ajh* self, std._Zero_then_variadic_args_t tag) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe std.all* InitializePair(std.all* self, std._Zero_then_variadic_args_t tag) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe std.alo* InitializePair(std.alo* self, std._Zero_then_variadic_args_t tag) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe void DestroyRange(Ixbemex.MITable** _First, Ixbemex.MITable** _Last, std.aji* _Al) { }

    internal static unsafe void DestroyRange(Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, std.alk* _Al) { }

    /// <summary>
    /// Returns one past the last slot written; an empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe Ixbemex.MIAddColumnDef** UninitializedMove(Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest, std.alk* _Al) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (Ixbemex.MIAddColumnDef**)((byte*)_Dest + byteCount); }

    internal static unsafe void DestroyRange(uint* _First, uint* _Last, std.ali* _Al) { }

    internal static unsafe uint* UninitializedMove(uint* _First, uint* _Last, uint* _Dest, std.ali* _Al) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (uint*)((byte*)_Dest + byteCount); }

    internal static unsafe std.ajg* ResetPointers(std.ajg* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe std.aln* ResetPointers(std.aln* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe std.alq* ResetPointers(std.alq* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe std.aji* InitializeAllocator(std.aji* self) { return self; }

    internal static unsafe void OrphanRange(std.alg* self, Ixbemex.MIAddColumnDef** first, Ixbemex.MIAddColumnDef** last) { }

    internal static unsafe std.alk* InitializeAllocator(std.alk* self) { return self; }

    internal static unsafe void OrphanRange(std.lx* self, uint* first, uint* last) { }

    internal static unsafe std.ali* InitializeAllocator(std.ali* self) { return self; }

    internal static unsafe void DestroyRangeTrivial(Ixbemex.MITable** first, Ixbemex.MITable** last, std.aji* allocator, std.bp tag) { }

    internal static unsafe void DestroyRangeTrivial(Ixbemex.MIAddColumnDef** first, Ixbemex.MIAddColumnDef** last, std.alk* allocator, std.bp tag) { }

    internal static unsafe Ixbemex.MIAddColumnDef** Unchecked(Ixbemex.MIAddColumnDef** _Src) { return _Src; }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* PointerCategory(std._Really_trivial_ptr_iterator_tag* self, Ixbemex.MIAddColumnDef*** first, Ixbemex.MIAddColumnDef*** last) { return self; }

    internal static unsafe Ixbemex.MIAddColumnDef** UninitializedCopyTrivial(Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest, std.alk* allocator, std._Really_trivial_ptr_iterator_tag category, std.bp tag) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (Ixbemex.MIAddColumnDef**)((byte*)_Dest + byteCount); }

    internal static unsafe Ixbemex.MIAddColumnDef*** AssignUnchecked(Ixbemex.MIAddColumnDef*** _Dest, Ixbemex.MIAddColumnDef** _Src) { *_Dest = _Src; return _Dest; }

    internal static unsafe void DestroyRangeTrivial(uint* first, uint* last, std.ali* allocator, std.bp tag) { }

    internal static unsafe uint* Unchecked(uint* _Src) { return _Src; }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* PointerCategory(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last) { return self; }

    internal static unsafe uint* UninitializedCopyTrivial(uint* _First, uint* _Last, uint* _Dest, std.ali* allocator, std._Really_trivial_ptr_iterator_tag category, std.bp tag) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (uint*)((byte*)_Dest + byteCount); }

    internal static unsafe uint** AssignUnchecked(uint** _Dest, uint* _Src) { *_Dest = _Src; return _Dest; }

    internal static unsafe Ixbemex.MIAddColumnDef** CopyMemmove(Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (Ixbemex.MIAddColumnDef**)((byte*)_Dest + byteCount); }

    internal static unsafe uint* CopyMemmove(uint* _First, uint* _Last, uint* _Dest) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (uint*)((byte*)_Dest + byteCount); }

    internal static unsafe std.dw* GetPrimaryString(Ixbemex.MISpecification* self) { return (std.dw*)self; }

    /// <summary>
    /// The strings sit in 24-byte slots, the primary at offset 0 and the secondary at 24.
    /// </summary>
    internal static unsafe std.dw* GetSecondaryString(Ixbemex.MISpecification* self) { return (std.dw*)((byte*)self + 24); }

    /// <summary>
    /// jxz runs on self before the pointer at offset 12 is read; keep that order.
    /// </summary>
    internal static unsafe Ixbemex.Metadata* GetMetadata(Ixbemex.MITableMetadata* self) { jxz(self); return *(Ixbemex.Metadata**)((byte*)self + 12); }

    /// <summary>
    /// In table metadata the two strings start at offsets 24 and 48, again 24 bytes apart.
    /// </summary>
    internal static unsafe std.dw* GetPrimaryString(Ixbemex.MITableMetadata* self) { return (std.dw*)((byte*)self + 24); }

    internal static unsafe std.dw* GetSecondaryString(Ixbemex.MITableMetadata* self) { return (std.dw*)((byte*)self + 48); }

    /// <summary>
    /// Columns are the 4-byte entries between the pointers at offsets 96 and 100; an empty list
    /// gives 0.
    /// </summary>
    internal static unsafe uint GetColumnCount(Ixbemex.MITableMetadata* self) { return (uint)(*(int*)((byte*)self + 100) - *(int*)((byte*)self + 96) >> 2); }

    /// <summary>
    /// &amp;&amp; short-circuits, so once one check fails the later helpers are not called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)] internal static unsafe bool HasPermissions(Ixbemex.MITableMetadata* self, int iRead, int iReadAll, int iEdit) { return hss(self, iRead) && hsx(self, iReadAll) && hsu(self, iEdit); }

    [return: MarshalAs(UnmanagedType.U1)] internal static unsafe bool CheckLabelPoint(Ixbemex.MITableMetadata* self, Ixbemex.DPNT pntMap, Ixbemex.LPNT pntImg, char* pcLabel) { return jys(self, pntMap, pntImg, pcLabel); }

    /// <summary>
    /// The byte at offset 8 is set before the branch, so it is set whichever helper runs.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo* SetColumnInfo(Ixbemex.MITableMetadata* self, Ixbemex.MIColumnInfo* cif)
    {
        *(sbyte*)((byte*)self + 8) = 1;
        uint columnCount = (uint)(*(int*)((byte*)self + 100) - *(int*)((byte*)self + 96) >> 2);
        // The index at cif + 4 is compared unsigned, so a negative index also counts as out of
        // range and goes to jyq.
        if ((uint)*(int*)((byte*)cif + 4) >= columnCount)
            return jyq(self, cif);
        return jyr(self, cif);
    }

    /// <summary>
    /// Copies field by field rather than as one block; the gaps between fields keep whatever target
    /// already held.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo* AssignColumnInfo(Ixbemex.MIColumnInfo* target, Ixbemex.MIColumnInfo* source)
    {
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
        ushort* targetName = (ushort*)((byte*)target + 8);
        ushort* sourceName = (ushort*)((byte*)source + 8);
        // 32 UTF-16 units, bytes 8 to 71.
        for (int i = 0; i < 32; i++)
            targetName[i] = sourceName[i];
        *((byte*)target + 72) = *((byte*)source + 72);
        *((byte*)target + 73) = *((byte*)source + 73);
        *(int*)((byte*)target + 76) = *(int*)((byte*)source + 76);
        *(int*)((byte*)target + 80) = *(int*)((byte*)source + 80);
        *(int*)((byte*)target + 84) = *(int*)((byte*)source + 84);
        // The field at 88 goes through fss instead of a byte copy. It has the std.dw layout, whose
        // characters may sit behind a pointer, and a byte copy would leave two strings sharing one
        // buffer.
        fss((std.dw*)((byte*)target + 88), (std.dw*)((byte*)source + 88));
        *(int*)((byte*)target + 112) = *(int*)((byte*)source + 112);
        *((byte*)target + 116) = *((byte*)source + 116);
        ushort* targetText = (ushort*)((byte*)target + 118);
        ushort* sourceText = (ushort*)((byte*)source + 118);
        // A second 32-unit block, bytes 118 to 181.
        for (int i = 0; i < 32; i++)
            targetText[i] = sourceText[i];
        *(int*)((byte*)target + 184) = *(int*)((byte*)source + 184);
        return target;
    }

    /// <summary>
    /// GetDataTable returns null for this table until SetDataTable runs.
    /// </summary>
    internal static unsafe MIAdoDotNetDataTable* InitializeDataTable(MIAdoDotNetDataTable* self) { CreateDataTableRoot((amc*)self); return self; }

    internal static unsafe MIAdoDotNetIDbCommand* InitializeCommand(MIAdoDotNetIDbCommand* self) { CreateCommandRoot((amb*)self); return self; }

    internal static unsafe MIAdoDotNetObject* InitializeObject(MIAdoDotNetObject* self) { CreateObjectRoot((ama*)self); return self; }

    /// <summary>
    /// The root holds a 32-bit GCHandle value. After FreeWmsClient it is 0, and converting a zero
    /// IntPtr back to a GCHandle throws InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical] internal static unsafe WmsClient GetWmsClient(alz* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; return (WmsClient)gcHandle.Target; }

    [DebuggerStepThrough, SecurityCritical] internal static unsafe alz* SetWmsClient(alz* root, WmsClient client) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Target = client; return root; }

    /// <summary>
    /// Zeroing the slot after Free keeps a released handle value out of the root.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough] internal static unsafe void FreeWmsClient(alz* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Free(); *(int*)root = 0; }

    /// <summary>
    /// Allocates a separate handle to the same client, so each root can be freed on its own. Any
    /// handle already in root is overwritten, not freed.
    /// </summary>
    internal static unsafe alz* CopyWmsClientRoot(alz* root, alz* source)
    {
        IntPtr sourceHandle = new IntPtr(*(int*)source);
        GCHandle sourceGcHandle = (GCHandle)sourceHandle;
        // A normal handle keeps its target reachable until Free is called.
        IntPtr handle = (IntPtr)GCHandle.Alloc(sourceGcHandle.Target);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    /// <summary>
    /// As in CopyWmsClientRoot, any handle already in root is overwritten without being freed.
    /// </summary>
    internal static unsafe alz* CreateWmsClientRoot(alz* root, WmsClient client) { IntPtr handle = (IntPtr)GCHandle.Alloc(client); *(int*)root = (int)handle.ToPointer(); return root; }

    [SecuritySafeCritical] internal static unsafe object GetObject(ama* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; return gcHandle.Target; }

    [DebuggerStepThrough, SecurityCritical] internal static unsafe ama* SetObject(ama* root, object value) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Target = value; return root; }

    [DebuggerStepThrough, SecurityCritical] internal static unsafe void FreeObject(ama* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Free(); *(int*)root = 0; }

    /// <summary>
    /// Allocates a handle with a null target; SetObject later replaces the target without
    /// allocating again. Each root is released by one FreeObject.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough] internal static unsafe ama* CreateObjectRoot(ama* root) { IntPtr handle = (IntPtr)GCHandle.Alloc(null); *(int*)root = (int)handle.ToPointer(); return root; }

    [SecuritySafeCritical] internal static unsafe IDbCommand GetCommand(amb* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; return (IDbCommand)gcHandle.Target; }

    [SecurityCritical, DebuggerStepThrough] internal static unsafe amb* SetCommand(amb* root, IDbCommand command) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Target = command; return root; }

    [SecurityCritical, DebuggerStepThrough] internal static unsafe void FreeCommand(amb* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Free(); *(int*)root = 0; }

    /// <summary>
    /// Same pattern as CreateObjectRoot: one handle per root, replaced by SetCommand and released
    /// by FreeCommand.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough] internal static unsafe amb* CreateCommandRoot(amb* root) { IntPtr handle = (IntPtr)GCHandle.Alloc(null); *(int*)root = (int)handle.ToPointer(); return root; }

    [SecuritySafeCritical] internal static unsafe DataTable GetDataTable(amc* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; return (DataTable)gcHandle.Target; }

    [SecurityCritical, DebuggerStepThrough] internal static unsafe amc* SetDataTable(amc* root, DataTable table) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Target = table; return root; }

    [SecurityCritical, DebuggerStepThrough] internal static unsafe void FreeDataTable(amc* root) { IntPtr handle = new IntPtr(*(int*)root); GCHandle gcHandle = (GCHandle)handle; gcHandle.Free(); *(int*)root = 0; }

    /// <summary>
    /// Same pattern as CreateObjectRoot: one handle per root, replaced by SetDataTable and released
    /// by FreeDataTable.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough] internal static unsafe amc* CreateDataTableRoot(amc* root) { IntPtr handle = (IntPtr)GCHandle.Alloc(null); *(int*)root = (int)handle.ToPointer(); return root; }

    internal static unsafe Ixbemex.aiw* InitializeTag(Ixbemex.aiw* self) { return self; }

    /// <summary>
    /// There is no bounds check, so _Pos must be below Size. The offset is _Pos * 4 bytes.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** ElementAt(std.aix* self, uint _Pos) { return (Ixbemex.MIColumnInfo**)(*(int*)self + (int)(_Pos * 4u)); }

    internal static unsafe uint Size(std.aix* self) { return (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 2); }

    internal static unsafe Ixbemex.MIColumnInfo*** GetLast(std.aiy* self) { return (Ixbemex.MIColumnInfo***)((byte*)self + 4); }

    internal static unsafe Ixbemex.MIColumnInfo*** GetFirst(std.aiy* self) { return (Ixbemex.MIColumnInfo***)self; }

    [return: MarshalAs(UnmanagedType.U1)] internal static unsafe bool NotEqual(std.aiz* self, std.aiz* _Right) { return *(int*)self != *(int*)_Right; }

    [return: MarshalAs(UnmanagedType.U1)] internal static unsafe bool AreEqual(std.aiz* self, std.aiz* _Right) { return *(int*)self == *(int*)_Right; }

    /// <summary>
    /// Adds 2 bytes, one 16-bit character, the same unit StringEnd counts in.
    /// </summary>
    internal static unsafe std.aiz* Increment(std.aiz* self) { *(int*)self = *(int*)self + 2; return self; }

    internal static unsafe char* GetPointer(std.aiz* self) { return *(char**)self; }

    /// <summary>
    /// When the value at offset 20 is 8 or more, the characters are reached through the pointer at
    /// offset 0; below that they sit inline from offset 0. The end is that start plus the length at
    /// offset 16 in 2-byte units, so an inline length of 5 ends 10 bytes past text.
    /// </summary>
    internal static unsafe std.aiz* StringEnd(std.dw* text, std.aiz* iterator)
    {
        char* data = (char*)text;
        if (*(uint*)((byte*)text + 20) >= 8u)
            data = *(char**)text;
        *(char**)iterator = data + *(int*)((byte*)text + 16);
        return iterator;
    }

    /// <summary>
    /// Uses the same inline-or-pointer test as StringEnd; both must agree, or a begin/end pair
    /// would span two different buffers.
    /// </summary>
    internal static unsafe std.aiz* StringBegin(std.dw* text, std.aiz* iterator)
    {
        char* data = (char*)text;
        if (*(uint*)((byte*)text + 20) >= 8u)
            data = *(char**)text;
        *(char**)iterator = data;
        return iterator;
    }

    internal static unsafe std.aja* GetAllocator(std.aiy* self) { return (std.aja*)self; }

    internal static unsafe void VerifyCompatible(std.aiz* self, std.aiz* other) { }

    internal static unsafe std.aiz* InitializeIterator(std.aiz* self, char* _Parg, std._Container_base0* _Pstring) { *(char**)self = _Parg; return self; }

    internal static unsafe std.aja* GetAllocator(std.ajb* self) { return (std.aja*)self; }

    internal static void DoNothing() { }

    internal static unsafe char* GetPropertyValue(Ixbemex.MITableMetadata* self, std.dw* strKey, char** Value) { return hqu(self, strKey, Value, default(Ixbemex.ais)); }

#if DUPLICATE_COPY // repeat of Forward(std.fc*) in Module1.ResolversLayerInfoAndTree.cs
    internal static unsafe std.fc* Forward(std.fc* _Val) { return _Val; }
#endif

    internal static unsafe char* Forward(char* _Ptr) { return _Ptr; }

    /// <summary>
    /// Bit 0 of flags also releases the 12-byte vector object itself; without it only the buffer is
    /// released.
    /// </summary>
    internal static unsafe void* DeleteVector(std.aaq* self, uint flags) { Tidy(self); if ((flags & 1u) != 0u) delete((void*)self, 12u); return (void*)self; }

    internal static unsafe void PushBack(std.aaq* self, Ixbemex.AllType** _Val) { hxr(self, _Val); }

    internal static unsafe void DestroyVector(std.aaq* self) { Tidy(self); }

    internal static unsafe std.aaq* ResetPointers(std.aaq* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe Ixbemex.AllType*** GetLast(std.aay* self) { return (Ixbemex.AllType***)((byte*)self + 4); }

    internal static unsafe std.amk* GetAllocator(std.aay* self) { return (std.amk*)self; }

    internal static unsafe std.aay* ResetPointers(std.aay* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    /// <summary>
    /// Releases the buffer only when the first pointer is non-null, then zeroes all three pointers
    /// so a second call finds nothing to free.
    /// </summary>
    internal static unsafe void Tidy(std.aaq* self)
    {
        uint first = *(uint*)self;
        if (first != 0u)
        {
            // The count passed is (capacity end - first) / 4, the whole allocation rather than
            // only the used part.
            eyt((void*)first, (uint)((int)(*(uint*)((byte*)self + 8) - first) >> 2), 4u);
            *(int*)self = 0;
            *(int*)((byte*)self + 4) = 0;
            *(int*)((byte*)self + 8) = 0;
        }
    }

    /// <summary>
    /// The old buffer is released, with its full capacity, before the new pointers are stored, so
    /// _Newvec must not be the old buffer. _Newsize and _Newcapacity count elements; the pointer
    /// arithmetic scales them by 4 bytes.
    /// </summary>
    internal static unsafe void ChangeArray(std.aaq* self, Ixbemex.AllType** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        uint first = *(uint*)self;
        if (first != 0u)
        {
            eyt((void*)first, (uint)((int)(*(uint*)((byte*)self + 8) - first) >> 2), 4u);
        }
        *(Ixbemex.AllType***)self = _Newvec;
        *(Ixbemex.AllType***)((byte*)self + 4) = _Newvec + _Newsize;
        *(Ixbemex.AllType***)((byte*)self + 8) = _Newvec + _Newcapacity;
    }

    /// <summary>
    /// Grows by half the current capacity. With capacity 10, a _Newsize of 11 gives 15 and a
    /// _Newsize of 20 gives 20.
    /// </summary>
    internal static unsafe uint CalculateGrowth(std.aaq* self, uint _Newsize)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2);
        uint half = capacity >> 1;
        // This is the overflow-free form of capacity + half > 1073741823; past that limit the
        // requested size is returned unchanged.
        if (capacity > 1073741823u - half) return _Newsize;
        uint geometric = half + capacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    internal static unsafe void MoveRange(std.aaq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest) { memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First)); }

    [return: MarshalAs(UnmanagedType.U1)] internal static unsafe bool HasUnusedCapacity(std.aaq* self) { return *(int*)((byte*)self + 8) != *(int*)((byte*)self + 4); }

    internal static unsafe uint MaxSize(std.aaq* self) { return 1073741823u; }

    /// <summary>
    /// Each element is 4 bytes; Deallocate passes eyt the same element size together with the
    /// count.
    /// </summary>
    internal static unsafe Ixbemex.AllType** Allocate(std.amk* self, uint _Count) { return (Ixbemex.AllType**)eys(_Count, 4u, true); }

    internal static unsafe void Deallocate(std.amk* self, Ixbemex.AllType** _Ptr, uint _Count) { eyt((void*)_Ptr, _Count, 4u); }

    internal static unsafe std.amk* GetAllocator(std.abf* self) { return (std.amk*)self; }

    internal static unsafe uint MaxSize(std.amk* allocator) { return 1073741823u; }

    internal static unsafe Ixbemex.AllType*** GetCapacityEnd(std.aay* self) { return (Ixbemex.AllType***)((byte*)self + 8); }

    internal static unsafe Ixbemex.AllType*** GetCapacityEndConst(std.aay* self) { return (Ixbemex.AllType***)((byte*)self + 8); }

    internal static unsafe std.amk* GetAllocatorConst(std.aay* self) { return (std.amk*)self; }

    internal static unsafe void FreeProxy(std.aay* self) { }

    internal static unsafe void Destroy(std.aaq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last) { }

    internal static unsafe void MoveRange(std.aaq* self, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.bp tag) { memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First)); }

    internal static unsafe uint Capacity(std.aaq* self) { return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 2); }

    internal static unsafe std.amk* GetAllocatorConst(std.abf* self) { return (std.amk*)self; }

    internal static unsafe Ixbemex.AllType** Forward(Ixbemex.AllType** _Arg) { return _Arg; }

    internal static unsafe Ixbemex.AllType** ForwardLvalue(Ixbemex.AllType** _Arg) { return _Arg; }

    internal static unsafe Ixbemex.AllType** Unfancy(Ixbemex.AllType** _Ptr) { return _Ptr; }

    internal static unsafe void Construct(std.amk* allocator, Ixbemex.AllType** _Ptr, Ixbemex.AllType** value) { *(int*)_Ptr = *(int*)value; }

    internal static unsafe void Destroy(std.amk* allocator, Ixbemex.AllType** _Ptr) { }

    internal static unsafe std.abf* InitializePair(std.abf* self, std._Zero_then_variadic_args_t tag) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe void DestroyRange(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, std.amk* _Al) { }

    internal static unsafe Ixbemex.AllType** UninitializedMove(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.amk* _Al) { uint byteCount = (uint)((byte*)_Last - (byte*)_First); memmove((void*)_Dest, (void*)_First, byteCount); return (Ixbemex.AllType**)((byte*)_Dest + byteCount); }

    internal static unsafe std.abb* ResetPointers(std.abb* self) { *(int*)self = 0; *(int*)((byte*)self + 4) = 0; *(int*)((byte*)self + 8) = 0; return self; }

    internal static unsafe void OrphanRange(std.aaq* self, Ixbemex.AllType** first, Ixbemex.AllType** last) { }

    internal static unsafe std.amk* InitializeAllocator(std.amk* self) { return self; }

    internal static unsafe void DestroyRangeTrivial(Ixbemex.AllType** first, Ixbemex.AllType** last, std.amk* allocator, std.bp tag) { }

    internal static unsafe Ixbemex.AllType** Unchecked(Ixbemex.AllType** _Src) { return _Src; }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* PointerCategory(std._Really_trivial_ptr_iterator_tag* self, Ixbemex.AllType*** first, Ixbemex.AllType*** last) { return self; }
}
