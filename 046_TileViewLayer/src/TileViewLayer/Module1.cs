/*
 * Provides low-level helpers that work on raw pointers at fixed byte offsets. The main pieces are
 * a sized allocator pair (arv and arw), pointer-vector helpers, small-buffer string helpers, a
 * counter guarded by a critical section, and getters and setters for fields of layer objects. The
 * vector helpers store three words at offsets 0, 4 and 8: first element, one past the last
 * element, and end of capacity. They allocate through arv with the aligned flag set and free
 * through arw with the element count derived from capacity, so both calls agree on where the
 * hidden header sits. auh converts double points to integer points by scaling them with display
 * metrics and clamping them to 16-bit range.
 */
using System;

namespace TileViewLayer
{
    internal partial class Module1
    {
        /// <summary>
        /// Placement form: it allocates nothing, ignores _Size and returns _Where unchanged.
        /// </summary>
        internal static unsafe void* @new(uint _Size, void* _Where)
        {
            return _Where;
        }

        /// <summary>
        /// Returns int.MaxValue (2147483647) as a fixed upper limit.
        /// </summary>
        internal static int arg()
        {
            return 2147483647;
        }

        /// <summary>
        /// Hands d to __ExceptionPtrDestroy to release what it holds; the storage at d itself is
        /// not freed here.
        /// </summary>
        internal static unsafe void arl(std.exception_ptr* d)
        {
            __ExceptionPtrDestroy((void*)d);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std.exception_ptr* arm(std.exception_ptr* d, std.exception_ptr* _Rhs)
        {
            __ExceptionPtrCopy((void*)d, (void*)_Rhs);
            return d;
        }

        internal static unsafe void aro(sbyte* _Left, sbyte* _Right)
        {
            *_Left = *_Right;
        }

        internal static unsafe void arp(std._Container_base0* d)
        {
        }

        internal static unsafe void arq(std._Iterator_base0* d, void* A_0)
        {
        }

        /// <summary>
        /// This assignment ignores A_0: instead of copying, it zeroes the first int of d and
        /// returns d.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std._Container_base12* arr(std._Container_base12* d, std._Container_base12* A_0)
        {
            *(int*)d = 0;
            return d;
        }

        internal static unsafe void aru(std._Iterator_base12* d, std._Container_base12* _Parent)
        {
            // With a non-null _Parent, the first int of the parent is copied into d; with null, d
            // is left untouched.
            if (_Parent != null)
            {
                *(int*)d = *(int*)_Parent;
            }
        }

        /// <summary>
        /// Allocates _Count elements of _Sz bytes each. A count of zero yields null. Blocks of 4096
        /// bytes or more that take the aligned path get a hidden header holding the raw block
        /// address, and arw later reads that header back.
        /// </summary>
        internal static unsafe void* arv(uint _Count, uint _Sz, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Try_aligned_allocation)
        {
            void* result;
            // A zero count allocates nothing; arw passes that null straight to delete because 0 *
            // _Sz is below 4096.
            if (_Count == 0u)
            {
                result = null;
            }
            else
            {
                // uint.MaxValue / _Sz is the largest count whose byte size still fits in 32 bits;
                // for _Sz 4 that is 1073741823 elements. A larger count makes the code call csx
                // before it multiplies.
                if (4294967295u / _Sz < _Count)
                {
                    csx();
                }
                uint size = _Count * _Sz;
                void* allocation;
                // Only requests of 4096 bytes or more get the header, which is why arw can tell
                // the two layouts apart from count and size alone.
                if (_Try_aligned_allocation && size >= 4096u)
                {
                    // 35 extra bytes is 31 for rounding up to a 32-byte boundary plus 4 for the
                    // header word that stores the raw address.
                    uint blockSize = size + 35u;
                    // If adding 35 wrapped the unsigned sum, blockSize would come out no larger
                    // than size, so this comparison detects the overflow.
                    if (blockSize <= size)
                    {
                        csx();
                    }
                    uint block = (uint)Module1.@new(blockSize);
                    if (block == 0u)
                    {
                        _invalid_parameter_noinfo_noreturn();
                    }
                    // Rounds block + 35 down to a multiple of 32, and the line after stores block
                    // just below the result. Example: raw block 0x1004 gives 0x1027 & ~31 =
                    // 0x1020, and the header is written at 0x101C.
                    allocation = (void*)(block + 35u & 4294967264u);
                    *((int*)((byte*)allocation - 4)) = (int)block;
                }
                else
                {
                    // Small or unflagged requests get a plain block with no header, so the block
                    // must stay under 4096 bytes for arw to free it directly.
                    allocation = Module1.@new(size);
                    if (allocation == null)
                    {
                        _invalid_parameter_noinfo_noreturn();
                    }
                }
                result = allocation;
            }
            return result;
        }

        /// <summary>
        /// Frees memory from arv; _Count and _Sz must match the allocation. Large blocks are
        /// recognised by size and assumed to carry the header, so a large block allocated with the
        /// flag false cannot be freed here.
        /// </summary>
        internal static unsafe void arw(void* _Ptr, uint _Count, uint _Sz)
        {
            // The test mirrors arv: an overflowing count or a size of at least 4096 bytes selects
            // the header path.
            if (_Count > 4294967295u / _Sz || _Count * _Sz >= 4096u)
            {
                uint block = 0u;
                bool valid = false;
                // A pointer from the aligned path is always a multiple of 32, and an overflowing
                // count never passes this test, so both cases fall through to the
                // invalid-parameter call.
                if (_Count <= 4294967295u / _Sz && ((uint)_Ptr & 31u) == 0u)
                {
                    // Reads the raw block address that arv stored in the 4 bytes just before _Ptr.
                    block = (uint)(*((int*)((byte*)_Ptr - 4)));
                    if (block < (uint)_Ptr)
                    {
                        uint offset = (uint)_Ptr - block;
                        // arv's rounding leaves between 4 and 35 bytes between the raw block and
                        // the returned pointer (in the example above, 0x1020 - 0x1004 = 28), so
                        // any offset outside that range means the header is corrupt.
                        valid = (offset >= 4u && offset <= 35u);
                    }
                }
                if (!valid)
                {
                    _invalid_parameter_noinfo_noreturn();
                }
                // Frees the raw block rather than the aligned pointer the caller received.
                _Ptr = (void*)block;
            }
            Module1.delete(_Ptr);
        }

        /// <summary>
        /// Assignment that has nothing to copy: it ignores A_0 and returns d.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std.dd* asp(std.dd* d, std.dd* A_0)
        {
            return d;
        }

        /// <summary>
        /// Zeroes the two ints at offsets 0 and 4 and returns d.
        /// </summary>
        internal static unsafe Ixbemex.GdiPlusImageInfo* asq(Ixbemex.GdiPlusImageInfo* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            return d;
        }

        /// <summary>
        /// Runs csr on d treated as an LRECT, then clears the int at offset 28.
        /// </summary>
        internal static unsafe void atv(MapAttribution* d)
        {
            csr((Ixbemex.LRECT*)d);
            *(int*)((byte*)d + 28) = 0;
        }

        internal static unsafe void atw(MapAttribution* d)
        {
        }

        /// <summary>
        /// Always reports margins of 0.1 on both axes; d is not read.
        /// </summary>
        internal static unsafe void atz(MapAttribution* d, double* pMarginX, double* pMarginY)
        {
            *pMarginX = 0.1;
            *pMarginY = 0.1;
        }

        /// <summary>
        /// Copies the pointer-sized word at offset 32 of d into *pFont; no reference count is
        /// touched here.
        /// </summary>
        internal static unsafe void aua(MapAttribution* d, Ixbemex.cFont** pFont)
        {
            *(int*)pFont = *(int*)((byte*)d + 32);
        }

        /// <summary>
        /// Converts npnts double points into integer points. X is scaled by the int at offset 8 of
        /// dm and Y by the int at offset 12, each result is clamped to [-32768, 32767], and csq
        /// turns it into an int.
        /// </summary>
        internal static unsafe void auh(MapAttribution* d, Ixbemex.DISPLAY_METRICS* dm, Ixbemex.DPNT* pDPnts, Ixbemex.LPNT* pPnts, int npnts)
        {
            int index = 0;
            // Checking before the do-while means an npnts of zero or below writes nothing.
            if (index < npnts)
            {
                do
                {
                    // Example: a factor of 96 and x = 1.5 give 144.0, while x = 500 gives 48000,
                    // which the clamp below lowers to 32767.
                    double x = (double)(*(int*)((byte*)dm + 8)) * *(double*)pDPnts;
                    double y = *(double*)((byte*)pDPnts + 8) * (double)(*(int*)((byte*)dm + 12));
                    double clampedX;
                    if (x < -32768.0)
                    {
                        clampedX = -32768.0;
                    }
                    else
                    {
                        double upperX;
                        if (x > 32767.0)
                        {
                            upperX = 32767.0;
                        }
                        else
                        {
                            upperX = x;
                        }
                        clampedX = upperX;
                    }
                    *(int*)((byte*)pPnts + index * 8) = csq(clampedX);
                    // Each output point is 8 bytes: X goes at index * 8 and Y at index * 8 + 4.
                    double clampedY;
                    if (y < -32768.0)
                    {
                        clampedY = -32768.0;
                    }
                    else
                    {
                        double upperY;
                        if (y > 32767.0)
                        {
                            upperY = 32767.0;
                        }
                        else
                        {
                            upperY = y;
                        }
                        clampedY = upperY;
                    }
                    *(int*)((byte*)pPnts + index * 8 + 4) = csq(clampedY);
                    index++;
                    // Each input point is two doubles, so the source pointer advances 16 bytes per
                    // point.
                    pDPnts = (Ixbemex.DPNT*)((byte*)pDPnts + 16);
                }
                while (index < npnts);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool aui(MapAttribution* d, char* pLogoFile)
        {
            // A null pLogoFile returns false without calling csn; otherwise the result is csn's
            // verdict for the file with a default FILETYPE.
            return Convert.ToBoolean((int)((pLogoFile != null && csn(pLogoFile, default(Ixbemex.FILETYPE))) ? 1 : 0));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool auj(std.de* d, std.de* _Right)
        {
            // The iterators differ when their stored pointer words differ.
            return ((*(int*)d == *(int*)_Right) ? 0 : 1) != 0;
        }

        /// <summary>
        /// Advances the stored pointer by 4 bytes, one char* element.
        /// </summary>
        internal static unsafe std.de* auk(std.de* d)
        {
            *(int*)d += 4;
            return d;
        }

        internal static unsafe char** aul(std.de* d)
        {
            return *(char***)d;
        }

        /// <summary>
        /// Returns the address of element _Pos as first + _Pos * 4, with no bounds check; for
        /// example, _Pos 3 gives first + 12.
        /// </summary>
        internal static unsafe char** aum(std.df* d, uint _Pos)
        {
            return (char**)((int)(_Pos * 4u) + *(int*)d);
        }

        internal static unsafe uint aun(std.df* d)
        {
            // Size is (last - first) / 4; for example, 40 bytes of used space is 10 elements.
            return (uint)((*(int*)((byte*)d + 4) - *(int*)d) >> 2);
        }

        /// <summary>
        /// Builds an iterator from the last word at offset 4, giving the end of the used range.
        /// </summary>
        internal static unsafe std.dg* auo(std.df* d, std.dg* t)
        {
            *(int*)t = *(int*)((byte*)d + 4);
            return t;
        }

        /// <summary>
        /// Builds an iterator from the first word at offset 0, giving the start of the range.
        /// </summary>
        internal static unsafe std.dg* aup(std.df* d, std.dg* t)
        {
            *(int*)t = *(int*)d;
            return t;
        }

        internal static unsafe void auq(std.df* d, char** _Val)
        {
            // Forwards the append to aur.
            aur(d, _Val);
        }

        internal static unsafe void aus(std.df* d)
        {
            Module1.avh(d);
        }

        /// <summary>
        /// An empty vector is all three words set to zero, which avh and avi treat as holding no
        /// storage.
        /// </summary>
        internal static unsafe std.df* aut(std.df* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        internal static unsafe void auw(std.ej* d)
        {
        }

        internal static unsafe void aux(std.en* d)
        {
        }

        internal static unsafe void auy(std.er* d)
        {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool auz(std.de* d, std.de* _Right)
        {
            return *(int*)d == *(int*)_Right;
        }

        /// <summary>
        /// Stores _Parg as the iterator position; _Pvector is not kept.
        /// </summary>
        internal static unsafe std.dg* ava(std.dg* d, char** _Parg, std._Container_base0* _Pvector)
        {
            *(char***)d = _Parg;
            return d;
        }

        internal static unsafe char*** avb(std.es* d)
        {
            // The word at offset 4 is the last pointer, one past the final used element.
            return (char***)((byte*)d + 4);
        }

        internal static unsafe char*** cxt(std.es* d)
        {
            return (char***)((byte*)d + 4);
        }

        internal static unsafe char*** avc(std.es* d)
        {
            // The word at offset 0 is the first pointer.
            return (char***)d;
        }

        internal static unsafe char*** cxu(std.es* d)
        {
            return (char***)d;
        }

        internal static unsafe std.et* avd(std.es* d)
        {
            return (std.et*)d;
        }

        internal static unsafe std.eu* ave(std.es* d)
        {
            return (std.eu*)d;
        }

        internal static unsafe std.es* avf(std.es* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        /// <summary>
        /// Frees the vector's storage. The count passed to arw comes from end minus first (the
        /// capacity) rather than the size, because arw must receive the same count arv was given.
        /// </summary>
        internal static unsafe void avh(std.df* d)
        {
            uint first = (uint)(*(int*)d);
            // Zeroing all three words after the free makes a second call find first == 0 and do
            // nothing.
            if (first != 0u)
            {
                Module1.arw((void*)first, (uint)((int)((uint)(*(int*)((byte*)d + 8)) - first) >> 2), 4u);
                *(int*)d = 0;
                *(int*)((byte*)d + 4) = 0;
                *(int*)((byte*)d + 8) = 0;
            }
        }

        /// <summary>
        /// Replaces the storage: the old block is freed with its capacity count, then _Newvec is
        /// installed, and the vector owns it from then on, since avh later frees it. Example:
        /// _Newvec 0x2000, size 3, capacity 6 give last 0x200C and end 0x2018.
        /// </summary>
        internal static unsafe void avi(std.df* d, char** _Newvec, uint _Newsize, uint _Newcapacity)
        {
            uint first = (uint)(*(int*)d);
            if (first != 0u)
            {
                Module1.arw((void*)first, (uint)((int)((uint)(*(int*)((byte*)d + 8)) - first) >> 2), 4u);
            }
            *(char***)d = _Newvec;
            *(int*)((byte*)d + 4) = (int)((int)_Newsize * 4 + (int)_Newvec);
            *(int*)((byte*)d + 8) = (int)((int)_Newcapacity * 4 + (int)_Newvec);
        }

        /// <summary>
        /// Picks a new capacity by growing the current one by half, but never below _Newsize.
        /// </summary>
        internal static unsafe uint avj(std.df* d, uint _Newsize)
        {
            uint capacity = (uint)((*(int*)((byte*)d + 8) - *(int*)d) >> 2);
            uint half = capacity >> 1;
            uint result;
            // If capacity + capacity/2 would pass the 1073741823-element maximum, exactly _Newsize
            // is returned instead.
            if (capacity > 1073741823u - half)
            {
                result = _Newsize;
            }
            else
            {
                uint grown = half + capacity;
                uint chosen;
                // Example: capacity 10 gives 15; a _Newsize of 12 yields 15, while 20 yields 20.
                if (grown >= _Newsize)
                {
                    chosen = grown;
                }
                else
                {
                    chosen = _Newsize;
                }
                result = chosen;
            }
            return result;
        }

        internal static unsafe void avk(std.df* d, char** _First, char** _Last, char** _Dest)
        {
            // memmove is used so the source and destination ranges may overlap.
            memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool avl(std.df* d)
        {
            // True while end differs from last, that is, while unused capacity remains.
            return Convert.ToBoolean((int)((*(int*)((byte*)d + 8) == *(int*)((byte*)d + 4)) ? 0 : 1));
        }

        internal static unsafe uint avm(std.df* d)
        {
            // 1073741823 is uint.MaxValue / 4, the most 4-byte elements whose byte size fits in 32
            // bits.
            return 1073741823u;
        }

        internal static unsafe char** avn(std.eu* d, uint _Count)
        {
            // Allocates with the aligned flag set, so avo and avh can free the block through arw.
            return (char**)Module1.arv(_Count, 4u, true);
        }

        internal static unsafe void avo(std.eu* d, char** _Ptr, uint _Count)
        {
            Module1.arw((void*)_Ptr, _Count, 4u);
        }

        internal static unsafe void avp(std.er._Bxty* d)
        {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool avq(std.er* d)
        {
            // The word at offset 20 is the capacity; 16 or more means the characters live in a
            // separate block.
            return Convert.ToBoolean((int)((16u <= (uint)(*(int*)((byte*)d + 20))) ? 1 : 0));
        }

        /// <summary>
        /// Returns the heap pointer stored at offset 0 for large strings; otherwise the characters
        /// sit in place starting at d.
        /// </summary>
        internal static unsafe sbyte* avr(std.er* d)
        {
            sbyte* result = (sbyte*)d;
            if (16u <= (uint)(*(int*)((byte*)d + 20)))
            {
                result = *(sbyte**)d;
            }
            return result;
        }

        internal static unsafe std.ez* avs(std.ez* d, std.ez* _Al)
        {
            return d;
        }

        internal static unsafe std.er* avt(std.ej* d)
        {
            return (std.er*)d;
        }

        internal static unsafe std.er* cxx(std.ej* d)
        {
            return (std.er*)d;
        }

        internal static unsafe std.ez* avu(std.ej* d)
        {
            return (std.ez*)d;
        }

        internal static unsafe std.ez* cxy(std.ej* d)
        {
            return (std.ez*)d;
        }

        internal static unsafe void avv(std.ej* d)
        {
        }

        /// <summary>
        /// Frees a heap buffer of capacity + 1 bytes (room for the terminator), then resets to an
        /// empty in-place string: size 0, capacity 15 and a zero first byte.
        /// </summary>
        internal static unsafe void avw(std.cu* d)
        {
            uint capacity = (uint)(*(int*)((byte*)d + 20));
            if (16u <= capacity)
            {
                Module1.arw(*(void**)d, capacity + 1u, 1u);
            }
            *(int*)((byte*)d + 16) = 0;
            *(int*)((byte*)d + 20) = 15;
            *(sbyte*)d = 0;
        }

        internal static unsafe uint avx(std.cu* d)
        {
            return 2147483647u;
        }

        /// <summary>
        /// Returns the pointer to the larger value; on a tie, _Left is returned.
        /// </summary>
        internal static unsafe uint* avy(uint* _Left, uint* _Right)
        {
            uint* result;
            if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
            {
                result = _Left;
            }
            else
            {
                result = _Right;
            }
            return result;
        }

        internal static unsafe sbyte* awa(std.ez* d, uint _Count)
        {
            // Byte buffers also take the aligned path from 4096 bytes up, and awb must be given
            // the same count to free them.
            return (sbyte*)Module1.arv(_Count, 1u, true);
        }

        internal static unsafe void awb(std.ez* d, sbyte* _Ptr, uint _Count)
        {
            Module1.arw((void*)_Ptr, _Count, 1u);
        }

        internal static unsafe std.et* awc(std.fb* d)
        {
            return (std.et*)d;
        }

        internal static unsafe std.eu* awd(std.fb* d)
        {
            return (std.eu*)d;
        }

        internal static unsafe void awe(std.de* d, std.de* A_0)
        {
        }

        internal static unsafe std.de* awf(std.de* d, char** _Parg, std._Container_base0* _Pvector)
        {
            *(char***)d = _Parg;
            return d;
        }

        internal static unsafe uint awg(std.eu* A_0)
        {
            return 1073741823u;
        }

        internal static unsafe char*** awh(std.es* d)
        {
            // The word at offset 8 is the end of the allocated capacity.
            return (char***)((byte*)d + 8);
        }

        internal static unsafe char*** cyb(std.es* d)
        {
            return (char***)((byte*)d + 8);
        }

        internal static unsafe std.et* cxv(std.es* d)
        {
            return (std.et*)d;
        }

        internal static unsafe std.eu* cxw(std.es* d)
        {
            return (std.eu*)d;
        }

        internal static unsafe void awi(std.es* d)
        {
        }

        internal static unsafe void awj(std.df* d, char** _First, char** _Last)
        {
        }

        internal static unsafe void awk(std.df* d, char** _First, char** _Last, char** _Dest, std.bi __unnamed003)
        {
            memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
        }

        internal static unsafe uint awl(std.df* d)
        {
            // Capacity is (end - first) / 4, the count that arv was asked for.
            return (uint)((*(int*)((byte*)d + 8) - *(int*)d) >> 2);
        }

        internal static unsafe std.er* awm(std.en* d)
        {
            return (std.er*)d;
        }

        internal static unsafe std.er* cyc(std.en* d)
        {
            return (std.er*)d;
        }

        internal static unsafe std.ez* awn(std.en* d)
        {
            return (std.ez*)d;
        }

        internal static unsafe std.ez* cyd(std.en* d)
        {
            return (std.ez*)d;
        }

        internal static unsafe uint awo(std.ez* A_0)
        {
            // Byte allocations are limited only by uint.MaxValue.
            return 4294967295u;
        }

        internal static unsafe std.et* cxz(std.fb* d)
        {
            return (std.et*)d;
        }

        internal static unsafe std.eu* cya(std.fb* d)
        {
            return (std.eu*)d;
        }

        internal static unsafe std.et* awq(std.et* _Val)
        {
            return _Val;
        }

        internal static unsafe char** awr(char** _Arg)
        {
            return _Arg;
        }

        internal static unsafe char** awt(char** _Ptr)
        {
            return _Ptr;
        }

        /// <summary>
        /// Copies the pointer word at d into the slot _Ptr points to.
        /// </summary>
        internal static unsafe void awu(std.eu* __unnamed000, char** _Ptr, char** d)
        {
            *(int*)_Ptr = *(int*)d;
        }

        internal static unsafe void awv(std.eu* __unnamed000, char** _Ptr)
        {
        }

        /// <summary>
        /// Returns the pointer to the smaller value; on a tie, _Left is returned.
        /// </summary>
        internal static unsafe uint* aww(uint* _Left, uint* _Right)
        {
            uint* result;
            if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left))
            {
                result = _Left;
            }
            else
            {
                result = _Right;
            }
            return result;
        }

        internal static unsafe sbyte* awx(sbyte* _Ptr)
        {
            return _Ptr;
        }

        /// <summary>
        /// Starts the three-word storage cleared, like aut.
        /// </summary>
        internal static unsafe std.fb* awz(std.fb* d, std._Zero_then_variadic_args_t A_0)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        internal static unsafe sbyte** axa(sbyte** _Val)
        {
            return _Val;
        }

        internal static unsafe void axb(std.ez* __unnamed000, sbyte** _Ptr)
        {
        }

        /// <summary>
        /// Copies the pointer word at d into *_Ptr.
        /// </summary>
        internal static unsafe void axc(std.ez* __unnamed000, sbyte** _Ptr, sbyte** d)
        {
            *(int*)_Ptr = *(int*)d;
        }

        internal static unsafe void axd(char** _First, char** _Last, std.eu* _Al)
        {
        }

        /// <summary>
        /// Copies [_First, _Last) to _Dest and returns the position just past the copied range; for
        /// example, 3 elements move 12 bytes and return _Dest + 12.
        /// </summary>
        internal static unsafe char** axe(char** _First, char** _Last, char** _Dest, std.eu* _Al)
        {
            uint byteCount = (uint)((int)_Last - (int)_First);
            memmove((void*)_Dest, (void*)_First, byteCount);
            return (char**)((int)byteCount + (int)_Dest);
        }

        internal static unsafe std.et* axg(std.et* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        internal static unsafe void axh(std.df* d, char** A_0, char** A_1)
        {
        }

        internal static unsafe std.eu* axi(std.eu* d)
        {
            return d;
        }

        internal static unsafe std.er._Bxty* axk(std.er._Bxty* d)
        {
            return d;
        }

        internal static unsafe std.ez* axl(std.ez* _Arg)
        {
            return _Arg;
        }

        internal static unsafe sbyte** axn(sbyte** _Arg)
        {
            return _Arg;
        }

        internal static unsafe void axo(char** A_0, char** A_1, std.eu* A_2, std.bi A_3)
        {
        }

        internal static unsafe char** axp(char** _Src)
        {
            return _Src;
        }

        internal static unsafe std._Really_trivial_ptr_iterator_tag* axq(std._Really_trivial_ptr_iterator_tag* d, char*** A_0, char*** A_1)
        {
            return d;
        }

        /// <summary>
        /// Moves the range bytewise with overlap allowed and returns _Dest plus the byte count.
        /// </summary>
        internal static unsafe char** axr(char** _First, char** _Last, char** _Dest, std.eu* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bi __unnamed005)
        {
            uint byteCount = (uint)((int)_Last - (int)_First);
            memmove((void*)_Dest, (void*)_First, byteCount);
            return (char**)((int)byteCount + (int)_Dest);
        }

        /// <summary>
        /// Writes _Src into *_Dest and returns _Dest.
        /// </summary>
        internal static unsafe char*** axs(char*** _Dest, char** _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }

        /// <summary>
        /// Same copy as axe without an allocator argument; the return value marks the end of the
        /// written range.
        /// </summary>
        internal static unsafe char** axt(char** _First, char** _Last, char** _Dest)
        {
            uint byteCount = (uint)((int)_Last - (int)_First);
            memmove((void*)_Dest, (void*)_First, byteCount);
            return (char**)((int)byteCount + (int)_Dest);
        }

        /// <summary>
        /// Always returns null for any interface id, so no interface is ever handed out.
        /// </summary>
        internal static unsafe MIUnknown* axw(MIUnknown* d, _GUID* A_0)
        {
            return null;
        }

        internal static unsafe MIUnknown* cye(MIUnknown* d, _GUID* A_0)
        {
            return null;
        }

        /// <summary>
        /// Enters the critical section at offset 4; every entry must be paired with axz on the same
        /// object, or other threads will block.
        /// </summary>
        internal static unsafe void axy(MIGuard* d)
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)d + 4));
        }

        internal static unsafe void axz(MIGuard* d)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)d + 4));
        }

        /// <summary>
        /// Increments the counter at offset 4 while holding the critical section at offset 16, so
        /// concurrent increments are not lost.
        /// </summary>
        internal static unsafe void ayc(MIComponent* d)
        {
            _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)d + 16);
            EnterCriticalSection(section);
            *(int*)((byte*)d + 4) = *(int*)((byte*)d + 4) + 1;
            LeaveCriticalSection(section);
        }

        internal static unsafe uint aye(MIComponent* d)
        {
            _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)d + 16);
            // The read happens under the same lock as ayc, but the returned value can change as
            // soon as the lock is released.
            EnterCriticalSection(section);
            int count = *(int*)((byte*)d + 4);
            LeaveCriticalSection(section);
            return (uint)count;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool ayg(MIComponent* d)
        {
            // A non-zero byte at offset 8 reads as true.
            return *((byte*)d + 8) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool azl(MIExprResolvers* d)
        {
            return true;
        }

        internal static unsafe OBJWINCLASSREC* azz(ViewLayerImpl* d)
        {
            // Fields are read at negative offsets from d, so d points partway into a larger
            // object; here the class record pointer sits 32 bytes before d.
            return *(OBJWINCLASSREC**)((byte*)d - 32);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool baa(ViewLayerImpl* d)
        {
            // The flag is bit 2 of the byte 64 bytes before d.
            return ((*((byte*)d - 64) & 4) >> 2) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool baa(ViewLayerImpl* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNewValue)
        {
            // Sets bit 2 to bNewValue and keeps the other bits. Example: old byte 0x05 with false
            // gives (0 ^ 5) & 4 = 4, then 4 ^ 5 = 0x01.
            byte b = (byte)(((int)Convert.ToByte(bNewValue) << 2 ^ (int)*((byte*)d - 64)) & 4 ^ (int)*((byte*)d - 64));
            *((byte*)d - 64) = b;
            return ((b & 4) >> 2) != 0;
        }

        internal static unsafe void bab(ViewLayerImpl* d)
        {
        }

        internal static unsafe CustomPropertyContainer* bac(GeoVLayerImpl* d)
        {
            return *(CustomPropertyContainer**)((byte*)d - 20);
        }

        internal static unsafe Ixbemex.MITable* bad(GeoVLayerImpl* d)
        {
            return *(Ixbemex.MITable**)((byte*)d - 112);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bae(GeoVLayerImpl* d)
        {
            // The getter and setter of bae share the byte 108 bytes before d.
            return *((byte*)d - 108) != 0;
        }

        internal static unsafe void bae(GeoVLayerImpl* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bAllow)
        {
            *(bool*)((byte*)d - 108) = bAllow;
        }

        internal static unsafe Ixbemex.CXFORM* baf(GeoVLayerImpl* d)
        {
            return *(Ixbemex.CXFORM**)((byte*)d - 80);
        }

        internal static unsafe Ixbemex.MIMBRConstraint* bag(GeoVLayerImpl* d)
        {
            // Unlike its neighbours, this field is read at a positive offset, 96 bytes after d.
            return *(Ixbemex.MIMBRConstraint**)((byte*)d + 96);
        }

        internal static unsafe ITileServerRenderer* baj(GeoTileServerVLayer* d)
        {
            // Always returns null, whatever d is.
            return null;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bal(GeoTileServerVLayerImpl* d, Ixbemex.MICanvas* A_0)
        {
            // Always reports success without using the canvas.
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bam(GeoTileServerVLayerImpl* d, Ixbemex.MICanvas* A_0)
        {
            return true;
        }

        internal static unsafe ITileServerRenderer* ban(GeoTileServerVLayerImpl* d)
        {
            // The renderer pointer is stored 124 bytes before d.
            return *(ITileServerRenderer**)((byte*)d - 124);
        }

        internal static unsafe void bao(GeoTileServerVLayerImpl* d)
        {
        }

        internal static unsafe void bap(GeoTileServerVLayerImpl* d, Ixbemex.MICanvasInfo* A_0, Ixbemex.LRECT* A_1, Ixbemex.CXFORM* A_2)
        {
        }

        internal static unsafe Ixbemex.MIRasterTable* baq(GeoTileServerVLayerImpl* d)
        {
            // The raster table pointer sits 128 bytes before d.
            return *(Ixbemex.MIRasterTable**)((byte*)d - 128);
        }

        internal static unsafe void bar(GeoTileServerVLayerImpl* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUseDisplayStyleOverride)
        {
            *(bool*)((byte*)d - 120) = bUseDisplayStyleOverride;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bar(GeoTileServerVLayerImpl* d)
        {
            return *((byte*)d - 120) != 0;
        }

        internal static unsafe Ixbemex.ImageStyles* bas(GeoTileServerVLayerImpl* d)
        {
            return *(Ixbemex.ImageStyles**)((byte*)d - 116);
        }

        internal static unsafe Ixbemex.GridStyles* bat(GeoTileServerVLayerImpl* d)
        {
            return *(Ixbemex.GridStyles**)((byte*)d - 112);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bau(GeoTileServerVLayerImpl* d)
        {
            return *((byte*)d - 108) != 0;
        }

        internal static unsafe Ixbemex.eRasterType bav(GeoTileServerVLayerImpl* d)
        {
            // Reads the int 104 bytes before d as an eRasterType.
            return (Ixbemex.eRasterType)(*(int*)((byte*)d - 104));
        }

        internal static unsafe GeoModifierCollection* baw(GeoTileServerVLayerImpl* d)
        {
            return *(GeoModifierCollection**)((byte*)d - 100);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bax(GeoTileServerVLayerImpl* d)
        {
            return true;
        }

        internal static unsafe void bat(GeoTileServerVLayerImpl* d, Ixbemex.GridStyles* pGridStyles)
        {
        }

        internal static unsafe void bbn(std.jj* d, PacketIdentifierResolver** _Val)
        {
            // Forwards to bbo.
            bbo(d, _Val);
        }

        internal static unsafe Ixbemex.ExprPacket** bbp(std.jk* d, uint _Pos)
        {
            // Element address as first + _Pos * 4, with no bounds check.
            return (Ixbemex.ExprPacket**)((int)(_Pos * 4u) + *(int*)d);
        }

        internal static unsafe uint bbq(std.jk* d)
        {
            // Size is (last - first) / 4.
            return (uint)((*(int*)((byte*)d + 4) - *(int*)d) >> 2);
        }

        internal static unsafe Ixbemex.AllType** bbr(std.ji* d, uint _Pos)
        {
            return (Ixbemex.AllType**)((int)(_Pos * 4u) + *(int*)d);
        }

        /// <summary>
        /// Empties the vector by moving last back to first; the storage is kept and no element is
        /// released.
        /// </summary>
        internal static unsafe void bbs(std.ji* d)
        {
            *(int*)((byte*)d + 4) = *(int*)d;
        }

        internal static unsafe void bbt(std.ji* d, Ixbemex.AllType** _Val)
        {
            bbu(d, _Val);
        }

        internal static unsafe void bbv(std.ji* d)
        {
            // Frees storage through bcr.
            Module1.bcr(d);
        }

        internal static unsafe std.ji* bbw(std.ji* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        internal static unsafe Ixbemex.AllType*** bbx(std.jl* d)
        {
            return (Ixbemex.AllType***)((byte*)d + 4);
        }

        internal static unsafe Ixbemex.AllType*** bby(std.jl* d)
        {
            return (Ixbemex.AllType***)d;
        }

        internal static unsafe std.jm* bbz(std.jl* d)
        {
            return (std.jm*)d;
        }

        internal static unsafe void bca(std.jl* d)
        {
        }

        /// <summary>
        /// Clears all three words, so the storage reads as empty.
        /// </summary>
        internal static unsafe std.jl* bcb(std.jl* d)
        {
            *(int*)d = 0;
            *(int*)((byte*)d + 4) = 0;
            *(int*)((byte*)d + 8) = 0;
            return d;
        }

        internal static unsafe Ixbemex.ExprPacket*** bcc(std.jn* d)
        {
            return (Ixbemex.ExprPacket***)((byte*)d + 4);
        }

        internal static unsafe Ixbemex.ExprPacket*** bcd(std.jn* d)
        {
            return (Ixbemex.ExprPacket***)d;
        }

        internal static unsafe Ixbemex.ExprPacket*** cyi(std.jn* d)
        {
            return (Ixbemex.ExprPacket***)d;
        }

        internal static unsafe PacketIdentifierResolver*** bce(std.jo* d)
        {
            return (PacketIdentifierResolver***)((byte*)d + 4);
        }

        internal static unsafe PacketIdentifierResolver*** bcf(std.jo* d)
        {
            return (PacketIdentifierResolver***)d;
        }

        internal static unsafe std.jp* bcg(std.jo* d)
        {
            return (std.jp*)d;
        }

        /// <summary>
        /// Like avi: frees the old block with its capacity count, then installs _Newvec with the
        /// given size and capacity.
        /// </summary>
        internal static unsafe void bci(std.jj* d, PacketIdentifierResolver** _Newvec, uint _Newsize, uint _Newcapacity)
        {
            uint first = (uint)(*(int*)d);
            if (first != 0u)
            {
                Module1.arw((void*)first, (uint)((int)((uint)(*(int*)((byte*)d + 8)) - first) >> 2), 4u);
            }
            *(PacketIdentifierResolver***)d = _Newvec;
            *(int*)((byte*)d + 4) = (int)((int)_Newsize * 4 + (int)_Newvec);
            *(int*)((byte*)d + 8) = (int)((int)_Newcapacity * 4 + (int)_Newvec);
        }

        /// <summary>
        /// Growth rule as in avj: grow by half, but at least _Newsize, falling back to exactly
        /// _Newsize near the 1073741823 maximum.
        /// </summary>
        internal static unsafe uint bcj(std.jj* d, uint _Newsize)
        {
            uint capacity = (uint)((*(int*)((byte*)d + 8) - *(int*)d) >> 2);
            uint half = capacity >> 1;
            uint result;
            if (capacity > 1073741823u - half)
            {
                result = _Newsize;
            }
            else
            {
                uint grown = half + capacity;
                uint chosen;
                if (grown >= _Newsize)
                {
                    chosen = grown;
                }
                else
                {
                    chosen = _Newsize;
                }
                result = chosen;
            }
            return result;
        }

        internal static unsafe void bck(std.jj* d, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
        {
            memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool bcl(std.jj* d)
        {
            // True while end differs from last, meaning an append needs no reallocation.
            return Convert.ToBoolean((int)((*(int*)((byte*)d + 8) == *(int*)((byte*)d + 4)) ? 0 : 1));
        }

        internal static unsafe uint bcm(std.jj* d)
        {
            return 1073741823u;
        }

        internal static unsafe uint bcn(std.jj* d)
        {
            return (uint)((*(int*)((byte*)d + 4) - *(int*)d) >> 2);
        }

        internal static unsafe PacketIdentifierResolver** bco(std.jp* d, uint _Count)
        {
            // Uses the aligned flag, matching the arw call in bcp and bci.
            return (PacketIdentifierResolver**)Module1.arv(_Count, 4u, true);
        }

        internal static unsafe void bcp(std.jp* d, PacketIdentifierResolver** _Ptr, uint _Count)
        {
            Module1.arw((void*)_Ptr, _Count, 4u);
        }

        /// <summary>
        /// Frees with the capacity count, then zeroes the words so a repeated call does nothing.
        /// </summary>
        internal static unsafe void bcr(std.ji* d)
        {
            uint first = (uint)(*(int*)d);
            if (first != 0u)
            {
                Module1.arw((void*)first, (uint)((int)((uint)(*(int*)((byte*)d + 8)) - first) >> 2), 4u);
                *(int*)d = 0;
                *(int*)((byte*)d + 4) = 0;
                *(int*)((byte*)d + 8) = 0;
            }
        }

        /// <summary>
        /// Takes ownership of _Newvec after freeing the old block; last and end are set from the
        /// given element counts.
        /// </summary>
        internal static unsafe void bcs(std.ji* d, Ixbemex.AllType** _Newvec, uint _Newsize, uint _Newcapacity)
        {
            uint first = (uint)(*(int*)d);
            if (first != 0u)
            {
                Module1.arw((void*)first, (uint)((int)((uint)(*(int*)((byte*)d + 8)) - first) >> 2), 4u);
            }
            *(Ixbemex.AllType***)d = _Newvec;
            *(int*)((byte*)d + 4) = (int)((int)_Newsize * 4 + (int)_Newvec);
            *(int*)((byte*)d + 8) = (int)((int)_Newcapacity * 4 + (int)_Newvec);
        }

        /// <summary>
        /// Example: capacity 4 grows to 6 for a _Newsize of 5, and to 9 for a _Newsize of 9.
        /// </summary>
        internal static unsafe uint bct(std.ji* d, uint _Newsize)
        {
            uint capacity = (uint)((*(int*)((byte*)d + 8) - *(int*)d) >> 2);
            uint half = capacity >> 1;
            uint result;
            if (capacity > 1073741823u - half)
            {
                result = _Newsize;
            }
            else
            {
                uint grown = half + capacity;
                uint chosen;
                if (grown >= _Newsize)
                {
                    chosen = grown;
                }
                else
                {
                    chosen = _Newsize;
                }
                result = chosen;
            }
            return result;
        }

        internal static unsafe void bcu(std.ji* d, Ixbemex.AllType** _First, Ixbemex.AllType** _Last)
        {
        }

        /// <summary>
        /// Overlap-safe move of the pointer range to _Dest; the elements are copied as raw words.
        /// </summary>
        internal static unsafe void bcv(std.ji* d, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest)
        {
            memmove((void*)_Dest, (void*)_First, (uint)((int)_Last - (int)_First));
        }
    }
}
