/*
 * Static helpers that work on raw memory through fixed byte offsets, covering three shapes. The
 * first is a std.dl string whose characters sit inline or behind a pointer, depending on the word
 * at offset 20. The second is node-based containers whose nodes carry their value 16 bytes in. The
 * third is a std.kp array of 4-byte MIColumnInfo pointers walked by a begin word and an end word.
 * Many members only return or retype their argument, while the rest read or write set offsets.
 * String equality (fhi, fho) checks sizes before fgg compares characters, and fgi builds on fhi.
 * Nodes come from egr and go back through egs, and both calls pass the same 44.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Hands the container to eyf as an Ixbemex.nq, so this comparison is whatever rule eyf applies
    /// to the two strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fbx(std.ng* b, std.dl* _Left, std.dl* _Right) {
        Ixbemex.nq* c;
        bool e;
        c = (Ixbemex.nq*) b;
        e = eyf(c, _Left, _Right);
        return e;
    }

    /// <summary>
    /// Releases a single node by passing _Pnode to egs with a count of 1 and the same 44 that fal
    /// passes to egr, so a node from fal with a count of 1 pairs with this call.
    /// </summary>
    internal static unsafe void fem(std.np* b, std.nn* _Pnode) {
        egs((void*) _Pnode, 1, 44);
        return;
    }

    /// <summary>
    /// Stores the node address as a 4-byte value in the first word of b and returns b, which
    /// positions the iterator on _Pnode.
    /// </summary>
    internal static unsafe std.nm* exg(std.nm* b, std.nn* _Pnode, std.no* _Plist) {
        *(int*) b = (int) _Pnode;
        return b;
    }

    /// <summary>
    /// Reads the unsigned word at offset 4 of b. fdi hands this same b to fea as a std.np, so this
    /// is the slot that ezf and lcg return by address.
    /// </summary>
    internal static unsafe uint fep(std.ng* b) {
        uint* c;
        uint e;
        c = (uint*) ((int) b + 4);
        e = *c;
        return e;
    }

    /// <summary>
    /// Returns true only when the size word at offset 16 is zero, so an empty string counts as
    /// empty whatever its capacity word at 20 holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fgm(std.dl* b) {
        uint c;
        uint e;
        byte @byte;
        c = *(uint*) ((int) b + 16);
        e = c == 0 ? 1u : 0u;
        @byte = (byte) e;
        return @byte != 0;
    }

    internal static unsafe std.fb* fgo(std.dl* b, std.fb* e) {
        return e;
    }

    internal static unsafe void fhd(std.fb* _Left, std.fb* _Right) {
        return;
    }

    internal static unsafe void fgn(std.ei* b, std.fb* _Al) {
        return;
    }

    internal static unsafe void fhd(std.fb* _Left, std.fb* _Right, std.bi unused) {
        return;
    }

    /// <summary>
    /// Returns _Count nodes starting at _Ptr through egs with 44, which matches the allocation fal
    /// makes.
    /// </summary>
    internal static unsafe void eze(std.oc* b, std.nn* _Ptr, uint _Count) {
        egs((void*) _Ptr, _Count, 44);
        return;
    }

    /// <summary>
    /// Writes whatever ezz returns for b into the first word of b. ezl and ezm dereference that
    /// same word, so it must be set before either of them is called.
    /// </summary>
    internal static unsafe void ezh(std.np* b) {
        std.nn** c;
        std.nn* e;
        c = (std.nn**) b;
        e = ezz(b);
        *c = e;
    }

    /// <summary>
    /// Loads the head address from the first word and returns the address 4 bytes into that node;
    /// ezm below does the same with 8. Example: a head at 4096 gives 4100 here and 4104 from ezm.
    /// </summary>
    internal static unsafe std.nn** ezl(std.ng* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (std.nn**) ((int) e + 4);
    }

    internal static unsafe std.nn** ezm(std.ng* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (std.nn**) ((int) e + 8);
    }

    internal static unsafe void fbd(std.oc* allocator, std.nn** _Ptr) {
        return;
    }

    /// <summary>
    /// Places _Pnode in the first word of b; the one-argument ezp further down writes zero there
    /// instead.
    /// </summary>
    internal static unsafe std.ob* ezp(std.ob* b, std.nt* _Pnode, std.nu* _Plist) {
        *(std.nt**) b = _Pnode;
        return b;
    }

    /// <summary>
    /// Releases _Count nodes of the std.nt kind through egs with 44, the counterpart of fan.
    /// </summary>
    internal static unsafe void ezr(std.od* b, std.nt* _Ptr, uint _Count) {
        egs((void*) _Ptr, _Count, 44);
        return;
    }

    /// <summary>
    /// Same pattern as ezh for the std.nv container: the value from fad becomes the first word,
    /// which fah and fai then read as the head address.
    /// </summary>
    internal static unsafe void ezt(std.nv* b) {
        std.nt** c;
        std.nt* e;
        c = (std.nt**) b;
        e = fad(b);
        *c = e;
    }

    /// <summary>
    /// Reads the head address from the first word and returns that address plus 4; fai below
    /// returns it plus 8.
    /// </summary>
    internal static unsafe std.nt** fah(std.nj* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (std.nt**) ((int) e + 4);
    }

    internal static unsafe std.nt** fai(std.nj* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (std.nt**) ((int) e + 8);
    }

    internal static unsafe void fbj(std.od* allocator, std.nt** _Ptr) {
        return;
    }

    /// <summary>
    /// Compares the addresses held by two iterators and returns true when they differ. A loop that
    /// runs while this is true stops once fln has moved the iterator onto the end position.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool flm(std.pg* b, std.pg* _Right) {
        std.pg* c;
        uint* e;
        uint f;
        uint i;
        bool p;
        byte @byte;
        c = (std.pg*) b;
        e = (uint*) c;
        f = *e;
        e = (uint*) _Right;
        i = *e;
        p = (f == i);
        @byte = (byte) (p ? 0 : 1);
        return @byte != 0;
    }

    internal static unsafe void ezv(std.lc* b, std.lc* other) {
    }

    /// <summary>
    /// Advances the iterator by one slot: the stored address grows by 4, the width of one
    /// MIColumnInfo* entry in the array that fls indexes. Example: 200 becomes 204.
    /// </summary>
    internal static unsafe std.pg* fln(std.pg* b) {
        uint* c;
        uint e;
        uint* f;
        c = (uint*) b;
        e = *c;
        e = e + 4;
        f = (uint*) b;
        *(int*) f = (int) e;
        return b;
    }

    /// <summary>
    /// Returns the stored address as a slot pointer, so the caller must dereference once more to
    /// reach the MIColumnInfo*; flr does the same for std.ph.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** flo(std.pg* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (Ixbemex.MIColumnInfo**) e;
    }

    /// <summary>
    /// Copies the word at offset 4 of the array into iterator e. flt compares that word against the
    /// word at offset 0, which flv copies instead.
    /// </summary>
    internal static unsafe std.pg* flu(std.kp* b, std.pg* e) {
        uint* c;
        uint f;
        c = (uint*) ((int) b + 4);
        f = *c;
        *(int*) e = (int) f;
        return e;
    }

    internal static unsafe std.pg* flv(std.kp* b, std.pg* e) {
        uint* c;
        uint f;
        c = (uint*) b;
        f = *c;
        *(int*) e = (int) f;
        return e;
    }

    internal static unsafe Ixbemex.MIColumnInfo** flr(std.ph* b) {
        uint* c;
        uint e;
        c = (uint*) b;
        e = *c;
        return (Ixbemex.MIColumnInfo**) e;
    }

    /// <summary>
    /// Same as the std.pg overloads above: this one copies the word at offset 4 and the next one
    /// copies the word at offset 0 into a std.ph iterator.
    /// </summary>
    internal static unsafe std.ph* flu(std.kp* b, std.ph* e) {
        uint* c;
        uint f;
        c = (uint*) ((int) b + 4);
        f = *c;
        *(int*) e = (int) f;
        return e;
    }

    internal static unsafe std.ph* flv(std.kp* b, std.ph* e) {
        uint* c;
        uint f;
        c = (uint*) b;
        f = *c;
        *(int*) e = (int) f;
        return e;
    }

    /// <summary>
    /// Computes begin + _Pos * 4 from the word at offset 0. Example: begin 1000 and _Pos 3 give
    /// 1012. _Pos is never compared with the word at offset 4, so callers must keep it below the
    /// number of entries; lcs below repeats the same computation.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo** fls(std.kp* b, uint _Pos) {
        uint* c;
        uint e;
        int f;
        uint i;
        Ixbemex.MIColumnInfo** p;
        c = (uint*) b;
        e = *c;
        f = (int) (_Pos * 4);
        i = e + (uint) f;
        p = (Ixbemex.MIColumnInfo**) i;
        return p;
    }

    internal static unsafe Ixbemex.MIColumnInfo** lcs(std.kp* b, uint _Pos) {
        uint* c;
        uint e;
        int f;
        uint i;
        Ixbemex.MIColumnInfo** p;
        c = (uint*) b;
        e = *c;
        f = (int) (_Pos * 4);
        i = e + (uint) f;
        p = (Ixbemex.MIColumnInfo**) i;
        return p;
    }

    /// <summary>
    /// Returns true when the words at offsets 0 and 4 are equal, meaning the array holds no
    /// entries; fla yields such an array from offset 96 of a DATableMetadata.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool flt(std.kp* b) {
        uint* c;
        uint e;
        uint* f;
        uint i;
        bool p;
        byte @byte;
        c = (uint*) b;
        e = *c;
        f = (uint*) ((int) b + 4);
        i = *f;
        p = (e == i);
        @byte = (byte) (p ? 1 : 0);
        return @byte != 0;
    }

    /// <summary>
    /// Finds the characters inline at b when the capacity word at 20 is below 8, and otherwise
    /// through the pointer stored at b. It then stores text + size into e; a size of 5 gives a
    /// pointer one past the fifth character. ezc below stores the start pointer itself.
    /// </summary>
    internal static unsafe std.lc* ezb(std.dl* b, std.lc* e) {
        char* text = (char*) b;
        if (*(uint*) ((byte*) b + 20) >= 8u) {
            text = *(char**) b;
        }
        *(char**) e = text + *(int*) ((byte*) b + 16);
        return e;
    }

    internal static unsafe std.lc* ezc(std.dl* b, std.lc* e) {
        char* text = (char*) b;
        if (*(uint*) ((byte*) b + 20) >= 8u) {
            text = *(char**) b;
        }
        *(char**) e = text;
        return e;
    }

    /// <summary>
    /// Returns the address of the word at offset 4, the same word that fep reads and lcg also
    /// returns.
    /// </summary>
    internal static unsafe uint* ezf(std.np* b) {
        return (uint*) ((byte*) b + 4);
    }

    internal static unsafe std.no* lbx(std.np* b) {
        return (std.no*) b;
    }

    internal static unsafe std.oc* ezg(std.np* b) {
        return (std.oc*) b;
    }

    internal static unsafe std.nu* lca(std.nv* b) {
        return (std.nu*) b;
    }

    internal static unsafe std.od* ezs(std.nv* b) {
        return (std.od*) b;
    }

    internal static unsafe std.lc* ezw(std.lc* b, char* _Parg, std._Container_base0* _Pstring) {
        *(char**) b = _Parg;
        return b;
    }

    internal static unsafe std.ny* lcb(std.nx* b) {
        return (std.ny*) b;
    }

    internal static unsafe std.no* lcd(std.ny* b) {
        return (std.no*) b;
    }

    internal static unsafe std.oc* ezx(std.ny* b) {
        return (std.oc*) b;
    }

    internal static unsafe std.oa* lce(std.nz* b) {
        return (std.oa*) b;
    }

    internal static unsafe std.nu* lcf(std.oa* b) {
        return (std.nu*) b;
    }

    internal static unsafe std.od* faa(std.oa* b) {
        return (std.od*) b;
    }

    internal static unsafe std.nt* fab(std.ob* b) {
        return *(std.nt**) b;
    }

    internal static unsafe uint* fac(std.nv* b) {
        return (uint*) ((byte*) b + 4);
    }

    /// <summary>
    /// Asks egr for _Count blocks with 44 and true. These blocks go back through eze or fem with
    /// the same 44, and fan below does the same for std.nt nodes released by ezr or fer.
    /// </summary>
    internal static unsafe std.nn* fal(std.oc* b, uint _Count) {
        return (std.nn*) egr(_Count, 44u, true);
    }

    internal static unsafe std.nt* fan(std.od* b, uint _Count) {
        return (std.nt*) egr(_Count, 44u, true);
    }

    internal static unsafe std.no* far(std.no* _Val) {
        return _Val;
    }

    internal static unsafe std.oe* fas(std.nd* b, std.oe* e, std.dl* _Keyval) {
        fch(b, e, _Keyval);
        return e;
    }

    internal static unsafe std.oe* lcm(std.nd* b, std.oe* e, std.dl* _Keyval) {
        fci(b, e, _Keyval);
        return e;
    }

    internal static unsafe std.dl* fat(std.dl* _Arg) {
        return _Arg;
    }

    internal static unsafe std.nu* fav(std.nu* _Val) {
        return _Val;
    }

    internal static unsafe std.of* faw(std.ne* b, std.of* e, std.dl* _Keyval) {
        fck(b, e, _Keyval);
        return e;
    }

    internal static unsafe std.ni* fax(std.ni* _Val) {
        return _Val;
    }

    internal static unsafe std.nf* fay(std.nf* _Val) {
        return _Val;
    }

    internal static unsafe std.nn** fbc(std.nn** _Val) {
        return _Val;
    }

    /// <summary>
    /// Zeroes the 4-byte words at offsets 0 and 4 and returns b. fbk, fcs, fcu, fda and fdc do the
    /// same for their own types.
    /// </summary>
    internal static unsafe std.nx* fbe(std.nx* b, std._One_then_variadic_args_t tag, Ixbemex.nq* _Val1, std._Zero_then_variadic_args_t* e) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe std.dl* fbf(std.nf* _Val) {
        return (std.dl*) _Val;
    }

    /// <summary>
    /// Swaps the two single bytes through a temporary.
    /// </summary>
    internal static unsafe void fbg(sbyte* _Left, sbyte* _Right) {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe std.nt** fbi(std.nt** _Val) {
        return _Val;
    }

    internal static unsafe std.nz* fbk(std.nz* b, std._One_then_variadic_args_t tag, Ixbemex.nq* _Val1, std._Zero_then_variadic_args_t* e) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe std.eq* fbl(std.eq* _Val) {
        return _Val;
    }

    internal static unsafe char* fbm(char* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Copies the node pointer held in b into _Ptr; fbp does the same for std.nt pointers.
    /// </summary>
    internal static unsafe void fbo(std.oc* allocator, std.nn** _Ptr, std.nn** b) {
        *_Ptr = *b;
    }

    internal static unsafe void fbp(std.od* allocator, std.nt** _Ptr, std.nt** b) {
        *_Ptr = *b;
    }

    /// <summary>
    /// Returns true when two iterators hold different node addresses; fca is the exact negation of
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fbu(std.nm* b, std.nm* _Right) {
        return *(void**) b != *(void**) _Right;
    }

    /// <summary>
    /// Passes b to eyk and returns b; fcz does the same for a std.mx.
    /// </summary>
    internal static unsafe std.oj* fbv(std.oj* b) {
        eyk((std.nm*) b);
        return b;
    }

    /// <summary>
    /// Loads the node address held in b and returns the address 16 bytes into that node. This is
    /// the same value slot that fdi, fdn and fdo hand to feb and fei.
    /// </summary>
    internal static unsafe std.nf* fbw(std.oj* b) {
        return (std.nf*) (*(byte**) b + 16);
    }

    internal static unsafe Ixbemex.nq* lby(std.np* b) {
        return (Ixbemex.nq*) b;
    }

    internal static unsafe Ixbemex.nq* fby(std.nv* b) {
        return (Ixbemex.nq*) b;
    }

    /// <summary>
    /// Gives the value slot directly from a node, at the same 16-byte offset that fbw and fcb use.
    /// </summary>
    internal static unsafe std.dl* fbz(std.nj* b, std.nt* _Pnode) {
        return (std.dl*) ((byte*) _Pnode + 16);
    }

    internal static unsafe Ixbemex.nq* eyg(Ixbemex.nq* b, Ixbemex.nq* other) {
        return b;
    }

    internal static unsafe Ixbemex.nq* lcc(std.nx* b) {
        return (Ixbemex.nq*) b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fca(std.nm* b, std.nm* _Right) {
        return *(void**) b == *(void**) _Right;
    }

    internal static unsafe std.nf* fcb(std.nm* b) {
        return (std.nf*) (*(byte**) b + 16);
    }

    internal static unsafe Ixbemex.nq* fcc(std.nz* b) {
        return (Ixbemex.nq*) b;
    }

    internal static unsafe std.dl* fcd(std.nj* b, std.ni* _Val) {
        return (std.dl*) _Val;
    }

    internal static unsafe std.oj* fce(std.oj* b, std.mx* _Iter) {
        *(void**) b = *(void**) _Iter;
        return b;
    }

    internal static unsafe std.no* fcm(std.no* _Val) {
        return _Val;
    }

    internal static unsafe std.nu* fco(std.nu* _Val) {
        return _Val;
    }

    internal static unsafe Ixbemex.nq* fcq(Ixbemex.nq* _Arg) {
        return _Arg;
    }

    internal static unsafe std._Zero_then_variadic_args_t* fcr(std._Zero_then_variadic_args_t* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ny* fcs(std.ny* b, std._Zero_then_variadic_args_t tag) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe sbyte* fct(sbyte* _Arg) {
        return _Arg;
    }

    internal static unsafe std.oa* fcu(std.oa* b, std._Zero_then_variadic_args_t tag) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe std.nn** fcv(std.nn** _Arg) {
        return _Arg;
    }

    internal static unsafe std.nt** fcw(std.nt** _Arg) {
        return _Arg;
    }

    internal static unsafe std.dl* fcx(std.ni* _Val) {
        return (std.dl*) _Val;
    }

    internal static unsafe std.oj* fcy(std.oj* b, std.nn* _Pnode, std.no* _Plist) {
        *(std.nn**) b = _Pnode;
        return b;
    }

    internal static unsafe std.mx* fcz(std.mx* b) {
        eyk((std.nm*) b);
        return b;
    }

    internal static unsafe std.no* fda(std.no* b) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe std.oc* fdb(std.oc* b) {
        return b;
    }

    internal static unsafe std.nu* fdc(std.nu* b) {
        *(int*) b = 0;
        *(int*) ((byte*) b + 4) = 0;
        return b;
    }

    internal static unsafe std.od* fdd(std.od* b) {
        return b;
    }

    internal static unsafe Ixbemex.nq* lco(std.nv* b) {
        return (Ixbemex.nq*) b;
    }

    /// <summary>
    /// Stores the node pointer that fdu returns for _Keyval into the first word of e.
    /// </summary>
    internal static unsafe std.nh* fde(std.nj* b, std.nh* e, std.dl* _Keyval) {
        *(std.nt**) e = fdu(b, _Keyval);
        return e;
    }

    internal static unsafe Ixbemex.nq* lcp(std.nz* b) {
        return (Ixbemex.nq*) b;
    }

    internal static unsafe std.dl* fdf(std.dl* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ol* fdg(std.ol* b, std.dl* e) {
        *(std.dl**) b = e;
        return b;
    }

    internal static unsafe std.cd* fdh(std.cd* b) {
        return b;
    }

    /// <summary>
    /// Builds a node with fea from the piecewise arguments, then passes feb the position _Where,
    /// the address 16 bytes into that node and the node itself, writing the outcome into e. fdn
    /// does the same with feg, and fdo with feh and fei. That +16 has to stay the same as the
    /// offset in fbw, fcb and fbz.
    /// </summary>
    internal static unsafe std.mx* fdi(std.ng* b, std.mx* e, std.my _Where, std.piecewise_construct_t* f, std.ol* i, std.cd* p) {
        std.nn* node = fea((std.np*) b, f, i, p);
        feb(b, e, _Where, (std.nf*) ((byte*) node + 16), node);
        return e;
    }

    internal static unsafe std.dl* fdl(std.dl* _Arg) {
        return _Arg;
    }

    internal static unsafe std.om* fdm(std.om* b, std.dl* e) {
        *(std.dl**) b = e;
        return b;
    }

    internal static unsafe std.mx* fdn(std.ng* b, std.mx* e, std.my _Where, std.piecewise_construct_t* f, std.om* i, std.cd* p) {
        std.nn* node = feg((std.np*) b, f, i, p);
        feb(b, e, _Where, (std.nf*) ((byte*) node + 16), node);
        return e;
    }

    internal static unsafe std.nh* fdo(std.nj* b, std.nh* e, std.mz _Where, std.piecewise_construct_t* f, std.om* i, std.cd* p) {
        std.nt* node = feh((std.nv*) b, f, i, p);
        fei(b, e, _Where, (std.ni*) ((byte*) node + 16), node);
        return e;
    }

    internal static unsafe std.mx* fdr(std.mx* _Arg) {
        return _Arg;
    }

    internal static unsafe std.my* fds(std.my* _Arg) {
        return _Arg;
    }

    internal static unsafe std.mz* fdt(std.mz* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same comparison as fbx, reached from a std.nj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fdv(std.nj* b, std.dl* _Left, std.dl* _Right) {
        return eyf((Ixbemex.nq*) b, _Left, _Right);
    }

    internal static unsafe std.ol* fdw(std.ol* b, std.dl* _This_arg) {
        *(std.dl**) b = _This_arg;
        return b;
    }

    internal static unsafe std.piecewise_construct_t* fdx(std.piecewise_construct_t* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ol* fdy(std.ol* _Arg) {
        return _Arg;
    }

    internal static unsafe std.cd* fdz(std.cd* _Arg) {
        return _Arg;
    }

    internal static unsafe std.mx* fec(std.mx* _Arg) {
        return _Arg;
    }

    internal static unsafe bool* fed(bool* _Arg) {
        return _Arg;
    }

    internal static unsafe std.om* fee(std.om* b, std.dl* _This_arg) {
        *(std.dl**) b = _This_arg;
        return b;
    }

    internal static unsafe std.om* fef(std.om* _Arg) {
        return _Arg;
    }

    internal static unsafe std.nh* fej(std.nh* _Arg) {
        return _Arg;
    }

    internal static unsafe std.nh* fek(std.nh* _Arg) {
        return _Arg;
    }

    internal static unsafe std.my* fel(std.my* b) {
        fev((std.nm*) b);
        return b;
    }

    internal static unsafe std.mz* feq(std.mz* b) {
        few((std.ob*) b);
        return b;
    }

    /// <summary>
    /// Clears the single word of the iterator, as the one-argument ezp does for a std.ob.
    /// </summary>
    internal static unsafe std.mz* eyt(std.mz* b) {
        *(int*) b = 0;
        return b;
    }

    internal static unsafe void fer(std.nv* b, std.nt* _Pnode) {
        egs((void*) _Pnode, 1u, 44u);
    }

    internal static unsafe uint feu(std.nj* b) {
        return *(uint*) ((byte*) b + 4);
    }

    internal static unsafe uint* lcg(std.np* b) {
        return (uint*) ((byte*) b + 4);
    }

    internal static unsafe std.ob* ezp(std.ob* b) {
        *(int*) b = 0;
        return b;
    }

    internal static unsafe uint* lcl(std.nv* b) {
        return (uint*) ((byte*) b + 4);
    }

    internal static unsafe std.ol* fex(std.ol* b, std._Exact_args_t tag, std.dl* _This_arg) {
        *(std.dl**) b = _This_arg;
        return b;
    }

    internal static unsafe std.nf* fez(std.nf* _Arg) {
        return _Arg;
    }

    internal static unsafe std.om* ffc(std.om* b, std._Exact_args_t tag, std.dl* _This_arg) {
        *(std.dl**) b = _This_arg;
        return b;
    }

    internal static unsafe std.ni* fff(std.ni* _Arg) {
        return _Arg;
    }

    internal static unsafe std.mx* ffk(std.mx* b) {
        fev((std.nm*) b);
        return b;
    }

    /// <summary>
    /// Returns one fixed value whatever b holds; ffn, ffo and ffp return the identical value.
    /// </summary>
    internal static unsafe uint ffl(std.ng* b) {
        return 97612893u;
    }

    internal static unsafe std.nh* ffm(std.nh* b) {
        few((std.ob*) b);
        return b;
    }

    internal static unsafe uint ffn(std.nj* b) {
        return 97612893u;
    }

    internal static unsafe uint ffo(std.oc* allocator) {
        return 97612893u;
    }

    internal static unsafe std.oc* lch(std.np* b) {
        return (std.oc*) b;
    }

    internal static unsafe uint ffp(std.od* allocator) {
        return 97612893u;
    }

    internal static unsafe std.od* lci(std.nv* b) {
        return (std.od*) b;
    }

    internal static unsafe std.oc* lcj(std.ny* b) {
        return (std.oc*) b;
    }

    internal static unsafe std.od* lck(std.oa* b) {
        return (std.od*) b;
    }

    internal static unsafe std.cd* ffq(std.cd* b, std._Exact_args_t tag) {
        return b;
    }

    internal static unsafe std.oo* ffr(std.oo* b, std.dl* _Arg) {
        *(std.dl**) b = _Arg;
        return b;
    }

    internal static unsafe std.nn* fft(std.ng* b, std.nn* _Node, std.nf* value) {
        return _Node;
    }

    internal static unsafe std.oq* ffu(std.oq* b, std.dl* _Arg) {
        *(std.dl**) b = _Arg;
        return b;
    }

    internal static unsafe std.nt* ffx(std.nj* b, std.nt* _Node, std.ni* value) {
        return _Node;
    }

    internal static unsafe std.ol* fgb(std.ol* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Reads back the std.dl pointer stored in the first word of the tuple, the word that fdg, fdw
    /// and fex write; fge does the same for a std.om.
    /// </summary>
    internal static unsafe std.dl* fgc(std.ol* _Tuple) {
        return *(std.dl**) _Tuple;
    }

    internal static unsafe std.om* fgd(std.om* _Arg) {
        return _Arg;
    }

    internal static unsafe std.dl* fge(std.om* _Tuple) {
        return *(std.dl**) _Tuple;
    }

    internal static unsafe std.dl* fgf(std.dl* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Scans at most _N characters and returns the address of the first one equal to _C, or null if
    /// none matches; with _N at zero, _S is never read. Example: "abcb" with 'b' and _N 4 returns
    /// _S + 1.
    /// </summary>
    internal static unsafe char* wmemchr(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N) {
        while (_N > 0u) {
            if (*_S == _C) {
                return _S;
            }
            _S++;
            _N--;
        }
        return null;
    }

    /// <summary>
    /// Compares code units as unsigned 16-bit values and returns -1 or 1 at the first difference;
    /// an equal run, or _N at zero, gives 0. Example: "abd" against "abc" first differs at index 2,
    /// and since 'd' &gt; 'c' the result is 1. fgg below is the same loop and serves fhi and fho.
    /// </summary>
    internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N) {
        while (_N > 0u) {
            if (*_S1 != *_S2) {
                return *_S1 < *_S2 ? -1 : 1;
            }
            _S1++;
            _S2++;
            _N--;
        }
        return 0;
    }

    internal static unsafe int fgg(char* _First1, char* _First2, uint _Count) {
        char* left = _First1;
        char* right = _First2;
        uint remaining = _Count;
        while (remaining > 0u) {
            if (*left != *right) {
                return *left < *right ? -1 : 1;
            }
            left++;
            right++;
            remaining--;
        }
        return 0;
    }

    /// <summary>
    /// Works like wmemchr, but the wanted character is read through _Ch and only when _Count is
    /// above zero, so _Ch is never dereferenced for an empty range.
    /// </summary>
    internal static unsafe char* fgh(char* _First, uint _Count, char* _Ch) {
        char* current = _First;
        uint remaining = _Count;
        if (remaining > 0u) {
            char wanted = *_Ch;
            while (remaining > 0u) {
                if (*current == wanted) {
                    return current;
                }
                current++;
                remaining--;
            }
        }
        return null;
    }

    /// <summary>
    /// Each specification holds one std.dl at offset 0 and another at 24, the two that fhs and fht
    /// return. The result needs the first pair equal, plus either the second pair equal or the int
    /// at offset 40 of b being zero; the value at offset 40 of x is never read. Example: first pair
    /// equal, second pair different, b+40 at 0 gives true, and with b+40 at 1 it gives false. When
    /// the second pair differs, the first pair is compared twice.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fgi(Ixbemex.MISpecification* b, Ixbemex.MISpecification* x) {
        std.dl* firstOwn = (std.dl*) b;
        std.dl* firstOther = (std.dl*) x;
        std.dl* secondOwn = (std.dl*) ((byte*) b + 24);
        std.dl* secondOther = (std.dl*) ((byte*) x + 24);
        return fhi(secondOwn, secondOther) && fhi(firstOwn, firstOther)
            || *(int*) ((byte*) b + 40) == 0 && fhi(firstOwn, firstOther);
    }

    /// <summary>
    /// Returns the index, counted from the start of the text, of the first _Ch at or after _Off. It
    /// returns uint.MaxValue when _Off is not below the size or no match exists. Example: "abca",
    /// 'a' and _Off 1 scan b, c, a and return 3.
    /// </summary>
    internal static unsafe uint fgl(std.dl* b, [MarshalAs(UnmanagedType.U2)] char _Ch, uint _Off) {
        char* text = (char*) b;
        if (*(uint*) ((byte*) b + 20) >= 8u) {
            text = *(char**) b;
        }
        uint size = *(uint*) ((byte*) b + 16);
        if (_Off < size) {
            char* current = text + _Off;
            uint remaining = size - _Off;
            while (remaining > 0u) {
                if (*current == _Ch) {
                    return (uint) (current - text);
                }
                current++;
                remaining--;
            }
        }
        return uint.MaxValue;
    }

    internal static unsafe uint fgp(std.dl* b) {
        return *(uint*) ((byte*) b + 16);
    }

    internal static unsafe std.dl* fgq(std.dl* b, std.dl* _Right) {
        return fgs(b, _Right);
    }

    /// <summary>
    /// Resolves the characters of _Right with the same capacity test as ezb and forwards them, with
    /// the size word at 16, to the three-argument fgs overload. fgq above is a plain forward to
    /// this method.
    /// </summary>
    internal static unsafe std.dl* fgs(std.dl* b, std.dl* _Right) {
        char* text = (char*) _Right;
        if (*(uint*) ((byte*) _Right + 20) >= 8u) {
            text = *(char**) _Right;
        }
        return fgs(b, text, *(uint*) ((byte*) _Right + 16));
    }

    /// <summary>
    /// Calls fgx only when _Off is greater than the word at offset 16. An offset equal to that word
    /// is accepted, so _Off may point one past the last character.
    /// </summary>
    internal static unsafe void fgv(std.eq* b, uint _Off) {
        if (*(uint*) ((byte*) b + 16) < _Off) {
            fgx();
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fgy(std.dl* _Left, std.dl* _Right) {
        return fhi(_Left, _Right);
    }

    /// <summary>
    /// Performs the same search as fgl over a raw buffer. It returns the index from _Haystack, or
    /// uint.MaxValue when _Start_at is not below _Hay_size or no match exists.
    /// </summary>
    internal static unsafe uint fha(char* _Haystack, uint _Hay_size, uint _Start_at, [MarshalAs(UnmanagedType.U2)] char _Ch) {
        if (_Start_at < _Hay_size) {
            char* current = _Haystack + _Start_at;
            uint remaining = _Hay_size - _Start_at;
            while (remaining > 0u) {
                if (*current == _Ch) {
                    return (uint) (current - _Haystack);
                }
                current++;
                remaining--;
            }
        }
        return uint.MaxValue;
    }

    internal static unsafe std.dl* fhb(std.dl* _Val) {
        return _Val;
    }

    internal static unsafe std.dl* fhc(std.dl* _Arg) {
        return _Arg;
    }

    internal static unsafe std.eq* fhf(std.eq* _Val) {
        return _Val;
    }

    internal static unsafe std.fb* fhg(std.fb* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Resolves both texts and requires equal size words before fgg runs, so fgg never reads past
    /// the shorter text. Two empty strings compare equal because fgg with a count of 0 returns 0.
    /// The capacity words are not compared, so inline and pointed-to copies of "abc" are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fhi(std.dl* b, std.dl* _Right) {
        char* right = (char*) _Right;
        if (*(uint*) ((byte*) _Right + 20) >= 8u) {
            right = *(char**) _Right;
        }
        char* left = (char*) b;
        if (*(uint*) ((byte*) b + 20) >= 8u) {
            left = *(char**) b;
        }
        uint size = *(uint*) ((byte*) b + 16);
        return size == *(uint*) ((byte*) _Right + 16) && fgg(left, right, size) == 0;
    }

    internal static unsafe std.fb* fhm(std.fb* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Performs the same size-then-content test as fhi on raw buffers with explicit lengths.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fho(char* _Left, uint _Left_size, char* _Right, uint _Right_size) {
        return _Left_size == _Right_size && fgg(_Left, _Right, _Left_size) == 0;
    }

    /// <summary>
    /// Returns the std.dl at offset 0, the first of the pair that fgi compares; fht below returns
    /// the one at offset 24.
    /// </summary>
    internal static unsafe std.dl* fhs(Ixbemex.MISpecification* b) {
        return (std.dl*) b;
    }

    internal static unsafe std.dl* fht(Ixbemex.MISpecification* b) {
        return (std.dl*) ((byte*) b + 24);
    }

    /// <summary>
    /// Reads the Metadata pointer stored at offset 4 of the session metadata.
    /// </summary>
    internal static unsafe Ixbemex.Metadata* fhw(Ixbemex.MITableSessionMetadata* b) {
        return *(Ixbemex.Metadata**) ((byte*) b + 4);
    }

    /// <summary>
    /// Copies member by member rather than as one block. It copies the ints at 4, 76, 80, 84, 112
    /// and 184, the bytes at 72, 73 and 116, and two runs of 32 two-byte units. The std.dl at 88
    /// goes through lcr instead of a raw copy. Bytes 0 to 3, and any bytes not listed, keep their
    /// old contents in b, and returning b lets assignments chain.
    /// </summary>
    internal static unsafe Ixbemex.MIColumnInfo* fie(Ixbemex.MIColumnInfo* b, Ixbemex.MIColumnInfo* other) {
        byte* target = (byte*) b;
        byte* source = (byte*) other;
        *(int*) (target + 4) = *(int*) (source + 4);
        // Covers bytes 8 to 71 of the record, 32 two-byte units at index * 2.
        for (int index = 0; index < 32; index++) {
            *(ushort*) (target + 8 + index * 2) = *(ushort*) (source + 8 + index * 2);
        }
        *(target + 72) = *(source + 72);
        *(target + 73) = *(source + 73);
        *(int*) (target + 76) = *(int*) (source + 76);
        *(int*) (target + 80) = *(int*) (source + 80);
        *(int*) (target + 84) = *(int*) (source + 84);
        lcr((std.dl*) (target + 88), (std.dl*) (source + 88));
        *(int*) (target + 112) = *(int*) (source + 112);
        *(target + 116) = *(source + 116);
        // Covers bytes 118 to 181, the second run of 32 two-byte units.
        for (int index = 0; index < 32; index++) {
            *(ushort*) (target + 118 + index * 2) = *(ushort*) (source + 118 + index * 2);
        }
        *(int*) (target + 184) = *(int*) (source + 184);
        return b;
    }

    /// <summary>
    /// Orders two column infos by the unsigned int at offset 4, the first field fie copies. Equal
    /// values give false in both directions, so this is a strict ordering; 3 against 7 is true and
    /// 7 against 3 is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fje(Ixbemex.MIColumnInfo* cifLower, Ixbemex.MIColumnInfo* cifUpper) {
        return *(uint*) ((byte*) cifLower + 4) < *(uint*) ((byte*) cifUpper + 4);
    }

    /// <summary>
    /// Resolves the text of the std.dl at offset 48 with the usual capacity test and passes only
    /// its start pointer to flb; fkx below passes the same pointer to flc.
    /// </summary>
    internal static unsafe DATABASE_TYPE fkw(DATableMetadata* b) {
        std.dl* name = (std.dl*) ((byte*) b + 48);
        char* text = (char*) name;
        if (*(uint*) ((byte*) name + 20) >= 8u) {
            text = *(char**) name;
        }
        return flb(b, text);
    }

    internal static unsafe Ixbemex.DBL_TYPE fkx(DATableMetadata* b) {
        std.dl* name = (std.dl*) ((byte*) b + 48);
        char* text = (char*) name;
        if (*(uint*) ((byte*) name + 20) >= 8u) {
            text = *(char**) name;
        }
        return flc(b, text);
    }

    /// <summary>
    /// Returns the address of the pointer array at offset 96, which flt, fls, flu and flv then work
    /// on.
    /// </summary>
    internal static unsafe std.kp* fla(DATableMetadata* b) {
        return (std.kp*) ((byte*) b + 96);
    }
}
