/*
 * Gives offset-based access to native memory: a GC handle slot that ties a managed AllType array
 * to a 4-byte integer, vectors of ExprPacket and PacketIdentifierResolver pointers, a layer record
 * read and written at fixed byte offsets, and the nodes of a binary tree. Every pointer and handle
 * is stored in 4 bytes, so all offset math assumes 32-bit addresses. The vectors share one header
 * layout: the begin pointer is at +4, the end of used elements at +8 and the end of storage at
 * +12, and count and capacity are byte spans shifted right by 2. Init methods zero those three
 * words, and release methods free a nonzero buffer and then zero the words again. Iterators hold a
 * single element or node pointer, and subtree teardown follows node links until it reaches a node
 * whose byte at 45 is nonzero.
 */
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module
{
  /// <summary>
  /// Returns the same slot it was given, so calls can be chained; SetHandleTarget later attaches
  /// the array, and the handle keeps that array reachable until FreeGcHandle runs.
  /// </summary>
  public static unsafe HandleSlot* AllocGcHandle(HandleSlot* slot)
  {
    // Alloc(null) creates a Normal handle with no target; its value is then narrowed into the
    // slot's first 4 bytes by ToInt32, which throws OverflowException if it does not fit in 32
    // bits.
    GCHandle handle = GCHandle.Alloc(null);
    *(int*)slot = ((IntPtr)handle).ToInt32();
    return slot;
  }

  /// <summary>
  /// Rebuilds the handle from the stored int, frees it, then zeroes the slot; freeing the same slot
  /// a second time would rebuild a handle from zero, and Free throws InvalidOperationException for
  /// that.
  /// </summary>
  public static unsafe void FreeGcHandle(HandleSlot* slot)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
    handle.Free();
    *(int*)slot = 0;
  }

  /// <summary>
  /// The slot must hold a live handle from AllocGcHandle; passing null as the target lets the
  /// collector reclaim the array while the handle itself stays allocated.
  /// </summary>
  public static unsafe HandleSlot* SetHandleTarget(HandleSlot* slot, TeltaTro.AllTypeWrapper.AllType[] target)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
    handle.Target = target;
    return slot;
  }

  /// <summary>
  /// Returns null when AllocGcHandle ran but SetHandleTarget has not, or after the target was set
  /// to null.
  /// </summary>
  public static unsafe TeltaTro.AllTypeWrapper.AllType[] GetHandleTarget(HandleSlot* slot)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)slot);
    return (TeltaTro.AllTypeWrapper.AllType[])handle.Target;
  }

  /// <summary>
  /// Zeroes the words at +4, +8 and +12 that hold the buffer start, used end and storage end; the
  /// allocator is not read and the word at offset 0 is left unchanged.
  /// </summary>
  public static unsafe mtl.ModifierStateHolder* InitRawVectorHeader(mtl.ModifierStateHolder* header, mtl.Allocator* allocator)
  {
    *(int*)((byte*)header + 4) = 0;
    *(int*)((byte*)header + 8) = 0;
    *(int*)((byte*)header + 12) = 0;
    return header;
  }

  /// <summary>
  /// Frees the buffer only when its start word is nonzero, then zeroes all three words; a second
  /// call therefore sees zero and skips the delete.
  /// </summary>
  public static unsafe void ReleaseRawVectorHeader(mtl.ModifierStateHolder* header)
  {
    int* first = (int*)((byte*)header + 4);
    uint buffer = (uint)*first;
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *first = 0;
    *(int*)((byte*)header + 8) = 0;
    *(int*)((byte*)header + 12) = 0;
  }

  /// <summary>
  /// Returns (end - begin) / 4, the number of 4-byte pointers in use, and returns 0 without reading
  /// the end word when begin is zero. Example: begin 0x1000 and end 0x1010 span 16 bytes, and 16
  /// &gt;&gt; 2 gives 4 packets.
  /// </summary>
  public static unsafe uint GetExprPacketCount(std.ExprPacketVector* vector)
  {
    uint first = (uint)*(int*)((byte*)vector + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)vector + 8) - (int)first) >> 2);
  }

  public static unsafe mtl.Allocator* GetAllocator(mtl.Allocator* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Same count rule as GetExprPacketCount, applied to an AllTypeVector header.
  /// </summary>
  public static unsafe uint GetAllTypeCount(std.AllTypeVector* vector)
  {
    uint first = (uint)*(int*)((byte*)vector + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)vector + 8) - (int)first) >> 2);
  }

  /// <summary>
  /// Puts the vector into the empty state that the count, capacity and release methods expect, with
  /// all three header words zero; the allocator is not read.
  /// </summary>
  public static unsafe std.ExprPacketVector* InitExprPacketVector(std.ExprPacketVector* vector, mtl.Allocator* allocator)
  {
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
    return vector;
  }

  /// <summary>
  /// Free-then-zero release, the same steps as ReleaseRawVectorHeader, so a vector released twice
  /// deletes its buffer only once.
  /// </summary>
  public static unsafe void ReleaseExprPacketBuffer(std.ExprPacketVector* vector)
  {
    uint buffer = (uint)*(int*)((byte*)vector + 4);
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
  }

  /// <summary>
  /// Capacity uses the storage-end word at +12 instead of the used-end word at +8. Example: begin
  /// 0x1000 and storage end 0x1020 give 32 &gt;&gt; 2 = 8 slots.
  /// </summary>
  public static unsafe uint GetExprPacketCapacity(std.ExprPacketVector* vector)
  {
    uint first = (uint)*(int*)((byte*)vector + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)vector + 12) - (int)first) >> 2);
  }

  /// <summary>
  /// Copies the begin pointer into the iterator's single word; on an empty vector both this and
  /// EndExprPacketIterator store zero, so begin equals end.
  /// </summary>
  public static unsafe std.ExprPacketVector.iterator* BeginExprPacketIterator(std.ExprPacketVector* vector, std.ExprPacketVector.iterator* result)
  {
    *(int*)result = *(int*)((byte*)vector + 4);
    return result;
  }

  public static unsafe std.ExprPacketVector.iterator* EndExprPacketIterator(std.ExprPacketVector* vector, std.ExprPacketVector.iterator* result)
  {
    *(int*)result = *(int*)((byte*)vector + 8);
    return result;
  }

  /// <summary>
  /// Hands the fill to fan, with the vector reinterpreted as the allocator, then returns the first
  /// slot after the filled block. Example: _Ptr 0x2000 with _Count 3 returns 0x2000 + 12 = 0x200C.
  /// </summary>
  public static unsafe ExprPacket** FillExprPackets(std.ExprPacketVector* vector, ExprPacket** _Ptr, uint _Count, ExprPacket** _Val)
  {
    fan(_Ptr, _Count, _Val, (mtl.Allocator*)vector, default(std._Scalar_ptr_iterator_tag));
    return (ExprPacket**)((byte*)_Ptr + _Count * 4u);
  }

  public static unsafe std.AllTypeVector.const_iterator* BeginAllTypeConstIterator(std.AllTypeVector* vector, std.AllTypeVector.const_iterator* result)
  {
    *(int*)result = *(int*)((byte*)vector + 4);
    return result;
  }

  /// <summary>
  /// An iterator is only an element pointer, so its word is the address of the current slot.
  /// </summary>
  public static unsafe ExprPacket** GetExprPacketIteratorPointer(std.ExprPacketVector.iterator* iterator)
  {
    return (ExprPacket**)*(int*)iterator;
  }

  public static unsafe AllType** GetAllTypeConstIteratorPointer(std.AllTypeVector.const_iterator* iterator)
  {
    return (AllType**)*(int*)iterator;
  }

  /// <summary>
  /// Same free-then-zero steps as ReleaseExprPacketBuffer, leaving the vector reading as empty.
  /// </summary>
  public static unsafe void ResetExprPacketVector(std.ExprPacketVector* vector)
  {
    uint buffer = (uint)*(int*)((byte*)vector + 4);
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
  }

  /// <summary>
  /// Returns the holder without writing to it; the allocator is ignored.
  /// </summary>
  public static unsafe std.ExprPacketHolder* ConstructExprPacketHolder(std.ExprPacketHolder* holder, mtl.Allocator* _Al)
  {
    return holder;
  }

  public static unsafe mtl.Allocator* GetAllocator(mtl.Allocator* allocator, mtl.Allocator* other)
  {
    return allocator;
  }

  public static unsafe std.ExprPacketVector.iterator* SetExprPacketIteratorPointer(std.ExprPacketVector.iterator* iterator, ExprPacket** _Ptr)
  {
    *(int*)iterator = (int)_Ptr;
    return iterator;
  }

  /// <summary>
  /// Moves by _Off elements, which is _Off * 4 bytes, and a negative offset steps back. Example:
  /// 0x3000 with _Off 3 becomes 0x300C, and with _Off -2 it becomes 0x2FF8.
  /// </summary>
  public static unsafe std.ExprPacketVector.iterator* AdvanceExprPacketIterator(std.ExprPacketVector.iterator* iterator, int _Off)
  {
    *(int*)iterator = *(int*)iterator + (_Off << 2);
    return iterator;
  }

  public static unsafe ExprPacket** GetExprPacketConstIteratorPointer(std.ExprPacketVector.const_iterator* iterator)
  {
    return (ExprPacket**)*(int*)iterator;
  }

  public static unsafe std.AllTypeVector.const_iterator* SetAllTypeConstIteratorPointer(std.AllTypeVector.const_iterator* iterator, AllType** _Ptr)
  {
    *(int*)iterator = (int)_Ptr;
    return iterator;
  }

  public static unsafe std.AllTypeVector.const_iterator* AdvanceAllTypeConstIterator(std.AllTypeVector.const_iterator* iterator, int _Off)
  {
    *(int*)iterator = *(int*)iterator + (_Off << 2);
    return iterator;
  }

  /// <summary>
  /// Returns a fixed limit that does not depend on the vector's contents.
  /// </summary>
  public static unsafe uint GetExprPacketMaxSize(std.ExprPacketVector* vector)
  {
    return 1073741823u;
  }

  /// <summary>
  /// Runs nothing for the range, so the pointed-to packets are left untouched.
  /// </summary>
  public static unsafe void DestroyExprPacketRange(std.ExprPacketVector* vector, ExprPacket** _First, ExprPacket** _Last)
  {
  }

  /// <summary>
  /// Frees the block at _Ptr with delete; the count argument is ignored.
  /// </summary>
  public static unsafe void DeallocateExprPackets(mtl.Allocator* allocator, ExprPacket** _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  public static unsafe std.ExprPacketVector.const_iterator* SetExprPacketConstIteratorPointer(std.ExprPacketVector.const_iterator* iterator, ExprPacket** _Ptr)
  {
    *(int*)iterator = (int)_Ptr;
    return iterator;
  }

  /// <summary>
  /// Subtracts the stored addresses and shifts right by 2; the shift is arithmetic, so the sign is
  /// kept. Example: left 0x100 and right 0x10C give -12 &gt;&gt; 2 = -3.
  /// </summary>
  public static unsafe int DistanceExprPacketIterators(std.ExprPacketVector.const_iterator* iterator, std.ExprPacketVector.const_iterator* _Right)
  {
    return (*(int*)iterator - *(int*)_Right) >> 2;
  }

  public static unsafe uint GetExprPacketAllocatorMaxSize(mtl.Allocator* allocator)
  {
    return 1073741823u;
  }

  /// <summary>
  /// Same fill as FillExprPackets, but with an explicit allocator and no end pointer returned.
  /// </summary>
  public static unsafe void FillExprPacketsWithAllocator(ExprPacket** _First, uint _Count, ExprPacket** _Val, mtl.Allocator* _Al)
  {
    fan(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Forwards the copy of [_First, _Last) to _Ptr to far, passing the vector as the allocator, and
  /// returns far's result.
  /// </summary>
  public static unsafe ExprPacket** CopyExprPacketRange(std.ExprPacketVector* vector, ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Ptr)
  {
    return far(_First, _Last, _Ptr, (mtl.Allocator*)vector, default(std._Scalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Writes the 4-byte value at _Val into every slot from _First up to but not including _Last;
  /// equal pointers write nothing. _Last must be a whole number of 4-byte steps past _First, since
  /// only inequality ends the loop.
  /// </summary>
  public static unsafe void FillExprPacketRange(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Val)
  {
    while (_First != _Last)
    {
      *(int*)_First = *(int*)_Val;
      _First = (ExprPacket**)((byte*)_First + 4);
    }
  }

  /// <summary>
  /// Goes through MoveBackwardExprPackets, which uses memmove, so overlapping source and
  /// destination ranges are handled.
  /// </summary>
  public static unsafe ExprPacket** CopyBackwardExprPackets(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest)
  {
    return MoveBackwardExprPackets(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
  }

  public static unsafe void DestroyExprPacketRangeWithAllocator(ExprPacket** _First, ExprPacket** _Last, mtl.Allocator* _Al)
  {
  }

  public static unsafe std._Scalar_ptr_iterator_tag MakeScalarPointerIteratorTag(ExprPacket** first, ExprPacket** last)
  {
    return default(std._Scalar_ptr_iterator_tag);
  }

  /// <summary>
  /// Forwards to far, the helper CopyExprPacketRange also uses, with _Dest and the explicit
  /// allocator.
  /// </summary>
  public static unsafe ExprPacket** CopyBackwardExprPacketsWithAllocator(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, mtl.Allocator* _Al)
  {
    return far(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
  }

  public static unsafe ExprPacket** MoveBackwardExprPackets(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, std._Scalar_ptr_iterator_tag tag)
  {
    // The byte span is rounded down to whole elements, and the block is placed so that it ends at
    // _Dest; the new start is returned. Example: _First 0x100, _Last 0x10C and _Dest 0x200 copy 12
    // bytes to 0x1F4..0x200 and return 0x1F4.
    uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) * 4);
    return (ExprPacket**)memmove((void*)((byte*)_Dest - byteCount), (void*)_First, byteCount);
  }

  public static unsafe void DestroyExprPacketRangeWithAllocator(ExprPacket** _First, ExprPacket** _Last, mtl.Allocator* _Al, std._Scalar_ptr_iterator_tag tag)
  {
  }

  /// <summary>
  /// Passes straight through to falloc_; both flags and the result cross as one-byte booleans, as
  /// the MarshalAs attributes declare.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool AllocateExprPacketMemory(uint size, ExprPacket*** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
  {
    return falloc_(size, (void**)pPtr, Pool, zeroMem);
  }

  /// <summary>
  /// Stores *_Val into *_Ptr only when _Ptr is non-null; _Val is read without a check, so it must
  /// point at a valid slot, and the allocator is not used.
  /// </summary>
  public static unsafe void AssignExprPacketIfValid(mtl.Allocator* allocator, ExprPacket** _Ptr, ExprPacket** _Val)
  {
    if (_Ptr != null)
    {
      *(int*)_Ptr = *(int*)_Val;
    }
  }

  public static unsafe void DestroyExprPacket(mtl.Allocator* allocator, ExprPacket** _Ptr)
  {
  }

  /// <summary>
  /// Same conditional store as AssignExprPacketIfValid, without the allocator parameter.
  /// </summary>
  public static unsafe void AssignExprPacket(ExprPacket** _p, ExprPacket** _v)
  {
    if (_p != null)
    {
      *(int*)_p = *(int*)_v;
    }
  }

  public static unsafe void DestroyExprPacketPointer(ExprPacket** _p)
  {
  }

  /// <summary>
  /// Layer flags are single bytes at fixed offsets and read as true when nonzero; this one sits at
  /// 1048, directly after the two text fields described at CopyLayerFileName.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerActive(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1048) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerLocked(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1049) != 0;
  }

  /// <summary>
  /// The zoom bounds are 8-byte doubles stored back to back at 1056 and 1064, and SetLayerZoomMin
  /// and SetLayerZoomMax write those same offsets.
  /// </summary>
  public static unsafe double GetLayerZoomMin(CGeoLayerInfo* layer)
  {
    return *(double*)((byte*)layer + 1056);
  }

  public static unsafe double GetLayerZoomMax(CGeoLayerInfo* layer)
  {
    return *(double*)((byte*)layer + 1064);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerSnapEnabled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1144) != 0;
  }

  /// <summary>
  /// Bytes 1163 to 1166 hold four adjacent flags, read by this method and the three after it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerDrawEnabled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1163) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerPrintEnabled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1164) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerExportEnabled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1165) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerCacheEnabled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1166) != 0;
  }

  /// <summary>
  /// Always returns true; the resolvers argument is not read.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsExprResolverEnabled(MIExprResolvers* resolvers)
  {
    return true;
  }

  /// <summary>
  /// Resolver vectors use the same header layout as the packet vectors: capacity comes from the +12
  /// word and count from the +8 word, both measured from the begin word at +4, and both are 0 when
  /// begin is zero.
  /// </summary>
  public static unsafe uint GetResolverCapacity(std.ResolverVector* vector)
  {
    uint first = (uint)*(int*)((byte*)vector + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)vector + 12) - (int)first) >> 2);
  }

  public static unsafe std.ResolverVector.iterator* EndResolverIterator(std.ResolverVector* vector, std.ResolverVector.iterator* result)
  {
    *(int*)result = *(int*)((byte*)vector + 8);
    return result;
  }

  public static unsafe uint GetResolverCount(std.ResolverVector* vector)
  {
    uint first = (uint)*(int*)((byte*)vector + 4);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)vector + 8) - (int)first) >> 2);
  }

  /// <summary>
  /// Like FillExprPackets, but goes through fdo with the vector reinterpreted as an AeHolder;
  /// returns _Ptr + _Count * 4.
  /// </summary>
  public static unsafe PacketIdentifierResolver** FillResolvers(std.ResolverVector* vector, PacketIdentifierResolver** _Ptr, uint _Count, PacketIdentifierResolver** _Val)
  {
    fdo(_Ptr, _Count, _Val, (mtl.AeHolder*)vector, default(std._Scalar_ptr_iterator_tag));
    return (PacketIdentifierResolver**)((byte*)_Ptr + _Count * 4u);
  }

  public static unsafe std.ResolverVector.iterator* BeginResolverIterator(std.ResolverVector* vector, std.ResolverVector.iterator* result)
  {
    *(int*)result = *(int*)((byte*)vector + 4);
    return result;
  }

  public static unsafe std.ResolverVector.iterator* SetResolverIteratorPointer(std.ResolverVector.iterator* iterator, PacketIdentifierResolver** _Ptr)
  {
    *(int*)iterator = (int)_Ptr;
    return iterator;
  }

  public static unsafe uint GetResolverMaxSize(std.ResolverVector* vector)
  {
    return 1073741823u;
  }

  public static unsafe void DestroyResolverRange(std.ResolverVector* vector, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last)
  {
  }

  public static unsafe void DeallocateResolvers(mtl.AeHolder* allocator, PacketIdentifierResolver** _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  public static unsafe std.ResolverVector.iterator* AdvanceResolverIterator(std.ResolverVector.iterator* iterator, int _Off)
  {
    *(int*)iterator = *(int*)iterator + (_Off << 2);
    return iterator;
  }

  public static unsafe std.ResolverVector.const_iterator* SetResolverConstIteratorPointer(std.ResolverVector.const_iterator* iterator, PacketIdentifierResolver** _Ptr)
  {
    *(int*)iterator = (int)_Ptr;
    return iterator;
  }

  public static unsafe int DistanceResolverIterators(std.ResolverVector.const_iterator* iterator, std.ResolverVector.const_iterator* _Right)
  {
    return (*(int*)iterator - *(int*)_Right) >> 2;
  }

  public static unsafe uint GetResolverAllocatorMaxSize(mtl.AeHolder* allocator)
  {
    return 1073741823u;
  }

  /// <summary>
  /// Clears the byte at offset 24 of the state and reports success without any condition.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool TryResetResolverState(ResolverState* state)
  {
    *(sbyte*)((byte*)state + 24) = 0;
    return true;
  }

  /// <summary>
  /// The state holds its begin/end pair at offsets 8 and 12 rather than 4 and 8, so the count is
  /// (end - begin) / 4 read from those words, and a zero begin gives 0.
  /// </summary>
  public static unsafe uint GetResolverListCount(ResolverState* state)
  {
    uint first = (uint)*(int*)((byte*)state + 8);
    if (first == 0u)
    {
      return 0u;
    }
    return (uint)((*(int*)((byte*)state + 12) - (int)first) >> 2);
  }

  public static unsafe void FillResolversWithAllocator(PacketIdentifierResolver** _First, uint _Count, PacketIdentifierResolver** _Val, mtl.AeHolder* _Al)
  {
    fdo(_First, _Count, _Val, _Al, default(std._Scalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Forwards the range copy to fds, with the vector reinterpreted as the AeHolder allocator.
  /// </summary>
  public static unsafe PacketIdentifierResolver** CopyResolverRange(std.ResolverVector* vector, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Ptr)
  {
    return fds(_First, _Last, _Ptr, (mtl.AeHolder*)vector, default(std._Scalar_ptr_iterator_tag));
  }

  /// <summary>
  /// Same fill loop as FillExprPacketRange, with the same rule that _Last must be a whole number of
  /// 4-byte steps past _First.
  /// </summary>
  public static unsafe void FillResolverRange(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Val)
  {
    while (_First != _Last)
    {
      *(int*)_First = *(int*)_Val;
      _First = (PacketIdentifierResolver**)((byte*)_First + 4);
    }
  }

  public static unsafe PacketIdentifierResolver** CopyBackwardResolvers(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
  {
    return MoveBackwardResolvers(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
  }

  public static unsafe void DestroyResolverRangeWithAllocator(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, mtl.AeHolder* _Al)
  {
  }

  public static unsafe mtl.ResolverVectorHeader* InitResolverVector(mtl.ResolverVectorHeader* header, mtl.AeHolder* allocator)
  {
    *(int*)((byte*)header + 4) = 0;
    *(int*)((byte*)header + 8) = 0;
    *(int*)((byte*)header + 12) = 0;
    return header;
  }

  /// <summary>
  /// Free-then-zero release; after the first call the start word is zero, so a repeat call skips
  /// the delete.
  /// </summary>
  public static unsafe void ReleaseResolverVector(mtl.ResolverVectorHeader* header)
  {
    int* first = (int*)((byte*)header + 4);
    uint buffer = (uint)*first;
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *first = 0;
    *(int*)((byte*)header + 8) = 0;
    *(int*)((byte*)header + 12) = 0;
  }

  public static unsafe void ReleaseResolverBuffer(std.ResolverVector* vector)
  {
    uint buffer = (uint)*(int*)((byte*)vector + 4);
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
  }

  public static unsafe mtl.AeHolder* GetResolverAllocator(mtl.AeHolder* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Sets the iterator to a null element pointer, which matches the begin and end of an empty
  /// vector but no slot of a nonempty one.
  /// </summary>
  public static unsafe std.ResolverVector.iterator* ResetResolverIterator(std.ResolverVector.iterator* iterator)
  {
    *(int*)iterator = 0;
    return iterator;
  }

  public static unsafe std.ResolverVector* InitResolverList(std.ResolverVector* vector, mtl.AeHolder* _Al)
  {
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
    return vector;
  }

  /// <summary>
  /// ReleaseResolverBuffer, FreeResolverStorage and DisposeResolverStorage all perform the same
  /// free-then-zero steps.
  /// </summary>
  public static unsafe void FreeResolverStorage(std.ResolverVector* vector)
  {
    uint buffer = (uint)*(int*)((byte*)vector + 4);
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
  }

  public static unsafe void DisposeResolverStorage(std.ResolverVector* vector)
  {
    uint buffer = (uint)*(int*)((byte*)vector + 4);
    if (buffer != 0u)
    {
      delete((void*)buffer);
    }
    *(int*)((byte*)vector + 4) = 0;
    *(int*)((byte*)vector + 8) = 0;
    *(int*)((byte*)vector + 12) = 0;
  }

  public static unsafe std.ResolverVector.const_iterator* ResetResolverConstIterator(std.ResolverVector.const_iterator* iterator)
  {
    *(int*)iterator = 0;
    return iterator;
  }

  public static unsafe std.ResolverAllocatorHolder* ConstructResolverAllocatorHolder(std.ResolverAllocatorHolder* holder, mtl.AeHolder* _Al)
  {
    return holder;
  }

  public static unsafe std._Scalar_ptr_iterator_tag MakeResolverIteratorTag(PacketIdentifierResolver** first, PacketIdentifierResolver** last)
  {
    return default(std._Scalar_ptr_iterator_tag);
  }

  /// <summary>
  /// Forwards to fds, the same helper CopyResolverRange uses.
  /// </summary>
  public static unsafe PacketIdentifierResolver** CopyBackwardResolversWithAllocator(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, mtl.AeHolder* _Al)
  {
    return fds(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
  }

  public static unsafe PacketIdentifierResolver** MoveBackwardResolvers(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std._Scalar_ptr_iterator_tag tag)
  {
    // Same arithmetic as MoveBackwardExprPackets: the span is rounded down to whole 4-byte
    // elements, memmove places the block so that it ends at _Dest, and the returned pointer is its
    // new start.
    uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) * 4);
    return (PacketIdentifierResolver**)memmove((void*)((byte*)_Dest - byteCount), (void*)_First, byteCount);
  }

  public static unsafe void DestroyResolverRangeWithAllocator(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, mtl.AeHolder* _Al, std._Scalar_ptr_iterator_tag tag)
  {
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool AllocateResolverMemory(uint size, PacketIdentifierResolver*** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
  {
    return falloc_(size, (void**)pPtr, Pool, zeroMem);
  }

  /// <summary>
  /// Stores only when _Ptr is non-null; _Val must be valid because it is read unchecked.
  /// </summary>
  public static unsafe void AssignResolverIfValid(mtl.AeHolder* allocator, PacketIdentifierResolver** _Ptr, PacketIdentifierResolver** _Val)
  {
    if (_Ptr != null)
    {
      *(int*)_Ptr = *(int*)_Val;
    }
  }

  public static unsafe void DestroyResolver(mtl.AeHolder* allocator, PacketIdentifierResolver** _Ptr)
  {
  }

  public static unsafe void AssignResolver(PacketIdentifierResolver** _p, PacketIdentifierResolver** _v)
  {
    if (_p != null)
    {
      *(int*)_p = *(int*)_v;
    }
  }

  public static unsafe void DestroyResolverPointer(PacketIdentifierResolver** _p)
  {
  }

  /// <summary>
  /// Copies the file name through strcpyn with a limit of 260; a C# char is 2 bytes, so this field
  /// spans 520 bytes from offset 8 and ends exactly at 528, where the description starts.
  /// </summary>
  public static unsafe void CopyLayerFileName(CGeoLayerInfo* layer, char* pFileName)
  {
    strcpyn(pFileName, (char*)((byte*)layer + 8), 260u);
  }

  /// <summary>
  /// The description also spans 260 two-byte chars, and 528 + 520 = 1048, the offset of the flag
  /// that IsLayerActive reads.
  /// </summary>
  public static unsafe void CopyLayerDescription(CGeoLayerInfo* layer, char* pDesc)
  {
    strcpyn(pDesc, (char*)((byte*)layer + 528), 260u);
  }

  /// <summary>
  /// Copies the value behind the pointer, so dZoomMin must be non-null; no check against the
  /// maximum bound is made.
  /// </summary>
  public static unsafe void SetLayerZoomMin(CGeoLayerInfo* layer, double* dZoomMin)
  {
    *(double*)((byte*)layer + 1056) = *dZoomMin;
  }

  public static unsafe void SetLayerZoomMax(CGeoLayerInfo* layer, double* dZoomMax)
  {
    *(double*)((byte*)layer + 1064) = *dZoomMax;
  }

  /// <summary>
  /// Flags at 1072 and 1074 are separate bytes, and the bytes at 1073 and 1075 are not read here.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerPrintable(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1072) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerLabeled(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1074) != 0;
  }

  /// <summary>
  /// Reads the 4-byte word at 1076 as a brush pointer without consulting any flag byte.
  /// </summary>
  public static unsafe cBrush* GetLayerBrush(CGeoLayerInfo* layer)
  {
    return (cBrush*)*(int*)((byte*)layer + 1076);
  }

  /// <summary>
  /// Pen, outline pen, font and symbol share one shape, a flag byte followed 4 bytes later by an
  /// object pointer (1080/1084, 1088/1092, 1096/1100, 1104/1108); the getters read the pointer even
  /// when the flag is zero.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool HasLayerPen(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1080) != 0;
  }

  public static unsafe NativePen* GetLayerPen(CGeoLayerInfo* layer)
  {
    return (NativePen*)*(int*)((byte*)layer + 1084);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerLabelOutlined(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1088) != 0;
  }

  public static unsafe NativePen* GetLayerOutlinePen(CGeoLayerInfo* layer)
  {
    return (NativePen*)*(int*)((byte*)layer + 1092);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerFontSet(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1096) != 0;
  }

  public static unsafe cFont* GetLayerFont(CGeoLayerInfo* layer)
  {
    return (cFont*)*(int*)((byte*)layer + 1100);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLayerSymbolSet(CGeoLayerInfo* layer)
  {
    return *((byte*)layer + 1104) != 0;
  }

  public static unsafe cSymbol* GetLayerSymbol(CGeoLayerInfo* layer)
  {
    return (cSymbol*)*(int*)((byte*)layer + 1108);
  }

  /// <summary>
  /// The label zoom bounds are doubles at 1120 and 1128, separate from the layer zoom bounds at
  /// 1056 and 1064; getters and setters use the same offsets.
  /// </summary>
  public static unsafe double GetLabelZoomMin(CGeoLayerInfo* layer)
  {
    return *(double*)((byte*)layer + 1120);
  }

  public static unsafe void SetLabelZoomMin(CGeoLayerInfo* layer, double* dLabelZoomMin)
  {
    *(double*)((byte*)layer + 1120) = *dLabelZoomMin;
  }

  public static unsafe double GetLabelZoomMax(CGeoLayerInfo* layer)
  {
    return *(double*)((byte*)layer + 1128);
  }

  public static unsafe void SetLabelZoomMax(CGeoLayerInfo* layer, double* dLabelZoomMax)
  {
    *(double*)((byte*)layer + 1128) = *dLabelZoomMax;
  }

  /// <summary>
  /// A two-argument overload with an empty body; the single-argument delete used to free buffers is
  /// a different method.
  /// </summary>
  public static unsafe void delete(void* pointer, void* place)
  {
  }

  /// <summary>
  /// Neither the callback nor wait is read, so the answer depends only on the keyboard state.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsEscapePressed(cAppCheckEscCallback* callback, [MarshalAs(UnmanagedType.U1)] bool wait)
  {
    // 27 is the virtual-key code for Escape, as passed to the Win32 GetAsyncKeyState.
    short state = GetAsyncKeyState(27);
    // The 0x8000 bit means "currently down" and bit 0 means "pressed since the last call".
    // Because of bit 0, each call consumes that press notice.
    return (state & 32768) != 0 || (short)(state & 1) != 0;
  }

  /// <summary>
  /// Forwards the holder, reinterpreted as a TreeRoot, to fgo.
  /// </summary>
  public static unsafe void ClearTreeRoot(mtl.TreeRootHolder* holder)
  {
    fgo((std.TreeRoot*)holder);
  }

  /// <summary>
  /// Stores the word at tree + 4 unchanged, so the iterator starts on the node that word points to,
  /// the same address GetTreeHeadNode returns.
  /// </summary>
  public static unsafe std.NodeTree.iterator* BeginTreeIterator(std.NodeTree* tree, std.NodeTree.iterator* result)
  {
    *(int*)result = *(int*)((byte*)tree + 4);
    return result;
  }

  /// <summary>
  /// Node layout: left link at 0, parent at 4, right at 8, value from 12, a color byte at 44 and a
  /// nil flag byte at 45; these accessors return addresses inside the node so callers can read or
  /// write the fields in place.
  /// </summary>
  public static unsafe sbyte* GetNodeIsNilPtr(std.ki._Node* _Pnode)
  {
    return (sbyte*)((byte*)_Pnode + 45);
  }

  public static unsafe int* GetNodeValuePtr(std.ki._Node* _Pnode)
  {
    return (int*)((byte*)_Pnode + 12);
  }

  public static unsafe std.ki._Node** GetNodeRightPtr(std.ki._Node* _Pnode)
  {
    return (std.ki._Node**)((byte*)_Pnode + 8);
  }

  /// <summary>
  /// The element count is the word at tree + 8, read as unsigned.
  /// </summary>
  public static unsafe uint GetTreeSize(std.NodeTree* tree)
  {
    return (uint)*(int*)((byte*)tree + 8);
  }

  /// <summary>
  /// Returns the address of the word at offset 8 in the node found at tree + 4, which is the same
  /// slot GetNodeRightPtr gives for that node.
  /// </summary>
  public static unsafe std.ki._Node** GetTreeRootRef(std.NodeTree* tree)
  {
    return (std.ki._Node**)(*(int*)((byte*)tree + 4) + 8);
  }

  public static unsafe int* AsIntPointer(std.NodeValue* _Val)
  {
    return (int*)_Val;
  }

  public static unsafe mtl.TreeAllocator* GetTreeAllocator(mtl.TreeAllocator* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// A plain signed less-than on the two ints: 3 vs 5 gives true, 5 vs 3 gives false, and 4 vs 4
  /// gives false in both orders, so equal keys count as equivalent; the comparer is not read.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool CompareTreeKeys(std.TreeKeyComparer* comparer, int* _Left, int* _Right)
  {
    return *_Left < *_Right;
  }

  public static unsafe std.NodeTree.iterator* ResetTreeIterator(std.NodeTree.iterator* iterator)
  {
    *(int*)iterator = 0;
    return iterator;
  }

  public static unsafe std.NodeTree.iterator* SetTreeIteratorNode(std.NodeTree.iterator* iterator, std.ki._Node* _Pnode)
  {
    *(int*)iterator = (int)_Pnode;
    return iterator;
  }

  /// <summary>
  /// Passes the same iterator memory, reinterpreted as a const iterator, to fij and returns it;
  /// both iterator kinds hold only a node pointer at offset 0.
  /// </summary>
  public static unsafe std.NodeTree.iterator* IncrementTreeIterator(std.NodeTree.iterator* iterator)
  {
    fij((std.NodeTree.const_iterator*)iterator);
    return iterator;
  }

  /// <summary>
  /// Same reinterpretation as IncrementTreeIterator, passed to fii.
  /// </summary>
  public static unsafe std.NodeTree.iterator* DecrementTreeIterator(std.NodeTree.iterator* iterator)
  {
    fii((std.NodeTree.const_iterator*)iterator);
    return iterator;
  }

  /// <summary>
  /// Two iterators are equal only when they hold the same node address.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool TreeConstIteratorsEqual(std.NodeTree.const_iterator* iterator, std.NodeTree.const_iterator* _Right)
  {
    return *(int*)iterator == *(int*)_Right;
  }

  public static unsafe std.ki._Node* GetTreeConstIteratorNode(std.NodeTree.const_iterator* iterator)
  {
    return (std.ki._Node*)*(int*)iterator;
  }

  public static unsafe sbyte* GetNodeColorPtr(std.ki._Node* _Pnode)
  {
    return (sbyte*)((byte*)_Pnode + 44);
  }

  public static unsafe std.ki._Node** GetNodeLeftPtr(std.ki._Node* _Pnode)
  {
    return (std.ki._Node**)_Pnode;
  }

  public static unsafe std.ki._Node** GetNodeParentPtr(std.ki._Node* _Pnode)
  {
    return (std.ki._Node**)((byte*)_Pnode + 4);
  }

  public static unsafe std.NodeValue* GetNodeValueStorage(std.ki._Node* _Pnode)
  {
    return (std.NodeValue*)((byte*)_Pnode + 12);
  }

  /// <summary>
  /// Returns a fixed limit that does not depend on the tree's contents.
  /// </summary>
  public static unsafe uint GetTreeMaxSize(std.NodeTree* tree)
  {
    return 134217727u;
  }

  public static unsafe std.ki._Node** GetTreeHeadNode(std.NodeTree* tree)
  {
    return (std.ki._Node**)*(int*)((byte*)tree + 4);
  }

  /// <summary>
  /// Returns the address of the word at offset 4 in the node at tree + 4, the slot GetNodeParentPtr
  /// gives for that node.
  /// </summary>
  public static unsafe std.ki._Node** GetTreeHeadParentRef(std.NodeTree* tree)
  {
    return (std.ki._Node**)(*(int*)((byte*)tree + 4) + 4);
  }

  /// <summary>
  /// Frees the node memory with delete; the count argument is ignored.
  /// </summary>
  public static unsafe void DeallocateTreeNode(mtl.TreeNodeAllocator* allocator, std.ki._Node* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  public static unsafe void DestroyTreeNodePointer(mtl.TreeNodePointerAllocator* allocator, std.ki._Node** _Ptr)
  {
  }

  public static unsafe std.NodeTree.const_iterator* ResetTreeConstIterator(std.NodeTree.const_iterator* iterator)
  {
    *(int*)iterator = 0;
    return iterator;
  }

  public static unsafe std.NodeTree.const_iterator* SetTreeConstIteratorNode(std.NodeTree.const_iterator* iterator, std.ki._Node* _Pnode)
  {
    *(int*)iterator = (int)_Pnode;
    return iterator;
  }

  public static unsafe std.NodeTree.const_iterator* IncrementTreeConstIterator(std.NodeTree.const_iterator* iterator)
  {
    fij(iterator);
    return iterator;
  }

  public static unsafe std.NodeTree.const_iterator* DecrementTreeConstIterator(std.NodeTree.const_iterator* iterator)
  {
    fii(iterator);
    return iterator;
  }

  /// <summary>
  /// Returns the tree base without writing to it; the comparer and allocator are ignored.
  /// </summary>
  public static unsafe std.TreeBase* ConstructTreeBase(std.TreeBase* treeBase, std.TreeKeyComparer* _Parg, mtl.TreeAllocator* _Al)
  {
    return treeBase;
  }

  public static unsafe mtl.TreeAllocator* GetTreeAllocator(mtl.TreeAllocator* allocator, mtl.TreeAllocator* other)
  {
    return allocator;
  }

  public static unsafe uint GetTreeAllocatorMaxSize(mtl.TreeAllocator* allocator)
  {
    return 134217727u;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool TreeConstIteratorsNotEqual(std.NodeTree.const_iterator* iterator, std.NodeTree.const_iterator* _Right)
  {
    return *(int*)iterator != *(int*)_Right;
  }

  /// <summary>
  /// Recurses down right links and loops down left ones: each pass clears the right subtree, saves
  /// the left link, releases and deletes the current node, then moves left. It stops at the first
  /// node whose nil byte at 45 is nonzero, and that node is not freed; recursion depth grows with
  /// the number of right steps on a path.
  /// </summary>
  public static unsafe void DestroyTreeSubtree(std.NodeTree* tree, std.ki._Node* _Rootnode)
  {
    std.ki._Node* node = _Rootnode;
    while (*(sbyte*)((byte*)node + 45) == 0)
    {
      DestroyTreeSubtree(tree, (std.ki._Node*)*(int*)((byte*)node + 8));
      // The left link must be read here, before the node is deleted, because it is stored inside
      // the node's own memory.
      node = (std.ki._Node*)*(int*)node;
      // At this point node already holds the left child, while _Rootnode still names the current
      // node; its resources are released first, then its memory.
      ReleaseNodeResources((std.KeyedTree._Node*)_Rootnode);
      delete((void*)_Rootnode);
      _Rootnode = node;
    }
  }

  public static unsafe std.TreeBaseHolder* ConstructTreeBaseHolder(std.TreeBaseHolder* holder, std.TreeKeyComparer* _Parg, mtl.TreeAllocator* _Al)
  {
    return holder;
  }

  /// <summary>
  /// Only releases what the node holds and leaves its memory allocated; DeallocateTreeNode frees
  /// the memory, so the two must run in that order, as DestroyTreeSubtree does with
  /// ReleaseNodeResources followed by delete.
  /// </summary>
  public static unsafe void DestroyTreeNode(mtl.TreeNodeAllocator* allocator, std.ki._Node* _Ptr)
  {
    ReleaseNodeResources((std.KeyedTree._Node*)_Ptr);
  }
}
