/*
 * Static callbacks and handle helpers that let native code reach managed objects. Each managed
 * object handed to native code is wrapped in a normal GCHandle, and the handle's value is stored
 * as a 32-bit int in a native slot. The To...Handle functions allocate the handle and store it,
 * the Get...FromHandle functions read the target back, and the Free...Handle functions free the
 * handle and zero the slot. The tool-status callbacks read their GCHandles from an
 * MIToolStatusPassThrough block at fixed offsets and forward the native call to the managed
 * IToolStatus implementation.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal partial class Module {
	/// <summary>
	/// Turns a native finish notification into IToolStatus.Finish. It wraps the native key list set
	/// using the data access engine stored in the pass-through, then calls the tool status stored
	/// there.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool FinishTool(TeltaTro.ToolsWrapper.MIToolStatusPassThrough* pPassThrough, MIKeyListSet* pKeyListSet, int eSelType)
    {
		TeltaTro.SelectionWrapper.mKeyListSet keyListSet;
		bool returnVal;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		// The int at offset 8 of the pass-through holds the GCHandle of the mMIDataAccessEngine.
		// mToolStatus allocates this block with 12 bytes, so offsets 4 and 8 both fall inside it.
		pImplPointerForCallbacks = new System.IntPtr(*((int*)((nint)pPassThrough + 8)));
		System.Runtime.InteropServices.GCHandle gch;
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		// A new managed wrapper is made on each call; it is not cached between callbacks.
		keyListSet = new TeltaTro.SelectionWrapper.mKeyListSet(((TeltaTro.DataAccessWrapper.mMIDataAccessEngine)gch.Target), pKeyListSet);
		pImplPointerForCallbacks = default(nint);
		// The int at offset 4 holds the GCHandle of the IToolStatus implementation; the other tool
		// callbacks read the same slot.
		pImplPointerForCallbacks = new System.IntPtr(*((int*)((nint)pPassThrough + 4)));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		// The native int selection type is cast straight to SelectionType, so the numeric values
		// on both sides must match.
		returnVal = ((TeltaTro.ToolsWrapper.IToolStatus)gch.Target).Finish(keyListSet, ((TeltaTro.ToolsWrapper.SelectionType)(eSelType)));
		// Keeps the key list set wrapper reachable until after Finish has returned.
		System.GC.KeepAlive(((object)(keyListSet)));
		return returnVal;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool CompleteTool(TeltaTro.ToolsWrapper.MIToolStatusPassThrough* pPassThrough, AllType* pAllType)
    {
		// Wraps the native AllType pointer in a fresh managed AllType so that Complete works on
		// the native value.
		TeltaTro.AllTypeWrapper.AllType allType = new TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal(((void*)(pAllType)));
		bool returnVal;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(*((int*)((nint)pPassThrough + 4)));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		// The bool result of Complete goes back to native code as a one-byte value, as set by the
		// U1 marshalling attribute.
		returnVal = ((TeltaTro.ToolsWrapper.IToolStatus)gch.Target).Complete(allType);
		System.GC.KeepAlive(((object)(allType)));
		return returnVal;
	}
	/// <summary>
	/// Uses the same handle lookup as CompleteTool, but Cancel returns nothing.
	/// </summary>
	public static unsafe void CancelTool(TeltaTro.ToolsWrapper.MIToolStatusPassThrough* pPassThrough, AllType* pAllType)
    {
		TeltaTro.AllTypeWrapper.AllType allType = new TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal(((void*)(pAllType)));
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(*((int*)((nint)pPassThrough + 4)));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		((TeltaTro.ToolsWrapper.IToolStatus)gch.Target).Cancel(allType);
		System.GC.KeepAlive(((object)(allType)));
	}
	public static unsafe void SetCurrentPosition(TeltaTro.ToolsWrapper.MIToolStatusPassThrough* pPassThrough, AllType* pAllType, LPNT* lpntClient, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShift, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bCtrl)
    {
		TeltaTro.AllTypeWrapper.AllType allType = new TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal(((void*)(pAllType)));
		nint pImplPointerForCallbacks;
		System.Runtime.InteropServices.GCHandle gch;
		TeltaTro.Geometry.LPoint lpntClientTemp;
		lpntClientTemp = default(TeltaTro.Geometry.LPoint);
		// Copies the native point into a managed LPoint from its first and second 32-bit ints.
		lpntClientTemp = new TeltaTro.Geometry.LPoint(*((int*)lpntClient), *((int*)((nint)lpntClient + 4)));
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(*((int*)((nint)pPassThrough + 4)));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		((TeltaTro.ToolsWrapper.IToolStatus)gch.Target).CurrentPosition(allType, ref lpntClientTemp, bShift, bCtrl);
		System.GC.KeepAlive(((object)(allType)));
	}
	//================================================================
	// oj
	//================================================================
	[System.Runtime.CompilerServices.SpecialName]
    public static unsafe oj* ToolStatusToHandle(oj* pHandle, TeltaTro.ToolsWrapper.IToolStatus target)
    {
		// Stores a new GCHandle for target in the first four bytes of pHandle and returns pHandle
		// itself.
		System.Runtime.InteropServices.GCHandle gch;
		// Alloc makes a normal handle that keeps target reachable until FreeToolStatusHandle is called;
		// every handle made here must be freed exactly once.
		System.Runtime.InteropServices.GCHandle newHandle = System.Runtime.InteropServices.GCHandle.Alloc(((object)(target)));
		gch = newHandle;
		// The handle value is stored as an Int32, the same width that the Get and Free functions
		// read back.
		System.IntPtr pImplPointer = ((System.IntPtr)(gch));
		*((int*)(pHandle)) = ((int)(pImplPointer.ToInt32()));
		return pHandle;
	}
	/// <summary>
	/// Frees the handle in the slot and writes zero back, so the handle no longer keeps the managed
	/// target alive. Each slot must be freed exactly once, because a second call reads zero, and
	/// converting zero to a GCHandle throws InvalidOperationException.
	/// </summary>
	public static unsafe void FreeToolStatusHandle(oj* pHandle)
    {
		System.Runtime.InteropServices.GCHandle gch;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		System.Runtime.InteropServices.GCHandle handle = gch;
		handle.Free();
		*((int*)(pHandle)) = ((int)(0));
	}
	/// <summary>
	/// Reads the target without freeing the handle; the slot still owns the handle and must later
	/// go through FreeToolStatusHandle.
	/// </summary>
	public static unsafe TeltaTro.ToolsWrapper.IToolStatus GetToolStatusFromHandle(oj* pHandle)
    {
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		return ((TeltaTro.ToolsWrapper.IToolStatus)(gch.Target));
	}
	//================================================================
	// ok
	//================================================================
	[System.Runtime.CompilerServices.SpecialName]
    public static unsafe ok* DataAccessEngineToHandle(ok* pHandle, TeltaTro.DataAccessWrapper.mMIDataAccessEngine target)
    {
		// Uses the same allocate, store and return steps as ToolStatusToHandle, here for a data
		// access engine. FinishTool reads a data access engine from its pass-through in the same
		// way.
		System.Runtime.InteropServices.GCHandle gch;
		System.Runtime.InteropServices.GCHandle newHandle = System.Runtime.InteropServices.GCHandle.Alloc(((object)(target)));
		gch = newHandle;
		System.IntPtr pImplPointer = ((System.IntPtr)(gch));
		*((int*)(pHandle)) = ((int)(pImplPointer.ToInt32()));
		return pHandle;
	}
	public static unsafe void FreeDataAccessEngineHandle(ok* pHandle)
    {
		System.Runtime.InteropServices.GCHandle gch;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		System.Runtime.InteropServices.GCHandle handle = gch;
		// As with tool status handles, the slot is zeroed after the free so it no longer refers to
		// a released handle.
		handle.Free();
		*((int*)(pHandle)) = ((int)(0));
	}
	public static unsafe TeltaTro.DataAccessWrapper.mMIDataAccessEngine GetDataAccessEngineFromHandle(ok* pHandle)
    {
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		// The cast throws InvalidCastException if the slot holds a handle to an object of another
		// type.
		return ((TeltaTro.DataAccessWrapper.mMIDataAccessEngine)(gch.Target));
	}
	//================================================================
	// cbWrapOffscreenBitmap
	//================================================================
	public static unsafe HPALETTE__* GetOffscreenPalette(cbWrapOffscreenBitmap* pBitmap)
    {
		return null;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool IsOffscreenBitmapValid(cbWrapOffscreenBitmap* pBitmap)
    {
		return true;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool IsOffscreenBitmapEnabled(cbWrapOffscreenBitmap* pBitmap)
    {
		return true;
	}
	public static unsafe void ResetOffscreenBitmap(cbWrapOffscreenBitmap* pBitmap)
    {
	}
	public static unsafe void RepaintOffscreenRect(cbWrapOffscreenBitmap* pBitmap, LRECT* pRct)
    {
	}
	public static unsafe void SetOffscreenDeviceContext(cbWrapOffscreenBitmap* pBitmap, HDC__* hdc)
    {
	}

	//================================================================
	// oo
	//================================================================
	[System.Runtime.CompilerServices.SpecialName]
    public static unsafe oo* WindowCallbackToHandle(oo* pHandle, TeltaTro.WindowWrapper.IWindowCallbackWrapper target)
    {
		// Same steps again, for a window callback wrapper; the returned pointer is pHandle itself.
		System.Runtime.InteropServices.GCHandle gch;
		System.Runtime.InteropServices.GCHandle newHandle = System.Runtime.InteropServices.GCHandle.Alloc(((object)(target)));
		gch = newHandle;
		System.IntPtr pImplPointer = ((System.IntPtr)(gch));
		*((int*)(pHandle)) = ((int)(pImplPointer.ToInt32()));
		return pHandle;
	}
	public static unsafe void FreeWindowCallbackHandle(oo* pHandle)
    {
		System.Runtime.InteropServices.GCHandle gch;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		System.Runtime.InteropServices.GCHandle handle = gch;
		// Frees the window callback handle; after this, only a new WindowCallbackToHandle call
		// makes the slot usable again.
		handle.Free();
		*((int*)(pHandle)) = ((int)(0));
	}
	public static unsafe TeltaTro.WindowWrapper.IWindowCallbackWrapper GetWindowCallbackFromHandle(oo* pHandle)
    {
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		return ((TeltaTro.WindowWrapper.IWindowCallbackWrapper)(gch.Target));
	}
	//================================================================
	// om
	//================================================================
	[System.Runtime.CompilerServices.SpecialName]
    public static unsafe om* RegionToHandle(om* pHandle, System.Drawing.Region target)
    {
		// The handle keeps the Region alive until FreeRegionHandle is called; native code holds
		// only the int in pHandle.
		System.Runtime.InteropServices.GCHandle gch;
		System.Runtime.InteropServices.GCHandle newHandle = System.Runtime.InteropServices.GCHandle.Alloc(((object)(target)));
		gch = newHandle;
		System.IntPtr pImplPointer = ((System.IntPtr)(gch));
		*((int*)(pHandle)) = ((int)(pImplPointer.ToInt32()));
		return pHandle;
	}
	public static unsafe void FreeRegionHandle(om* pHandle)
    {
		System.Runtime.InteropServices.GCHandle gch;
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		System.Runtime.InteropServices.GCHandle handle = gch;
		handle.Free();
		*((int*)(pHandle)) = ((int)(0));
	}
	/// <summary>
	/// Returns the same Region instance the handle holds, so changes made through it are seen by
	/// every holder; GetRegionFromHandleCopy returns a clone instead.
	/// </summary>
	public static unsafe System.Drawing.Region GetRegionFromHandle(om* pHandle)
    {
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		return ((System.Drawing.Region)(gch.Target));
	}
	public static unsafe System.Drawing.Region GetRegionFromHandleCopy(om* pHandle)
    {
		nint pImplPointerForCallbacks;
		pImplPointerForCallbacks = default(nint);
		pImplPointerForCallbacks = new System.IntPtr(((int)(*((int*)(pHandle)))));
		// A handle whose target is null gives null here instead of throwing, because of the
		// null-conditional Clone below.
		System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)pImplPointerForCallbacks);
		// Returns a separate copy of the Region, so changes to it are not seen by other holders
		// of the handle.
		return ((System.Drawing.Region)(gch.Target))?.Clone();
	}
}
