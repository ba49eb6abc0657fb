using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Ixbemex;
using std;


internal unsafe partial class Module1
{
#if HIDDEN_NATIVE_NAMES // native declaration with its library and entry names hidden (DllImport("")): left out
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void* memmove([In] void* p0, [In] void* p1, [In] uint p2);
#endif




	/// <summary>
	/// Applies a style change through the managed modifier held by this pass-through and, on
	/// success, replaces *ppAllStyle with the native style that the modifier produced. Offset 12
	/// holds the handle for the modifier, 24 the handle for the style wrapper, and 40 the handle
	/// for the AllType array.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ggl(TeltaTro.GeoObjectDocWrapper.GeoModifierPassThrough* self, cAllStyle** ppAllStyle, STYLE_TYPE type, aaq* patVect)
	{
		bool modifyResult;
		int first;
		uint index;
		// The handle at offset 24 must point at a wrapper of the current native style before
		// Modify runs. Modify receives that same wrapper object, and the result is read back from
		// it.
		ghe((aau*)((int)self + 24), new TeltaTro.StylesWrapper.mAllStyle((cAllStyle*)*(int*)ppAllStyle));
		// Runs only when the vector holds at least one pointer, the array handle has a target, and
		// slot 0 is still empty. An array that was filled on an earlier call is reused unchanged.
		// Masking with -4 drops a trailing partial pointer, so 7 bytes count as 1 element and 3
		// bytes count as none.
		if (patVect != null && (*(int*)((int)patVect + 4) - *(int*)patVect & -4) != 0 && ggr((aar*)((int)self + 40)) != null && (ggr((aar*)((int)self + 40)))[0] == null)
		{
			index = 0U;
			first = *(int*)patVect;
			// The count is (end - begin) / 4. For example, a begin of 0x1000 and an end of 0x100C
			// give 3 elements.
			if (index < (uint)(*(int*)((int)patVect + 4) - first >> 2))
			{
				do
				{
					(ggr((aar*)((int)self + 40)))[(int)index] = new TeltaTro.AllTypeWrapper.AllType((void*)*(int*)ghu(patVect, index), false);
					index += 1U;
					// Begin is re-read on each pass, so the bound follows the native vector as it
					// currently stands.
					first = *(int*)patVect;
				}
				while (index < (uint)(*(int*)((int)patVect + 4) - first >> 2));
			}
		}
		// The native enum value is cast straight to the managed STYLE_TYPE. The two enums must
		// keep identical numeric values.
		modifyResult = ghq((aax*)((int)self + 12)).Modify(ghd((aau*)((int)self + 24)), (TeltaTro.StylesWrapper.STYLE_TYPE)type, ggr((aar*)((int)self + 40)));
		// *ppAllStyle is left untouched when Modify returns false.
		if (modifyResult)
		{
			*(int*)ppAllStyle = (int)ghc((aau*)((int)self + 24)).GetUnManagedcAllStyleInternal();
		}
		// Keeps the style wrapper reachable until after the native pointer has been read out of
		// it. Without this, the wrapper could be collected while its native style is still in use.
		GC.KeepAlive(ghd((aau*)((int)self + 24)));
		return modifyResult;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.AllTypeWrapper.AllType[] ggr(aar* self)
	{
		// A GCHandle is stored as a 32-bit integer in the first 4 bytes of the native slot, so
		// these helpers assume a 32-bit process. A slot of 0 means no handle has been allocated.
		return (TeltaTro.AllTypeWrapper.AllType[]) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// The target object is copied from source into this slot's own handle. The two slots keep separate
	/// handles, and each one must be freed on its own.
	/// </summary>
	internal static aar* ggs(aar* self, aar* source)
	{
		TeltaTro.AllTypeWrapper.AllType[] target = ggr(source);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static aar* ggs(aar* self, TeltaTro.AllTypeWrapper.AllType[] target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void ggt(aar* self)
	{
		// After Free, the slot is zeroed so that it no longer holds the value of a released
		// handle.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	internal static aar* ggu(aar* self, TeltaTro.AllTypeWrapper.AllType[] target)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal static aar* ggu(aar* self)
	{
		IntPtr handle;
		// A handle with a null target is allocated so that later assignments to Target can reuse
		// it without another Alloc.
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.DataAccessWrapper.mMITable ggv(aas* self)
	{
		return (TeltaTro.DataAccessWrapper.mMITable) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static aas* ggw(aas* self, TeltaTro.DataAccessWrapper.mMITable target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void ggx(aas* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal static aas* ggy(aas* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	internal static aat* ggz(aat* self, aat* source)
	{
		TeltaTro.AllTypeWrapper.AllType target = gii(source);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static aat* ggz(aat* self, TeltaTro.AllTypeWrapper.AllType target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void gha(aat* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	internal static aat* ghb(aat* self, TeltaTro.AllTypeWrapper.AllType target)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal static aat* ghb(aat* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.StylesWrapper.mAllStyle ghc(aau* self)
	{
		return (TeltaTro.StylesWrapper.mAllStyle) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.StylesWrapper.mAllStyle ghd(aau* self)
	{
		return (TeltaTro.StylesWrapper.mAllStyle) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static aau* ghe(aau* self, TeltaTro.StylesWrapper.mAllStyle target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static void ghf(aau* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal static aau* ghg(aau* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.StylesWrapper.mStyleToolSettingsArray ghh(aav* self)
	{
		return (TeltaTro.StylesWrapper.mStyleToolSettingsArray) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.StylesWrapper.mStyleToolSettingsArray ghi(aav* self)
	{
		return (TeltaTro.StylesWrapper.mStyleToolSettingsArray) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	internal static aav* ghj(aav* self, aav* source)
	{
		TeltaTro.StylesWrapper.mStyleToolSettingsArray target = ghi(source);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static aav* ghj(aav* self, TeltaTro.StylesWrapper.mStyleToolSettingsArray target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void ghk(aav* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	internal static aav* ghl(aav* self, TeltaTro.StylesWrapper.mStyleToolSettingsArray target)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal static aav* ghl(aav* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.ApplicationWrapper.mMIApp ghm(aaw* self)
	{
		return (TeltaTro.ApplicationWrapper.mMIApp) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static aaw* ghn(aaw* self, TeltaTro.ApplicationWrapper.mMIApp target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static void gho(aaw* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal static aaw* ghp(aaw* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper ghq(aax* self)
	{
		return (TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	internal static aax* ghr(aax* self, aax* source)
	{
		TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper target = gij(source);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static aax* ghr(aax* self, TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper target)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = target;
		return self;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void ghs(aax* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	internal static aax* ght(aax* self, TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper target)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(target);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal static aax* ght(aax* self)
	{
		IntPtr handle;
		handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	/// <summary>
	/// The element address is begin + _Pos * 4, and no bounds check is made. For example, _Pos 2
	/// gives begin + 8.
	/// </summary>
	internal static AllType** ghu(aaq* self, uint _Pos)
	{
		return (AllType**)((int)((uint)((int)_Pos << 2)) + *(int*)((void*)self));
	}

	internal static uint ghv(aaq* self)
	{
		return (uint)(*(int*)((int)self + 4) - *(int*)((void*)self) >> 2);
	}

	internal static ExprPacket** ghw(aap* self, uint _Pos)
	{
		return (ExprPacket**)((int)((uint)((int)_Pos << 2)) + *(int*)((void*)self));
	}

	internal static uint ghx(aap* self)
	{
		return (uint)(*(int*)((int)self + 4) - *(int*)((void*)self) >> 2);
	}

	internal static void ghy(aap* self, ExprPacket** _Val)
	{
		ghz(self, _Val);
	}

	internal static void gia(aap* self)
	{
		gil(self);
	}

	/// <summary>
	/// Zeroes begin, end and end-of-storage, which gives an empty vector that owns no buffer.
	/// </summary>
	internal static aap* gib(aap* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		return self;
	}

	internal static AllType*** gic(aay* self)
	{
		return (AllType***)((int)self + 4);
	}

	internal static AllType*** gid(aay* self)
	{
		return (AllType***)self;
	}

	internal static ExprPacket*** gie(aaz* self)
	{
		return (ExprPacket***)((int)self + 4);
	}

	internal static ExprPacket*** klp(aaz* self)
	{
		return (ExprPacket***)((int)self + 4);
	}

	internal static ExprPacket*** gif(aaz* self)
	{
		return (ExprPacket***)self;
	}

	internal static ExprPacket*** klq(aaz* self)
	{
		return (ExprPacket***)self;
	}

	internal static aba* gig(aaz* self)
	{
		return (aba*)self;
	}

	internal static aaz* gih(aaz* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		return self;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.AllTypeWrapper.AllType gii(aat* self)
	{
		return (TeltaTro.AllTypeWrapper.AllType) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal static TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper gij(aax* self)
	{
		return (TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper) ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Releases the buffer and resets begin, end and end-of-storage to zero. An empty vector (begin
	/// == 0) is left as it is, so calling this twice is harmless.
	/// </summary>
	internal static void gil(aap* self)
	{
		uint first = (uint)(*(int*)((void*)self));
		if (first != 0U)
		{
			// The capacity in elements is what gets passed here, not the size. The release must
			// match the count used when the buffer was allocated.
			eyt((void*)first, (uint)(*(int*)((int)self + 8) - first) >> 2, 4U);
			*(int*)((void*)self) = 0;
			*(int*)((int)self + 4) = 0;
			*(int*)((int)self + 8) = 0;
		}
	}

	/// <summary>
	/// The old buffer is released, sized by its capacity (end-of-storage minus begin), before the
	/// three pointers are overwritten. The caller must already have moved every live element into
	/// _Newvec. Size and capacity are element counts, and each is scaled by 4 bytes.
	/// </summary>
	internal static void gim(aap* self, ExprPacket** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		uint first = (uint)(*(int*)((void*)self));
		if (first != 0U)
		{
			eyt((void*)first, (uint)(*(int*)((int)self + 8) - first) >> 2, 4U);
		}
		*(int*)((void*)self) = (int)_Newvec;
		*(int*)((int)self + 4) = (int)(_Newsize << 2) + (int)_Newvec;
		*(int*)((int)self + 8) = (int)(_Newcapacity << 2) + (int)_Newvec;
	}

	internal static uint gin(aap* self, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((int)self + 8) - *(int*)((void*)self) >> 2);
		uint result;
		// Capacity grows by half. For example, a capacity of 10 becomes 15, or becomes the
		// requested size if that is larger (20 stays 20). When adding half would pass the maximum,
		// the requested size is returned instead.
		uint half = capacity >> 1;
		// 1073741823 is the largest count of 4-byte elements whose byte size still fits in 32
		// bits.
		if (capacity <= 1073741823U - half)
		{
			uint grown = half + capacity;
			if (grown >= _Newsize)
			{
				result = grown;
			}
			else
			{
				result = _Newsize;
			}
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	internal static void gio(aap* self, ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest)
	{
		// memmove is used because the source and destination ranges may overlap when elements are
		// shifted within the same buffer.
		memmove(_Dest, _First, (uint)((int)((void*)_Last) - (int)((void*)_First)));
	}

	/// <summary>
	/// Returns true while end-of-storage differs from end, meaning one more element can be added
	/// without reallocating.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gip(aap* self)
	{
		int result;
		if (*(int*)((int)self + 8) == *(int*)((int)self + 4))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static uint giq(aap* self)
	{
		return 1073741823U;
	}

	internal static ExprPacket** gir(aba* self, uint _Count)
	{
		return (ExprPacket**)eys(_Count, 4U, true);
	}

	internal static void gis(aba* self, ExprPacket** _Ptr, uint _Count)
	{
		eyt(_Ptr, _Count, 4U);
	}

	internal static abb* git(aay* self)
	{
		return (abb*)self;
	}

	internal static aba* giu(abc* self)
	{
		return (aba*)self;
	}

	internal static uint giv(aba* allocator)
	{
		return 1073741823U;
	}

	internal static ExprPacket*** giw(aaz* self)
	{
		return (ExprPacket***)((int)self + 8);
	}

	internal static ExprPacket*** klu(aaz* self)
	{
		return (ExprPacket***)((int)self + 8);
	}

	internal static abe* gix(aaz* self)
	{
		return (abe*)self;
	}

	internal static abe* klv(aaz* self)
	{
		return (abe*)self;
	}

	internal static aba* klr(aaz* self)
	{
		return (aba*)self;
	}

	internal static void giy(aaz* self)
	{
	}

	internal static void giz(aap* self, ExprPacket** _First, ExprPacket** _Last)
	{
	}

	internal static void gja(aap* self, ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, bp tag)
	{
		memmove(_Dest, _First, (uint)((int)((void*)_Last) - (int)((void*)_First)));
	}

	internal static uint gjb(aap* self)
	{
		return (uint)(*(int*)((int)self + 8) - *(int*)((void*)self) >> 2);
	}

	internal static abb* gjc(abf* self)
	{
		return (abb*)self;
	}

	internal static abe* gjd(abc* self)
	{
		return (abe*)self;
	}

	internal static abe* klx(abc* self)
	{
		return (abe*)self;
	}

	internal static aba* klt(abc* self)
	{
		return (aba*)self;
	}

	internal static ExprPacket** gje(ExprPacket** _Arg)
	{
		return _Arg;
	}

	internal static ExprPacket** gjg(ExprPacket** _Ptr)
	{
		return _Ptr;
	}

	internal static void gjh(aba* allocator, ExprPacket** _Ptr, ExprPacket** value)
	{
		*(int*)((void*)_Ptr) = *(int*)((void*)value);
	}

	internal static void gji(aba* allocator, ExprPacket** _Ptr)
	{
	}

	internal static abc* gjj(abc* self, _Zero_then_variadic_args_t tag)
	{
		*(int*)((void*)self) = 0;
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		return self;
	}

	internal static void gjk(ExprPacket** _First, ExprPacket** _Last, aba* _Al)
	{
	}

	/// <summary>
	/// Returns the end of the copied range. For example, 3 pointers are 12 bytes, so the result is
	/// _Dest + 12.
	/// </summary>
	internal static ExprPacket** gjl(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, aba* _Al)
	{
		uint byteCount = (uint)((int)((void*)_Last) - (int)((void*)_First));
		memmove(_Dest, _First, byteCount);
		return (ExprPacket**)((int)byteCount + (int)((void*)_Dest));
	}

	internal static abe* gjm(abe* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		return self;
	}

	internal static void gjn(aap* self, ExprPacket** first, ExprPacket** last)
	{
	}

	internal static aba* gjo(aba* self)
	{
		return self;
	}

	internal static void gjp(ExprPacket** first, ExprPacket** last, aba* allocator, bp tag)
	{
	}

	internal static ExprPacket** gjq(ExprPacket** _Src)
	{
		return _Src;
	}

	internal static _Really_trivial_ptr_iterator_tag* gjr(_Really_trivial_ptr_iterator_tag* self, ExprPacket*** first, ExprPacket*** last)
	{
		return self;
	}

	internal static ExprPacket** gjs(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, aba* allocator, _Really_trivial_ptr_iterator_tag iteratorTag, bp tag)
	{
		uint byteCount = (uint)((int)((void*)_Last) - (int)((void*)_First));
		memmove(_Dest, _First, byteCount);
		return (ExprPacket**)((int)byteCount + (int)((void*)_Dest));
	}

	internal static ExprPacket*** gjt(ExprPacket*** _Dest, ExprPacket** _Src)
	{
		*(int*)((void*)_Dest) = (int)((void*)_Src);
		return _Dest;
	}

	internal static ExprPacket** gju(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest)
	{
		uint byteCount = (uint)((int)((void*)_Last) - (int)((void*)_First));
		memmove(_Dest, _First, byteCount);
		return (ExprPacket**)((int)byteCount + (int)((void*)_Dest));
	}

	/// <summary>
	/// These read flags and scale values at fixed byte offsets inside CGeoLayerInfo. The offsets
	/// must match the native layout exactly. Each flag byte is treated as true when it is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gkx(CGeoLayerInfo* self)
	{
		return *(byte*)((int)self + 1048) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gky(CGeoLayerInfo* self)
	{
		return *(byte*)((int)self + 1049) != 0;
	}

	/// <summary>
	/// The 8-byte values at offsets 1056 and 1064 are read as doubles.
	/// </summary>
	internal static double gkz(CGeoLayerInfo* self)
	{
		return *(double*)((int)self + 1056);
	}

	internal static double gla(CGeoLayerInfo* self)
	{
		return *(double*)((int)self + 1064);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool glb(CGeoLayerInfo* self)
	{
		return *(byte*)((int)self + 1163) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool glc(CGeoLayerInfo* self)
	{
		return *(byte*)((int)self + 1164) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gld(CGeoLayerInfo* self)
	{
		return *(byte*)((int)self + 1165) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gli(MIExprResolvers* self)
	{
		return true;
	}

	internal static void glk(dp* self, PacketIdentifierResolver** _Val)
	{
		gll(self, _Val);
	}

	internal static PacketIdentifierResolver*** glm(fe* self)
	{
		return (PacketIdentifierResolver***)((int)self + 4);
	}

	internal static PacketIdentifierResolver*** gln(fe* self)
	{
		return (PacketIdentifierResolver***)self;
	}

	internal static ff* glo(fe* self)
	{
		return (ff*)self;
	}

	internal static void glq(dp* self, PacketIdentifierResolver** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		// This follows the same order as the ExprPacket version. The old buffer is released by its
		// capacity, then begin, end and end-of-storage are set from the new buffer.
		uint first = (uint)(*(int*)((void*)self));
		if (first != 0U)
		{
			eyt((void*)first, (uint)(*(int*)((int)self + 8) - first) >> 2, 4U);
		}
		*(int*)((void*)self) = (int)_Newvec;
		*(int*)((int)self + 4) = (int)(_Newsize << 2) + (int)_Newvec;
		*(int*)((int)self + 8) = (int)(_Newcapacity << 2) + (int)_Newvec;
	}

	internal static uint glr(dp* self, uint _Newsize)
	{
		// Growth is the same as in the ExprPacket version: one and a half times the capacity,
		// falling back to the requested size near the 2^30-1 element limit.
		uint capacity = (uint)(*(int*)((int)self + 8) - *(int*)((void*)self) >> 2);
		uint result;
		uint half = capacity >> 1;
		if (capacity <= 1073741823U - half)
		{
			uint grown = half + capacity;
			if (grown >= _Newsize)
			{
				result = grown;
			}
			else
			{
				result = _Newsize;
			}
		}
		else
		{
			result = _Newsize;
		}
		return result;
	}

	internal static void gls(dp* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
	{
		memmove(_Dest, _First, (uint)((int)((void*)_Last) - (int)((void*)_First)));
	}

	/// <summary>
	/// Returns true while spare capacity remains (end-of-storage != end).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool glt(dp* self)
	{
		int result;
		if (*(int*)((int)self + 8) == *(int*)((int)self + 4))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static uint glu(dp* self)
	{
		return 1073741823U;
	}

	internal static uint glv(dp* self)
	{
		return (uint)(*(int*)((int)self + 4) - *(int*)((void*)self) >> 2);
	}

	internal static PacketIdentifierResolver** glw(ff* self, uint _Count)
	{
		return (PacketIdentifierResolver**)eys(_Count, 4U, true);
	}

	internal static void glx(ff* self, PacketIdentifierResolver** _Ptr, uint _Count)
	{
		eyt(_Ptr, _Count, 4U);
	}

	internal static ff* gly(fm* self)
	{
		return (ff*)self;
	}

	internal static uint glz(ff* allocator)
	{
		return 1073741823U;
	}

	internal static PacketIdentifierResolver*** gma(fe* self)
	{
		return (PacketIdentifierResolver***)((int)self + 8);
	}

	internal static PacketIdentifierResolver*** kmc(fe* self)
	{
		return (PacketIdentifierResolver***)((int)self + 8);
	}

	internal static PacketIdentifierResolver*** kly(fe* self)
	{
		return (PacketIdentifierResolver***)((int)self + 4);
	}

	internal static PacketIdentifierResolver*** klz(fe* self)
	{
		return (PacketIdentifierResolver***)self;
	}

	internal static fo* gmb(fe* self)
	{
		return (fo*)self;
	}

	internal static ff* kma(fe* self)
	{
		return (ff*)self;
	}

	internal static void gmc(fe* self)
	{
	}

	internal static void gmd(dp* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last)
	{
	}

	internal static void gme(dp* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, bp tag)
	{
		memmove(_Dest, _First, (uint)((int)((void*)_Last) - (int)((void*)_First)));
	}

	internal static uint gmf(dp* self)
	{
		return (uint)(*(int*)((int)self + 8) - *(int*)((void*)self) >> 2);
	}

	internal static fo* gmg(fm* self)
	{
		return (fo*)self;
	}
}
