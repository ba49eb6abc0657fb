using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
#if HIDDEN_NATIVE_NAMES // native declaration with its library and entry names hidden (DllImport("")): left out
	[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static unsafe void ReportError(global::Ixbemex.eErrorLevel errorLevel, int resourceId, char* resourceText, _GUID* componentGuid, int errorId, char* message0, char* message1);

	[System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal extern static unsafe void ReportError(global::Ixbemex.eErrorLevel errorLevel, char* resourceText, _GUID* componentGuid, int errorId, char* message0, char* message1);
#endif

	internal static unsafe global::Ixbemex.ALLTYPE_TYPE GetItemAllType(global::NetObjectExprPacketItemImpl* self, global::Ixbemex.ExprPacket* context)
	{
		// The handler slot is read as a 32-bit value stored at offset 4 of the block whose address
		// sits at offset 44 of the packet item; these offsets assume 32-bit pointers and must
		// match the native layout exactly.
		global::TeltaTro.DataAccessWrapper.IInternalObjectHandler handler = GetInternalObjectHandler((global::arm*)(*(int*)((nint)self + 44) + 4));
		// A cleared or missing handler yields type 0, the same value returned for coordinate
		// systems and unmapped database types, so callers cannot tell these cases apart.
		if (null == handler)
		{
			return (global::Ixbemex.ALLTYPE_TYPE)0;
		}

		// Strings and keys both map to expression type 1, so a key field is handed to expressions
		// as if it were a string.
		switch (handler.Get_MIDbType())
		{
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeInt:
			return (global::Ixbemex.ALLTYPE_TYPE)3;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeSmallInt:
			return (global::Ixbemex.ALLTYPE_TYPE)4;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeDouble:
			return (global::Ixbemex.ALLTYPE_TYPE)8;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeDecimal:
			return (global::Ixbemex.ALLTYPE_TYPE)2;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeBoolean:
			return (global::Ixbemex.ALLTYPE_TYPE)6;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeString:
			return (global::Ixbemex.ALLTYPE_TYPE)1;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeDate:
			return (global::Ixbemex.ALLTYPE_TYPE)5;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeGeoObject:
			return (global::Ixbemex.ALLTYPE_TYPE)13;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeBinary:
			return (global::Ixbemex.ALLTYPE_TYPE)27;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeMIKey:
			return (global::Ixbemex.ALLTYPE_TYPE)1;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeCoordSys:
			return (global::Ixbemex.ALLTYPE_TYPE)0;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeMIStyle:
			return (global::Ixbemex.ALLTYPE_TYPE)36;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeMIRaster:
			return (global::Ixbemex.ALLTYPE_TYPE)37;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeMIGrid:
			return (global::Ixbemex.ALLTYPE_TYPE)38;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeMIWms:
			return (global::Ixbemex.ALLTYPE_TYPE)39;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeInt64:
			return (global::Ixbemex.ALLTYPE_TYPE)40;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeDateTime:
			return (global::Ixbemex.ALLTYPE_TYPE)43;
		case global::TeltaTro.DataAccessWrapper.EmMIDbType.miDbTypeTime:
			return (global::Ixbemex.ALLTYPE_TYPE)42;
		// Any database type added later falls through to 0 until it is given its own case here.
		default:
			return (global::Ixbemex.ALLTYPE_TYPE)0;
		}
	}

	/// <summary>
	/// Every item is reported with expression type 1 regardless of the packet item or context
	/// passed in.
	/// </summary>
	internal static unsafe global::Ixbemex.EXPRESSION_TYPE GetItemExpressionType(global::NetObjectExprPacketItemImpl* self, global::Ixbemex.ExprPacket* context)
	{
		return (global::Ixbemex.EXPRESSION_TYPE)1;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.DataAccessWrapper.IInternalObjectHandler GetInternalObjectHandler(global::arm* self)
	{
		// Each slot holds a GCHandle converted to a 32-bit integer, so the slot must have been
		// filled by the matching Init method and not yet freed; a zero or stale value makes
		// FromIntPtr fail or return the wrong object.
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.DataAccessWrapper.IInternalObjectHandler)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeInternalObjectHandler(global::arm* self)
	{
		// Free must run exactly once per Init; freeing twice or after the slot is reused corrupts
		// the handle table, and zeroing the slot afterwards marks it as empty.
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe global::arm* InitInternalObjectHandler(global::arm* self, global::TeltaTro.DataAccessWrapper.IInternalObjectHandler target)
	{
		// GCHandle.Alloc creates a normal handle, so the object stays alive and reachable from
		// native code until the matching Free call; a slot that is never freed keeps its object
		// alive for the whole process.
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe global::System.Data.IDataParameter GetDataParameter(global::arn* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::System.Data.IDataParameter)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDataParameter(global::arn* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe global::arn* InitDataParameter(global::arn* self, global::System.Data.IDataParameter target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	/// <summary>
	/// Bit 0x80 carries the interleave flag and the low seven bits the pattern; for example pattern
	/// 5 with interleave gives 133, and 133 without interleave gives 5 again.
	/// </summary>
	internal static short ApplyPatternInterleave(short sPattern, [MarshalAs(UnmanagedType.U1)] bool bInterleaved)
	{
		int pattern;
		if (bInterleaved)
		{
			// Any bits above 0x7F in the input are kept when setting the flag, but clearing it
			// also drops them.
			pattern = sPattern | 0x80;
		}
		else
		{
			pattern = sPattern & 0x7F;
		}
		return (short)pattern;
	}

	/// <summary>
	/// Strips the interleave flag so patterns compare by their base value, for example 133 becomes
	/// 5.
	/// </summary>
	internal static short GetBasePattern(global::Ixbemex.PAT_STYLE sPattern)
	{
		return (short)((int)sPattern & 0x7F);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SelectToolGetDynamicSelectionMode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self)
	{
		// The select tool data handle sits at offset 4 of the pass-through block, and the object
		// window handle sits at offset 8.
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		bool dynamicSelectionMode = iSelectToolData.GetDynamicSelectionMode();
		// Keeps the handle target alive until after the managed call returns, so it cannot be
		// collected while the native caller still expects the result.
		GC.KeepAlive(SelectToolDataValue(selectToolDataHandle));
		return dynamicSelectionMode;
	}

	internal static unsafe global::RendererEditMode SelectToolGetEditMode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.eEditMode editMode = SelectToolDataTarget(selectToolDataHandle).GetEditMode();
		GC.KeepAlive(SelectToolDataValue(selectToolDataHandle));
		// The cast relies on both edit mode enums sharing the same numeric values.
		return (global::RendererEditMode)editMode;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SelectToolGetLabelsAreEditable(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		bool labelsAreEditable = iSelectToolData.GetLabelsAreEditable();
		GC.KeepAlive(SelectToolDataValue(selectToolDataHandle));
		return labelsAreEditable;
	}

	internal static unsafe global::eDuplicateNodes SelectToolGetMoveDuplicateNodesMode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.GeoObjectDocWrapper.eDuplicateNodes moveDuplicateNodesMode = SelectToolDataTarget(selectToolDataHandle).GetMoveDuplicateNodesMode();
		GC.KeepAlive(SelectToolDataValue(selectToolDataHandle));
		return (global::eDuplicateNodes)moveDuplicateNodesMode;
	}

	internal static unsafe global::eDuplicateNodes SelectToolGetDeleteDuplicateNodesMode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.GeoObjectDocWrapper.eDuplicateNodes deleteDuplicateNodesMode = SelectToolDataTarget(selectToolDataHandle).GetDeleteDuplicateNodesMode();
		GC.KeepAlive(SelectToolDataValue(selectToolDataHandle));
		return (global::eDuplicateNodes)deleteDuplicateNodesMode;
	}

	internal static unsafe void SelectToolSetSelectedNode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self, double x, double y)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		iSelectToolData.SetSelectedNode(x, y);
	}

	internal static unsafe void SelectToolSetObjWin(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC pmObjWin)
	{
		dr* pTheObjectInStringFormat = (dr*)((nint)self + 8);
		// Replaces the object held in the slot at offset 8 with the given window record.
		idn(pTheObjectInStringFormat, pmObjWin);
	}

	internal static unsafe void SelectToolSetIsSelectedNode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bIsSelectedNode)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		iSelectToolData.SetIsSelectedNode(bIsSelectedNode);
	}

	internal static unsafe void SelectToolSetIsDeselectedAllNodes(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bIsDeselectedAllNodes)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		iSelectToolData.SetIsDeselectedAllNodes(bIsDeselectedAllNodes);
	}

	internal static unsafe void SelectToolSetIsDeletedNode(global::TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* self, [MarshalAs(UnmanagedType.U1)] bool bIsDeletedNode)
	{
		atv* selectToolDataHandle = (atv*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.ISelectToolData iSelectToolData = SelectToolDataTarget(selectToolDataHandle);
		iSelectToolData.SetIsDeletedNode(bIsDeletedNode);
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.ToolsWrapper.ISelectToolData SelectToolDataTarget(atv* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.ToolsWrapper.ISelectToolData)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.ToolsWrapper.ISelectToolData SelectToolDataValue(atv* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.ToolsWrapper.ISelectToolData)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeSelectToolData(atv* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe atv* InitSelectToolData(atv* self, global::TeltaTro.ToolsWrapper.ISelectToolData target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC ObjWinTarget(dr* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC ObjWinValue(dr* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC)gCHandle.Target;
	}

	internal static unsafe dr* InitObjWin(dr* self, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	internal static unsafe global::Ixbemex.CXFORM* ToolGetTransform(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self)
	{
		// The transform pointer at offset 20 is computed lazily; a zero value triggers jhi to fill
		// it in before it is returned.
		if (*(int*)((nint)self + 20) == 0)
		{
			jhi(self);
		}
		return (global::Ixbemex.CXFORM*)(*(int*)((nint)self + 20));
	}

	internal static unsafe global::GeoObjectHitTest* ToolGetHitTest(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self)
	{
		// The pass-through block is not used; the hit test comes only from jzt.
		return jzt();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolGetSnapMode(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self)
	{
		avh* toolDataHandle = (avh*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolData iToolData = ToolDataTarget(toolDataHandle);
		bool snapMode = iToolData.GetSnapMode();
		GC.KeepAlive(ToolDataValue(toolDataHandle));
		return snapMode;
	}

	internal static unsafe short ToolGetSnapTolerance(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self)
	{
		avh* toolDataHandle = (avh*)((nint)self + 4);
		short snapTolerance = ToolDataTarget(toolDataHandle).GetSnapTolerance();
		GC.KeepAlive(ToolDataValue(toolDataHandle));
		return snapTolerance;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolGetInfoTipMode(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self)
	{
		avh* toolDataHandle = (avh*)((nint)self + 4);
		bool infoTipMode = ToolDataTarget(toolDataHandle).GetInfoTipMode();
		GC.KeepAlive(ToolDataValue(toolDataHandle));
		return infoTipMode;
	}

	internal static unsafe void ToolSetWindow(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self, global::TeltaTro.WindowWrapper.mWindow pmWindow, int hwnd)
	{
		// The window handle slot at offset 12 must already hold a live handle, because
		// AssignWindow retargets it rather than allocating one; the raw window handle is stored
		// separately at offset 16.
		avg* pmWnd = (avg*)((nint)self + 12);
		AssignWindow(pmWnd, pmWindow);
		*(int*)((nint)self + 16) = hwnd;
	}

	internal static unsafe void ToolSetObjWin(global::TeltaTro.ToolsWrapper.MIToolDataPassThrough* self, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC pmObjWin)
	{
		dr* pObjWin = (dr*)((nint)self + 8);
		idn(pObjWin, pmObjWin);
		// Calls jhi after the object window changes, so anything it derives from that window is
		// refreshed before the next transform request.
		jhi(self);
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.WindowWrapper.mWindow WindowTarget(avg* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.WindowWrapper.mWindow)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.WindowWrapper.mWindow WindowValue(avg* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.WindowWrapper.mWindow)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe avg* AssignWindow(avg* self, global::TeltaTro.WindowWrapper.mWindow target)
	{
		// Changes only the handle target; the handle keeps its identity, so native copies of the
		// slot value stay valid.
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Target = target;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeWindow(avg* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe avg* InitWindow(avg* self, global::TeltaTro.WindowWrapper.mWindow target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.ToolsWrapper.IToolData ToolDataTarget(avh* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.ToolsWrapper.IToolData)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.ToolsWrapper.IToolData ToolDataValue(avh* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.ToolsWrapper.IToolData)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeToolData(avh* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe avh* InitToolData(avh* self, global::TeltaTro.ToolsWrapper.IToolData target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusStart(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType)
	{
		// The status callback handle is at offset 4 of the status pass-through block, and the data
		// access engine handle is at offset 8.
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		// bAllowDelete is false because the native caller owns pAllType; the wrapper must never
		// delete it, and the pointer is valid only for the length of this call.
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		bool result = iToolStatus.Start(allType);
		// Keeps the wrapper alive until the callback returns, so no finalizer can act on the
		// borrowed native value during the call.
		GC.KeepAlive(allType);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusInProgress(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		bool result = iToolStatus.InProgress(allType);
		GC.KeepAlive(allType);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusFinish(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		bool result = iToolStatus.Finish(allType);
		GC.KeepAlive(allType);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusFinish(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::MIToolStatus.OperationMode Mode)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		// The cast relies on both operation mode enums sharing the same numeric values.
		global::TeltaTro.ToolsWrapper.mOperationMode _mode = (global::TeltaTro.ToolsWrapper.mOperationMode)Mode;
		return iToolStatus.Finish(_mode);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusFinish(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.MIKeyListSet* pKeyListSet, global::Ixbemex.SelectionType eSelType)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		avx* dataAccessEngineHandle = (avx*)((nint)self + 8);
		global::TeltaTro.DataAccessWrapper.mMIDataAccessEngine mDataAccessEngine = DataAccessEngineTarget(dataAccessEngineHandle);
		// The key list wrapper is built over the native set for this call only and is disposed as
		// soon as the callback returns, so the callback must not keep a reference to it.
		global::TeltaTro.SelectionWrapper.mKeyListSet mKeyListSet = new global::TeltaTro.SelectionWrapper.mKeyListSet(mDataAccessEngine, pKeyListSet);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.ToolsWrapper.SelectionType _eSelType = (global::TeltaTro.ToolsWrapper.SelectionType)eSelType;
		bool result = iToolStatus.Finish(mKeyListSet, _eSelType);
		if (mKeyListSet != null)
		{
			((global::System.IDisposable)mKeyListSet).Dispose();
		}
		GC.KeepAlive(mKeyListSet);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ToolStatusComplete(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		bool result = iToolStatus.Complete(allType);
		GC.KeepAlive(allType);
		return result;
	}

	internal static unsafe void ToolStatusSelectedNodeUpdated(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		iToolStatus.SelectedNodeUpdated();
	}

	internal static unsafe void ToolStatusCancel(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		iToolStatus.Cancel(allType);
		GC.KeepAlive(allType);
	}

	internal static unsafe void ToolStatusCurrentPosition(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType, global::Ixbemex.LPNT* lpntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)] bool bCtrl)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		// The native point is read as two 32-bit integers, x at offset 0 and y at offset 4, and
		// copied, so changes the callback makes through the ref point never reach the native
		// caller.
		global::TeltaTro.Geometry.LPoint point_client = new global::TeltaTro.Geometry.LPoint(*(int*)lpntClient, *(int*)((nint)lpntClient + 4));
		iToolStatus.CurrentPosition(allType, ref point_client, bShift, bCtrl);
		GC.KeepAlive(allType);
	}

	internal static unsafe void ToolStatusSnappedToNodeStart(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType, global::Ixbemex.LPNT* lpntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)] bool bCtrl)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		global::TeltaTro.Geometry.LPoint point_client = new global::TeltaTro.Geometry.LPoint(*(int*)lpntClient, *(int*)((nint)lpntClient + 4));
		iToolStatus.SnappedToNodeStart(allType, ref point_client, bShift, bCtrl);
		GC.KeepAlive(allType);
	}

	internal static unsafe void ToolStatusSnappedToNodeComplete(global::TeltaTro.ToolsWrapper.MIToolStatusPassThrough* self, global::Ixbemex.AllType* pAllType, global::Ixbemex.LPNT* lpntClient, [MarshalAs(UnmanagedType.U1)] bool bShift, [MarshalAs(UnmanagedType.U1)] bool bCtrl)
	{
		avy* pmCallbackClass = (avy*)((nint)self + 4);
		global::TeltaTro.ToolsWrapper.IToolStatus iToolStatus = ToolStatusTarget(pmCallbackClass);
		global::TeltaTro.AllTypeWrapper.AllType allType = new global::TeltaTro.AllTypeWrapper.AllType();
		allType.SetUnManagedInternal((void*)pAllType, bAllowDelete: false);
		global::TeltaTro.Geometry.LPoint point_client = new global::TeltaTro.Geometry.LPoint(*(int*)lpntClient, *(int*)((nint)lpntClient + 4));
		iToolStatus.SnappedToNodeComplete(allType, ref point_client, bShift, bCtrl);
		GC.KeepAlive(allType);
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.DataAccessWrapper.mMIDataAccessEngine DataAccessEngineTarget(avx* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.DataAccessWrapper.mMIDataAccessEngine)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDataAccessEngine(avx* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe avx* InitDataAccessEngine(avx* self, global::TeltaTro.DataAccessWrapper.mMIDataAccessEngine target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.ToolsWrapper.IToolStatus ToolStatusTarget(avy* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.ToolsWrapper.IToolStatus)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeToolStatus(avy* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe avy* InitToolStatus(avy* self, global::TeltaTro.ToolsWrapper.IToolStatus target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	/// <summary>
	/// The offscreen bitmap callbacks supply fixed answers: no palette, creating and drawing always
	/// allowed, and release, invalidate and draw do nothing.
	/// </summary>
	internal static unsafe global::HPALETTE__* OffscreenBitmapGetPalette(global::cbWrapOffscreenBitmap* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool OffscreenBitmapCanCreate(global::cbWrapOffscreenBitmap* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool OffscreenBitmapCanDraw(global::cbWrapOffscreenBitmap* self)
	{
		return true;
	}

	internal static unsafe void OffscreenBitmapRelease(global::cbWrapOffscreenBitmap* self)
	{
	}

	internal static unsafe void OffscreenBitmapInvalidate(global::cbWrapOffscreenBitmap* self, global::Ixbemex.LRECT* pRct)
	{
	}

	internal static unsafe void OffscreenBitmapDraw(global::cbWrapOffscreenBitmap* self, global::Ixbemex.TeltaTroGraphics* pGraphics)
	{
	}

	[SecuritySafeCritical]
	internal static unsafe global::TeltaTro.WindowWrapper.IWindowCallbackWrapper WindowCallbackTarget(axi* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		return (global::TeltaTro.WindowWrapper.IWindowCallbackWrapper)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeWindowCallback(axi* self)
	{
		nint intPtr = new IntPtr(*(int*)self);
		global::System.Runtime.InteropServices.GCHandle gCHandle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		gCHandle.Free();
		*(int*)self = 0;
	}

	internal static unsafe axi* InitWindowCallback(axi* self, global::TeltaTro.WindowWrapper.IWindowCallbackWrapper target)
	{
		IntPtr intPtr = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(target));
		*(int*)self = intPtr.ToInt32();
		return self;
	}

	/// <summary>
	/// Overload taking the resource id, which forwards to the native entry with no resource text;
	/// note the argument order differs from the native entry point, where the resource id comes
	/// first.
	/// </summary>
	internal static unsafe void ReportError(global::Ixbemex.eErrorLevel iErrorLevel, _GUID* ComponentGUID, int iErrorID, int iResourceID, char* pMsg0, char* pMsg1)
	{
		ReportError(iErrorLevel, iResourceID, null, ComponentGUID, iErrorID, pMsg0, pMsg1);
	}
}
