using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Xml.XPath;
using System.Resources;

using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.SelectionWrapper;
using Ixbemex;
using std;

internal partial class Module1
{
	/// <summary>
	/// Copies the pointer range [_First, _Last) to _Dest with memmove, so overlapping ranges are
	/// handled. It returns _Dest advanced by the bytes copied, one past the last written element.
	/// With three 4-byte pointers from 0x1000 to 0x100C, 12 bytes move and _Dest+12 is returned.
	/// The last three parameters are not read.
	/// </summary>
	internal unsafe static AllType** CopyAllTypesUnchecked(AllType** _First, AllType** _Last, AllType** _Dest, amk* __unnamed003, _Really_trivial_ptr_iterator_tag __unnamed004, bp __unnamed005)
	{
		// The difference is taken in bytes, not elements, because both pointers are cast to int
		// first. Equal pointers give 0, nothing is copied and _Dest comes back unchanged.
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (AllType**)((int)byteCount + (int)_Dest);
	}

	/// <summary>
	/// Stores the raw pointer into the iterator's single int slot and returns the iterator so calls
	/// can be chained.
	/// </summary>
	internal unsafe static AllType*** AssignAllTypeIterator(AllType*** _Dest, AllType** _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	/// <summary>
	/// Same byte-wise memmove copy as CopyAllTypesUnchecked, without the tag parameters.
	/// </summary>
	internal unsafe static AllType** CopyAllTypes(AllType** _First, AllType** _Last, AllType** _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (AllType**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static void OnCoordSysChanged(ObjWinCallbackPassThrough* self)
	{
		// The managed callback's handle slot sits 4 bytes past `self`, and the coordinate-system
		// change is forwarded to it.
		GetObjWinCallback((ds*)((int)self + 4)).CSysChanged();
	}

	[SecuritySafeCritical]
	internal unsafe static IObjWinCallbackWrapper GetObjWinCallback(ds* root)
	{
		// Turns the int in the slot back into a GCHandle and casts its target. After a Free*Root
		// call the slot is 0 and GCHandle.FromIntPtr throws InvalidOperationException. A handle
		// still holding null yields null, which fails at the caller's member call.
		return (IObjWinCallbackWrapper)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRectOutsideBounds(DRECT* bounds, DRECT* pRect)
	{
		return jzd(bounds, pRect);
	}

	/// <summary>
	/// The window event is accepted and ignored; nothing is forwarded to managed code.
	/// </summary>
	internal unsafe static void HandleObjWinEvent(ObjWinCallbackPassThrough* self, MIWindow* window, OBJWINCLASSREC* classRec)
	{
	}

	internal unsafe static void HandleObjWinClassEvent(ObjWinCallbackPassThrough* self, MIWindow* window, OBJWINCLASSREC* classRec)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanHandleObjWin(ObjWinCallbackPassThrough* self)
	{
		// Reports that every object window can be handled, whatever `self` holds.
		return true;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static dr* SetObjWinClassRecRoot(dr* root, mOBJWINCLASSREC classRec)
	{
		// Reuses the handle already in the slot and only replaces its target, so the slot value
		// stays the same. InitObjWinClassRecRoot must have run first.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		handle.Target = classRec;
		return root;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot, so a later lookup fails in FromIntPtr instead of
	/// reaching a released handle. A second Free on the zeroed slot throws.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeObjWinClassRecRoot(dr* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Allocates a handle with a null target, so the slot is valid before SetObjWinClassRecRoot
	/// gives it an object.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static dr* InitObjWinClassRecRoot(dr* root)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return root;
	}

	/// <summary>
	/// Same in-place target swap as SetObjWinClassRecRoot, for the slot that GetObjWinCallback
	/// reads.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ds* SetObjWinCallbackRoot(ds* root, IObjWinCallbackWrapper callback)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		handle.Target = callback;
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeObjWinCallbackRoot(ds* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ds* InitObjWinCallbackRoot(ds* root)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return root;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNumericType(ALLTYPE_TYPE Type)
	{
		// True only for TYPE_INTEGER, TYPE_FLOAT and TYPE_DIMENSION.
		return (byte)((int)((Type == ALLTYPE_TYPE.TYPE_INTEGER || Type == ALLTYPE_TYPE.TYPE_FLOAT || Type == ALLTYPE_TYPE.TYPE_DIMENSION) ? 1 : 0)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStringType(ALLTYPE_TYPE Type)
	{
		// True only for TYPE_CHAR and TYPE_NOTNUM.
		return (byte)((int)((Type == ALLTYPE_TYPE.TYPE_CHAR || Type == ALLTYPE_TYPE.TYPE_NOTNUM) ? 1 : 0)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStringOrNumericType(ALLTYPE_TYPE Type)
	{
		// This is the negation of "neither string nor numeric", so either group matches. For
		// TYPE_FLOAT the string test gives 0 and the numeric test gives 1, so !(true && false)
		// returns true.
		return !((byte)((int)((Type == ALLTYPE_TYPE.TYPE_CHAR || Type == ALLTYPE_TYPE.TYPE_NOTNUM) ? 1 : 0)) == 0 && (byte)((int)((Type == ALLTYPE_TYPE.TYPE_INTEGER || Type == ALLTYPE_TYPE.TYPE_FLOAT || Type == ALLTYPE_TYPE.TYPE_DIMENSION) ? 1 : 0)) == 0);
	}

	internal unsafe static void OnSelectionChanged(MIRSTableSetSelectionEventSink* self, MITable* table, ym* selection, cToolSettings* tools, [MarshalAs(UnmanagedType.U1)] bool bSelect, MITable* pResultSetTable)
	{
		// The table-set handle sits 12 bytes past `self`. The `tools` argument is not passed on.
		GetTableSet((aog*)((int)self + 12))._OnSelectionChanged(table, selection, bSelect, pResultSetTable);
	}

	/// <summary>
	/// Range selection changes are ignored here.
	/// </summary>
	internal unsafe static void OnSelectionRangeChanged(MIRSTableSetSelectionEventSink* self, MITable* table, NODE_RANGE* NodeRange, [MarshalAs(UnmanagedType.U1)] bool bSelect)
	{
	}

	internal unsafe static void OnSubjectDetached(MIRSTableSetSelectionEventSink* self, MISubject* pSubject, _GUID* guidEventSink)
	{
	}

	[SecuritySafeCritical]
	internal unsafe static mRSTableSet GetTableSet(aog* root)
	{
		return (mRSTableSet)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static mRSTableSet PeekTableSet(aog* root)
	{
		// Performs the same handle lookup as GetTableSet.
		return (mRSTableSet)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeTableSetRoot(aog* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Unlike the empty-handle Init methods, this one allocates the handle already holding
	/// tableSet. No Set counterpart appears here.
	/// </summary>
	internal unsafe static aog* InitTableSetRoot(aog* root, mRSTableSet tableSet)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(tableSet)).ToInt32();
		return root;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetThematicModifierName(ThematicGeoModifierPassThrough* self, char* pName)
	{
		// Copies the null-terminated UTF-16 text into a managed string before handing it on. The
		// method then always reports success.
		string name = new string(pName);
		ghq((aax*)((int)self + 12)).Name = name;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsThematicModifierEnabled(ThematicGeoModifierPassThrough* self)
	{
		return ghq((aax*)((int)self + 12)).Enabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetThematicModifierEnabled(ThematicGeoModifierPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bNewValue)
	{
		// Returns false and leaves the modifier's enabled state as it was.
		return false;
	}

	internal unsafe static void BeginThematicDraw(ThematicGeoModifierPassThrough* self)
	{
		// BeginDraw and EndDraw go to the same managed modifier found 12 bytes past `self`.
		// Callers pair them around drawing.
		ghq((aax*)((int)self + 12)).BeginDraw();
	}

	internal unsafe static void EndThematicDraw(ThematicGeoModifierPassThrough* self)
	{
		ghq((aax*)((int)self + 12)).EndDraw();
	}

	internal unsafe static void LockGuard(MIGuard* pGuard)
	{
		// The guard's critical section lives 4 bytes into the guard. LockGuard and UnlockGuard
		// must be paired on the same thread.
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((int)pGuard + 4);
		EnterCriticalSection(lpCriticalSection);
	}

	internal unsafe static void UnlockGuard(MIGuard* pGuard)
	{
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((int)pGuard + 4);
		LeaveCriticalSection(lpCriticalSection);
	}

	internal unsafe static void AddComponentRef(MIComponent* self)
	{
		// The critical section is 16 bytes in and the count is 4 bytes in. The increment happens
		// inside the lock so concurrent AddComponentRef calls do not lose updates.
		MIComponent* lpCriticalSection = (MIComponent*)((int)self + 16);
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
		*(int*)((int)self + 4) = *(int*)((int)self + 4) + 1;
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
	}

	internal unsafe static uint GetComponentRefCount(MIComponent* self)
	{
		MIComponent* lpCriticalSection = (MIComponent*)((int)self + 16);
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
		// Reads the count under the same lock that AddComponentRef uses, so the value read is
		// never a half-done update.
		int result = *(int*)((int)self + 4);
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)lpCriticalSection);
		return (uint)result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetComponentFlag(MIComponent* self)
	{
		// Any nonzero byte at offset 8 counts as true.
		return *(byte*)((int)self + 8) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DrawUserLayer(UserDrawLayerPassThrough* self, MICanvas* canvas, LRECT* rect, [MarshalAs(UnmanagedType.U1)] bool erase, void* context)
	{
		// Draws nothing and reports false, whatever canvas and rectangle are given.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsUserDrawLayerDirty(UserDrawLayerPassThrough* self)
	{
		return false;
	}

	internal unsafe static CustomPropertyContainer* GetCustomPropertyContainer(UserDrawLayerPassThrough* self)
	{
		// The container pointer is read from the int stored 32 bytes before `self`, so `self` must
		// lie at least that deep inside a larger object.
		return (CustomPropertyContainer*)((void*)(*(int*)((int)self - 32)));
	}

	internal unsafe static void* GetUserDrawLayerData(UserDrawLayerPassThrough* self)
	{
		return null;
	}

	/// <summary>
	/// Calls ioa on `self` first. When bit 0 of flags is set it then frees the 8-byte block. For
	/// flags 1 the memory is released; for flags 0 only ioa runs. Either way `self` is returned.
	/// </summary>
	internal unsafe static void* DestroyViewLayerCallback(ViewLayerCallbackPassThrough* self, uint flags)
	{
		ioa(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 8u);
		}
		return (void*)self;
	}

	internal unsafe static void OnUserLayerScrolled(UserDrawLayerPassThrough* self, int offsetX, int offsetY)
	{
		// The user draw layer's handle sits 20 bytes past `self`, and the scroll offsets are
		// passed through unchanged.
		GetUserDrawLayer((apk*)((int)self + 20)).OnScrolled(offsetX, offsetY);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeUserDrawLayerClassRoot(apj* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static apj* InitUserDrawLayerClassRoot(apj* root)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static IUserDrawLayerWrapper GetUserDrawLayer(apk* root)
	{
		return (IUserDrawLayerWrapper)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static apk* SetUserDrawLayerRoot(apk* root, IUserDrawLayerWrapper layer)
	{
		// Swaps the target of the handle allocated by InitUserDrawLayerRoot. The slot value does
		// not change.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		handle.Target = layer;
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeUserDrawLayerRoot(apk* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static apk* InitUserDrawLayerRoot(apk* root)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return root;
	}

	/// <summary>
	/// The vector keeps its begin pointer in its first int and its end pointer 4 bytes later. This
	/// reads the end pointer; GetExprPacketBegin reads the first.
	/// </summary>
	internal unsafe static apw* GetExprPacketEnd(aap* vector, apw* result)
	{
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}

	internal unsafe static apw* GetExprPacketBegin(aap* vector, apw* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}

	internal unsafe static apx* GetAllTypeEnd(aaq* vector, apx* result)
	{
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}

	internal unsafe static apx* GetAllTypeBegin(aaq* vector, apx* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}

	/// <summary>
	/// Only the element pointer is stored. _Pvector is not read, so the iterator carries no link
	/// back to its container.
	/// </summary>
	internal unsafe static apw* InitExprPacketIterator(apw* iterator, ExprPacket** _Parg, _Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal unsafe static apx* InitAllTypeIterator(apx* iterator, AllType** _Parg, _Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal unsafe static apv* InitExprPacketConstIterator(apv* iterator, ExprPacket** _Parg, _Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal unsafe static apu* InitAllTypeConstIterator(apu* iterator, AllType** _Parg, _Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static abe* PassSize(abe* _Val)
	{
		return _Val;
	}

	internal unsafe static ExprPacket** CopyExprPackets(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (ExprPacket**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static abb* PassDifference(abb* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Moving raw pointers is the same byte copy as copying them, so this uses the same memmove as
	/// CopyAllTypes.
	/// </summary>
	internal unsafe static AllType** MoveAllTypes(AllType** _First, AllType** _Last, AllType** _Dest)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (AllType**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static ExprPacket** CopyExprPacketsTrivial(ExprPacket** _First, ExprPacket** _Last, ExprPacket** _Dest, _Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (ExprPacket**)((int)byteCount + (int)_Dest);
	}

	internal unsafe static AllType** CopyAllTypesTrivial(AllType** _First, AllType** _Last, AllType** _Dest, _Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint byteCount = (uint)((int)_Last - (int)_First);
		memmove(_Dest, _First, byteCount);
		return (AllType**)((int)byteCount + (int)_Dest);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsViewLayerVisible(ViewLayerCallbackPassThrough* self)
	{
		// Every view-layer accessor finds its managed callback through the handle 4 bytes past
		// `self`.
		return GetViewLayerCallback((aqm*)((int)self + 4)).IsVisible();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ViewLayerEnabled(ViewLayerCallbackPassThrough* self)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).Enabled();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ViewLayerEnabled(ViewLayerCallbackPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bNewValue, MIWindow* win)
	{
		// Only bNewValue reaches the managed setter; `win` is not used.
		return GetViewLayerCallback((aqm*)((int)self + 4)).Enabled(bNewValue);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ViewLayerZoomLayered(ViewLayerCallbackPassThrough* self)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomLayered();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ViewLayerZoomLayered(ViewLayerCallbackPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bNewValue)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomLayered(bNewValue);
	}

	internal unsafe static double ViewLayerZoomMin(ViewLayerCallbackPassThrough* self)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomMin();
	}

	internal unsafe static double ViewLayerZoomMin(ViewLayerCallbackPassThrough* self, double dNewValue)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomMin(dNewValue);
	}

	internal unsafe static double ViewLayerZoomMax(ViewLayerCallbackPassThrough* self)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomMax();
	}

	internal unsafe static double ViewLayerZoomMax(ViewLayerCallbackPassThrough* self, double dNewValue)
	{
		return GetViewLayerCallback((aqm*)((int)self + 4)).ZoomMax(dNewValue);
	}

	internal unsafe static MIUNIT ViewLayerZoomUnits(ViewLayerCallbackPassThrough* self)
	{
		// The managed unit passes through int and then short, so only its low 16 bits become the
		// MIUNIT value.
		return (MIUNIT)(short)(int)GetViewLayerCallback((aqm*)((int)self + 4)).ZoomUnits();
	}

	internal unsafe static MIUNIT ViewLayerZoomUnits(ViewLayerCallbackPassThrough* self, MIUNIT unitNewValue)
	{
		return (MIUNIT)(short)(int)GetViewLayerCallback((aqm*)((int)self + 4)).ZoomUnits((TeltaTro.Geometry.DistanceUnit)unitNewValue);
	}

	internal unsafe static eBackingStoreState GetViewLayerBackingStoreState(ViewLayerCallbackPassThrough* self)
	{
		return (eBackingStoreState)GetViewLayerCallback((aqm*)((int)self + 4)).BackingStoreState();
	}

	[SecuritySafeCritical]
	internal unsafe static IViewLayerCallback GetViewLayerCallback(aqm* root)
	{
		return (IViewLayerCallback)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeViewLayerCallbackRoot(aqm* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Allocates the handle already holding the callback, so no Set step is needed before
	/// GetViewLayerCallback.
	/// </summary>
	internal unsafe static aqm* InitViewLayerCallbackRoot(aqm* root, IViewLayerCallback callback)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(callback)).ToInt32();
		return root;
	}

	internal unsafe static OBJWINCLASSREC* GetEnumClassRec(ViewLayerEnumList* self)
	{
		// No class record is exposed; null is returned.
		return null;
	}

	internal unsafe static ViewLayerFilter* GetEnumFilter(ViewLayerEnumList* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ResetEnum(ViewLayerEnumList* self)
	{
		*(int*)((int)self + 12) = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SeekEnum(ViewLayerEnumList* self, int lIdx)
	{
		*(int*)((int)self + 12) = lIdx;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SeekEnumLast(ViewLayerEnumList* self)
	{
		// The count sits at offset 4, so the last index is count-1. With 5 items the position
		// becomes 4 and the call returns true. With 0 items it becomes -1 and the call returns
		// false.
		int lastIndex = *(int*)((int)self + 4) - 1;
		*(int*)((int)self + 12) = lastIndex;
		return lastIndex != -1;
	}

	internal unsafe static int GetEnumCount(ViewLayerEnumList* self)
	{
		return *(int*)((int)self + 4);
	}

	internal unsafe static int GetEnumPosition(ViewLayerEnumList* self)
	{
		return *(int*)((int)self + 12);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FilterViewLayer(ViewLayerFilterPassThrough* self, ViewLayer* pViewLayer)
	{
		// Wraps the native layer pointer in a managed object so the managed filter can inspect it.
		mViewLayer layer = new mViewLayer(pViewLayer);
		arc* filterRoot = (arc*)((int)self + 4);
		bool result = GetViewLayerFilter(filterRoot).FilterViewLayer(layer);
		// Both KeepAlive calls keep the wrapper and the filter reachable until the filter call has
		// returned and its result has been taken.
		GC.KeepAlive(layer);
		GC.KeepAlive(PeekViewLayerFilter(filterRoot));
		return result;
	}

	[SecuritySafeCritical]
	internal unsafe static IViewLayerFilter GetViewLayerFilter(arc* root)
	{
		return (IViewLayerFilter)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IViewLayerFilter PeekViewLayerFilter(arc* root)
	{
		return (IViewLayerFilter)GCHandle.FromIntPtr(new IntPtr(*(int*)root)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeViewLayerFilterRoot(arc* root)
	{
		((GCHandle)new IntPtr(*(int*)root)).Free();
		*(int*)root = 0;
	}

	internal unsafe static arc* InitViewLayerFilterRoot(arc* root, IViewLayerFilter filter)
	{
		*(int*)root = GCHandle.ToIntPtr(GCHandle.Alloc(filter)).ToInt32();
		return root;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MIIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		byte* first = (byte*)rguid1;
		byte* second = (byte*)rguid2;
		// Compares the 16 GUID bytes in order and stops at the first mismatch.
		for (int i = 0; i < 16; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	internal unsafe static NetObjectExprPacketItem* CreateNetObjectExprPacketItem(IDataParameter parameter, object InternalObject)
	{
		// Allocates 8 raw bytes and constructs the managed-data block in them with isr. If that
		// throws, the finally block frees the raw bytes and the exception propagates. If the
		// allocation returns null, managedData becomes null and is passed on as such.
		NetObjectManagedData* pAllocatedData = (NetObjectManagedData*)@new(8u);
		NetObjectManagedData* managedData;
		bool dataConstructed = false;
		try
		{
			managedData = (pAllocatedData != null) ? isr(pAllocatedData, parameter, InternalObject) : null;
			// The flag is set only after the constructor returns, so the finally block frees
			// memory only on a throw.
			dataConstructed = true;
		}
		finally
		{
			if (!dataConstructed)
			{
				delete((void*)pAllocatedData, 8u);
			}
		}
		// The 56-byte item is built around managedData with the same free-on-throw pattern as the
		// data block.
		NetObjectExprPacketItemImpl* pAllocatedItem = (NetObjectExprPacketItemImpl*)@new(56u);
		NetObjectExprPacketItemImpl* item;
		bool itemConstructed = false;
		try
		{
			item = (pAllocatedItem != null) ? iss(pAllocatedItem, managedData) : null;
			itemConstructed = true;
		}
		finally
		{
			if (!itemConstructed)
			{
				delete((void*)pAllocatedItem, 56u);
			}
		}
		return (NetObjectExprPacketItem*)item;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetObjectItemEvaluate(NetObjectExprPacketItemImpl* self, ExprPacket* context)
	{
		// Evaluation always succeeds without reading the context.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetObjectItemIsAggregate(NetObjectExprPacketItemImpl* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetObjectItemIsConstant(NetObjectExprPacketItemImpl* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetObjectItemIsNormalized(NetObjectExprPacketItemImpl* self)
	{
		return false;
	}

	internal unsafe static void NetObjectItemSetNormalized(NetObjectExprPacketItemImpl* self, [MarshalAs(UnmanagedType.U1)] bool bNormalized)
	{
	}

	internal unsafe static int NetObjectItemGetCount(NetObjectExprPacketItemImpl* self, ExprPacket* context)
	{
		// The item always counts as exactly one value and is never null. It is also never
		// aggregate, constant or normalized, and SetNormalized, Reset and Release change nothing.
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetObjectItemIsNull(NetObjectExprPacketItemImpl* self, ExprPacket* context)
	{
		return false;
	}

	internal unsafe static void NetObjectItemReset(NetObjectExprPacketItemImpl* self, ExprPacket* context)
	{
	}

	internal unsafe static void NetObjectItemRelease(NetObjectExprPacketItemImpl* self, ExprPacket* context)
	{
	}
}
