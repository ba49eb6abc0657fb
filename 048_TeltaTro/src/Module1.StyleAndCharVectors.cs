/*
 * Implements, over raw pointers, the storage helpers for two growable vectors of 4-byte pointers:
 * one holds char* and the other Ixbemex.cAllStyle*. It also holds small field accessors, tests on
 * Ixbemex.ALLTYPE_TYPE kinds, and a pass-through modifier that forwards drawing calls to a managed
 * object. Each vector is three 32-bit fields at offsets 0, 4 and 8: the buffer start, the end of
 * the used part and the end of the capacity. Size and capacity are byte differences shifted right
 * by 2. Buffers come from eys and go back through eyt with the same count and element size, so a
 * release passes the capacity, not the size. The modifier expects ggj before any ggl and ggk
 * afterwards, because ggj creates the managed array that ggl fills and ggk drops.
 */
using System;
using System.Runtime.InteropServices;
using TeltaTro.CoreTypes;
using TeltaTro.GeoObjectDocWrapper;
internal partial class Module1
{
    /// <summary>
    /// Swaps the two bytes through a temporary; when both pointers are equal the byte ends up
    /// unchanged.
    /// </summary>
    internal static unsafe void fvb(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp;

        temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Copies the 32-bit value stored at _Other into _Ptr; the first argument is never read.
    /// </summary>
    internal static unsafe void fvd(std.wk* _Unused, std.wc** _Ptr, std.wc** _Other)
    {
        *(int*)_Ptr = *(int*)_Other;
    }

    /// <summary>
    /// Turns the three-way result of fvj into a less-than test: true only when fvj is negative, so
    /// equal keys give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fvg(std.wa* _This, std.dw* _Left, std.dw* _Right)
    {
        return fvj(_Left, _Right) < 0;
    }

    /// <summary>
    /// Returns a fixed limit without reading the object.
    /// </summary>
    internal static unsafe uint fvk(std.dw* _This)
    {
        return 0x7ffffffeu;
    }

    /// <summary>
    /// Requests _Count elements of 2 bytes each from eys, with the same flag value the other
    /// allocation helpers here pass, and returns the block as a char pointer.
    /// </summary>
    internal static unsafe char* fvl(std.fr* _This, uint _Count)
    {
        return (char*)eys(_Count, 2, true);
    }

    internal static unsafe std.wf* kkp(std.we* _This)
    {
        return (std.wf*)_This;
    }

    internal static unsafe uint fvm(std.fr* _This)
    {
        return 0x7fffffff;
    }

    internal static unsafe std.wf* kkr(std.wi* _This)
    {
        return (std.wf*)_This;
    }

    /// <summary>
    /// Accepts and ignores all of its arguments.
    /// </summary>
    internal static unsafe void fuv(std.fr* _Unused_1, std.fr* _Unused_2, std.oa _Unused)
    {
        return;
    }

    /// <summary>
    /// Same 32-bit copy as fvd, for char pointers.
    /// </summary>
    internal static unsafe void fvq(std.fr* _Unused, char** _Ptr, char** _Other)
    {
        *(int*)_Ptr = *(int*)_Other;
    }

    internal static unsafe std.wf* fvr(std.wf* _Src)
    {
        return _Src;
    }

    internal static unsafe std._Zero_then_variadic_args_t* fvs(std._Zero_then_variadic_args_t* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Zeroes the two 32-bit fields at offsets 0 and 4 and returns the same pointer so the call can
    /// be chained.
    /// </summary>
    internal static unsafe std.wj* fvt(std.wj* _This, std._Zero_then_variadic_args_t _Unused)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        return _This;
    }

    internal static unsafe sbyte* fvu(sbyte* _Src)
    {
        return _Src;
    }

    internal static unsafe std.fr* fvv(std.fr* _Src)
    {
        return _Src;
    }

    internal static unsafe std.wc** fvx(std.wc** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Same two-field zeroing as fvt, for std.wd.
    /// </summary>
    internal static unsafe std.wd* fvz(std.wd* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        return _This;
    }

    internal static unsafe std.wk* fwa(std.wk* _This)
    {
        return _This;
    }

    internal static unsafe std.wd* fwb(std.wd* _Other)
    {
        return _Other;
    }

    internal static unsafe std.dw* fwd(std.dw* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores the pointer _Val1_2 as a 32-bit value in the first field; fxq reads it back from that
    /// field.
    /// </summary>
    internal static unsafe std.wp* fwe(std.wp* _This, std.dw* _Val1_2)
    {
        *(int*)_This = (int)_Val1_2;
        return _This;
    }

    internal static unsafe std.cl* fwf(std.cl* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Builds a node through fwq from the piecewise arguments. It then hands fwr the insertion
    /// hint, the value area that starts 16 bytes into that node, and the node itself. _Result holds
    /// whatever fwr writes and is returned.
    /// </summary>
    internal static unsafe std.vt* fwg(std.wa* _This, std.vt* _Result, std.vu _Where, std.piecewise_construct_t* _Piecewise, std.wp* _Args1, std.cl* _Args2)
    {
        std.wc* _Buynode;

        _Buynode = fwq((std.we*)_This, _Piecewise, _Args1, _Args2);
        fwr(_This, _Result, _Where, (std.vz*)((int)_Buynode + 16), _Buynode);
        return _Result;
    }

    internal static unsafe std.vt* fwj(std.vt* _Other)
    {
        return _Other;
    }

    internal static unsafe char** fwk(char** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.vu* fwl(std.vu* _Src)
    {
        return _Src;
    }

    internal static unsafe std.wp* fwm(std.wp* _This, std.dw* _Val1_3)
    {
        *(int*)_This = (int)_Val1_3;
        return _This;
    }

    internal static unsafe std.piecewise_construct_t* fwn(std.piecewise_construct_t* _Src)
    {
        return _Src;
    }

    internal static unsafe std.wp* fwo(std.wp* _This)
    {
        return _This;
    }

    internal static unsafe std.cl* fwp(std.cl* _Src)
    {
        return _Src;
    }

    internal static unsafe std.vt* fws(std.vt* _Src)
    {
        return _Src;
    }

    internal static unsafe bool* fwt(bool* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs fwy over the object viewed as std.wb and returns the pointer unchanged.
    /// </summary>
    internal static unsafe std.vu* fwu(std.vu* _This)
    {
        fwy((std.wb*)_This);
        return _This;
    }

    /// <summary>
    /// Returns one 48-byte node to eyt; the count and size must match how the node was obtained.
    /// </summary>
    internal static unsafe void fwv(std.we* _Unused, std.wc* _Pnode)
    {
        eyt(_Pnode, 1, 48);
    }

    /// <summary>
    /// Forwards to fwm, which stores _Val1_4 in the first field; the tag argument only selects this
    /// overload.
    /// </summary>
    internal static unsafe std.wp* fwz(std.wp* _This, std._Exact_args_t _Unused, std.dw* _Val1_4)
    {
        fwm(_This, _Val1_4);
        return _This;
    }

    internal static unsafe std.vz* fxb(std.vz* _Src)
    {
        return _Src;
    }

    internal static unsafe std.vt* fxf(std.vt* _This)
    {
        fwy((std.wb*)_This);
        return _This;
    }

    /// <summary>
    /// Returns a fixed limit without reading the object; fxh returns the same value.
    /// </summary>
    internal static unsafe uint fxg(std.wa* _This)
    {
        return 89478485;
    }

    internal static unsafe uint fxh(std.wk* _This)
    {
        return 89478485;
    }

    internal static unsafe std.wk* kkt(std.we* _This)
    {
        return (std.wk*)_This;
    }

    internal static unsafe std.wk* kku(std.wj* _This)
    {
        return (std.wk*)_This;
    }

    internal static unsafe std.cl* fxi(std.cl* _Src, std._Exact_args_t _Unused)
    {
        return (std.cl*)_Src;
    }

    /// <summary>
    /// Stores _Arg as a 32-bit value in the first field.
    /// </summary>
    internal static unsafe std.wq* fxj(std.wq* _This, std.dw* _Arg)
    {
        *(int*)_This = (int)_Arg;
        return _This;
    }

    internal static unsafe std.wc* fxl(std.wa* _This, std.wc* _Pnode, std.vz* _Unused)
    {
        return _Pnode;
    }

    internal static unsafe std.fr* fxn(std.fr* _This, std.fr* _Al)
    {
        return _This;
    }

    internal static unsafe std.wp* fxp(std.wp* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Reads the first 32-bit field back as the std.dw pointer that fwe, fwm or fwz stored there.
    /// </summary>
    internal static unsafe std.dw* fxq(std.wp* _Tuple)
    {
        return (std.dw*)(*(int*)_Tuple);
    }

    /// <summary>
    /// Writes _X at offset 0 and _Y at offset 4.
    /// </summary>
    internal static unsafe void fyq(Ixbemex.LPNT* _This, int _X, int _Y)
    {
        *(int*)_This = _X;
        *(int*)((int)_This + 4) = _Y;
        return;
    }

    /// <summary>
    /// Writes _X at offset 0 and _Y at offset 8, each as a double.
    /// </summary>
    internal static unsafe void fyq(Ixbemex.DPNT* _This, double _X, double _Y)
    {
        *(double*)_This = _X;
        *(double*)((int)_This + 8) = _Y;
        return;
    }

    /// <summary>
    /// Passes the size, the pointer's address and both flags straight to falloc_ and returns its
    /// result unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fyt(uint size, Ixbemex.ControlPoint** pPtr, [MarshalAs(UnmanagedType.U1)] bool Pool, [MarshalAs(UnmanagedType.U1)] bool zeroMem)
    {
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    /// <summary>
    /// Hands ffree_ the address of the pointer, not the pointer value itself.
    /// </summary>
    internal static unsafe void fyu(Ixbemex.ControlPoint** ptr)
    {
        ffree_((void**)ptr);
        return;
    }

    /// <summary>
    /// True only for NW_AT_POLYLINE and NW_AT_MULTI_POLYLINE; any other value, including unlisted
    /// ones, gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fzt(Ixbemex.ALLTYPE_TYPE Type)
    {
        switch (Type)
        {
            case Ixbemex.ALLTYPE_TYPE.NW_AT_POLYLINE:
            case Ixbemex.ALLTYPE_TYPE.NW_AT_MULTI_POLYLINE:
            {
                return true;
            }
            default:
            {
                return false;
            }
        }
    }

    /// <summary>
    /// True only for NW_AT_REGION and NW_AT_MULTI_REGION.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fzu(Ixbemex.ALLTYPE_TYPE Type)
    {
        switch (Type)
        {
            case Ixbemex.ALLTYPE_TYPE.NW_AT_REGION:
            case Ixbemex.ALLTYPE_TYPE.NW_AT_MULTI_REGION:
            {
                return true;
            }
            default:
            {
                return false;
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fzv(Ixbemex.ALLTYPE_TYPE Type)
    {
        return Type == Ixbemex.ALLTYPE_TYPE.NW_AT_POINT_SYMBOL;
    }

    /// <summary>
    /// Accepts exactly the five kinds that fzt, fzu and fzv accept, so it equals fzt(Type) ||
    /// fzu(Type) || fzv(Type). Keep these in step if a kind is added to any of them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool fzw(Ixbemex.ALLTYPE_TYPE Type)
    {
        switch (Type)
        {
            case Ixbemex.ALLTYPE_TYPE.NW_AT_POLYLINE:
            case Ixbemex.ALLTYPE_TYPE.NW_AT_MULTI_POLYLINE:
            {
                return true;
            }
            default:
            {
                switch (Type)
                {
                    case Ixbemex.ALLTYPE_TYPE.NW_AT_REGION:
                    case Ixbemex.ALLTYPE_TYPE.NW_AT_MULTI_REGION:
                    {
                        return true;
                    }
                    default:
                    {
                        // Reached only for types that are neither a polyline kind nor a region
                        // kind.
                        if (Type != Ixbemex.ALLTYPE_TYPE.NW_AT_POINT_SYMBOL)
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Releases the vector's buffer through gcc. It frees the 12-byte vector object itself only
    /// when bit 0 of _Flags is set; with _Flags 0 the object memory stays with its owner.
    /// </summary>
    internal static unsafe void* gaz(std.zg* _This, uint _Flags)
    {
        gcc(_This);
        if ((_Flags & 1) != 0)
        {
            delete(_This, 12);
        }

        return _This;
    }

    /// <summary>
    /// Same as gaz for the char* vector, releasing its buffer through gbs.
    /// </summary>
    internal static unsafe void* gba(std.zh* _This, uint _Flags)
    {
        gbs(_This);
        if ((_Flags & 1) != 0)
        {
            delete(_This, 12);
        }

        return _This;
    }

    internal static unsafe void gbb(std.zh* _This, char** _Val)
    {
        gbc(_This, _Val);
        return;
    }

    internal static unsafe void gbd(std.zh* _This)
    {
        gbs(_This);
        return;
    }

    /// <summary>
    /// Sets all three fields to zero, the empty state in which gbs and gbt treat the vector as
    /// owning no buffer.
    /// </summary>
    internal static unsafe std.zh* gbe(std.zh* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    internal static unsafe void gbf(std.zg* _This, Ixbemex.cAllStyle** _Val)
    {
        gbg(_This, _Val);
        return;
    }

    internal static unsafe void gbh(std.zg* _This)
    {
        gcc(_This);
        return;
    }

    /// <summary>
    /// Same zeroing as gbe, for the cAllStyle vector.
    /// </summary>
    internal static unsafe std.zg* gbi(std.zg* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    /// <summary>
    /// Returns the address of the used-end field at offset 4.
    /// </summary>
    internal static unsafe char*** gbj(std.zi* _This)
    {
        return (char***)((int)_This + 4);
    }

    /// <summary>
    /// Returns the address of the buffer-start field at offset 0.
    /// </summary>
    internal static unsafe char*** gbk(std.zi* _This)
    {
        return (char***)_This;
    }

    internal static unsafe std.zj* gbl(std.zi* _This)
    {
        return (std.zj*)_This;
    }

    internal static unsafe std.zi* gbm(std.zi* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    /// <summary>
    /// Returns the address of the used-end field at offset 4 of the cAllStyle vector.
    /// </summary>
    internal static unsafe Ixbemex.cAllStyle*** gbn(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)((int)_This + 4);
    }

    internal static unsafe Ixbemex.cAllStyle*** gbo(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)_This;
    }

    internal static unsafe std.zl* gbp(std.zk* _This)
    {
        return (std.zl*)_This;
    }

    internal static unsafe std.zk* gbq(std.zk* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    /// <summary>
    /// Capacity is (capacity end − start) / 4; for example, start 0x1000 and end 0x1020 give 8. A
    /// null start releases nothing and leaves the fields as they are. Otherwise the buffer goes
    /// back to eyt with that capacity and size 4, and all three fields are zeroed, so a second call
    /// does nothing.
    /// </summary>
    internal static unsafe void gbs(std.zh* _This)
    {
        char** _Val;
        uint _Oldcapacity;

        _Val = (char**)(*(int*)_This);
        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - (int)_Val) >> 2);
        if (_Val != null)
        {
            eyt(_Val, _Oldcapacity, 4);
            *(int*)_This = 0;
            *(int*)((int)_This + 4) = 0;
            *(int*)((int)_This + 8) = 0;
        }

        return;
    }

    /// <summary>
    /// Releases the old buffer as gbs does but skips the zeroing, because the three writes below
    /// overwrite every field. With _Newvec at 0x1000, _Newsize 3 and _Newcapacity 6, the fields
    /// become 0x1000, 0x100C and 0x1018. _Newsize must not exceed _Newcapacity.
    /// </summary>
    internal static unsafe void gbt(std.zh* _This, char** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        char** _Val;
        uint _Oldcapacity;

        _Val = (char**)(*(int*)_This);
        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - (int)_Val) >> 2);
        if (_Val != null)
        {
            eyt(_Val, _Oldcapacity, 4);
        }

        *(int*)_This = (int)_Newvec;
        *(int*)((int)_This + 4) = (int)_Newsize * 4 + (int)_Newvec;
        *(int*)((int)_This + 8) = (int)_Newcapacity * 4 + (int)_Newvec;
        return;
    }

    /// <summary>
    /// Picks the capacity for growing to at least _Newsize: one and a half times the current
    /// capacity, or _Newsize if that is larger.
    /// </summary>
    internal static unsafe uint gbu(std.zh* _This, uint _Newsize)
    {
        uint _Oldcapacity;
        uint _Geometric;

        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - *(int*)_This) >> 2);
        // If adding half again would pass 0x3fffffff, the bound gbx returns, the result is exactly
        // _Newsize. For example, capacity 0x30000000 plus half would exceed it.
        if (_Oldcapacity > 0x3fffffff - (uint)(_Oldcapacity / 2))
        {
            return _Newsize;
        }

        // With capacity 10 this gives 15, so a request for 12 returns 15 and a request for 20
        // returns 20. With capacity 0 it gives 0, so the first growth returns _Newsize.
        _Geometric = (uint)(_Oldcapacity / 2) + _Oldcapacity;
        if (_Geometric >= _Newsize)
        {
            return _Geometric;
        }
        else
        {
            return _Newsize;
        }
    }

    /// <summary>
    /// Copies the bytes of [_First, _Last) to _Dest with memmove, which permits the ranges to
    /// overlap, as happens when elements shift within one buffer.
    /// </summary>
    internal static unsafe void gbv(std.zh* _This, char** _First, char** _Last, char** _Dest)
    {
        memmove(_Dest, _First, (uint)((int)_Last - (int)_First));
        return;
    }

    /// <summary>
    /// True while the used end differs from the capacity end, meaning one more element fits without
    /// reallocating.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool gbw(std.zh* _This)
    {
        return *(int*)((int)_This + 8) != *(int*)((int)_This + 4);
    }

    /// <summary>
    /// Largest element count, the same bound the growth check in gbu uses.
    /// </summary>
    internal static unsafe uint gbx(std.zh* _This)
    {
        return 0x3fffffff;
    }

    /// <summary>
    /// Elements in use: (used end − start) / 4.
    /// </summary>
    internal static unsafe uint gby(std.zh* _This)
    {
        return (uint)((*(int*)((int)_This + 4) - *(int*)_This) >> 2);
    }

    /// <summary>
    /// Asks eys for _Count 4-byte slots; gca returns them with the same count and size.
    /// </summary>
    internal static unsafe char** gbz(std.zj* _This, uint _Count)
    {
        return (char**)eys(_Count, 4, true);
    }

    /// <summary>
    /// _Count must be the capacity originally requested, as gbs and gbt pass it.
    /// </summary>
    internal static unsafe void gca(std.zj* _This, char** _Ptr, uint _Count)
    {
        eyt(_Ptr, _Count, 4);
        return;
    }

    /// <summary>
    /// Same release as gbs for the cAllStyle vector: a null start does nothing, otherwise the
    /// buffer is freed and the fields are zeroed.
    /// </summary>
    internal static unsafe void gcc(std.zg* _This)
    {
        Ixbemex.cAllStyle** _Val;
        uint _Oldcapacity;

        _Val = (Ixbemex.cAllStyle**)(*(int*)_This);
        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - (int)_Val) >> 2);
        if (_Val != null)
        {
            eyt(_Val, _Oldcapacity, 4);
            *(int*)_This = 0;
            *(int*)((int)_This + 4) = 0;
            *(int*)((int)_This + 8) = 0;
        }

        return;
    }

    /// <summary>
    /// Same replacement as gbt: the old buffer is freed, then start, used end and capacity end are
    /// set from _Newvec.
    /// </summary>
    internal static unsafe void gcd(std.zg* _This, Ixbemex.cAllStyle** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        Ixbemex.cAllStyle** _Val;
        uint _Oldcapacity;

        _Val = (Ixbemex.cAllStyle**)(*(int*)_This);
        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - (int)_Val) >> 2);
        if (_Val != null)
        {
            eyt(_Val, _Oldcapacity, 4);
        }

        *(int*)_This = (int)_Newvec;
        *(int*)((int)_This + 4) = (int)_Newsize * 4 + (int)_Newvec;
        *(int*)((int)_This + 8) = (int)_Newcapacity * 4 + (int)_Newvec;
        return;
    }

    /// <summary>
    /// Same growth rule as gbu: half again, capped by 0x3fffffff, never below _Newsize.
    /// </summary>
    internal static unsafe uint gce(std.zg* _This, uint _Newsize)
    {
        uint _Oldcapacity;
        uint _Geometric;

        _Oldcapacity = (uint)((*(int*)((int)_This + 8) - *(int*)_This) >> 2);
        if (_Oldcapacity > 0x3fffffff - (uint)(_Oldcapacity / 2))
        {
            return _Newsize;
        }

        _Geometric = (uint)(_Oldcapacity / 2) + _Oldcapacity;
        if (_Geometric >= _Newsize)
        {
            return _Geometric;
        }
        else
        {
            return _Newsize;
        }
    }

    internal static unsafe void gcf(std.zg* _This, Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, Ixbemex.cAllStyle** _Dest)
    {
        memmove(_Dest, _First, (uint)((int)_Last - (int)_First));
        return;
    }

    /// <summary>
    /// True while spare capacity remains.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool gcg(std.zg* _This)
    {
        return *(int*)((int)_This + 8) != *(int*)((int)_This + 4);
    }

    internal static unsafe uint gch(std.zg* _This)
    {
        return 0x3fffffff;
    }

    internal static unsafe uint gci(std.zg* _This)
    {
        // Elements in use in the cAllStyle vector.
        return (uint)((*(int*)((int)_This + 4) - *(int*)_This) >> 2);
    }

    internal static unsafe Ixbemex.cAllStyle** gcj(std.zl* _This, uint _Count)
    {
        return (Ixbemex.cAllStyle**)eys(_Count, 4, true);
    }

    internal static unsafe void gck(std.zl* _This, Ixbemex.cAllStyle** _Ptr, uint _Count)
    {
        eyt(_Ptr, _Count, 4);
        return;
    }

    internal static unsafe std.zj* gcl(std.zm* _This)
    {
        return (std.zj*)_This;
    }

    internal static unsafe uint gcm(std.zj* _This)
    {
        return 0x3fffffff;
    }

    /// <summary>
    /// Returns the address of the capacity-end field at offset 8; kle returns the same address.
    /// </summary>
    internal static unsafe char*** gcn(std.zi* _This)
    {
        return (char***)((int)_This + 8);
    }

    internal static unsafe char*** kle(std.zi* _This)
    {
        return (char***)((int)_This + 8);
    }

    internal static unsafe char*** kkx(std.zi* _This)
    {
        return (char***)((int)_This + 4);
    }

    internal static unsafe char*** kky(std.zi* _This)
    {
        return (char***)_This;
    }

    internal static unsafe std.zo* gco(std.zi* _This)
    {
        return (std.zo*)_This;
    }

    internal static unsafe std.zj* kkz(std.zi* _This)
    {
        return (std.zj*)_This;
    }

    internal static unsafe void gcp(std.zi* _This)
    {
        return;
    }

    internal static unsafe std.zl* gcq(std.zp* _This)
    {
        return (std.zl*)_This;
    }

    internal static unsafe uint gcr(std.zl* _This)
    {
        return 0x3fffffff;
    }

    /// <summary>
    /// Returns the address of the capacity-end field at offset 8 of the cAllStyle vector; klh does
    /// the same.
    /// </summary>
    internal static unsafe Ixbemex.cAllStyle*** gcs(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)((int)_This + 8);
    }

    internal static unsafe Ixbemex.cAllStyle*** klh(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)((int)_This + 8);
    }

    internal static unsafe Ixbemex.cAllStyle*** kla(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)((int)_This + 4);
    }

    internal static unsafe Ixbemex.cAllStyle*** klb(std.zk* _This)
    {
        return (Ixbemex.cAllStyle***)_This;
    }

    internal static unsafe std.zr* gct(std.zk* _This)
    {
        return (std.zr*)_This;
    }

    internal static unsafe std.zl* klc(std.zk* _This)
    {
        return (std.zl*)_This;
    }

    internal static unsafe void gcu(std.zk* _This)
    {
        return;
    }

    /// <summary>
    /// Does nothing with the range it is given.
    /// </summary>
    internal static unsafe void gcv(std.zh* _This, char** _First, char** _Last)
    {
        return;
    }

    /// <summary>
    /// Moves the bytes as gbv does; the trailing argument is ignored.
    /// </summary>
    internal static unsafe void gcw(std.zh* _This, char** _First, char** _Last, char** _Dest, std.bp _Unused)
    {
        memmove(_Dest, _First, (uint)((int)_Last - (int)_First));
        return;
    }

    /// <summary>
    /// Capacity in elements: (capacity end − start) / 4.
    /// </summary>
    internal static unsafe uint gcx(std.zh* _This)
    {
        return (uint)((*(int*)((int)_This + 8) - *(int*)_This) >> 2);
    }

    internal static unsafe void gcy(std.zg* _This, Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last)
    {
        return;
    }

    internal static unsafe void gcz(std.zg* _This, Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, Ixbemex.cAllStyle** _Dest, std.bp _Unused)
    {
        memmove(_Dest, _First, (uint)((int)_Last - (int)_First));
        return;
    }

    internal static unsafe uint gda(std.zg* _This)
    {
        // Capacity in elements of the cAllStyle vector.
        return (uint)((*(int*)((int)_This + 8) - *(int*)_This) >> 2);
    }

    internal static unsafe std.zo* gdb(std.zm* _This)
    {
        return (std.zo*)_This;
    }

    internal static unsafe std.zj* kld(std.zm* _This)
    {
        return (std.zj*)_This;
    }

    internal static unsafe std.zo* klf(std.zi* _This)
    {
        return (std.zo*)_This;
    }

    internal static unsafe std.zr* gdc(std.zp* _This)
    {
        return (std.zr*)_This;
    }

    internal static unsafe std.zl* klg(std.zp* _This)
    {
        return (std.zl*)_This;
    }

    internal static unsafe std.zr* kli(std.zk* _This)
    {
        return (std.zr*)_This;
    }

    internal static unsafe std.zo* klj(std.zm* _This)
    {
        return (std.zo*)_This;
    }

    internal static unsafe std.zr* klk(std.zp* _This)
    {
        return (std.zr*)_This;
    }

    internal static unsafe char** gdd(char** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe char** gde(char** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe char** gdg(char** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the stored 32-bit pointer from _Other into _Ptr.
    /// </summary>
    internal static unsafe void gdh(std.zj* _Unused, char** _Ptr, char** _Other)
    {
        *(int*)_Ptr = *(int*)_Other;
    }

    internal static unsafe void gdi(std.zj* _Unused, char** _Ptr)
    {
        return;
    }

    internal static unsafe Ixbemex.cAllStyle** gdj(Ixbemex.cAllStyle** _Src)
    {
        return _Src;
    }

    internal static unsafe Ixbemex.cAllStyle** gdk(Ixbemex.cAllStyle** _Src)
    {
        return _Src;
    }

    internal static unsafe Ixbemex.cAllStyle** gdm(Ixbemex.cAllStyle** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void gdn(std.zl* _Unused, Ixbemex.cAllStyle** _Ptr, Ixbemex.cAllStyle** _Other)
    {
        *(int*)_Ptr = *(int*)_Other;
    }

    internal static unsafe void gdo(std.zl* _Unused, Ixbemex.cAllStyle** _Ptr)
    {
        return;
    }

    /// <summary>
    /// Zeroes all three fields; the tag argument only selects this overload.
    /// </summary>
    internal static unsafe std.zm* gdp(std.zm* _This, std._Zero_then_variadic_args_t _Unused)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    internal static unsafe std.zp* gdq(std.zp* _This, std._Zero_then_variadic_args_t _Unused)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    internal static unsafe void gdr(char** _First, char** _Last, std.zj* _Al)
    {
        return;
    }

    /// <summary>
    /// Moves the bytes of [_First, _Last) to _Dest and returns the position just past the last
    /// element moved. Moving 3 pointers (12 bytes) to 0x2000 returns 0x200C; an empty range copies
    /// nothing and returns _Dest.
    /// </summary>
    internal static unsafe char** gds(char** _First, char** _Last, char** _Dest, std.zj* _Al)
    {
        uint _N;

        _N = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _N);
        return (char**)((int)_Dest + (int)_N);
    }

    internal static unsafe void gdt(Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, std.zl* _Al)
    {
        return;
    }

    /// <summary>
    /// Same move as gds, for cAllStyle pointers.
    /// </summary>
    internal static unsafe Ixbemex.cAllStyle** gdu(Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, Ixbemex.cAllStyle** _Dest, std.zl* _Al)
    {
        uint _N;

        _N = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _N);
        return (Ixbemex.cAllStyle**)((int)_Dest + (int)_N);
    }

    internal static unsafe std.zo* gdv(std.zo* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    internal static unsafe std.zr* gdw(std.zr* _This)
    {
        *(int*)_This = 0;
        *(int*)((int)_This + 4) = 0;
        *(int*)((int)_This + 8) = 0;
        return _This;
    }

    internal static unsafe void gdx(std.zh* _This, char** _Unused_2, char** _Unused_3)
    {
        return;
    }

    internal static unsafe std.zj* gdy(std.zj* _Other)
    {
        return _Other;
    }

    internal static unsafe void gdz(std.zg* _This, Ixbemex.cAllStyle** _Unused_2, Ixbemex.cAllStyle** _Unused_3)
    {
        return;
    }

    internal static unsafe std.zl* gea(std.zl* _Other)
    {
        return _Other;
    }

    internal static unsafe void geb(char** _Unused_2, char** _Unused_3, std.zj* _Unused_4, std.bp _Unused_5)
    {
        return;
    }

    internal static unsafe char** gec(char** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Returns the tag pointer; the range arguments are not examined.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* ged(std._Really_trivial_ptr_iterator_tag* _This, char*** _Unused_2, char*** _Unused_3)
    {
        return _This;
    }

    /// <summary>
    /// Same move as gds; the tag arguments only pick the overload.
    /// </summary>
    internal static unsafe char** gee(char** _First, char** _Last, char** _Dest, std.zj* _Al, std._Really_trivial_ptr_iterator_tag _Unused, std.bp _Unused_0)
    {
        uint _Num;

        _Num = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _Num);
        return (char**)((int)_Dest + (int)_Num);
    }

    /// <summary>
    /// Stores _Src in *_Dest and returns _Dest.
    /// </summary>
    internal static unsafe char*** gef(char*** _Dest, char** _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    internal static unsafe void geg(Ixbemex.cAllStyle** _Unused_2, Ixbemex.cAllStyle** _Unused_3, std.zl* _Unused_4, std.bp _Unused_5)
    {
        return;
    }

    internal static unsafe Ixbemex.cAllStyle** geh(Ixbemex.cAllStyle** _Src)
    {
        return _Src;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* gei(std._Really_trivial_ptr_iterator_tag* _This, Ixbemex.cAllStyle*** _Unused_2, Ixbemex.cAllStyle*** _Unused_3)
    {
        return _This;
    }

    internal static unsafe Ixbemex.cAllStyle** gej(Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, Ixbemex.cAllStyle** _Dest, std.zl* _Al, std._Really_trivial_ptr_iterator_tag _Unused, std.bp _Unused_0)
    {
        uint _Num;

        _Num = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _Num);
        return (Ixbemex.cAllStyle**)((int)_Dest + (int)_Num);
    }

    internal static unsafe Ixbemex.cAllStyle*** gek(Ixbemex.cAllStyle*** _Dest, Ixbemex.cAllStyle** _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    /// <summary>
    /// Same move as gds, without the allocator argument.
    /// </summary>
    internal static unsafe char** gel(char** _First, char** _Last, char** _Dest)
    {
        uint _Num;

        _Num = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _Num);
        return (char**)((int)_Dest + (int)_Num);
    }

    internal static unsafe Ixbemex.cAllStyle** gem(Ixbemex.cAllStyle** _First, Ixbemex.cAllStyle** _Last, Ixbemex.cAllStyle** _Dest)
    {
        uint _Num;

        _Num = (uint)((int)_Last - (int)_First);
        memmove(_Dest, _First, _Num);
        return (Ixbemex.cAllStyle**)((int)_Dest + (int)_Num);
    }

    /// <summary>
    /// Returns null for every interface id, so no interface is handed out; kll behaves the same.
    /// </summary>
    internal static unsafe MIUnknown* geq(MIUnknown* _This, _GUID* _Riid)
    {
        return null;
    }

    internal static unsafe MIUnknown* kll(MIUnknown* _This, _GUID* _Riid)
    {
        return null;
    }

    /// <summary>
    /// Always reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool gex(GeoModifierPassThrough* _This)
    {
        return true;
    }

    /// <summary>
    /// Builds a managed string from the null-terminated UTF-16 text at pName and sets it as Name on
    /// the managed object reached through offset 12. Always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool gfz(GeoModifierPassThrough* _This, char* pName)
    {
        string _Name;

        _Name = new string(pName);
        ghq((aax*)((int)_This + 12)).Name = _Name;
        return true;
    }

    /// <summary>
    /// Reads Enabled from the managed object at offset 12.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ggb(GeoModifierPassThrough* _This)
    {
        return ghq((aax*)((int)_This + 12)).Enabled;
    }

    /// <summary>
    /// Ignores bNewValue and returns false; Enabled is not changed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ggc(GeoModifierPassThrough* _This, [MarshalAs(UnmanagedType.U1)] bool bNewValue)
    {
        return false;
    }

    /// <summary>
    /// Calls ggg for its effects first, then returns gge's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ggd(GeoModifierPassThrough* _This)
    {
        ggg(_This);
        return gge(_This);
    }

    /// <summary>
    /// Copies the attribute-vector pointer at offset 36 into *_R only when it is non-null.
    /// Otherwise *_R keeps whatever the caller stored, so callers should set it first.
    /// </summary>
    internal static unsafe void ggf(GeoModifierPassThrough* _This, std.aap** _R)
    {
        std.aap* _aatts;

        _aatts = (std.aap*)(*(int*)((int)_This + 36));
        if (_aatts != null)
        {
            *(int*)_R = (int)_aatts;
        }

        return;
    }

    /// <summary>
    /// Cleans up through gil, then frees the 12-byte object when bit 0 of _Flags is set.
    /// </summary>
    internal static unsafe void* ggh(std.aap* _This, uint _Flags)
    {
        gil((aap*)_This);
        if ((_Flags & 1) != 0)
        {
            delete(_This, 12);
        }

        return _This;
    }

    internal static unsafe Ixbemex.ExprPacket* ggi(GeoModifierPassThrough* _This)
    {
        return null;
    }

    /// <summary>
    /// Starts a draw on the managed object. When the attribute vector at offset 36 exists and holds
    /// at least one entry, it creates a managed AllType array of that length and stores it at
    /// offset 40 through ggs.
    /// </summary>
    internal static unsafe void ggj(GeoModifierPassThrough* _This)
    {
        std.aap* _Attributes;
        uint _Count;
        aar* _Array;

        ghq((aax*)((int)_This + 12)).BeginDraw();
        _Attributes = (std.aap*)(*(int*)((int)_This + 36));
        if (_Attributes != null)
        {
            // Count is (used end − start) / 4, the same layout as the vectors above.
            _Count = (uint)((*(int*)((int)_Attributes + 4) - *(int*)_Attributes) >> 2);
            if (_Count > 0)
            {
                _Array = (aar*)((int)_This + 40);
                ggs(_Array, new TeltaTro.AllTypeWrapper.AllType[(int)_Count]);
                // Elements of a new array already start null; slot 0 being null is the marker ggl
                // checks to see the array is not yet filled.
                ggr(_Array)[0] = null;
            }
        }

        return;
    }

    /// <summary>
    /// Ends the draw and stores null for the array, so later ggl calls skip filling until ggj runs
    /// again.
    /// </summary>
    internal static unsafe void ggk(GeoModifierPassThrough* _This)
    {
        ghq((aax*)((int)_This + 12)).EndDraw();
        ggs((aar*)((int)_This + 40), (TeltaTro.AllTypeWrapper.AllType[])null);
        return;
    }

    /// <summary>
    /// Loads the tool settings into the wrapper at offset 20 and fills the AllType array once per
    /// draw from patVect. It then calls Modify with the settings and array, and copies the settings
    /// back to pObjectToolsArray only when Modify returns true. It returns true in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ggl(GeoModifierPassThrough* _This, Ixbemex.GeoObject* pGeoObject, Ixbemex.MIDataKey* pKey, cToolSettingsArray* pObjectToolsArray, std.aaq* patVect)
    {
        aar* _Array;
        uint _Index;
        int _First;

        ghh((aav*)((int)_This + 20)).SetFrom(pObjectToolsArray);
        _Array = (aar*)((int)_This + 40);
        // Filling requires a non-null patVect with at least one 4-byte entry (byte length masked
        // with -4 is nonzero), an array from ggj, and slot 0 still null. After the first fill slot
        // 0 holds a wrapper, so later calls in the same draw reuse the array.
        if (patVect != null
            && ((*(int*)((int)patVect + 4) - *(int*)patVect) & -4) != 0
            && ggr(_Array) != null
            && ggr(_Array)[0] == null)
        {
            _Index = 0;
            // The vector start is reread after each element, and the loop bound is recomputed from
            // the current start and used end on every pass.
            _First = *(int*)patVect;
            if (0U < (uint)((*(int*)((int)patVect + 4) - _First) >> 2))
            {
                do
                {
                    // Wraps the Ixbemex.AllType pointer at _Index. The array length came from the
                    // attribute vector in ggj, so if patVect holds more entries, the managed index
                    // throws.
                    ggr(_Array)[(int)_Index] = new TeltaTro.AllTypeWrapper.AllType(*(Ixbemex.AllType**)(_First + (int)(_Index * 4)), false);
                    _Index++;
                    _First = *(int*)patVect;
                } while (_Index < (uint)((*(int*)((int)patVect + 4) - _First) >> 2));
            }
        }

        // Modify gets ghi's view of the settings wrapper and the array, which is null when ggj
        // found no attributes.
        if (ghq((aax*)((int)_This + 12)).Modify(ghi((aav*)((int)_This + 20)), ggr(_Array)))
        {
            ghh((aav*)((int)_This + 20)).GetTo(pObjectToolsArray);
        }

        return true;
    }
}
