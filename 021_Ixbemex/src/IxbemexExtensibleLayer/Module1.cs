/*
 * Manages 32-bit native vectors of pointers and of 12-byte ExtensibleKey records, and ties managed
 * objects (keys, feature accessors, cursors) to native structs through GCHandle values stored in
 * single 32-bit words. Each vector is three words: the start address at offset 0, the end of the
 * used elements at offset 4, and the end of the storage at offset 8. Sizes come from subtracting
 * those words and dividing by the element size. The memmove copy helpers return the end of what
 * they wrote, which callers store back as the new used end. A handle slot must be filled by its
 * allocating method (gsd, gty or hac) before its get and set methods run, and it is released by
 * its free method, which also zeroes the word.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable

namespace IxbemexExtensibleLayer
{
    internal partial class Module1
    {
        /// <summary>
        /// Replaces the contents of a vector of 4-byte pointers with the range [_First, _Last), in
        /// one of three ways. If the new count is more than the capacity, new storage is set up. If
        /// it fits the capacity but is more than the current count, existing slots are overwritten
        /// and the rest is appended. Otherwise the range is copied over the front and the used end
        /// is pulled back.
        /// </summary>
        internal static unsafe void gnk([In] std.kq* self, [In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] std.forward_iterator_tag _Cat)
        {
            // Pointer-to-int subtraction gives a byte length, and the shift by two turns it into
            // an element count. For example, 0x1010 minus 0x1000 is 16 bytes, which is 4 pointers.
            int _Bytes = ((int)_Last) - ((int)_First);
            uint _Newsize = ((uint)(_Bytes >> 2));
            int _Myfirst = *((int*)self);
            // The count and capacity are read from the words at offsets 4 and 8, each taken
            // relative to the start word.
            uint _Oldsize = ((uint)((*((int*)(((byte*)(self)) + 4)) - _Myfirst) >> 2));
            uint _Oldcapacity = ((uint)((*((int*)(((byte*)(self)) + 8)) - _Myfirst) >> 2));
            if (_Newsize > _Oldcapacity)
            {
                // 0x3fffffff is the largest count whose byte size, count times 4, still fits in 32
                // bits. A larger count makes eqz run.
                if (0x3fffffff < _Newsize)
                {
                    eqz();
                }
                uint _Half = ((uint)(_Oldcapacity >> 1));
                uint _Newcapacity;
                // The capacity grows by half. With oldcap 8, _Half is 4 and _Newcapacity is 12, or
                // the requested count if that is larger (20 requested gives 20). When adding half
                // would pass the limit from erf, the exact requested count is used instead.
                if (_Oldcapacity > (erf(self) - _Half))
                {
                    _Newcapacity = _Newsize;
                }
                else
                {
                    _Newcapacity = ((uint)(_Half + _Oldcapacity));
                    if (_Newcapacity < _Newsize)
                        _Newcapacity = _Newsize;
                }
                // The start word is read again here so that egs gets the current buffer address
                // and its old capacity. It is called only when a buffer exists, that is, when the
                // start word is nonzero.
                _Myfirst = *((int*)self);
                if (_Myfirst != 0)
                {
                    egs(_Myfirst, _Oldcapacity, 4);
                }
                // gnq zeroes the three words and then sets up storage for the new capacity. The
                // copy must therefore read its destination from the start word afterwards, not
                // from the old _Myfirst.
                gnq(self, _Newcapacity);
                Ixbemex.AllType** _Dest = ((Ixbemex.AllType**)(*((int*)self)));
                *((int*)(((byte*)(self)) + 4)) = ((int)gog(_First, _Last, _Dest, ((std.kv*)(self))));
            }
            else if (_Newsize > _Oldsize)
            {
                // _Mid is the first source element that has no existing slot. With 3 old elements,
                // it is _First plus 12 bytes, so the first 12 bytes overwrite slots 0 to 2 and the
                // remaining elements are appended at the old used end.
                Ixbemex.AllType** _Mid = ((Ixbemex.AllType**)(((int)(_Oldsize * 4)) + ((uint)_First)));
                memmove((void*)(_Myfirst), (void*)(_First), ((uint)(((int)(_Mid)) - ((int)_First))));
                Ixbemex.AllType** _Dest = ((Ixbemex.AllType**)(*((int*)(((byte*)(self)) + 4))));
                *((int*)(((byte*)(self)) + 4)) = ((int)gog(_Mid, _Last, _Dest, ((std.kv*)(self))));
            }
            else
            {
                // The new used end is the start plus newsize times 4. With the start at 0x1000 and
                // 2 elements, it is 0x1008. Slots past it are left as they are.
                int _Newlast = ((int)(_Newsize * 4)) + _Myfirst;
                memmove((void*)(_Myfirst), (void*)(_First), ((uint)_Bytes));
                *((int*)(((byte*)(self)) + 4)) = _Newlast;
            }
        }

        /// <summary>
        /// Does nothing with either argument and returns at once.
        /// </summary>
        internal static unsafe void gna([In] std.wo* _Left, [In] std.wo* _Right, [In] std.kg _Tag)
        {
            return;
        }

        internal static unsafe void gnc([In] std.kv* _Left, [In] std.kv* _Right, [In] std.kg _Tag)
        {
            return;
        }

        /// <summary>
        /// Ignores its range, allocator and tag and returns at once.
        /// </summary>
        internal static unsafe void gnl([In] uint* _First, [In] uint* _Last, [In] std.wo* _Al, [In] std.bi _Tag)
        {
            return;
        }

        /// <summary>
        /// Returns _Result as given, without reading or writing the range pointers.
        /// </summary>
        internal static unsafe std._Really_trivial_ptr_iterator_tag* gnm([In] std._Really_trivial_ptr_iterator_tag* _Result, [In] uint** _First, [In] uint** _Last)
        {
            return _Result;
        }

        /// <summary>
        /// Copies the bytes between _First and _Last to _Dest with memmove, so the ranges may
        /// overlap. It returns _Dest advanced by that byte count. An empty range copies nothing and
        /// returns _Dest unchanged.
        /// </summary>
        internal static unsafe uint* gnn([In] uint* _First, [In] uint* _Last, [In] uint* _Dest, [In] std.wo* _Al, [In] std._Really_trivial_ptr_iterator_tag _Cat, [In] std.bi _Tag)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Stores _Src into the pointer slot at _Dest and returns _Dest, so calls can be chained.
        /// </summary>
        internal static unsafe uint** gno([In] uint** _Dest, [In] uint* _Src)
        {
            *((int*)_Dest) = ((int)_Src);
            return _Dest;
        }

        /// <summary>
        /// Sets up a pointer vector with room for _Newcapacity elements. All three words are zeroed
        /// first, so a zero capacity leaves an empty vector and returns false. Otherwise the block
        /// from egr(count, 4, true) becomes both the start and the used end, and the storage end is
        /// the block plus count times 4. For example, 3 elements at 0x2000 give 0x200C.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gnp([In] std.mp* self, [In] uint _Newcapacity)
        {
            *((int*)self) = 0;
            *((int*)(((byte*)(self)) + 4)) = 0;
            *((int*)(((byte*)(self)) + 8)) = 0;
            if (_Newcapacity == 0)
                return false;
            // The same overflow bound as in gnk is used here, but this check calls glz instead of
            // eqz.
            if (0x3fffffff < _Newcapacity)
            {
                glz();
            }
            void* block;
            block = egr(_Newcapacity, 4, true);
            *((int*)self) = ((int)block);
            *((int*)(((byte*)(self)) + 4)) = ((int)block);
            *((int*)(((byte*)(self)) + 8)) = ((int)((int)(((int)(_Newcapacity * 4)) + ((uint)block))));
            return true;
        }

        /// <summary>
        /// Does the same as gnp but on the vector layout that gnk uses. gnk calls it after the old
        /// buffer has been handed to egs. A capacity above 0x3fffffff calls eqz, and a zero
        /// capacity returns false with all three words zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gnq([In] std.kq* self, [In] uint _Newcapacity)
        {
            *((int*)self) = 0;
            *((int*)(((byte*)(self)) + 4)) = 0;
            *((int*)(((byte*)(self)) + 8)) = 0;
            if (_Newcapacity == 0)
                return false;
            if (0x3fffffff < _Newcapacity)
            {
                eqz();
            }
            void* block;
            block = egr(_Newcapacity, 4, true);
            *((int*)self) = ((int)block);
            *((int*)(((byte*)(self)) + 4)) = ((int)block);
            *((int*)(((byte*)(self)) + 8)) = ((int)((int)(((int)(_Newcapacity * 4)) + ((uint)block))));
            return true;
        }

        /// <summary>
        /// Gives the number of 4-byte elements between two pointers: the byte difference shifted
        /// right by two.
        /// </summary>
        internal static unsafe int gnr([In] uint* _First, [In] uint* _Last)
        {
            return ((int)(((int)(((int)_Last) - ((int)_First))) >> 2));
        }

        /// <summary>
        /// Performs the same memmove copy as gnn. The vector argument is not read, and the result
        /// is the end of the copied region in the destination.
        /// </summary>
        internal static unsafe uint* gns([In] std.mp* self, [In] uint* _First, [In] uint* _Last, [In] uint* _Dest)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Returns the address _Off elements past _First, stepping 4 bytes per element. For
        /// example, an offset of 3 adds 12 bytes.
        /// </summary>
        internal static unsafe uint* gnt([In] uint* _First, [In] int _Off)
        {
            return ((uint*)((((int)_Off) * 4) + ((uint)_First)));
        }

        internal static unsafe uint* gnu([In] uint* _First, [In] uint* _Last, [In] uint* _Dest)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        internal static unsafe int gnv([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last)
        {
            return ((int)(((int)(((int)_Last) - ((int)_First))) >> 2));
        }

        /// <summary>
        /// Performs the memmove copy for AllType pointer ranges, returning the end of the copy. The
        /// vector argument is ignored.
        /// </summary>
        internal static unsafe Ixbemex.AllType** gnw([In] std.kq* self, [In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] Ixbemex.AllType** _Dest)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((Ixbemex.AllType**)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Offsets an AllType pointer array by _Off elements, 4 bytes each.
        /// </summary>
        internal static unsafe Ixbemex.AllType** gnx([In] Ixbemex.AllType** _First, [In] int _Off)
        {
            return ((Ixbemex.AllType**)((((int)_Off) * 4) + ((uint)_First)));
        }

        internal static unsafe Ixbemex.AllType** gny([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] Ixbemex.AllType** _Dest)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((Ixbemex.AllType**)(((int)_Size) + ((uint)_Dest)));
        }

        internal static unsafe uint* gnz([In] uint* _First, [In] uint* _Last, [In] uint* _Dest)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Gives the distance in elements between two uint pointers. The iterator category tag does
        /// not affect the result.
        /// </summary>
        internal static unsafe int goa([In] uint* _First, [In] uint* _Last, [In] std.random_access_iterator_tag _Cat)
        {
            return ((int)(((int)(((int)_Last) - ((int)_First))) >> 2));
        }

        internal static unsafe uint* gob([In] uint* _First, [In] uint* _Last, [In] uint* _Dest, [In] std.wo* _Al)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Advances the iterator stored at _Where by _Off elements. The shift by two turns elements
        /// into bytes, so an offset of 2 moves it 8 bytes. A negative _Off moves it back.
        /// </summary>
        internal static unsafe void goc([In] uint** _Where, [In] int _Off)
        {
            *((int*)_Where) = *((int*)_Where) + (_Off << 2);
            return;
        }

        /// <summary>
        /// Returns _Result untouched. The two iterator addresses are not read.
        /// </summary>
        internal static unsafe std._Really_trivial_ptr_iterator_tag* god([In] std._Really_trivial_ptr_iterator_tag* _Result, [In] uint** _First, [In] uint** _Last)
        {
            return _Result;
        }

        internal static unsafe uint* goe([In] uint* _First, [In] uint* _Last, [In] uint* _Dest, [In] std._Trivially_copyable_ptr_iterator_tag _Cat)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        internal static unsafe int gof([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] std.random_access_iterator_tag _Cat)
        {
            return ((int)(((int)(((int)_Last) - ((int)_First))) >> 2));
        }

        /// <summary>
        /// Used by gnk to fill vector slots. It memmoves the byte span of the source range into
        /// _Dest and returns the new end, which gnk writes into the used-end word at offset 4.
        /// </summary>
        internal static unsafe Ixbemex.AllType** gog([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] Ixbemex.AllType** _Dest, [In] std.kv* _Al)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((Ixbemex.AllType**)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Moves a stored AllType pointer iterator by _Off elements of 4 bytes.
        /// </summary>
        internal static unsafe void goh([In] Ixbemex.AllType*** _Where, [In] int _Off)
        {
            *((int*)_Where) = *((int*)_Where) + (_Off << 2);
            return;
        }

        internal static unsafe std._Really_trivial_ptr_iterator_tag* goi([In] std._Really_trivial_ptr_iterator_tag* _Result, [In] Ixbemex.AllType*** _First, [In] Ixbemex.AllType*** _Last)
        {
            return _Result;
        }

        internal static unsafe Ixbemex.AllType** goj([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] Ixbemex.AllType** _Dest, [In] std._Trivially_copyable_ptr_iterator_tag _Cat)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((Ixbemex.AllType**)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Performs the same memmove copy with end return. The allocator and both tags are ignored.
        /// </summary>
        internal static unsafe uint* gok([In] uint* _First, [In] uint* _Last, [In] uint* _Dest, [In] std.wo* _Al, [In] std._Really_trivial_ptr_iterator_tag _Cat, [In] std.bi _Tag)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((uint*)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Does the same as goc. The random-access tag has no effect on the step.
        /// </summary>
        internal static unsafe void gol([In] uint** _Where, [In] int _Off, [In] std.random_access_iterator_tag _Cat)
        {
            *((int*)_Where) = *((int*)_Where) + (_Off << 2);
            return;
        }

        internal static unsafe Ixbemex.AllType** gom([In] Ixbemex.AllType** _First, [In] Ixbemex.AllType** _Last, [In] Ixbemex.AllType** _Dest, [In] std.kv* _Al, [In] std._Really_trivial_ptr_iterator_tag _Cat, [In] std.bi _Tag)
        {
            uint _Size;
            _Size = ((uint)(((int)_Last) - ((int)_First)));
            memmove((void*)(_Dest), (void*)(_First), ((uint)_Size));
            return ((Ixbemex.AllType**)(((int)_Size) + ((uint)_Dest)));
        }

        /// <summary>
        /// Does the same as goh, taking a category tag that is not read.
        /// </summary>
        internal static unsafe void gon([In] Ixbemex.AllType*** _Where, [In] int _Off, [In] std.random_access_iterator_tag _Cat)
        {
            *((int*)_Where) = *((int*)_Where) + (_Off << 2);
            return;
        }

        /// <summary>
        /// Each of these three setters accepts its pointer and stores nothing.
        /// </summary>
        internal static unsafe void gpq([In] Ixbemex.MIDatasetFactory* self, [In] Ixbemex.MIMetadataProcessor* pMetaDP)
        {
            return;
        }

        internal static unsafe void gpr([In] Ixbemex.MIDatasetFactory* self, [In] Ixbemex.ProjectionAliasConverterCallback* pCallback)
        {
            return;
        }

        internal static unsafe void gps([In] Ixbemex.MIDatasetFactory* self, [In] Ixbemex.MIDataAccessEngine* pDAE)
        {
            return;
        }

        /// <summary>
        /// Returns a null engine pointer for every factory, without reading self.
        /// </summary>
        internal static unsafe Ixbemex.RDBSpatialEngine* gpt([In] Ixbemex.MIDatasetFactory* self)
        {
            return ((Ixbemex.RDBSpatialEngine*)(0x0));
        }

        internal static unsafe Ixbemex.GeopackageDataProvider* gpu([In] Ixbemex.MIDatasetFactory* self)
        {
            return ((Ixbemex.GeopackageDataProvider*)(0x0));
        }

        /// <summary>
        /// Returns a null raster engine pointer no matter which factory is passed in.
        /// </summary>
        internal static unsafe MIRasterEngine* gpv([In] Ixbemex.MIDatasetFactory* self)
        {
            return ((MIRasterEngine*)(0x0));
        }

        /// <summary>
        /// Returns a null grid engine pointer no matter which factory is passed in.
        /// </summary>
        internal static unsafe MIGridEngine* gpw([In] Ixbemex.MIDatasetFactory* self)
        {
            return ((MIGridEngine*)(0x0));
        }

        /// <summary>
        /// Reports true for every datasource passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gqa([In] ExtensibleDatasource* self)
        {
            return true;
        }

        /// <summary>
        /// Returns self without copying anything from _Right, so the target keeps its own contents.
        /// </summary>
        internal static unsafe ExtensibleDatasourceCreator* gqc([In] ExtensibleDatasourceCreator* self, [In] ExtensibleDatasourceCreator* _Right)
        {
            return self;
        }

        /// <summary>
        /// Also returns self and leaves _Right unread.
        /// </summary>
        internal static unsafe ExtensibleDatasourceCreator* lel([In] ExtensibleDatasourceCreator* self, [In] ExtensibleDatasourceCreator* _Right)
        {
            return self;
        }

        /// <summary>
        /// Never produces a dataset. A null output slot returns false at once. Otherwise the slot
        /// is set to zero and the method still returns false, so callers that pass a slot always
        /// get back a null dataset and a false result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gqj([In] ExtensibleDatasource* self, [In] char* kpchDataspec, [In] Ixbemex.Metadata* pMetadata, [In] Ixbemex.MIDataset** ppDataset, [In] Ixbemex.MIDataset* pDatasetBase)
        {
            if (ppDataset == null)
                return false;
            *((int*)ppDataset) = 0;
            return false;
        }

        /// <summary>
        /// Records the metadata processor pointer in the word at offset 4 of the datasource.
        /// </summary>
        internal static unsafe void gqk([In] ExtensibleDatasource* self, [In] Ixbemex.MIMetadataProcessor* pMetaDP)
        {
            *((int*)(((byte*)(self)) + 4)) = ((int)pMetaDP);
            return;
        }

        /// <summary>
        /// Records the data access engine pointer in the word at offset 8, next to the metadata
        /// processor that gqk stores.
        /// </summary>
        internal static unsafe void gql([In] ExtensibleDatasource* self, [In] Ixbemex.MIDataAccessEngine* pDAE)
        {
            *((int*)(((byte*)(self)) + 8)) = ((int)pDAE);
            return;
        }

        /// <summary>
        /// Makes the handle slot at offset 8 of the key refer to the given managed key and always
        /// returns true. The slot must already hold a handle from gsd, because gsb turns the stored
        /// word back into a GCHandle and changes only its Target.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool grw([In] ExtensibleKey* self, [In] TeltaTro.Data.IKey pManagedIKey)
        {
            gsb(((tv*)(((byte*)(self)) + 8)), pManagedIKey);
            return true;
        }

        /// <summary>
        /// Copy-assigns one key into another by changing the Target of self's existing handle to
        /// the object that gle gives for rhs's slot. No new handle is allocated, so each key keeps
        /// its own handle while both can refer to the same managed object. The self check skips the
        /// work when both are the same key.
        /// </summary>
        internal static unsafe ExtensibleKey* gry([In] ExtensibleKey* self, [In] ExtensibleKey* rhs)
        {
            if (self != rhs)
            {
                IntPtr handleValue;
                TeltaTro.Data.IKey _Val;
                _Val = gle(((tv*)(((byte*)(rhs)) + 8)));
                handleValue = new IntPtr(*((int*)(((byte*)(self)) + 8)));
                GCHandle handle = (GCHandle)handleValue;
                handle.Target = _Val;
            }
            return self;
        }

        /// <summary>
        /// Rebuilds the GCHandle from the 32-bit word and returns its Target cast to IKey. A null
        /// Target gives null, and a Target of another type makes the cast throw.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe TeltaTro.Data.IKey gsa([In] tv* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            return ((TeltaTro.Data.IKey)(((GCHandle)handleValue).Target));
        }

        /// <summary>
        /// Makes this slot's handle refer to the object that gle gives for _Right. The handle in
        /// the word is reused, not replaced.
        /// </summary>
        internal static unsafe tv* gsb([In] tv* self, [In] tv* _Right)
        {
            IntPtr handleValue;
            TeltaTro.Data.IKey _Val;
            _Val = gle(_Right);
            handleValue = new IntPtr(*((int*)self));
            GCHandle handle = (GCHandle)handleValue;
            handle.Target = _Val;
            return self;
        }

        /// <summary>
        /// Points the existing handle at t, which may be null, without allocating or freeing any
        /// handle.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe tv* gsb([In] tv* self, [In] TeltaTro.Data.IKey t)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            GCHandle handle = (GCHandle)handleValue;
            handle.Target = t;
            return self;
        }

        /// <summary>
        /// Frees the handle held in the slot and then zeroes the word, so the slot holds no handle
        /// until gsd fills it again.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void gsc([In] tv* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            ((GCHandle)handleValue).Free();
            *((int*)self) = 0;
            return;
        }

        /// <summary>
        /// Allocates a new normal GCHandle for t and stores its address as the slot's 32-bit word.
        /// Every later gsa, gsb and gsc call on the slot relies on this word, and gsc must run to
        /// free the handle.
        /// </summary>
        internal static unsafe tv* gsd([In] tv* self, [In] TeltaTro.Data.IKey t)
        {
            IntPtr handleValue;
            handleValue = GCHandle.ToIntPtr(GCHandle.Alloc(t));
            *((int*)self) = ((int)handleValue.ToPointer());
            return self;
        }

        /// <summary>
        /// Passes the selector, viewed as a DPAccessor, to hed.
        /// </summary>
        internal static unsafe void gtr([In] ExtensibleRecordSelector* self)
        {
            hed(((DPAccessor*)(self)));
            return;
        }

        internal static unsafe void gts([In] ExtensibleRecordSelector* self)
        {
            return;
        }

        /// <summary>
        /// Tears down the selector's managed state. fzc is called with null on the slot at offset
        /// 52. The feature accessor in the handle at offset 64 is then closed if present, and any
        /// exception from Close is caught and dropped so that the clearing step still runs. The
        /// handle's Target is set to null last, but the handle stays allocated until gtx frees it.
        /// </summary>
        internal static unsafe void gtt([In] ExtensibleRecordSelector* self)
        {
            fzc(((tw*)(((byte*)(self)) + 52)), null);
            if (gtv(((xo*)(((byte*)(self)) + 64))) != null)
            {
                try
                {
                    gtu(((xo*)(((byte*)(self)) + 64))).Close();
                }
                catch (Exception)
                {
                }
            }
            gtw(((xo*)(((byte*)(self)) + 64)), null);
            return;
        }

        /// <summary>
        /// Reads the feature accessor held by the handle word. gtv below has the same body, and gtt
        /// uses gtv for the null test and gtu for the Close call.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe TeltaTro.Data.IFeatureAccessor gtu([In] xo* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            return ((TeltaTro.Data.IFeatureAccessor)(((GCHandle)handleValue).Target));
        }

        [SecuritySafeCritical]
        internal static unsafe TeltaTro.Data.IFeatureAccessor gtv([In] xo* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            return ((TeltaTro.Data.IFeatureAccessor)(((GCHandle)handleValue).Target));
        }

        /// <summary>
        /// Changes only the Target of the handle already in the slot. gtt passes null here to drop
        /// the reference to the accessor.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe xo* gtw([In] xo* self, [In] TeltaTro.Data.IFeatureAccessor t)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            GCHandle handle = (GCHandle)handleValue;
            handle.Target = t;
            return self;
        }

        /// <summary>
        /// Frees the accessor handle and zeroes the word. It is the counterpart of gty.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void gtx([In] xo* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            ((GCHandle)handleValue).Free();
            *((int*)self) = 0;
            return;
        }

        /// <summary>
        /// Allocates a handle for the feature accessor and stores it in the slot word. The other xo
        /// methods require this to have run.
        /// </summary>
        internal static unsafe xo* gty([In] xo* self, [In] TeltaTro.Data.IFeatureAccessor t)
        {
            IntPtr handleValue;
            handleValue = GCHandle.ToIntPtr(GCHandle.Alloc(t));
            *((int*)self) = ((int)handleValue.ToPointer());
            return self;
        }

        /// <summary>
        /// The key list's vector begins 4 bytes into the list, and this returns its address.
        /// </summary>
        internal static unsafe std.un* gvo([In] ExtensibleKeyList* self)
        {
            return ((std.un*)(((byte*)(self)) + 4));
        }

        /// <summary>
        /// Reports false whatever keys are compared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gvx([In] ExtensibleKeyList* self, [In] Ixbemex.MIDataKey* Item1, [In] Ixbemex.MIDataKey* Item2)
        {
            return false;
        }

        /// <summary>
        /// Returns false and writes nothing to Min, Max or pFullRange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gwb([In] ExtensibleKeyList* self, [In] Ixbemex.MIDataKey* Min, [In] Ixbemex.MIDataKey* Max, [In] bool* pFullRange)
        {
            return false;
        }

        /// <summary>
        /// Counts the keys in the list's vector by dividing the byte span between the start and
        /// used-end words by the 12-byte ExtensibleKey size. For example, 36 bytes gives 3.
        /// </summary>
        internal static unsafe uint gwc([In] ExtensibleKeyList* self)
        {
            return ((uint)(((*((int*)(((byte*)(((std.un*)(((byte*)(self)) + 4)))) + 4))) - (*((int*)(((byte*)(((std.un*)(((byte*)(self)) + 4)))))))) / 12));
        }

        /// <summary>
        /// Returns the key count capped at 2. A list of 5 keys gives 2, a list of 1 key gives 1,
        /// and an empty list gives 0.
        /// </summary>
        internal static unsafe uint gwd([In] ExtensibleKeyList* self)
        {
            std.un* _Self;
            std.un* _Pmyvec;
            std.un* _Vec;
            _Pmyvec = ((std.un*)(((byte*)(self)) + 4));
            _Self = _Pmyvec;
            int _Count;
            if (((uint)((((*((int*)(((byte*)(_Self) + 4))))) - (*((int*)(((byte*)(_Self)))))) / 12)) > 1)
            {
                _Count = 2;
            }
            else
            {
                _Vec = _Pmyvec;
                _Count = ((int)(((*((int*)(((byte*)(_Vec) + 4))))) - (*((int*)(((byte*)(_Vec)))))) / 12);
            }
            return ((uint)_Count);
        }

        /// <summary>
        /// Compares two key iterators by their stored addresses and returns true when they differ.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gwk([In] std.uw* self, [In] std.uw* _Right)
        {
            int _Equal = (*((int*)self)) == (*((int*)_Right)) ? 1 : 0;
            return (_Equal == 0 ? 1 : 0) != 0;
        }

        /// <summary>
        /// Returns true when both iterators hold the same address.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gwl([In] std.uw* self, [In] std.uw* _Right)
        {
            return ((byte)((*((int*)self)) == (*((int*)_Right)) ? 1 : 0)) != 0;
        }

        /// <summary>
        /// Steps the iterator forward by one 12-byte key.
        /// </summary>
        internal static unsafe std.uw* gwm([In] std.uw* self)
        {
            *((int*)self) = ((int)(*((int*)self)) + 12);
            return self;
        }

        /// <summary>
        /// Returns the key address the iterator currently holds.
        /// </summary>
        internal static unsafe ExtensibleKey* gwn([In] std.uw* self)
        {
            return ((ExtensibleKey*)(*((int*)self)));
        }

        /// <summary>
        /// Advances this iterator type by one 12-byte element, the same step that gwm uses.
        /// </summary>
        internal static unsafe std.xx* gwo([In] std.xx* self)
        {
            *((int*)self) = ((int)(*((int*)self)) + 12);
            return self;
        }

        internal static unsafe ExtensibleKey* gwp([In] std.xx* self)
        {
            return ((ExtensibleKey*)(*((int*)self)));
        }

        /// <summary>
        /// Returns the address of the key at _Pos, which is the start plus _Pos times 12. _Pos is
        /// not checked against the count, so callers must keep it below gwv. For example, _Pos 2 is
        /// 24 bytes past the start.
        /// </summary>
        internal static unsafe ExtensibleKey* gwu([In] std.un* self, [In] uint _Pos)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            return ((ExtensibleKey*)(((uint)(_Pos * 12)) + (*((int*)_Pmyvec))));
        }

        /// <summary>
        /// Returns the number of keys stored, computed from the used-end and start words.
        /// </summary>
        internal static unsafe uint gwv([In] std.un* self)
        {
            std.un* _Self;
            _Self = self;
            return ((uint)(((*((int*)(((byte*)(_Self)) + 4)))) - (*((int*)_Self))) / 12);
        }

        /// <summary>
        /// Builds an end iterator from the used-end word at offset 4.
        /// </summary>
        internal static unsafe std.uw* gww([In] std.un* self, [In] std.uw* _Result)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            *((int*)_Result) = ((int)(*((int*)(((byte*)(_Pmyvec)) + 4))));
            return _Result;
        }

        /// <summary>
        /// Builds the same end iterator for the other iterator type.
        /// </summary>
        internal static unsafe std.xx* gww([In] std.un* self, [In] std.xx* _Result)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            *((int*)_Result) = ((int)(*((int*)(((byte*)(_Pmyvec)) + 4))));
            return _Result;
        }

        /// <summary>
        /// Builds a begin iterator from the start word at offset 0.
        /// </summary>
        internal static unsafe std.uw* gwx([In] std.un* self, [In] std.uw* _Result)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            *((int*)_Result) = ((int)(*((int*)_Pmyvec)));
            return _Result;
        }

        /// <summary>
        /// Builds a begin iterator of the other iterator type from the start word.
        /// </summary>
        internal static unsafe std.xx* gwx([In] std.un* self, [In] std.xx* _Result)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            *((int*)_Result) = ((int)(*((int*)_Pmyvec)));
            return _Result;
        }

        /// <summary>
        /// Hands the key to gxb unchanged.
        /// </summary>
        internal static unsafe void gxa([In] std.un* self, [In] ExtensibleKey* _Val)
        {
            gxb(self, _Val);
            return;
        }

        internal static unsafe void gxe([In] std.uw* self, [In] std.uw* _Right)
        {
            return;
        }

        /// <summary>
        /// Makes the iterator hold _Parg. The vector argument is not recorded.
        /// </summary>
        internal static unsafe std.uw* gxf([In] std.uw* self, [In] ExtensibleKey* _Parg, [In] std._Container_base0* _Pvector)
        {
            *((int*)self) = ((int)_Parg);
            return self;
        }

        internal static unsafe std.xx* gxg([In] std.xx* self, [In] ExtensibleKey* _Parg, [In] std._Container_base0* _Pvector)
        {
            *((int*)self) = ((int)_Parg);
            return self;
        }

        /// <summary>
        /// Returns the address 4 bytes into the object.
        /// </summary>
        internal static unsafe ExtensibleKey** lea([In] std.ve* self)
        {
            return ((ExtensibleKey**)(((byte*)(self)) + 4));
        }

        /// <summary>
        /// Computes a growth capacity for the key vector. The word at offset 8 is used, so _Size
        /// here is the current capacity in 12-byte elements. 357913941 is the largest count of
        /// 12-byte elements whose byte size fits in 32 bits. The capacity grows by half: a capacity
        /// of 10 gives 15, or the requested size if that is larger (20 requested gives 20). When
        /// the growth would pass the limit, the requested size is returned as it is.
        /// </summary>
        internal static unsafe uint gxj([In] std.un* self, [In] uint _Newsize)
        {
            std.un* _Pmyvec;
            uint _Size;
            uint _Capacity;
            uint _Capacity3;
            _Pmyvec = self;
            _Size = ((uint)(((((*((int*)(((byte*)(_Pmyvec)) + 8))))) - (*((int*)_Pmyvec))) / 12));
            _Capacity = ((uint)(_Size >> (int)1));
            if (_Size > (357913941 - _Capacity))
                return _Newsize;
            _Capacity3 = ((uint)(_Capacity + _Size));
            if (_Capacity3 >= _Newsize)
                return _Capacity3;
            return _Newsize;
        }

        /// <summary>
        /// Hands the range and destination to gxw, with the vector reinterpreted as the std.vo
        /// argument.
        /// </summary>
        internal static unsafe void gxk([In] std.un* self, [In] ExtensibleKey* _First, [In] ExtensibleKey* _Last, [In] ExtensibleKey* _Dest)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            gxw(_First, _Last, _Dest, ((std.vo*)(_Pmyvec)));
            return;
        }

        /// <summary>
        /// Returns true while the used end is short of the storage end, meaning at least one more
        /// key fits without new storage.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gxl([In] std.un* self)
        {
            int _Hasunused;
            std.un* _Pmyvec;
            _Pmyvec = self;
            if ((*((int*)(((byte*)(_Pmyvec)) + 8))) == (*((int*)(((byte*)(_Pmyvec)) + 4))))
                _Hasunused = 0;
            else
                _Hasunused = 1;
            return ((byte)_Hasunused) != 0;
        }

        /// <summary>
        /// Gives the maximum key count, the same 12-byte limit used in gxj.
        /// </summary>
        internal static unsafe uint gxm([In] std.un* self)
        {
            return 357913941;
        }

        /// <summary>
        /// Gets storage for _Count keys from egr with an element size of 12.
        /// </summary>
        internal static unsafe ExtensibleKey* gxn([In] std.vo* self, [In] uint _Count)
        {
            return ((ExtensibleKey*)(egr(_Count, 12, true)));
        }

        internal static unsafe uint gxo([In] std.vo* _Al)
        {
            return 357913941;
        }

        internal static unsafe std.vo* leb([In] std.ve* self)
        {
            return ((std.vo*)(self));
        }

        /// <summary>
        /// Does the same as gxk, forwarding to gxw. The tag argument is not read.
        /// </summary>
        internal static unsafe void gxp([In] std.un* self, [In] ExtensibleKey* _First, [In] ExtensibleKey* _Last, [In] ExtensibleKey* _Dest, [In] std.kg _Tag)
        {
            std.un* _Pmyvec;
            _Pmyvec = self;
            gxw(_First, _Last, _Dest, ((std.vo*)(_Pmyvec)));
            return;
        }

        internal static unsafe std.vo* leh([In] std.vn* self)
        {
            return ((std.vo*)(self));
        }

        internal static unsafe std.vf* gxq([In] std.vf* _Val)
        {
            return _Val;
        }

        internal static unsafe std.vf* gxr([In] std.vf* _Val)
        {
            return _Val;
        }

        /// <summary>
        /// Assigns keys from [_First, _Last) to consecutive slots at _Dest through gry, stepping 12
        /// bytes on each side. It returns the slot after the last one written, or _Dest when the
        /// range is empty. Since gry only retargets existing handles, each destination key must
        /// already hold a handle.
        /// </summary>
        internal static unsafe ExtensibleKey* gxs([In] ExtensibleKey* _First, [In] ExtensibleKey* _Last, [In] ExtensibleKey* _Dest)
        {
            ExtensibleKey* _First2;
            _First2 = _Dest;
            ExtensibleKey* _UFirst;
            _UFirst = _First;
            // The test before the do-while keeps an empty range from running the body once.
            if (_First != _Last)
            {
                do
                {
                    gry(_First2, _UFirst);
                    _First2 = (ExtensibleKey*)(((uint)_First2) + 12);
                    _UFirst = (ExtensibleKey*)(((uint)_UFirst) + 12);
                }
                while (_UFirst != _Last);
            }
            return _First2;
        }

        internal static unsafe ExtensibleKey* gxt([In] ExtensibleKey* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Constructs a key from _Val at the used end with grq, then moves the used end forward by
        /// 12. There must already be spare capacity (see gxl). If grq throws, the finally block
        /// passes the slot to delete, and the exception leaves before the used end is moved, so the
        /// count is unchanged.
        /// </summary>
        internal static unsafe void gxu([In] std.un* self, [In] ExtensibleKey* _Val)
        {
            ExtensibleKey* _Constructed;
            ExtensibleKey* _UFirst;
            std.un* _Pmyvec;
            _Pmyvec = self;
            _UFirst = ((ExtensibleKey*)(*((int*)(((byte*)(_Pmyvec)) + 4))));
            _Constructed = _UFirst;
            bool _Done = false;
            try
            {
                grq(_UFirst, _Val);
                _Done = true;
            }
            finally
            {
                if (!_Done)
                    delete((void*)_Constructed, (void*)_UFirst);
            }
            *((int*)(((byte*)(_Pmyvec)) + 4)) = ((int)(((uint)(*((int*)(((byte*)(_Pmyvec)) + 4)))) + 12));
            return;
        }

        /// <summary>
        /// Constructs a key at _Ptr from _Val with grq, passing the slot to delete if grq throws.
        /// Unlike gxu, it does not touch any vector's used end.
        /// </summary>
        internal static unsafe void gxv([In] std.vo* _Al, [In] ExtensibleKey* _Ptr, [In] ExtensibleKey* _Val)
        {
            ExtensibleKey* _Constructed;
            _Constructed = _Ptr;
            bool _Done = false;
            try
            {
                grq(_Ptr, _Val);
                _Done = true;
            }
            finally
            {
                if (!_Done)
                    delete((void*)_Constructed, (void*)_Ptr);
            }
            return;
        }

        internal static unsafe void gxx([In] std.un* self, [In] ExtensibleKey* _First, [In] ExtensibleKey* _Last)
        {
            return;
        }

        /// <summary>
        /// Element-wise assignment through gry in 12-byte steps, the same as gxs. It returns the
        /// destination end, and an empty range returns _Dest unchanged.
        /// </summary>
        internal static unsafe ExtensibleKey* gxz([In] ExtensibleKey* _First, [In] ExtensibleKey* _Last, [In] ExtensibleKey* _Dest, [In] std._General_ptr_iterator_tag _Cat)
        {
            if (_First != _Last)
            {
                do
                {
                    gry(_Dest, _First);
                    _Dest = (ExtensibleKey*)(((uint)_Dest) + 12);
                    _First = (ExtensibleKey*)(((uint)_First) + 12);
                }
                while (_First != _Last);
            }
            return _Dest;
        }

        internal static unsafe ExtensibleKey* gya([In] ExtensibleKey* _Src)
        {
            return _Src;
        }

        internal static unsafe std._Unused_parameter* gyd([In] std._Unused_parameter* self, [In] std.bi* _Arg)
        {
            return self;
        }

        /// <summary>
        /// Writes the key pointer into *_Dest and hands _Dest back.
        /// </summary>
        internal static unsafe ExtensibleKey** gye([In] ExtensibleKey** _Dest, [In] ExtensibleKey* _Src)
        {
            *((int*)_Dest) = ((int)_Src);
            return _Dest;
        }

        internal static unsafe ExtensibleKey* gyf([In] ExtensibleKey* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Has the same try/finally construction as gxv: grq at _Ptr, and delete on the slot if grq
        /// throws.
        /// </summary>
        internal static unsafe void gyg([In] std.vo* _Al, [In] ExtensibleKey* _Ptr, [In] ExtensibleKey* _Val)
        {
            ExtensibleKey* _Constructed;
            _Constructed = _Ptr;
            bool _Done = false;
            try
            {
                grq(_Ptr, _Val);
                _Done = true;
            }
            finally
            {
                if (!_Done)
                    delete((void*)_Constructed, (void*)_Ptr);
            }
            return;
        }

        internal static unsafe ExtensibleKey* gyh([In] ExtensibleKey* _Arg)
        {
            return _Arg;
        }

        internal static unsafe void gzp([In] ExtensibleSequentialRecordSet* self)
        {
            return;
        }

        /// <summary>
        /// Closes the cursor held in the handle at offset 68, if there is one, and then clears the
        /// handle's Target. Unlike gtt, an exception from Close is not caught, so haa does not run
        /// in that case and the cursor stays referenced.
        /// </summary>
        internal static unsafe void gzr([In] ExtensibleSequentialRecordSet* self)
        {
            if (gzz(((yf*)(((byte*)(self)) + 68))) != null)
            {
                gzy(((yf*)(((byte*)(self)) + 68))).Close();
            }
            haa(((yf*)(((byte*)(self)) + 68)), null);
            return;
        }

        /// <summary>
        /// Reads the flag byte at offset 65 of the record set. Any nonzero value counts as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gzu([In] ExtensibleSequentialRecordSet* self)
        {
            return (*(((byte*)(self)) + 65)) != 0;
        }

        /// <summary>
        /// Returns true when the byte at offset 64 is zero, which is the opposite sense to gzu's
        /// test of the neighbouring byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gzv([In] ExtensibleSequentialRecordSet* self)
        {
            return ((byte)((*(((byte*)(self)) + 64)) == 0 ? 1 : 0)) != 0;
        }

        /// <summary>
        /// Passes the record set, viewed as a DPAccessor, to hed, the same call that gtr makes for
        /// the selector.
        /// </summary>
        internal static unsafe void gzw([In] ExtensibleSequentialRecordSet* self)
        {
            hed(((DPAccessor*)(self)));
            return;
        }

        /// <summary>
        /// Returns whatever hec reports for the record set viewed as a DPAccessor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool gzx([In] ExtensibleSequentialRecordSet* self)
        {
            return hec(((DPAccessor*)(self)));
        }

        /// <summary>
        /// Returns the cursor held by the handle word. gzz is identical, and gzr uses gzz for the
        /// test and gzy for the Close call.
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe TeltaTro.Data.ICursor gzy([In] yf* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            return ((TeltaTro.Data.ICursor)(((GCHandle)handleValue).Target));
        }

        [SecuritySafeCritical]
        internal static unsafe TeltaTro.Data.ICursor gzz([In] yf* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            return ((TeltaTro.Data.ICursor)(((GCHandle)handleValue).Target));
        }

        /// <summary>
        /// Retargets the existing cursor handle. It allocates nothing, so hac must have filled the
        /// slot before.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe yf* haa([In] yf* self, [In] TeltaTro.Data.ICursor t)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            GCHandle handle = (GCHandle)handleValue;
            handle.Target = t;
            return self;
        }

        /// <summary>
        /// Frees the cursor handle and zeroes the word. After this, only hac can make the slot
        /// usable again.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void hab([In] yf* self)
        {
            IntPtr handleValue;
            handleValue = new IntPtr(*((int*)self));
            ((GCHandle)handleValue).Free();
            *((int*)self) = 0;
            return;
        }

        /// <summary>
        /// Allocates a handle for the cursor and stores its address in the slot word.
        /// </summary>
        internal static unsafe yf* hac([In] yf* self, [In] TeltaTro.Data.ICursor t)
        {
            IntPtr handleValue;
            handleValue = GCHandle.ToIntPtr(GCHandle.Alloc(t));
            *((int*)self) = ((int)handleValue.ToPointer());
            return self;
        }

        /// <summary>
        /// Each factory check here returns true for any instance passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool hba([In] FlatFileDatasourceFactory* self)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool hbf([In] MemDatasourceFactory* self)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool hbk([In] RasterDatasourceFactory* self)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool hbp([In] WMSDatasourceFactory* self)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool hbu([In] TileServerDatasourceFactory* self)
        {
            return true;
        }

        /// <summary>
        /// The co-manager keeps four factory pointers in consecutive words at offsets 4, 8, 12 and
        /// 16. Each of these four accessors returns one of them as stored.
        /// </summary>
        internal static unsafe Ixbemex.MIDatasourceFactory* hcd([In] DSDatasourceCoManager* self)
        {
            return ((Ixbemex.MIDatasourceFactory*)(*((int*)(((byte*)(self)) + 4))));
        }

        internal static unsafe Ixbemex.MIDatasourceFactory* hce([In] DSDatasourceCoManager* self)
        {
            return ((Ixbemex.MIDatasourceFactory*)(*((int*)(((byte*)(self)) + 8))));
        }

        internal static unsafe Ixbemex.MIDatasourceFactory* hcf([In] DSDatasourceCoManager* self)
        {
            return ((Ixbemex.MIDatasourceFactory*)(*((int*)(((byte*)(self)) + 12))));
        }

        internal static unsafe Ixbemex.MIDatasourceFactory* hcg([In] DSDatasourceCoManager* self)
        {
            return ((Ixbemex.MIDatasourceFactory*)(*((int*)(((byte*)(self)) + 16))));
        }

        /// <summary>
        /// Zeroes the first word of the object and returns it.
        /// </summary>
        internal static unsafe std.nh* exx([In] std.nh* self)
        {
            *((int*)self) = 0;
            return self;
        }

        /// <summary>
        /// Reinterprets both objects as std.nj and assigns through hci, then returns self.
        /// </summary>
        internal static unsafe std.ne* hch([In] std.ne* self, [In] std.ne* _Right)
        {
            hci(((std.nj*)(self)), ((std.nj*)(_Right)));
            return self;
        }

        /// <summary>
        /// The self check keeps ezu and hcn from being run with the same object as both target and
        /// source. Otherwise ezu runs on the target first, then hcj, which does nothing, and hcn is
        /// given a copy tag to copy from _Right.
        /// </summary>
        internal static unsafe std.nj* hci([In] std.nj* self, [In] std.nj* _Right)
        {
            if (self != _Right)
            {
                ezu(((std.nj*)(self)));
                hcj(((std.nv*)(self)), ((std.od*)(_Right)));
                std.nj._Copy_tag _Cl = new std.nj._Copy_tag();
                hcn(self, _Right, _Cl);
            }
            return self;
        }

        internal static unsafe void hcj([In] std.nv* self, [In] std.od* _Al)
        {
            return;
        }

        internal static unsafe void hck([In] std.nv* self)
        {
            return;
        }

        internal static unsafe void hcl([In] std.nv* self)
        {
            return;
        }

        /// <summary>
        /// Has hcp fill _Result for the key and returns that same _Result pointer.
        /// </summary>
        internal static unsafe std.of* lcn([In] std.ne* self, [In] std.of* _Result, [In] std.dl* _Keyval)
        {
            hcp(self, _Result, _Keyval);
            return _Result;
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        internal static unsafe std.nj* hcm([In] std.nj* _Val)
        {
            return _Val;
        }

        /// <summary>
        /// Leaves both arguments untouched and returns.
        /// </summary>
        internal static unsafe void hco([In] std.od* _Left, [In] std.od* _Right)
        {
            return;
        }
    }
}
