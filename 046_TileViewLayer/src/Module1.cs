/*
 * Pointer-level helpers that read and write native objects at fixed byte offsets, assuming 4-byte
 * pointers and ints. Most groups work on a three-word block whose words at offsets 0, 4 and 8 hold
 * addresses. Counts come from the differences between those words divided by the slot size (4 or
 * 24 bytes), accessors return the words' addresses, and initialisers zero all three. Other helpers
 * handle wide-character strings whose text is inline or elsewhere depending on the capacity word
 * at offset 20, node-based objects whose payload sits 16 bytes into each node, and range copies
 * built on memmove. Blocks are obtained through arv and handed back through arw, which bda, bfh,
 * bou, bng and bny call with a count and an element size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Reports whether the words at offsets 4 and 8 hold different addresses; equal words, such as
	/// the all-zero state the initialisers leave, give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bcw(std.ji* d)
	{
		return *(int*)((IntPtr)d + 8) != *(int*)((IntPtr)d + 4);
	}

	/// <summary>
	/// Ignores d and returns a fixed limit; 1073741823 times 4 bytes is 4294967292, the largest
	/// multiple of 4 that fits in a uint, so the byte size of that many 4-byte slots cannot
	/// overflow.
	/// </summary>
	internal static unsafe uint bcx(std.ji* d)
	{
		return unchecked((uint)1073741823);
	}

	/// <summary>
	/// Counts 4-byte slots between the addresses at offsets 0 and 4; for example 0x1000 and 0x100C
	/// differ by 12 bytes, which shifted right by 2 gives 3.
	/// </summary>
	internal static unsafe uint bcy(std.ji* d)
	{
		return (uint)(*(int*)((IntPtr)d + 4) - *(int*)d >> 2);
	}

	/// <summary>
	/// Passes the count and a 4-byte element size to arv; d is not used.
	/// </summary>
	internal static unsafe Ixbemex.AllType** bcz(std.jm* d, uint _Count)
	{
		return (Ixbemex.AllType**)Module1.arv(_Count, 4U, true);
	}

	/// <summary>
	/// Hands the block to arw with the count and the same 4-byte element size that bcz passed to
	/// arv.
	/// </summary>
	internal static unsafe void bda(std.jm* d, Ixbemex.AllType** _Ptr, uint _Count)
	{
		Module1.arw((void*)_Ptr, _Count, 4U);
	}

	/// <summary>
	/// Reinterprets the same address as another type with no offset applied, so the result aliases
	/// d; the other one-line casts below work the same way.
	/// </summary>
	internal static unsafe std.jm* bdb(std.jq* d)
	{
		return (std.jm*)d;
	}

	internal static unsafe uint bdc(std.jm* A_0)
	{
		return unchecked((uint)1073741823);
	}

	/// <summary>
	/// Returns the address of the word at offset 8 so a caller can read or overwrite it in place;
	/// cyn is identical.
	/// </summary>
	internal static unsafe Ixbemex.AllType*** bdd(std.jl* d)
	{
		return (Ixbemex.AllType***)((IntPtr)d + 8);
	}

	internal static unsafe Ixbemex.AllType*** cyn(std.jl* d)
	{
		return (Ixbemex.AllType***)((IntPtr)d + 8);
	}

	/// <summary>
	/// Address of the word at offset 4.
	/// </summary>
	internal static unsafe Ixbemex.AllType*** cyf(std.jl* d)
	{
		return (Ixbemex.AllType***)((IntPtr)d + 4);
	}

	/// <summary>
	/// Address of the word at offset 0, which is d itself.
	/// </summary>
	internal static unsafe Ixbemex.AllType*** cyg(std.jl* d)
	{
		return (Ixbemex.AllType***)d;
	}

	internal static unsafe std.js* bde(std.jl* d)
	{
		return (std.js*)d;
	}

	internal static unsafe std.jm* cyh(std.jl* d)
	{
		return (std.jm*)d;
	}

	internal static unsafe std.jt* bdf(std.jn* d)
	{
		return (std.jt*)d;
	}

	internal static unsafe std.jt* cyp(std.jn* d)
	{
		return (std.jt*)d;
	}

	internal static unsafe std.jp* bdg(std.ju* d)
	{
		return (std.jp*)d;
	}

	internal static unsafe uint bdh(std.jp* A_0)
	{
		return unchecked((uint)1073741823);
	}

	/// <summary>
	/// Same offsets as the bdd, cyf and cyg group, typed for PacketIdentifierResolver pointers: 8
	/// here and in cyr, 4 in cyj, 0 in cyk.
	/// </summary>
	internal static unsafe PacketIdentifierResolver*** bdi(std.jo* d)
	{
		return (PacketIdentifierResolver***)((IntPtr)d + 8);
	}

	internal static unsafe PacketIdentifierResolver*** cyr(std.jo* d)
	{
		return (PacketIdentifierResolver***)((IntPtr)d + 8);
	}

	internal static unsafe PacketIdentifierResolver*** cyj(std.jo* d)
	{
		return (PacketIdentifierResolver***)((IntPtr)d + 4);
	}

	internal static unsafe PacketIdentifierResolver*** cyk(std.jo* d)
	{
		return (PacketIdentifierResolver***)d;
	}

	internal static unsafe std.jw* bdj(std.jo* d)
	{
		return (std.jw*)d;
	}

	internal static unsafe std.jp* cyl(std.jo* d)
	{
		return (std.jp*)d;
	}

	internal static unsafe void bdk(std.jo* d)
	{
	}

	internal static unsafe void bdl(std.jj* d, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last)
	{
	}

	/// <summary>
	/// Copies the pointer range from _First up to _Last to _Dest by byte length; d and the last
	/// argument are not used.
	/// </summary>
	internal static unsafe void bdm(std.jj* d, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.bi __unnamed003)
	{
		Module1.memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First));
	}

	/// <summary>
	/// Counts 4-byte slots between the words at offsets 0 and 8; 0x2000 to 0x2020 is 32 bytes, so 8
	/// slots.
	/// </summary>
	internal static unsafe uint bdn(std.jj* d)
	{
		return (uint)(*(int*)((IntPtr)d + 8) - *(int*)d >> 2);
	}

	/// <summary>
	/// Same byte-length copy as bdm, for AllType pointers.
	/// </summary>
	internal static unsafe void bdo(std.ji* d, Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.bi __unnamed003)
	{
		Module1.memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First));
	}

	internal static unsafe uint bdp(std.ji* d)
	{
		return (uint)(*(int*)((IntPtr)d + 8) - *(int*)d >> 2);
	}

	internal static unsafe std.js* bdq(std.jq* d)
	{
		return (std.js*)d;
	}

	internal static unsafe std.jm* cym(std.jq* d)
	{
		return (std.jm*)d;
	}

	internal static unsafe std.js* cyo(std.jl* d)
	{
		return (std.js*)d;
	}

	internal static unsafe std.jt* bdr(std.jx* d)
	{
		return (std.jt*)d;
	}

	internal static unsafe std.jt* cyu(std.jx* d)
	{
		return (std.jt*)d;
	}

	internal static unsafe std.jw* bds(std.ju* d)
	{
		return (std.jw*)d;
	}

	internal static unsafe std.jp* cyq(std.ju* d)
	{
		return (std.jp*)d;
	}

	internal static unsafe std.jw* cys(std.jo* d)
	{
		return (std.jw*)d;
	}

	internal static unsafe std.js* cyt(std.jq* d)
	{
		return (std.js*)d;
	}

	internal static unsafe std.jw* cyv(std.ju* d)
	{
		return (std.jw*)d;
	}

	/// <summary>
	/// Clears the byte at offset 20 and always returns true, so callers never get false from it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bdw(jy* d)
	{
		*(sbyte*)((IntPtr)d + 20) = 0;
		return true;
	}

	/// <summary>
	/// The three-word block in this object starts at offset 4, so the count is the word at offset 8
	/// minus the word at offset 4, divided by 4.
	/// </summary>
	internal static unsafe uint bdx(jy* d)
	{
		return (uint)(*(int*)((IntPtr)d + 4 + 4) - *(int*)((IntPtr)d + 4) >> 2);
	}

	/// <summary>
	/// Indexes from the address at offset 4 with no bounds check; idx must stay below the count
	/// from bdx, and a negative idx yields an address before the block.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** bdy(jy* d, int idx)
	{
		return (PacketIdentifierResolver**)(idx * 4 + *(int*)((IntPtr)d + 4));
	}

	internal static unsafe PacketIdentifierResolver** bdz(PacketIdentifierResolver** _Arg)
	{
		return _Arg;
	}

	internal static unsafe PacketIdentifierResolver** beb(PacketIdentifierResolver** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Stores the value read from d into the slot at _Ptr; the first argument is unused.
	/// </summary>
	internal static unsafe void bec(std.jp* __unnamed000, PacketIdentifierResolver** _Ptr, PacketIdentifierResolver** d)
	{
		*(int*)_Ptr = *(int*)d;
	}

	internal static unsafe void bed(std.jp* __unnamed000, PacketIdentifierResolver** _Ptr)
	{
	}

	internal static unsafe Ixbemex.AllType** bee(Ixbemex.AllType** _Arg)
	{
		return _Arg;
	}

	internal static unsafe Ixbemex.AllType** bef(Ixbemex.AllType** _Arg)
	{
		return _Arg;
	}

	internal static unsafe Ixbemex.AllType** beh(Ixbemex.AllType** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void bei(std.jm* __unnamed000, Ixbemex.AllType** _Ptr, Ixbemex.AllType** d)
	{
		*(int*)_Ptr = *(int*)d;
	}

	internal static unsafe void bej(std.jm* __unnamed000, Ixbemex.AllType** _Ptr)
	{
	}

	/// <summary>
	/// Zeroes the three words and returns d; A_0 only selects this overload.
	/// </summary>
	internal static unsafe std.jq* bek(std.jq* d, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	internal static unsafe void bel(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, std.jm* _Al)
	{
	}

	internal static unsafe void bem(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, std.jp* _Al)
	{
	}

	/// <summary>
	/// Copies the range to _Dest and returns the address just past the last copied slot; three
	/// pointers are 12 bytes, so a _Dest of 0x3000 returns 0x300C, and an empty range returns _Dest
	/// unchanged.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** ben(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.jp* _Al)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (PacketIdentifierResolver**)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// Same as ben, for AllType pointers; the allocator argument is not used.
	/// </summary>
	internal static unsafe Ixbemex.AllType** beo(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.jm* _Al)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// Zeroes the three words at offsets 0, 4 and 8; bek, bfa, bfg, bfu, bfv, bmg and bmx do the
	/// same for their types.
	/// </summary>
	internal static unsafe std.js* bep(std.js* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Two positions are equal exactly when their stored addresses match; nothing else is compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool beq(std.ke* d, std.ke* _Right)
	{
		return *(int*)d == *(int*)_Right;
	}

	internal static unsafe PacketIdentifierResolver** bes(std.kf* d)
	{
		return (PacketIdentifierResolver**)(*(int*)d);
	}

	internal static unsafe std.kf* bet(std.kf* d)
	{
		*(int*)d = 0;
		return d;
	}

	internal static unsafe void beu(std.jj* d, PacketIdentifierResolver** A_0, PacketIdentifierResolver** A_1)
	{
	}

	/// <summary>
	/// Returns the address of slot _Pos counted from the address at offset 0; _Pos is not checked
	/// against the count, and _Pos * 4 wraps for values above 1073741823.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** bev(std.jj* d, uint _Pos)
	{
		return (PacketIdentifierResolver**)((int)(_Pos * 4U) + *(int*)d);
	}

	/// <summary>
	/// Copies the word at offset 4 into the caller's storage t and returns t.
	/// </summary>
	internal static unsafe std.kf* bew(std.jj* d, std.kf* t)
	{
		*(int*)t = *(int*)((IntPtr)d + 4);
		return t;
	}

	/// <summary>
	/// Copies the word at offset 0 into t and returns t.
	/// </summary>
	internal static unsafe std.kf* bex(std.jj* d, std.kf* t)
	{
		*(int*)t = *(int*)d;
		return t;
	}

	/// <summary>
	/// Moves the word at offset 4 back to the value at offset 0, so the count between them becomes
	/// 0 while the word at offset 8 stays as it was; unlike bfh, nothing is passed to arw.
	/// </summary>
	internal static unsafe void bey(std.jj* d)
	{
		*(int*)((IntPtr)d + 4) = *(int*)d;
	}

	internal static unsafe void bez(std.jj* d)
	{
		Module1.bfh(d);
	}

	internal static unsafe std.jj* bfa(std.jj* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	internal static unsafe void bfb(std.ji* d, Ixbemex.AllType** A_0, Ixbemex.AllType** A_1)
	{
	}

	internal static unsafe std.jm* bfc(std.jm* d)
	{
		return d;
	}

	internal static unsafe void bfd(std.ke* d, std.ke* A_0)
	{
	}

	internal static unsafe PacketIdentifierResolver** bfe(std.ke* d)
	{
		return (PacketIdentifierResolver**)(*(int*)d);
	}

	internal static unsafe std.ke* bff(std.ke* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Steps a position forward by one 4-byte slot, with no check against the end.
	/// </summary>
	internal static unsafe std.kf* ber(std.kf* d)
	{
		*(int*)d += 4;
		return d;
	}

	/// <summary>
	/// Sets the position from _Parg; _Pvector is not used.
	/// </summary>
	internal static unsafe std.kf* bet(std.kf* d, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	internal static unsafe std.jo* bfg(std.jo* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Does nothing when the word at offset 0 is zero; otherwise it hands that address to arw with
	/// the slot count up to offset 8, then zeroes all three words so a repeated call finds zero and
	/// returns at once.
	/// </summary>
	internal static unsafe void bfh(std.jj* d)
	{
		uint first = *(uint*)d;
		bool allocated = first != 0U;
		if (allocated)
		{
			// For 0x4000 and 0x4040 this passes 64 bytes shifted right by 2, so 16 slots of 4
			// bytes.
			Module1.arw((void*)first, (uint)((int)(*(uint*)((IntPtr)d + 8) - first) >> 2), 4U);
			*(int*)d = 0;
			*(int*)((IntPtr)d + 4) = 0;
			*(int*)((IntPtr)d + 8) = 0;
		}
	}

	/// <summary>
	/// Moves forward one 4-byte slot, like ber.
	/// </summary>
	internal static unsafe std.ke* bfi(std.ke* d)
	{
		*(int*)d += 4;
		return d;
	}

	internal static unsafe std.ke* bff(std.ke* d, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	internal static unsafe void bfj(Ixbemex.AllType** A_0, Ixbemex.AllType** A_1, std.jm* A_2, std.bi A_3)
	{
	}

	internal static unsafe void bfk(PacketIdentifierResolver** A_0, PacketIdentifierResolver** A_1, std.jp* A_2, std.bi A_3)
	{
	}

	internal static unsafe PacketIdentifierResolver** bfl(PacketIdentifierResolver** _Src)
	{
		return _Src;
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* bfm(std._Really_trivial_ptr_iterator_tag* d, PacketIdentifierResolver*** A_0, PacketIdentifierResolver*** A_1)
	{
		return d;
	}

	/// <summary>
	/// Same byte-length copy as ben; the three trailing arguments only select this overload.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** bfn(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.jp* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bi __unnamed005)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (PacketIdentifierResolver**)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// Writes _Src into the slot at _Dest and returns _Dest.
	/// </summary>
	internal static unsafe PacketIdentifierResolver*** bfo(PacketIdentifierResolver*** _Dest, PacketIdentifierResolver** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal static unsafe Ixbemex.AllType** bfp(Ixbemex.AllType** _Src)
	{
		return _Src;
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* bfq(std._Really_trivial_ptr_iterator_tag* d, Ixbemex.AllType*** A_0, Ixbemex.AllType*** A_1)
	{
		return d;
	}

	internal static unsafe Ixbemex.AllType** bfr(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest, std.jm* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bi __unnamed005)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((byte*)_Dest + byteCount);
	}

	internal static unsafe Ixbemex.AllType*** bfs(Ixbemex.AllType*** _Dest, Ixbemex.AllType** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal static unsafe std.jw* bft(std.jw* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ju* bfu(std.ju* d, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	internal static unsafe std.jw* bfv(std.jw* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	internal static unsafe std.jp* bfw(std.jp* d)
	{
		return d;
	}

	/// <summary>
	/// Same result as ben: _Dest advanced by the copied byte count.
	/// </summary>
	internal static unsafe PacketIdentifierResolver** bfx(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (PacketIdentifierResolver**)((byte*)_Dest + byteCount);
	}

	internal static unsafe Ixbemex.AllType** bfy(Ixbemex.AllType** _First, Ixbemex.AllType** _Last, Ixbemex.AllType** _Dest)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (Ixbemex.AllType**)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// Compares up to _N characters by unsigned code value, returning -1 or 1 at the first
	/// difference, or 0 when _N is 0 or every pair matches; it does not stop at a '\0' character.
	/// </summary>
	internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N)
	{
		bool notEmpty = 0U < _N;
		if (notEmpty)
		{
			do
			{
				bool same = (uint)(*_S1) == (uint)(*_S2);
				if (!same)
				{
					// For "ab" against "ac" with _N 2, index 1 compares 'b' with 'c' and returns
					// -1.
					return (*_S1 < *_S2) ? (-1) : 1;
				}
				// 2 / 2 is 1, so each step advances one char.
				_S1 += 2 / 2;
				_S2 += 2 / 2;
				_N -= 1U;
			}
			while (0U < _N);
		}
		return 0;
	}

	/// <summary>
	/// _N counts chars, so the byte count is _N shifted left by 1 (5 chars are 10 bytes); memmove's
	/// result is returned cast to char*.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)Module1.memmove((void*)_S1, (void*)_S2, _N << 1);
	}

	internal static unsafe void delete(void* A_0, void* A_1)
	{
	}

	/// <summary>
	/// Math.Abs throws OverflowException for int.MinValue, whose magnitude has no int
	/// representation.
	/// </summary>
	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	/// <summary>
	/// Behaves like wmemcmp: 0 for a zero count or matching runs, otherwise -1 or 1 from the first
	/// differing char compared as an unsigned value.
	/// </summary>
	internal unsafe static int bio(char* _First1, char* _First2, uint _Count)
	{
		char* first1 = _First1;
		char* first2 = _First2;
		uint remaining = _Count;
		char* right = first2;
		char* left = first1;
		bool notEmpty = 0U < _Count;
		int result;
		if (notEmpty)
		{
			do
			{
				bool same = (uint)(*left) == (uint)(*right);
				if (!same)
				{
					return (*left < *right) ? (-1) : 1;
				}
				left += 2 / 2;
				right += 2 / 2;
				remaining -= 1U;
			}
			while (0U < remaining);
			result = 0;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Counts chars before the first '\0': "abc" gives 3 and an empty string gives 0. The text must
	/// be terminated, since nothing else bounds the scan.
	/// </summary>
	internal unsafe static uint bip(char* _First)
	{
		char* end = _First;
		bool notEmpty = *_First != '\0';
		if (notEmpty)
		{
			do
			{
				end += 2 / 2;
			}
			while (*end > '\0');
		}
		return (uint)(end - _First);
	}

	/// <summary>
	/// Same as wmemmove: copies _Count chars, which is _Count &lt;&lt; 1 bytes, from _First2 to
	/// _First1 and returns memmove's result.
	/// </summary>
	internal static unsafe char* bir(char* _First1, char* _First2, uint _Count)
	{
		return (char*)Module1.memmove((void*)_First1, (void*)_First2, _Count << 1);
	}

	/// <summary>
	/// Copies one 2-byte char from _Right to _Left.
	/// </summary>
	internal static unsafe void bis(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	internal static uint bit(uint _Len)
	{
		return _Len;
	}

	internal static unsafe void bju(ITileServerRenderer* d, Ixbemex.MITable* A_0)
	{
	}

	internal static unsafe std.dd* asp(std.dd* d)
	{
		return d;
	}

	/// <summary>
	/// Reads the flag byte at offset 52; any nonzero byte counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjv(TileServerCachedRenderer* d)
	{
		return *(byte*)((IntPtr)d + 52) != 0;
	}

	/// <summary>
	/// Stores the flag at offset 52 and sets the byte at offset 76 to 1 on every call, even when
	/// the value does not change.
	/// </summary>
	internal static unsafe void bjv(TileServerCachedRenderer* d, [MarshalAs(UnmanagedType.U1)] bool bValue)
	{
		*(bool*)((IntPtr)d + 52) = bValue;
		*(sbyte*)((IntPtr)d + 76) = 1;
	}

	internal static unsafe void bjw(TileServerCachedRenderer* d, Ixbemex.MICanvas* A_0)
	{
	}

	internal static unsafe void bjx(TileServerCachedRenderer* d, Ixbemex.MICanvas* A_0)
	{
	}

	/// <summary>
	/// Reinterprets d and forwards it to bly with no offset applied.
	/// </summary>
	internal static unsafe void bka(std.mk* d)
	{
		Module1.bly((std.mr*)d);
	}

	internal static unsafe void bkb(std.ml* d)
	{
		Module1.bln((std.mp*)d);
	}

	internal static unsafe void bkv(TileServerCachedRenderer* d, char* pImageName, Ixbemex.RasterImageInfo* pImageInfo)
	{
	}

	/// <summary>
	/// Positions differ when their stored addresses differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool blb(std.ma* d, std.ma* _Right)
	{
		return *(int*)d != *(int*)_Right;
	}

	internal static unsafe std.dk* bld(std.mn* d)
	{
		return (std.dk*)(*(int*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ble(std.me* d, std.me* _Right)
	{
		return *(int*)d != *(int*)_Right;
	}

	/// <summary>
	/// Follows the node address in word 0 and returns the payload 16 bytes into that node, so word
	/// 0 must not be zero.
	/// </summary>
	internal static unsafe std.mo* blg(std.lu* d)
	{
		return (std.mo*)(*(int*)d + 16);
	}

	internal static unsafe std.lu* blh(std.lu* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Reads the word at offset 4 as an unsigned count.
	/// </summary>
	internal static unsafe uint blk(std.mp* d)
	{
		return (uint)(*(int*)((IntPtr)d + 4));
	}

	internal static unsafe std.lu* bll(std.mp* d, std.lu* t)
	{
		*(int*)t = *(int*)d;
		return t;
	}

	/// <summary>
	/// Zeroes both words before calling brd on the same address, so brd sees a blank object; its
	/// result then becomes word 0.
	/// </summary>
	internal static unsafe std.ml* blp(std.ml* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)d = (int)Module1.brd((std.nd*)d);
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool blq(std.mf* d, std.mf* _Right)
	{
		return *(int*)d != *(int*)_Right;
	}

	internal static unsafe std.mq* blr(std.mf* d)
	{
		return (std.mq*)(*(int*)d + 16);
	}

	internal static unsafe std.mf* bls(std.mf* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// True when the word at offset 4 is 0, the same word bog returns as a count.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool blv(std.mr* d)
	{
		return *(int*)((IntPtr)d + 4) == 0;
	}

	internal static unsafe std.ms* blw(std.mr* d, std.ms* t)
	{
		*(int*)t = *(int*)d;
		return t;
	}

	/// <summary>
	/// Same pattern as blp, with bri in place of brd.
	/// </summary>
	internal static unsafe std.mk* blz(std.mk* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)d = (int)Module1.bri((std.ni*)d);
		return d;
	}

	internal static unsafe std.mn* bma(std.mt* d, std.mn* t)
	{
		*(int*)t = *(int*)((IntPtr)d + 4);
		return t;
	}

	internal static unsafe std.mn* bmb(std.mt* d, std.mn* t)
	{
		*(int*)t = *(int*)d;
		return t;
	}

	/// <summary>
	/// Grows only when _Newcapacity exceeds the current 24-byte slot count; asking for the same
	/// number of slots or fewer leaves the block untouched.
	/// </summary>
	internal static unsafe void bmd(std.mt* d, uint _Newcapacity)
	{
		// Current slots are the bytes between offsets 0 and 8 divided by 24; 0x1000 to 0x1048 is
		// 72 bytes, so 3 slots.
		bool exceedsCapacity = _Newcapacity > (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) / 24);
		if (exceedsCapacity)
		{
			// 178956970 times 24 is 4294967280, the last count whose byte size fits in a uint; one
			// more would need 4294967304 bytes.
			bool exceedsMaxSize = _Newcapacity > 178956970U;
			if (exceedsMaxSize)
			{
				// boj is called when the limit is exceeded, and bon runs afterwards only if boj
				// returns.
				Module1.boj();
			}
			Module1.bon(d, _Newcapacity);
		}
	}

	/// <summary>
	/// Forwards the insertion at _Where to bsh, which writes into t; t is returned so the call can
	/// be chained.
	/// </summary>
	internal static unsafe std.mn* bme(std.mt* d, std.mn* t, std.ma _Where, std.dk* _Val)
	{
		Module1.bsh(d, t, _Where, _Val);
		return t;
	}

	internal static unsafe void bmf(std.mt* d)
	{
		Module1.bok(d);
	}

	internal static unsafe std.mt* bmg(std.mt* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Text lives inside the object while the capacity word at offset 20 is below 8; from 8 up,
	/// word 0 holds the text's address instead. Capacity 7 returns d itself, and capacity 15
	/// returns the stored pointer.
	/// </summary>
	internal static unsafe char* bmh(std.dk* d)
	{
		char* result = (char*)d;
		bool onHeap = 8U <= *(uint*)((IntPtr)d + 20);
		if (onHeap)
		{
			result = (char*)(*(int*)d);
		}
		return result;
	}

	internal static unsafe void bmk(std.ei* d)
	{
	}

	internal static unsafe void bml(std.em* d)
	{
	}

	internal static unsafe void bmm(std.eq* d)
	{
	}

	internal static unsafe std.mq* bmn(std.mq* _Val)
	{
		return _Val;
	}

	internal static unsafe std.mo* bmo(std.mo* _Val)
	{
		return _Val;
	}

	internal static unsafe std.dk* bmp(std.dk* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bmq(std.ma* d, std.ma* _Right)
	{
		return *(int*)d == *(int*)_Right;
	}

	/// <summary>
	/// Advances the position by one 24-byte element.
	/// </summary>
	internal static unsafe std.mn* blc(std.mn* d)
	{
		*(int*)d += 24;
		return d;
	}

	internal static unsafe std.dk* bmr(std.mn* d)
	{
		return (std.dk*)(*(int*)d);
	}

	internal static unsafe std.mn* bms(std.mn* d, std.dk* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	/// <summary>
	/// Address of the word at offset 4; bmu returns offset 0, and bpg and czo return offset 8.
	/// </summary>
	internal static unsafe std.dk** bmt(std.mx* d)
	{
		return (std.dk**)((IntPtr)d + 4);
	}

	internal static unsafe std.dk** bmu(std.mx* d)
	{
		return (std.dk**)d;
	}

	internal static unsafe std.my* bmv(std.mx* d)
	{
		return (std.my*)d;
	}

	internal static unsafe std.mz* bmw(std.mx* d)
	{
		return (std.mz*)d;
	}

	internal static unsafe std.mx* bmx(std.mx* d)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)((IntPtr)d + 8) = 0;
		return d;
	}

	/// <summary>
	/// Loads the node address held in word 0.
	/// </summary>
	internal static unsafe std.nb* bmy(std.na* d)
	{
		return (std.nb*)(*(int*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bmz(std.me* d, std.me* _Right)
	{
		return *(int*)d == *(int*)_Right;
	}

	internal static unsafe std.me* bna(std.me* d)
	{
		*(int*)d = 0;
		return d;
	}

	/// <summary>
	/// Passes d, viewed as another type, to bqs and returns d.
	/// </summary>
	internal static unsafe std.lu* blf(std.lu* d)
	{
		Module1.bqs((std.na*)d);
		return d;
	}

	internal static unsafe std.mo* bnb(std.lu* d)
	{
		return (std.mo*)(*(int*)d + 16);
	}

	internal static unsafe std.lu* blh(std.lu* d, std.nb* _Pnode, std.nc* _Plist)
	{
		*(int*)d = (int)_Pnode;
		return d;
	}

	internal static unsafe uint* bnc(std.nd* d)
	{
		return (uint*)((IntPtr)d + 4);
	}

	internal static unsafe uint* czb(std.nd* d)
	{
		return (uint*)((IntPtr)d + 4);
	}

	internal static unsafe std.nb** bnd(std.nd* d)
	{
		return (std.nb**)d;
	}

	internal static unsafe std.nc* bne(std.nd* d)
	{
		return (std.nc*)d;
	}

	internal static unsafe std.ne* bnf(std.nd* d)
	{
		return (std.ne*)d;
	}

	/// <summary>
	/// Passes the address in word 0 to arw with count 1 and size 60; bny does the same with size
	/// 44.
	/// </summary>
	internal static unsafe void bng(std.nd* d)
	{
		Module1.arw((void*)(*(int*)d), 1U, 60U);
	}

	/// <summary>
	/// d is unused; the payload is read 16 bytes past the node address, as in blg.
	/// </summary>
	internal static unsafe std.dk* bnh(std.mp* d, std.nb* _Pnode)
	{
		return (std.dk*)((IntPtr)_Pnode + 16);
	}

	internal static unsafe std.nb** bnj(std.mp* d)
	{
		return (std.nb**)(*(int*)d + 4);
	}

	internal static unsafe std.nb** bnk(std.mp* d)
	{
		return (std.nb**)(*(int*)d + 8);
	}

	internal static unsafe std.nb** bnl(std.mp* d)
	{
		return (std.nb**)(*(int*)d);
	}

	/// <summary>
	/// Stores the address bso finds for _Keyval into t and returns t.
	/// </summary>
	internal static unsafe std.lu* bnn(std.mp* d, std.lu* t, std.dk* _Keyval)
	{
		*(int*)t = (int)Module1.bso(d, _Keyval);
		return t;
	}

	/// <summary>
	/// Same pattern as blp; _Parg is not used.
	/// </summary>
	internal static unsafe std.mp* bno(std.mp* d, std.ne* _Parg)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)d = (int)Module1.brd((std.nd*)d);
		return d;
	}

	internal static unsafe std.ng* bnp(std.nf* d)
	{
		return (std.ng*)(*(int*)d);
	}

	internal static unsafe std.nf* bnq(std.nf* d)
	{
		*(int*)d = 0;
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bnr(std.mf* d, std.mf* _Right)
	{
		return *(int*)d == *(int*)_Right;
	}

	internal static unsafe std.mq* bns(std.mf* d)
	{
		return (std.mq*)(*(int*)d + 16);
	}

	internal static unsafe std.ms* bnt(std.ms* d, std.ng* _Pnode, std.nh* _Plist)
	{
		*(int*)d = (int)_Pnode;
		return d;
	}

	internal static unsafe uint* bnu(std.ni* d)
	{
		return (uint*)((IntPtr)d + 4);
	}

	internal static unsafe std.ng** bnv(std.ni* d)
	{
		return (std.ng**)d;
	}

	internal static unsafe std.nh* bnw(std.ni* d)
	{
		return (std.nh*)d;
	}

	internal static unsafe std.ne* bnx(std.ni* d)
	{
		return (std.ne*)d;
	}

	internal static unsafe void bny(std.ni* d)
	{
		Module1.arw((void*)(*(int*)d), 1U, 44U);
	}

	/// <summary>
	/// Same 16-byte payload offset as bnh, for the other node type.
	/// </summary>
	internal static unsafe std.dk* bnz(std.mr* d, std.ng* _Pnode)
	{
		return (std.dk*)((IntPtr)_Pnode + 16);
	}

	internal static unsafe std.ng** bob(std.mr* d)
	{
		return (std.ng**)(*(int*)d + 4);
	}

	internal static unsafe std.ng** boc(std.mr* d)
	{
		return (std.ng**)(*(int*)d + 8);
	}

	internal static unsafe std.ng** bod(std.mr* d)
	{
		return (std.ng**)(*(int*)d);
	}

	/// <summary>
	/// Stores the address bsr finds for _Keyval into t and returns t.
	/// </summary>
	internal static unsafe std.ms* bof(std.mr* d, std.ms* t, std.dk* _Keyval)
	{
		*(int*)t = (int)Module1.bsr(d, _Keyval);
		return t;
	}

	internal static unsafe uint bog(std.mr* d)
	{
		return (uint)(*(int*)((IntPtr)d + 4));
	}

	internal static unsafe std.mr* boh(std.mr* d, std.ne* _Parg)
	{
		*(int*)d = 0;
		*(int*)((IntPtr)d + 4) = 0;
		*(int*)d = (int)Module1.bri((std.ni*)d);
		return d;
	}

	/// <summary>
	/// Less-than test: true only when buh reports a negative result for _Left against _Right, so
	/// equal keys give false in both orders.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool boi(std.ne* d, std.dk* _Left, std.dk* _Right)
	{
		return Module1.buh(_Left, _Right) < 0;
	}

	/// <summary>
	/// Counts 24-byte slots between offsets 0 and 8, the same measure bmd compares against.
	/// </summary>
	internal static unsafe uint bol(std.mt* d)
	{
		return (uint)((*(int*)((IntPtr)d + 8) - *(int*)d) / 24);
	}

	internal static unsafe uint bom(std.mt* d)
	{
		return 178956970U;
	}

	internal static unsafe void boo(std.eq._Bxty* d)
	{
	}

	/// <summary>
	/// Same inline-or-pointer choice as bmh, for another string type.
	/// </summary>
	internal static unsafe char* bop(std.eq* d)
	{
		char* result = (char*)d;
		bool onHeap = 8U <= *(uint*)((IntPtr)d + 20);
		if (onHeap)
		{
			result = (char*)(*(int*)d);
		}
		return result;
	}

	internal static unsafe std.ff* boq(std.ff* d, std.ff* _Al)
	{
		return d;
	}

	internal static unsafe std.eq* bor(std.ei* d)
	{
		return (std.eq*)d;
	}

	internal static unsafe std.ff* bos(std.ei* d)
	{
		return (std.ff*)d;
	}

	/// <summary>
	/// Passes the text to arw only when capacity is 8 or more, with capacity plus 1 chars of 2
	/// bytes (capacity 15 passes 16). In every case it then sets the size at offset 16 to 0, the
	/// capacity to 7 and the first char to '\0', leaving an empty inline string.
	/// </summary>
	internal static unsafe void bou(std.dk* d)
	{
		uint capacity = *(uint*)((IntPtr)d + 20);
		bool onHeap = 8U <= capacity;
		if (onHeap)
		{
			Module1.arw((void*)(*(int*)d), capacity + 1U, 2U);
		}
		*(int*)((IntPtr)d + 16) = 0;
		*(int*)((IntPtr)d + 20) = 7;
		*(short*)d = 0;
	}

	/// <summary>
	/// Sets the same empty inline state as bou (size 0, capacity 7, first char 0) but never calls
	/// arw.
	/// </summary>
	internal static unsafe void bov(std.dk* d)
	{
		*(int*)((IntPtr)d + 16) = 0;
		*(int*)((IntPtr)d + 20) = 7;
		*(short*)d = 0;
	}

	internal static unsafe std.my* boz(std.nj* d)
	{
		return (std.my*)d;
	}

	internal static unsafe std.mz* bpa(std.nj* d)
	{
		return (std.mz*)d;
	}

	internal static unsafe void bpb(std.ma* d, std.ma* A_0)
	{
	}

	/// <summary>
	/// Steps the position by one 24-byte element, like blc.
	/// </summary>
	internal static unsafe std.ma* bpc(std.ma* d)
	{
		*(int*)d += 24;
		return d;
	}

	internal static unsafe std.dk* bpd(std.ma* d)
	{
		return (std.dk*)(*(int*)d);
	}

	internal static unsafe std.ma* bpe(std.ma* d, std.dk* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)d = (int)_Parg;
		return d;
	}

	/// <summary>
	/// Returns the same 24-byte slot limit as bom.
	/// </summary>
	internal static unsafe uint bpf(std.mz* A_0)
	{
		return 178956970U;
	}

	internal static unsafe std.dk** bpg(std.mx* d)
	{
		return (std.dk**)((IntPtr)d + 8);
	}

	internal static unsafe std.dk** czo(std.mx* d)
	{
		return (std.dk**)((IntPtr)d + 8);
	}

	internal static unsafe std.dk** cyy(std.mx* d)
	{
		return (std.dk**)d;
	}

	internal static unsafe std.mz* cza(std.mx* d)
	{
		return (std.mz*)d;
	}
}
