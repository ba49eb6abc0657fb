/*
 * Provides raw-pointer helpers over fixed memory layouts. Nodes are allocated and freed through
 * arv and arw with a fixed size for each kind: 60 and 44 bytes for the two node kinds, 24 bytes
 * for dk records and 2 bytes for chars. Many helpers only re-type the same address or zero a few
 * 4-byte fields. The dk records are copied forward or backward, and their strings are compared
 * using a length at offset 16 and a capacity at offset 20. Node-insert helpers first build a node
 * and then link it, passing the value that starts 16 bytes into the node. The remaining methods
 * read and write fields of the tile-server cache info, renderer, label cache and window objects at
 * fixed offsets.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using Ixbemex;

using std;

internal partial class Module1
{
	/// <summary>
	/// Native error report that takes a resource id and then a message pointer; the managed byo
	/// overload further down forwards to this signature.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void byo(eErrorLevel p0, int p1, char* p2, _GUID* p3, int p4, char* p5, char* p6);

	/// <summary>
	/// Native overload without a resource id, where the message pointer comes first.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void byo(eErrorLevel p0, char* p1, _GUID* p2, int p3, char* p4, char* p5);

	/// <summary>
	/// Returns a one-byte bool; DisplayImage_CheckEsc_CallBack_TileServer turns it into 1 or 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool cun();

	internal static unsafe void bph(mx* d)
	{
	}

	/// <summary>
	/// The casts here and below return the address d unchanged and only change the pointer type
	/// seen by the caller.
	/// </summary>
	internal static unsafe nm* bpi(nl* d)
	{
		return (nm*)d;
	}

	internal static unsafe ne* bpj(nl* d)
	{
		return (ne*)d;
	}

	internal static unsafe nc* bpk(nm* d)
	{
		return (nc*)d;
	}

	/// <summary>
	/// Stores a null node pointer in the first four bytes. The three-argument bpl overload stores a
	/// given node there instead and ignores _Plist.
	/// </summary>
	internal static unsafe na* bpl(na* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Runs bqs on the same address viewed as na and returns d for chaining.
	/// </summary>
	internal static unsafe me* bpm(me* d)
	{
		bqs((na*)d);
		return d;
	}

	internal static unsafe mo* bpn(me* d)
	{
		// Reads the node pointer held in the first four bytes and returns the address 16 bytes
		// into that node, the same value offset that brv, buq and bwa pass when linking a new
		// node.
		return (mo*)(*(byte**)d + 16);
	}

	/// <summary>
	/// Points the iterator at _Pnode; _Plist is accepted but not stored.
	/// </summary>
	internal static unsafe me* bna(me* d, nb* _Pnode, nc* _Plist)
	{
		*(nb**)d = _Pnode;
		return d;
	}

	internal static unsafe void bpo(nn* d, nb* _Ptr, uint _Count)
	{
		// Frees _Count nodes of 60 bytes, the size bro allocates; d is unused.
		arw((void*)_Ptr, _Count, 60U);
	}

	internal static unsafe nb** czc(nd* d)
	{
		return (nb**)d;
	}

	internal static unsafe nc* czd(nd* d)
	{
		return (nc*)d;
	}

	internal static unsafe nn* bpp(nd* d)
	{
		return (nn*)d;
	}

	internal static unsafe void bpq(nd* d, nb* _Pnode)
	{
		// Releases a single 60-byte node; bxa does the same.
		arw((void*)_Pnode, 1U, 60U);
	}

	/// <summary>
	/// Clears both 4-byte fields, then replaces the first with the node returned by brd, so the
	/// second field stays zero. _Parg is unused.
	/// </summary>
	internal static unsafe nd* bpr(nd* d, ne* _Parg)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(nb**)d = brd(d);
		return d;
	}

	internal static unsafe dk* bps(mp* d, mo* _Val)
	{
		return (dk*)_Val;
	}

	internal static unsafe np* bpu(no* d)
	{
		return (np*)d;
	}

	internal static unsafe ne* bpv(no* d)
	{
		return (ne*)d;
	}

	internal static unsafe nh* bpw(np* d)
	{
		return (nh*)d;
	}

	internal static unsafe mf* bls(mf* d, ng* _Pnode, nh* _Plist)
	{
		*(ng**)d = _Pnode;
		return d;
	}

	internal static unsafe void bpx(nq* d, ng* _Ptr, uint _Count)
	{
		// Frees 44-byte nodes, the size brs allocates.
		arw((void*)_Ptr, _Count, 44U);
	}

	internal static unsafe uint* czf(ni* d)
	{
		// Returns the address of the second 4-byte field, which bqa sets to zero.
		return (uint*)((byte*)d + 4);
	}

	internal static unsafe ng** czg(ni* d)
	{
		return (ng**)d;
	}

	internal static unsafe nq* bpy(ni* d)
	{
		return (nq*)d;
	}

	internal static unsafe void bpz(ni* d, ng* _Pnode)
	{
		arw((void*)_Pnode, 1U, 44U);
	}

	/// <summary>
	/// Same setup as bpr, but for the 44-byte node kind, with bri supplying the first field.
	/// </summary>
	internal static unsafe ni* bqa(ni* d, ne* _Parg)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(ng**)d = bri(d);
		return d;
	}

	internal static unsafe dk* bqb(mr* d, mq* _Val)
	{
		return (dk*)_Val;
	}

	internal static unsafe void bqf(mt* d, dk* _First, dk* _Last, dk* _Dest)
	{
		// Hands the copy to btl with d passed on as the allocator.
		btl(_First, _Last, _Dest, (mz*)d);
	}

	internal static unsafe uint bqg(mt* d)
	{
		// The element count is (second field − first field) / 24. For example, start 1000 and end
		// 1072 give 3.
		return (uint)((*(int*)((byte*)d + 4) - *(int*)d) / 24);
	}

	internal static unsafe dk* bqh(mz* d, uint _Count)
	{
		// Requests _Count 24-byte elements from arv; bqi frees them with the same size.
		return (dk*)arv(_Count, 24U, true);
	}

	internal static unsafe void bqi(mz* d, dk* _Ptr, uint _Count)
	{
		arw((void*)_Ptr, _Count, 24U);
	}

	internal static unsafe eq* bqj(em* d)
	{
		return (eq*)d;
	}

	internal static unsafe ff* bqk(em* d)
	{
		return (ff*)d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bql(eq* d)
	{
		int result;
		// Capacity 8 or more at offset 20 means the characters live in a separate buffer whose
		// pointer sits in the first four bytes. Below 8, they are stored inline at d.
		if (8U <= (uint)(*(int*)((byte*)d + 20))) result = 1;
		else result = 0;
		return (byte)result != 0;
	}

	internal static unsafe char* czj(eq* d)
	{
		char* result = (char*)d;
		int onHeap;
		if (8U <= (uint)(*(int*)((byte*)d + 20))) onHeap = 1;
		else onHeap = 0;
		// For example, capacity 7 returns d itself, while capacity 15 returns the pointer read
		// from d.
		if ((byte)onHeap != 0) result = *(char**)d;
		return result;
	}

	internal static unsafe eq* czk(ei* d)
	{
		return (eq*)d;
	}

	internal static unsafe ff* czl(ei* d)
	{
		return (ff*)d;
	}

	internal static unsafe void bqm(ei* d)
	{
	}

	internal static unsafe uint bqn(dk* d)
	{
		return 2147483646U;
	}

	internal static unsafe char* bqp(ff* d, uint _Count)
	{
		// Allocates _Count 2-byte chars; bqq frees them with the same element size.
		return (char*)arv(_Count, 2U, true);
	}

	internal static unsafe void bqq(ff* d, char* _Ptr, uint _Count)
	{
		arw((void*)_Ptr, _Count, 2U);
	}

	internal static unsafe mz* czn(nj* d)
	{
		return (mz*)d;
	}

	internal static unsafe dk** cyx(mx* d)
	{
		// Returns the address of the pointer slot 4 bytes into mx.
		return (dk**)((byte*)d + 4);
	}

	internal static unsafe my* cyz(mx* d)
	{
		return (my*)d;
	}

	internal static unsafe nm* czp(nl* d)
	{
		return (nm*)d;
	}

	internal static unsafe nc* czr(nm* d)
	{
		return (nc*)d;
	}

	internal static unsafe nn* bqr(nm* d)
	{
		return (nn*)d;
	}

	internal static unsafe na* bpl(na* d, nb* _Pnode, nc* _Plist)
	{
		*(nb**)d = _Pnode;
		return d;
	}

	internal static unsafe void bqt(nd* d)
	{
		*(nb**)d = brd(d);
	}

	internal static unsafe nq* bqu(np* d)
	{
		return (nq*)d;
	}

	internal static unsafe nf* bnq(nf* d, ng* _Pnode, nh* _Plist)
	{
		*(ng**)d = _Pnode;
		return d;
	}

	internal static unsafe nh* czh(ni* d)
	{
		return (nh*)d;
	}

	internal static unsafe void bqw(ni* d)
	{
		*(ng**)d = bri(d);
	}

	internal static unsafe void bqx(mt* d, dk* _First, dk* _Last, dk* _Dest, bi __unnamed003)
	{
		// Same as bqf; the tag argument is ignored.
		btl(_First, _Last, _Dest, (mz*)d);
	}

	internal static unsafe eq* czx(em* d)
	{
		return (eq*)d;
	}

	internal static unsafe ff* czy(em* d)
	{
		return (ff*)d;
	}

	internal static unsafe uint bqy(ff* _0)
	{
		return 2147483647U;
	}

	internal static unsafe void bqz(ei* d, ff* _Al)
	{
	}

	internal static unsafe my* czm(nj* d)
	{
		return (my*)d;
	}

	internal static unsafe np* czt(no* d)
	{
		return (np*)d;
	}

	internal static unsafe nh* czv(np* d)
	{
		return (nh*)d;
	}

	internal static unsafe mf* bqv(mf* d)
	{
		brp((nf*)d);
		return d;
	}

	internal static unsafe nb* bro(nn* d, uint _Count)
	{
		return (nb*)arv(_Count, 60U, true);
	}

	internal static unsafe ng* brs(nq* d, uint _Count)
	{
		return (ng*)arv(_Count, 44U, true);
	}

	internal static void brt()
	{
	}

	internal static unsafe nr* brv(mk* d, nr* t, mm* _Val)
	{
		ng* node = bvw((ni*)d, _Val);
		// Builds the node from _Val with bvw, then has bvx link it, passing false and the value at
		// node + 16. The result goes into t, which is returned; buq does the same.
		bvx((mr*)d, t, false, (mq*)((byte*)node + 16), node);
		return t;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool brw(dk* _Left, dk* _Right)
	{
		return bui(_Left, _Right);
	}

	internal static unsafe lu* brx(mp* d, lu* t, lu _Where)
	{
		// Copies _Where into a local me before bpt uses it, so bpt never receives the caller's lu
		// directly.
		me me = _Where;
		bpt(d, t, me);
		return t;
	}

	internal static unsafe nc* bsa(nc* _Val)
	{
		return _Val;
	}

	internal static unsafe ns* bsb(ml* d, ns* t, dk* _Keyval)
	{
		// Forwards the lookup to buu, which fills t.
		buu(d, t, _Keyval);
		return t;
	}

	internal static unsafe nh* bsc(nh* _Val)
	{
		return _Val;
	}

	internal static unsafe my* bsd(my* _Val)
	{
		return _Val;
	}

	internal static unsafe dk* bse(dk* _First, dk* _Last, dk* _Dest)
	{
		dk* dest = _Dest;
		dk* source = _First;
		// An empty range copies nothing and returns _Dest as given.
		if (source != _Last)
		{
			do
			{
				bqo((dk*)dest, (dk*)source);
				// Both pointers advance by one 24-byte record. Copying 2 records to _Dest at 200
				// returns 248, one past the last record written.
				dest = (dk*)((byte*)dest + 24);
				source = (dk*)((byte*)source + 24);
			}
			while (source != _Last);
		}
		return dest;
	}

	internal static unsafe dk* bsf(dk* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe mq* bsj(mq* _Val)
	{
		return _Val;
	}

	internal static unsafe mo* bsk(mo* _Val)
	{
		return _Val;
	}

	internal static unsafe dk* bsl(dk* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Zeroes three fields at offsets 0, 4 and 8, the same three-field shape that bqg, bua and buc
	/// read.
	/// </summary>
	internal static unsafe nj* bsm(nj* d, _Zero_then_variadic_args_t _0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	internal static unsafe mq* bsp(mq* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bss(dk* _Left, dk* _Right)
	{
		// True only when buh reports the left record sorting before the right. Equal records give
		// false; btx and bty behave the same.
		return (byte)(buh(_Left, _Right) < 0 ? 1 : 0) != 0;
	}

	internal static unsafe char* bst(char* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe char** bsv(char** _Val)
	{
		return _Val;
	}

	internal static unsafe void bsw(ff* __unnamed000, char** _Ptr)
	{
	}

	internal static unsafe void bsy(ff* __unnamed000, char** _Ptr, char** _Right)
	{
		*(int*)_Ptr = *(int*)_Right;
	}

	internal static unsafe dk* bsz(dk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nb** bta(nb** _Val)
	{
		return _Val;
	}

	internal static unsafe void btb(nn* __unnamed000, nb** _Ptr)
	{
	}

	internal static unsafe nl* btc(nl* d, _One_then_variadic_args_t _0, ne* _Val1, _Zero_then_variadic_args_t* _HelperArg)
	{
		// The helper argument is read into a local but not used further; only the two 4-byte
		// fields are cleared.
		_Zero_then_variadic_args_t __ = *_HelperArg;
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe dk* btd(mo* _Val)
	{
		return (dk*)_Val;
	}

	internal static unsafe ng** bte(ng** _Val)
	{
		return _Val;
	}

	internal static unsafe void btf(nq* __unnamed000, ng** _Ptr)
	{
	}

	internal static unsafe no* btg(no* d, _One_then_variadic_args_t _1, ne* _Val1, _Zero_then_variadic_args_t* _HelperArg)
	{
		_Zero_then_variadic_args_t __ = *_HelperArg;
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe dk* bth(mq* _Val)
	{
		return (dk*)_Val;
	}

	internal static unsafe ff* btj(ff* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void btk(sbyte* _Left, sbyte* _Right)
	{
		// Swaps the two bytes through a temporary.
		sbyte temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe void btm(ff* _Left, ff* _Right)
	{
	}

	internal static unsafe eq* btn(eq* _Val)
	{
		return _Val;
	}

	internal static unsafe void bto(nn* __unnamed000, nb** _Ptr, nb** _Right)
	{
		*(int*)_Ptr = *(int*)_Right;
	}

	internal static unsafe void btp(nq* __unnamed000, ng** _Ptr, ng** _Right)
	{
		*(int*)_Ptr = *(int*)_Right;
	}

	internal static unsafe my* btw(my* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool btx(mp* d, dk* _Left, dk* _Right)
	{
		return (byte)(buh(_Left, _Right) < 0 ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bty(mr* d, dk* _Left, dk* _Right)
	{
		return (byte)(buh(_Left, _Right) < 0 ? 1 : 0) != 0;
	}

	internal static unsafe void btz(mt* d, dk* _0, dk* _1)
	{
	}

	internal static unsafe uint bua(mt* d, uint _Newsize)
	{
		// Capacity counts records between offset 0 and offset 8, whereas bqg measures size using
		// offset 4.
		uint capacity = (uint)((*(int*)((byte*)d + 8) - *(int*)d) / 24);
		// Growth is one and a half times the current capacity in 24-byte elements. The check keeps
		// capacity + capacity/2 from going past 178956970, and when it would, the requested size is used as
		// is. For example, capacity 10 with 12 requested gives 15; with 20 requested it gives 20.
		if (capacity <= 178956970U - (capacity >> 1))
		{
			uint grown = (capacity >> 1) + capacity;
			return (grown >= _Newsize) ? grown : _Newsize;
		}
		return _Newsize;
	}

	internal static unsafe dk* bub(mt* d, dk* _First, dk* _Last, dk* _Dest)
	{
		// Unlike bqf, passes back btl's result pointer.
		return btl(_First, _Last, _Dest, (mz*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool buc(mt* d)
	{
		int result;
		// True while the end of storage at offset 8 differs from the end of data at offset 4,
		// meaning spare room is left. For example, 3 used out of 4 gives true.
		if (*(int*)((byte*)d + 8) != *(int*)((byte*)d + 4)) result = 1;
		else result = 0;
		return (byte)result != 0;
	}

	internal static unsafe mz* bud(mz* d)
	{
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bui(dk* d, dk* _Right)
	{
		char* rightChars = (char*)_Right;
		int rightOnHeap;
		// Each side's characters are located the same way czj does it: inline when capacity at
		// offset 20 is below 8, otherwise through the stored pointer.
		if (8U <= (uint)(*(int*)((byte*)_Right + 20))) rightOnHeap = 1;
		else rightOnHeap = 0;
		if ((byte)rightOnHeap != 0) rightChars = *(char**)_Right;
		char* leftChars = (char*)d;
		int leftOnHeap;
		if (8U <= (uint)(*(int*)((byte*)d + 20))) leftOnHeap = 1;
		else leftOnHeap = 0;
		if ((byte)leftOnHeap != 0) leftChars = *(char**)d;
		uint length = (uint)(*(int*)((byte*)d + 16));
		// Lengths at offset 16 are compared first, and bio runs only when they match. So two
		// records of lengths 2 and 3 are unequal without comparing any characters.
		return (length == (uint)(*(int*)((byte*)_Right + 16)) && bio(leftChars, rightChars, length) == 0) ? true : false;
	}

	internal static unsafe ff* buj(ff* d)
	{
		return d;
	}

	internal static unsafe mn* buk(mn* d, int _Off)
	{
		*(int*)d = *(int*)d + _Off * 24;
		return d;
	}

	internal static unsafe ne* cze(nd* d)
	{
		return (ne*)d;
	}

	internal static unsafe ne* czi(ni* d)
	{
		return (ne*)d;
	}

	internal static unsafe eq._Bxty* bul(eq._Bxty* d)
	{
		return d;
	}

	internal static unsafe ma* bum(ma* d, int _Off)
	{
		*(int*)d = *(int*)d + _Off * 24;
		return d;
	}

	internal static unsafe ne* czq(nl* d)
	{
		return (ne*)d;
	}

	internal static unsafe ne* czu(no* d)
	{
		return (ne*)d;
	}

	internal static unsafe a.ly* bun(a.ly* _Arg)
	{
		return _Arg;
	}

	internal static unsafe char** buo(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe mm* bup(mm* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nr* buq(mr* d, nr* t, mm* _Val)
	{
		ng* node = bvw((ni*)d, _Val);
		bvx(d, t, false, (mq*)((byte*)node + 16), node);
		return t;
	}

	internal static unsafe a.mc* bur(a.mc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe a.mb* bus(a.mb* _Arg)
	{
		return _Arg;
	}

	internal static unsafe a.md* but(a.md* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dk* buw(dk* _First, dk* _Last, dk* _Dest, _General_ptr_iterator_tag __unnamed003)
	{
		// Same forward copy as bse, with the iterator tag ignored.
		if (_First != _Last)
		{
			do
			{
				bqo(_Dest, _First);
				_Dest = (dk*)((byte*)_Dest + 24);
				_First = (dk*)((byte*)_First + 24);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	internal static unsafe dk* bux(dk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void bva(mz* __unnamed000, dk* _Ptr, dk* _Val)
	{
		// Builds the record at _Ptr from _Val through cyw; the allocator argument is unused.
		cyw((dk*)_Ptr, (dk*)_Val);
	}

	internal static unsafe dk* bvb(dk* _First, dk* _Last, dk* _Dest)
	{
		dk* source = _Last;
		dk* dest = _Dest;
		// Copies from the end of the range toward its start, decrementing before each copy. A
		// destination that overlaps the source further along is therefore read before it is
		// overwritten.
		if (_First != _Last)
		{
			do
			{
				source = (dk*)((byte*)source - 24);
				dest = (dk*)((byte*)dest - 24);
				bqo((dk*)dest, (dk*)source);
			}
			while (source != _First);
		}
		// Returns the first written record. For example, three records with _Dest at 300 return
		// 228.
		return dest;
	}

	internal static unsafe ff* bvc(ff* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ne* bve(ne* _Arg)
	{
		return _Arg;
	}

	internal static unsafe _Zero_then_variadic_args_t* bvf(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nm* bvg(nm* d, _Zero_then_variadic_args_t _0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe np* bvh(np* d, _Zero_then_variadic_args_t _0)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe sbyte* bvj(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dk* bvk(dk* _Src)
	{
		return _Src;
	}

	internal static unsafe _Unused_parameter* bvm(_Unused_parameter* d, bi* _0)
	{
		return d;
	}

	internal static unsafe dk** bvn(dk** _Dest, dk* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal static unsafe void btm(ff* _Left, ff* _Right, bi _2)
	{
	}

	internal static unsafe nb** bvo(nb** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ng** bvp(ng** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bvr(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
	{
		// Same test as bui, but with explicit character pointers and sizes: equal sizes, then bio
		// must return 0.
		return (_Left_size == _Right_size && bio(_Left, _Right, _Left_size) == 0) ? true : false;
	}

	internal static unsafe nc* bvs(nc* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe nn* bvt(nn* d)
	{
		return d;
	}

	internal static unsafe nh* bvu(nh* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		return d;
	}

	internal static unsafe nq* bvv(nq* d)
	{
		return d;
	}

	internal static unsafe nx* bvy(nx* d, dk* t)
	{
		*(dk**)d = t;
		return d;
	}

	internal static unsafe dd* bvz(dd* d)
	{
		return d;
	}

	internal static unsafe lu* bwa(mp* d, lu* t, me _Where, piecewise_construct_t* _Args0, nx* _Args1, dd* _Args2)
	{
		// bwu builds the node from the piecewise arguments, then bwv links it at _Where with its
		// value at node + 16. The result is written into t.
		nb* node = bwu((nd*)d, _Args0, _Args1, _Args2);
		bwv(d, t, _Where, (mo*)((byte*)node + 16), node);
		return t;
	}

	internal static unsafe dk* bwd(dk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dk* bwe(dk* _First, dk* _Last, dk* _Dest, _General_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (dk*)((byte*)_Last - 24);
				_Dest = (dk*)((byte*)_Dest - 24);
				// Backward copy, the same as bvb, using the parameters themselves as cursors.
				bqo((dk*)_Dest, (dk*)_Last);
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	internal static unsafe ms* bwf(ms* d)
	{
		// Runs bwk on the same address viewed as nf; bwj does the same for mf.
		bwk((nf*)d);
		return d;
	}

	internal static unsafe void bwg(ni* d, ng* _Pnode)
	{
		arw((void*)_Pnode, 1U, 44U);
	}

	internal static unsafe mf* bwj(mf* d)
	{
		bwk((nf*)d);
		return d;
	}

	internal static unsafe mq* bwm(mq* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nx* bwq(nx* d, dk* _This_arg)
	{
		*(dk**)d = _This_arg;
		return d;
	}

	internal static unsafe piecewise_construct_t* bwr(piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nx* bws(nx* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dd* bwt(dd* _Arg)
	{
		return _Arg;
	}

	internal static unsafe lu* bww(lu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* bwx(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe lu* bwy(lu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe me* bwz(me* d)
	{
		bxe((na*)d);
		return d;
	}

	internal static unsafe void bxa(nd* d, nb* _Pnode)
	{
		arw((void*)_Pnode, 1U, 60U);
	}

	internal static unsafe uint bxd(mr* d)
	{
		return 97612893U;
	}

	internal static unsafe uint bxf(nq* _0)
	{
		return 97612893U;
	}

	internal static unsafe nq* czw(ni* d)
	{
		return (nq*)d;
	}

	internal static unsafe nq* daa(np* d)
	{
		return (nq*)d;
	}

	internal static unsafe ng* bxh(mr* d, ng* _Node, mq* _0)
	{
		// Returns the node unchanged; the value argument is unused.
		return _Node;
	}

	internal static unsafe ms* bxi(ms* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ms* bxj(ms* _Arg)
	{
		return _Arg;
	}

	internal static unsafe nx* bxk(nx* d, _Exact_args_t _0, dk* _This_arg)
	{
		*(dk**)d = _This_arg;
		return d;
	}

	internal static unsafe mo* bxm(mo* _Arg)
	{
		return _Arg;
	}

	internal static unsafe lu* bxq(lu* d)
	{
		// Runs bxe on the address viewed as na, as bwz does for me.
		bxe((na*)d);
		return d;
	}

	internal static unsafe uint bxr(mp* d)
	{
		return 71582788U;
	}

	internal static unsafe uint bxs(nn* _0)
	{
		return 71582788U;
	}

	internal static unsafe nn* czs(nd* d)
	{
		return (nn*)d;
	}

	internal static unsafe nn* czz(nm* d)
	{
		return (nn*)d;
	}

	internal static unsafe char** bxt(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe dd* bxu(dd* d, _Exact_args_t _0)
	{
		return d;
	}

	internal static unsafe ny* bxv(ny* d, dk* _Arg)
	{
		*(dk**)d = _Arg;
		return d;
	}

	internal static unsafe nb* bxx(mp* d, nb* _Node, mo* _0)
	{
		return _Node;
	}

	internal static unsafe nx* bxz(nx* _Arg)
	{
		return _Arg;
	}

	internal static unsafe dk* bya(nx* _Tuple)
	{
		return *(dk**)_Tuple;
	}

	internal static unsafe TileServerCacheInfo* byc(TileServerCacheInfo* d)
	{
		*(int*)d = 0;
		*(int*)((byte*)d + 4) = 0;
		*(int*)((byte*)d + 8) = 0;
		*(int*)((byte*)d + 12) = 0;
		*(int*)((byte*)d + 16) = 0;
		return d;
	}

	internal static unsafe TileServerCacheInfo* byc(TileServerCacheInfo* d, RasterImageInfo* pRasterImageInfo, int lTileWidth, int lTileHeight, int sTileBpp, char* pBaseTable)
	{
		*(RasterImageInfo**)d = pRasterImageInfo;
		*(int*)((byte*)d + 4) = lTileWidth;
		*(int*)((byte*)d + 8) = lTileHeight;
		*(int*)((byte*)d + 12) = sTileBpp;
		*(char**)((byte*)d + 16) = pBaseTable;
		return d;
	}

	internal static unsafe void byd(TileServerCacheInfo* d)
	{
	}

	internal static unsafe RasterImageInfo* bye(TileServerCacheInfo* d)
	{
		return *(RasterImageInfo**)d;
	}

	internal static unsafe void byf(TileServerCacheInfo* d, RasterImageInfo* lRasterHandle)
	{
		*(RasterImageInfo**)d = lRasterHandle;
	}

	internal static unsafe int byg(TileServerCacheInfo* d)
	{
		return *(int*)((byte*)d + 4);
	}

	internal static unsafe void byh(TileServerCacheInfo* d, int lTileWidth)
	{
		*(int*)((byte*)d + 4) = lTileWidth;
	}

	internal static unsafe int byi(TileServerCacheInfo* d)
	{
		return *(int*)((byte*)d + 8);
	}

	internal static unsafe void byj(TileServerCacheInfo* d, int lTileHeight)
	{
		*(int*)((byte*)d + 8) = lTileHeight;
	}

	internal static unsafe int byk(TileServerCacheInfo* d)
	{
		return *(int*)((byte*)d + 12);
	}

	internal static unsafe void byl(TileServerCacheInfo* d, int sTileBpp)
	{
		*(int*)((byte*)d + 12) = sTileBpp;
	}

	internal static unsafe char* bym(TileServerCacheInfo* d)
	{
		return *(char**)((byte*)d + 16);
	}

	internal static unsafe void byn(TileServerCacheInfo* d, char* hBaseTable)
	{
		*(char**)((byte*)d + 16) = hBaseTable;
	}

	internal static unsafe void byo(eErrorLevel iErrorLevel, _GUID* ComponentGUID, int iErrorID, int iResourceID, char* pMsg0, char* pMsg1)
	{
		// Reorders the arguments for the native overload: the resource id moves to second place,
		// null fills the message slot, and the error id follows the GUID.
		byo(iErrorLevel, iResourceID, null, ComponentGUID, iErrorID, pMsg0, pMsg1);
	}

	internal static void byp()
	{
	}

	internal static unsafe void caq(TileServerRendererImpl* d, MICanvas* _0)
	{
	}

	internal static unsafe void car(TileServerRendererImpl* d, MICanvas* _0)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cas(TileServerRendererImpl* d, char* _0)
	{
		// Always returns false; the string argument is unused.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cat(TileServerRendererImpl* d, char* _0, RasterImageInfo** _1)
	{
		// Always returns false and leaves the RasterImageInfo output untouched.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cau(TileServerRendererImpl* d)
	{
		// Reads the flag byte at offset 8.
		return *((byte*)d + 8) != 0;
	}

	internal static unsafe void cau(TileServerRendererImpl* d, [MarshalAs(UnmanagedType.U1)] bool bValue)
	{
		*(bool*)((byte*)d + 8) = bValue;
		*(sbyte*)((byte*)d + 32) = 1;
	}

	internal static unsafe void cav(TileServerRendererImpl* d, RASTER_REPROJECTION_METHOD eValue)
	{
		*(int*)((byte*)d + 24) = (int)eValue;
	}

	internal static unsafe void caw(TileServerRendererImpl* d, RASTER_REPROJECTION_RESAMPLING_METHOD eValue)
	{
		*(int*)((byte*)d + 28) = (int)eValue;
	}

	internal static unsafe RASTER_REPROJECTION_METHOD cav(TileServerRendererImpl* d)
	{
		return (RASTER_REPROJECTION_METHOD)(*(int*)((byte*)d + 24));
	}

	internal static unsafe RASTER_REPROJECTION_RESAMPLING_METHOD caw(TileServerRendererImpl* d)
	{
		return (RASTER_REPROJECTION_RESAMPLING_METHOD)(*(int*)((byte*)d + 28));
	}

	internal static int DisplayImage_CheckEsc_CallBack_TileServer()
	{
		// Returns 1 when the native cun reports true, and 0 otherwise.
		if (!cun())
		{
			return 0;
		}
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cck(MILAB_CACHE_OBJ* d)
	{
		// Reads a one-byte flag at offset 26.
		return *((byte*)d + 26) != 0;
	}

	internal static unsafe void ccl(ObjWinImpl* d, MIWindow* pWin)
	{
		*(MIWindow**)((byte*)d - 40) = pWin;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ccm(ObjWinImpl* d)
	{
		// Reads the autoscroll byte 103 bytes before d; the setter below writes the same byte.
		return *((byte*)d - 103) != 0;
	}

	internal static unsafe void ccm(ObjWinImpl* d, [MarshalAs(UnmanagedType.U1)] bool bAutoscroll)
	{
		*(bool*)((byte*)d - 103) = bAutoscroll;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ccn(ObjWinImpl* d)
	{
		// Reads the byte 102 bytes before d, next to the autoscroll flag.
		return *((byte*)d - 102) != 0;
	}
}
