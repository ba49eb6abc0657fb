/*
 * Connects native callers to managed objects. Native structs keep a GCHandle value in an int-sized
 * slot, and static functions taking the struct pointer as __this read that slot, recover the
 * managed interface and forward the call, turning enums into ints and back. Most handle kinds have
 * an Alloc that stores the handle, a Free that releases and zeroes it, and Get or Resolve readers,
 * so a slot must be allocated before any pass-through uses it. Wrappers built around native
 * pointers are held with GC.KeepAlive until the managed call returns. The file also builds native
 * expression-packet items, packs pen pattern bits and caches display pixel sizes for tool data.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.ToolsWrapper;
using TeltaTro.WindowWrapper;

internal partial class Module
{
	// View layer callback pass through

	public static unsafe double InvokeZoomMax(ViewLayerCallbackPassThrough* __this, double dNewValue)
	{
		// The handle slot sits inside the pass-through struct at mCallback, so its address is
		// taken and decoded on every call, and the managed ZoomMax result goes back unchanged.
		return GetCallbackTarget(&__this->mCallback).ZoomMax(dNewValue);
	}

	public static unsafe int GetZoomUnits(ViewLayerCallbackPassThrough* __this)
	{
		// The enum the target returns is sent to native code as its underlying int.
		return (int)GetCallbackTarget(&__this->mCallback).ZoomUnits();
	}

	public static unsafe int SetZoomUnits(ViewLayerCallbackPassThrough* __this, int unitNewValue)
	{
		// Any int is cast to DistanceUnit without a range check, and the value returned by the
		// setter overload is converted back to int.
		return (int)GetCallbackTarget(&__this->mCallback).ZoomUnits((TeltaTro.Geometry.DistanceUnit)unitNewValue);
	}

	public static unsafe int GetBackingStoreState(ViewLayerCallbackPassThrough* __this)
	{
		return (int)GetCallbackTarget(&__this->mCallback).BackingStoreState();
	}

	public static unsafe ViewLayerCallbackHandle* AllocCallbackHandle(ViewLayerCallbackHandle* __this, IViewLayerCallback target)
	{
		// GCHandle.Alloc makes a normal, unpinned handle that keeps target reachable until it is
		// freed. Only the handle's integer value is written into the first four bytes of the slot.
		// Calling this again on a filled slot overwrites that value without freeing the earlier
		// handle.
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeCallbackHandle(ViewLayerCallbackHandle* __this)
	{
		// The stored value is read back into a GCHandle. FromIntPtr throws if the slot holds zero,
		// so each Alloc pairs with exactly one Free, and zeroing afterwards marks the slot empty.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe IViewLayerCallback GetCallbackTarget(ViewLayerCallbackHandle* __this)
	{
		// Target is null if null was stored, and the cast throws InvalidCastException when the
		// handle holds an object that does not implement IViewLayerCallback.
		return (IViewLayerCallback)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	// View layer enumeration

	public static unsafe OBJWINCLASSREC* GetEnumListRecord(ViewLayerEnumList* __this)
	{
		// Returns null whatever the list holds, so callers get no record or filter from these two
		// accessors.
		return null;
	}

	public static unsafe ViewLayerFilter* GetEnumListFilter(ViewLayerEnumList* __this)
	{
		return null;
	}

	public static unsafe bool ResetEnumList(ViewLayerEnumList* __this)
	{
		// Resetting only moves the cursor to the start and reads no items.
		__this->mlIdx = 0;
		return true;
	}

	public static unsafe bool SetEnumListIndex(ViewLayerEnumList* __this, int lIdx)
	{
		// lIdx is stored as given, with no check against mlCount, so negative or too-large indexes
		// are kept.
		__this->mlIdx = lIdx;
		return true;
	}

	public static unsafe bool MoveEnumListPrevious(ViewLayerEnumList* __this)
	{
		// Jumps the cursor to the last item rather than stepping back by one. With mlCount 3 the
		// index becomes 2 and the result is true; only an empty list gives index -1 and false.
		int lIdx = __this->mlCount - 1;
		__this->mlIdx = lIdx;
		return lIdx != -1;
	}

	public static unsafe int GetEnumListCount(ViewLayerEnumList* __this)
	{
		return __this->mlCount;
	}

	public static unsafe int GetEnumListIndex(ViewLayerEnumList* __this)
	{
		return __this->mlIdx;
	}

	// View layer filter pass through

	public static unsafe bool InvokeViewLayerFilter(ViewLayerFilterPassThrough* __this, ViewLayer* pViewLayer)
	{
		// A new mViewLayer wraps the native layer pointer for this one call.
		mViewLayer viewLayer = new mViewLayer(pViewLayer);
		bool result = GetFilterTarget(&__this->mFilter).FilterViewLayer(viewLayer);
		// KeepAlive holds the wrapper and the filter reachable until FilterViewLayer has returned,
		// so neither can be collected while the native layer is in use.
		GC.KeepAlive(viewLayer);
		GC.KeepAlive(GetFilterTarget(&__this->mFilter));
		return result;
	}

	public static unsafe ViewLayerFilterHandle* AllocFilterHandle(ViewLayerFilterHandle* __this, IViewLayerFilter target)
	{
		// Same slot scheme as the view-layer callback handle: the handle value goes in the first
		// four bytes.
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeFilterHandle(ViewLayerFilterHandle* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe IViewLayerFilter GetFilterTarget(ViewLayerFilterHandle* __this)
	{
		return (IViewLayerFilter)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	/// <summary>
	/// Reads the slot exactly as GetFilterTarget does.
	/// </summary>
	public static unsafe IViewLayerFilter ResolveFilterTarget(ViewLayerFilterHandle* __this)
	{
		return (IViewLayerFilter)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	// Net object expression packet items

	public static unsafe NetObjectExprPacketItem* CreateNetObjectExprPacketItem(IDataParameter parameter, object InternalObject)
	{
		// Natively allocates an 8-byte managed-data block. If its constructor throws,
		// dataConstructed stays false and the finally block deletes the raw memory before the
		// exception propagates.
		NetObjectManagedData* pAllocatedData = (NetObjectManagedData*)@new(8u);
		NetObjectManagedData* pManagedData;
		bool dataConstructed = false;
		try
		{
			// When @new returns null, no constructor runs and a null data pointer is passed on to
			// the item constructor below.
			pManagedData = pAllocatedData != null ? ConstructNetObjectManagedData(pAllocatedData, parameter, InternalObject) : null;
			dataConstructed = true;
		}
		finally
		{
			if (!dataConstructed)
			{
				delete(pAllocatedData);
			}
		}

		// Builds a 56-byte item around pManagedData. The same flag-and-finally pattern deletes
		// only this block if the constructor throws.
		NetObjectExprPacketItemImpl* pAllocatedItem = (NetObjectExprPacketItemImpl*)@new(56u);
		NetObjectExprPacketItemImpl* pItem;
		bool itemConstructed = false;
		try
		{
			pItem = pAllocatedItem != null ? ConstructNetObjectExprPacketItemImpl(pAllocatedItem, pManagedData) : null;
			itemConstructed = true;
		}
		finally
		{
			if (!itemConstructed)
			{
				delete(pAllocatedItem);
			}
		}
		// The result is null when the item allocation returned null. Otherwise the implementation
		// pointer is reinterpreted as the base item pointer.
		return (NetObjectExprPacketItem*)pItem;
	}

	public static unsafe void* ReleaseManagedData(NetObjectManagedData* __this, uint flags)
	{
		// Destruction runs on every call, and bit 0 of flags decides whether the memory is freed
		// too. For example, flags 1 destructs and deletes, while flags 0 only destructs and leaves
		// the block to the caller.
		DestructNetObjectManagedData(__this);
		if ((flags & 1u) != 0u)
		{
			delete(__this);
		}
		// The same address is returned whether or not it was deleted.
		return __this;
	}

	public static unsafe bool IsExprPacketSupported(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
		// These item queries give fixed answers regardless of the packet: supported, not
		// read-only, not aggregate and not volatile.
		return true;
	}

	public static unsafe bool IsReadOnlyExprItem(NetObjectExprPacketItemImpl* __this)
	{
		return false;
	}

	public static unsafe bool IsAggregateExprItem(NetObjectExprPacketItemImpl* __this)
	{
		return false;
	}

	public static unsafe bool IsVolatileExprItem(NetObjectExprPacketItemImpl* __this)
	{
		return false;
	}

	public static unsafe void SetNormalizedFlag(NetObjectExprPacketItemImpl* __this, bool bNormalized)
	{
	}

	/// <summary>
	/// The priority is 1 for every packet.
	/// </summary>
	public static unsafe int GetExprPriority(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
		return 1;
	}

	public static unsafe bool NeedsExprRecalc(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
		// No recalculation is ever requested, and the apply, reset and normalize hooks do nothing.
		return false;
	}

	public static unsafe void ApplyExprPacket(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
	}

	public static unsafe void ResetExprState(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
	}

	public static unsafe int GetExprTextLength(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
		// mpszText may be null, which counts as zero length. Otherwise wcslen counts wide
		// characters up to the terminator, so a three-character text gives 3, and the size_t
		// result is narrowed to int.
		char* pszText = __this->mpszText;
		if (pszText == null)
		{
			return 0;
		}
		return (int)wcslen(pszText);
	}

	public static unsafe int GetExprType(NetObjectExprPacketItemImpl* __this, ExprPacket* context)
	{
		return 1;
	}

	public static unsafe DataParameterHandle* AllocDataParameterHandle(DataParameterHandle* __this, IDataParameter target)
	{
		// Handle slots for data parameters and internal-object handlers follow the same Alloc,
		// Free and Get scheme as the other slots.
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeDataParameterHandle(DataParameterHandle* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe IDataParameter GetDataParameterTarget(DataParameterHandle* __this)
	{
		return (IDataParameter)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe InternalObjectHandlerHandle* AllocInternalObjectHandle(InternalObjectHandlerHandle* __this, IInternalObjectHandler target)
	{
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeInternalObjectHandle(InternalObjectHandlerHandle* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe IInternalObjectHandler GetInternalObjectHandlerTarget(InternalObjectHandlerHandle* __this)
	{
		return (IInternalObjectHandler)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	// Pen patterns

	public static short MakePenPattern(short sPattern, bool bInterleaved)
	{
		// Bit 128 carries the interleave flag and bits 0 to 6 carry the pattern. MakePenPattern(5,
		// true) gives 133, and MakePenPattern(133, false) gives 5.
		if (bInterleaved)
		{
			return (short)(sPattern | 128);
		}
		return (short)(sPattern & 127);
	}

	public static short StripPenPatternInterleave(int sPattern)
	{
		// Every bit above the low seven is dropped, so 133 becomes 5 and 0x1FF becomes 127.
		return (short)(sPattern & 127);
	}

	// Select tool data pass through

	public static unsafe bool QueryDynamicSelectionMode(MISelectToolDataPassThrough* __this)
	{
		// The target is fetched from the handle for the call and fetched again for KeepAlive,
		// which keeps it reachable until the query has returned.
		bool result = GetSelectToolDataTarget(&__this->mSelectToolData).GetDynamicSelectionMode();
		GC.KeepAlive(GetSelectToolDataTarget(&__this->mSelectToolData));
		return result;
	}

	public static unsafe int QueryEditMode(MISelectToolDataPassThrough* __this)
	{
		// Mode enums cross to native code as their int values.
		int mode = (int)GetSelectToolDataTarget(&__this->mSelectToolData).GetEditMode();
		GC.KeepAlive(GetSelectToolDataTarget(&__this->mSelectToolData));
		return mode;
	}

	public static unsafe bool QueryLabelsAreEditable(MISelectToolDataPassThrough* __this)
	{
		bool result = GetSelectToolDataTarget(&__this->mSelectToolData).GetLabelsAreEditable();
		GC.KeepAlive(GetSelectToolDataTarget(&__this->mSelectToolData));
		return result;
	}

	public static unsafe int QueryMoveDuplicateNodesMode(MISelectToolDataPassThrough* __this)
	{
		int mode = (int)GetSelectToolDataTarget(&__this->mSelectToolData).GetMoveDuplicateNodesMode();
		GC.KeepAlive(GetSelectToolDataTarget(&__this->mSelectToolData));
		return mode;
	}

	public static unsafe int QueryDeleteDuplicateNodesMode(MISelectToolDataPassThrough* __this)
	{
		int mode = (int)GetSelectToolDataTarget(&__this->mSelectToolData).GetDeleteDuplicateNodesMode();
		GC.KeepAlive(GetSelectToolDataTarget(&__this->mSelectToolData));
		return mode;
	}

	public static unsafe void SetSelectToolObjWin(MISelectToolDataPassThrough* __this, mOBJWINCLASSREC pmObjWin)
	{
		// Reuses the handle already stored in mpObjWin and only swaps its Target. That slot must
		// have been allocated first, because reading a zero slot makes FromIntPtr throw.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)&__this->mpObjWin));
		handle.Target = pmObjWin;
	}

	public static unsafe ObjWinClassHandleSlot* AllocObjWinRecordHandle(ObjWinClassHandleSlot* __this, mOBJWINCLASSREC target)
	{
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe mOBJWINCLASSREC GetObjWinRecordTarget(ObjWinClassHandleSlot* __this)
	{
		return (mOBJWINCLASSREC)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe mOBJWINCLASSREC ResolveObjWinRecordTarget(ObjWinClassHandleSlot* __this)
	{
		return (mOBJWINCLASSREC)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe SelectToolDataHandle* AllocSelectToolDataHandle(SelectToolDataHandle* __this, ISelectToolData target)
	{
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeSelectToolDataHandle(SelectToolDataHandle* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe ISelectToolData GetSelectToolDataTarget(SelectToolDataHandle* __this)
	{
		return (ISelectToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe ISelectToolData ResolveSelectToolDataTarget(SelectToolDataHandle* __this)
	{
		return (ISelectToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	// Tool data pass through

	public static unsafe CXFORM* GetToolTransform(MIToolDataPassThrough* __this)
	{
		// The transform is built lazily: the first call with a null mpTransform runs
		// InitializeToolData, and later calls return the stored pointer.
		if (__this->mpTransform == null)
		{
			InitializeToolData(__this);
		}
		return __this->mpTransform;
	}

	public static unsafe GeoObjectHitTest* GetToolHitTest(MIToolDataPassThrough* __this)
	{
		// __this is not used, so every tool data object gets the same hit test from
		// GetGeoObjectHitTest.
		return GetGeoObjectHitTest();
	}

	public static unsafe bool QuerySnapMode(MIToolDataPassThrough* __this)
	{
		bool result = GetToolDataTarget(&__this->mToolData).GetSnapMode();
		GC.KeepAlive(GetToolDataTarget(&__this->mToolData));
		return result;
	}

	public static unsafe short QuerySnapTolerance(MIToolDataPassThrough* __this)
	{
		short tolerance = GetToolDataTarget(&__this->mToolData).GetSnapTolerance();
		GC.KeepAlive(GetToolDataTarget(&__this->mToolData));
		return tolerance;
	}

	public static unsafe bool QueryInfoTipMode(MIToolDataPassThrough* __this)
	{
		bool result = GetToolDataTarget(&__this->mToolData).GetInfoTipMode();
		GC.KeepAlive(GetToolDataTarget(&__this->mToolData));
		return result;
	}

	public static unsafe void CacheDeviceCapabilities(MIToolDataPassThrough* __this)
	{
		// 0.0254 metres per inch divided by pixels per inch gives metres per display pixel, about
		// 0.000265 at 96 pixels per inch. A zero from GetDeviceCaps gives positive infinity,
		// because the division is done in double. mhDisplayDC must be set before this runs.
		__this->mdMapMetersPerDisplayPixelX =
			0.0254 / GetDeviceCaps(__this->mhDisplayDC, 88 /*LOGPIXELSX*/);
		__this->mdMapMetersPerDisplayPixelY =
			0.0254 / GetDeviceCaps(__this->mhDisplayDC, 90 /*LOGPIXELSY*/);
	}

	public static unsafe HDC__* AcquireMapDC(MIToolDataPassThrough* __this)
	{
		// GetDC returns a device context for mhWnd that the caller must give back with ReleaseDC.
		// MM_TEXT makes one logical unit equal one device pixel.
		HDC__* mhDisplayDC =
			GetDC(__this->mhWnd);
		SetMapMode(mhDisplayDC, 1 /*MM_TEXT*/);
		return mhDisplayDC;
	}

	public static unsafe double QueryScaleFactor(MIToolDataPassThrough* __this)
	{
		// The scale factor comes from the record held in mpObjWin, so a target must have been set
		// there first; a null target makes this call throw NullReferenceException.
		return GetObjWinRecordTarget(&__this->mpObjWin).GetScaleFactor();
	}

	public static unsafe void ApplyMapMode(MIToolDataPassThrough* __this, HDC__* hDC)
	{
		SetMapMode(hDC, 1 /*MM_TEXT*/);
	}

	public static unsafe void SetToolWindow(MIToolDataPassThrough* __this, mWindow pmWindow)
	{
		// Changes only the Target of the existing window handle and allocates no new handle.
		SetWindowHandleTarget(&__this->mpWindow, pmWindow);
	}

	public static unsafe void AttachToolObjWin(MIToolDataPassThrough* __this, mOBJWINCLASSREC pmObjWin)
	{
		// After the record is swapped, InitializeToolData runs again so data derived from it
		// follows the new record. GetToolTransform alone would not rebuild it once mpTransform is
		// set.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)&__this->mpObjWin));
		handle.Target = pmObjWin;
		InitializeToolData(__this);
	}

	public static unsafe ToolDataHandle2* AllocToolDataHandle(ToolDataHandle2* __this, IToolData target)
	{
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeToolDataHandle(ToolDataHandle2* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe IToolData GetToolDataTarget(ToolDataHandle2* __this)
	{
		return (IToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe IToolData ResolveToolDataTarget(ToolDataHandle2* __this)
	{
		return (IToolData)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe WindowHandle* AllocWindowHandle(WindowHandle* __this, mWindow target)
	{
		GCHandle handle = GCHandle.Alloc(target);
		*(int*)__this = GCHandle.ToIntPtr(handle).ToInt32();
		return __this;
	}

	public static unsafe void FreeWindowHandle(WindowHandle* __this)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Free();
		*(int*)__this = 0;
	}

	public static unsafe WindowHandle* SetWindowHandleTarget(WindowHandle* __this, mWindow target)
	{
		// FromIntPtr throws on a zero slot, so AllocWindowHandle must run before this. The slot
		// keeps its handle value.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)__this));
		handle.Target = target;
		return __this;
	}

	public static unsafe mWindow GetWindowTarget(WindowHandle* __this)
	{
		return (mWindow)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	public static unsafe mWindow ResolveWindowTarget(WindowHandle* __this)
	{
		return (mWindow)GCHandle.FromIntPtr(new IntPtr(*(int*)__this)).Target;
	}

	// Tool status pass through

	public static unsafe bool InvokeToolStart(MIToolStatusPassThrough* __this, AllType* pAllType)
	{
		// A fresh AllType wrapper is pointed at the native value with SetUnManagedInternal for
		// this call only, and KeepAlive holds it until Start returns.
		TeltaTro.AllTypeWrapper.AllType mAll = new TeltaTro.AllTypeWrapper.AllType();
		mAll.SetUnManagedInternal(pAllType);
		bool result = GetToolStatusTarget(__this).Start(mAll);
		GC.KeepAlive(mAll);
		return result;
	}

	public static unsafe bool InvokeToolInProgress(MIToolStatusPassThrough* __this, AllType* pAllType)
	{
		TeltaTro.AllTypeWrapper.AllType mAll = new TeltaTro.AllTypeWrapper.AllType();
		mAll.SetUnManagedInternal(pAllType);
		bool result = GetToolStatusTarget(__this).InProgress(mAll);
		GC.KeepAlive(mAll);
		return result;
	}

	public static unsafe bool InvokeToolFinish(MIToolStatusPassThrough* __this, AllType* pAllType)
	{
		TeltaTro.AllTypeWrapper.AllType mAll = new TeltaTro.AllTypeWrapper.AllType();
		mAll.SetUnManagedInternal(pAllType);
		bool result = GetToolStatusTarget(__this).Finish(mAll);
		GC.KeepAlive(mAll);
		return result;
	}

	public static unsafe bool InvokeToolFinishWithMode(MIToolStatusPassThrough* __this, int Mode)
	{
		// Mode is cast to mOperationMode without a range check, which selects the Finish overload
		// that takes a mode instead of an AllType.
		return GetToolStatusTarget(__this).Finish((mOperationMode)Mode);
	}

	private static unsafe IToolStatus GetToolStatusTarget(MIToolStatusPassThrough* __this)
	{
		// Reads the mToolStatus slot directly with the same four-byte handle layout instead of
		// through a typed helper. A null target makes the calls above throw
		// NullReferenceException.
		return (IToolStatus)GCHandle.FromIntPtr(new IntPtr(*(int*)&__this->mToolStatus)).Target;
	}
}
