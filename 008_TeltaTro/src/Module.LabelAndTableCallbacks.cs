using System;

partial class Module {
#if DUPLICATE_COPY // repeat of the declaration kept in Module.RuntimeImportsAndAllTypeVector.cs
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
public static extern unsafe void delete(void* pointer);
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static extern unsafe bool falloc_(uint size, void** result, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool pool, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool zeroMemory);
#endif
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
public static extern unsafe void QueryTableMetadata(MITableMetadata* metadata);
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe std.KeyedTree* ConvertNodePointer(std.KeyedTree* self, std.TreeKeyComparer* _Parg, mtl.TreeAllocator* _Al)
{
return self;
}
public static unsafe void CopyNodePointer(mtl.TreeNodePointerAllocator* self, std.KeyedTree._Node** _Ptr, std.KeyedTree._Node** _Val)
{
// A null destination is ignored; otherwise only 32 bits are copied, which matches pointer size in
// a 32-bit process.
if ((((void*) _Ptr) != null))
{
*(int*) _Ptr = *(int*) _Val;
}
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe std.TreeCompareWrapper* PassThroughIterator(std.TreeCompareWrapper* self, std.TreeKeyComparer _Parg)
{
return self;
}
public static unsafe void ResetNodePointer(std.KeyedTree._Node** _p)
{
}
public static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
{
sbyte _Tmp;
_Tmp = *_Left;
*_Left = *_Right;
*_Right = _Tmp;
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe mtl.TreeNodePointerAllocator* PassThroughAllocator(mtl.TreeNodePointerAllocator* self, mtl.TreeAllocator* allocator)
{
return self;
}
public static unsafe void DestroyNode(std.KeyedTree._Node* _p)
{
ReleaseNodeResources(_p);
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe mtl.TreeNodeAllocator* PassThroughAllocatorBase(mtl.TreeNodeAllocator* self, mtl.TreeAllocator* allocator)
{
return self;
}
public static unsafe void CopyNodeHandle(std.KeyedTree._Node** _p, std.KeyedTree._Node** _v)
{
if ((((void*) _p) != null))
{
*(int*) _p = *(int*) _v;
}
}
/// <summary>
/// Scalar deleting destructor shape: resources are always released, and the memory itself is freed
/// only when bit 0 of flags is set, so array or in-place destruction can pass 0.
/// </summary>
public static unsafe void* DeleteNode(std.KeyedTree._Node* self, uint flags)
{
ReleaseNodeResources(self);
// Without bit 0 the storage belongs to the caller and must not be freed here.
if ((flags & 1) != 0)
{
delete(((void*) self));
}
return ((void*) self);
}
public static unsafe void ReleaseNodeResources(std.KeyedTree._Node* self)
{
// The node's value begins 12 bytes into the node, after the three link pointers plus header of the
// 32-bit tree node layout.
DestroyNodeValue(((std.NodeValue*) ((byte*)self + 12)));
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool AllocateNodes(uint size, std.KeyedTree._Node** pPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool Pool, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool zeroMem)
{
return falloc_(size, ((void**) pPtr), Pool, zeroMem);
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe std.OwnerPointer* SetNodeOwner(std.OwnerPointer* self, OwnerNode* _Ptr)
{
*(OwnerNode**)self = _Ptr;
return self;
}
public static unsafe OwnerNode* GetNodeOwner(std.OwnerPointer* self)
{
return *(OwnerNode**) self;
}
public static unsafe OwnerNode* GetNodeHead(std.OwnerPointer* self)
{
return *(OwnerNode**) self;
}
public static unsafe OwnerNode* GetNodeTail(std.OwnerPointer* self)
{
return *(OwnerNode**) self;
}
public static unsafe void RaiseSelectionChanged(MIKeyListSetSelectionEventSink* self, MITable* table, SelectionSet* selection, cToolSettings* tools, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bSelect, MITable* pResultSetTable)
{
IntPtr m_gch;
// The managed sink is reached through a GCHandle stored as a 32-bit int at byte offset 12 of the
// native sink; the cast back to GCHandle only works while that handle has not been freed.
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
TeltaTro.SelectionWrapper.mKeyListSet managedType = (TeltaTro.SelectionWrapper.mKeyListSet) gcH.Target;
managedType._OnSelectionChanged(table, selection, bSelect, pResultSetTable);
}
public static unsafe void OnSelectionRangeChanged(MIKeyListSetSelectionEventSink* self, MITable* table, NODE_RANGE* NodeRange, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bSelect)
{

}
public static unsafe void AdviseSelectionSink(MIKeyListSetSelectionEventSink* self, MISubject* pSubject, _GUID* guidEventSink)
{

}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe SelectionHandle* CreateSelectionHandle(SelectionHandle* self, TeltaTro.SelectionWrapper.mKeyListSet target)
{
{
// GCHandle.Alloc creates a normal (non-pinned) handle, so the target stays alive but may move;
// native code keeps only the handle value, never an object address.
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeSelectionHandle(SelectionHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			// Free must run exactly once per Alloc; the slot is zeroed afterwards so a later read
			// sees 0 instead of a stale handle value.
			gcH.Free();
*(int*)self = 0;

}
public static unsafe TeltaTro.SelectionWrapper.mKeyListSet GetSelectionListTarget(SelectionHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.SelectionWrapper.mKeyListSet) (gcH.Target));
}
public static unsafe TeltaTro.SelectionWrapper.mKeyListSet GetSelectionListCurrent(SelectionHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.SelectionWrapper.mKeyListSet) (gcH.Target));
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLabelModifierEnabled(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback) (gcH.Target)).Enabled;

}
public static unsafe void ApplyModifierToApp(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* self, TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
{
ApplyLabelModifier(self, pmApp, pmTable);
}
public static unsafe void ApplyModifierToTable(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* self, TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
{
ApplyLabelModifier(self, pmApp, pmTable);
}
public static unsafe void ReleaseLabelModifier(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* self)
{
DisposeLabelModifier(self);

}
public static unsafe void GetLabelModifierValue(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* self, mtl.ModifierStateHolder** value)
{
// A zero field at offset 20 leaves *value untouched, so the caller must initialise it beforehand.
uint _Ptr = (uint)(*(int*)((byte*)self + 20));
if ((_Ptr != 0))
			{
*(int*) value = unchecked((int)_Ptr);
}
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsThemeModifierEnabled(TeltaTro.GeoObjectDocWrapper.ThemeLabelModifierPassthrough* self)
{
IntPtr m_gch;
// The theme passthrough keeps its handle at offset 16, not 12 like the label modifier passthrough;
// the offsets are not interchangeable.
m_gch = new IntPtr((*(int*)((byte*)self + 16)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback) (gcH.Target)).Enabled;

}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe LabelModifierHandle* CreateLabelModifierHandle(LabelModifierHandle* self, TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeLabelModifierHandle(LabelModifierHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;

}
public static unsafe LabelModifierHandle* SetLabelModifierTarget(LabelModifierHandle* self, TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback target)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
// Retargets the existing handle instead of allocating a new one, so the native slot value stays
// the same and no Free is needed.
gcH.Target = target;
return self;
}
public static unsafe TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback GetLabelModifierTarget(LabelModifierHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback) (gcH.Target));
}
public static unsafe TeltaTro.AllTypeWrapper.AllType[] GetAllTypeArray(HandleSlot* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.AllTypeWrapper.AllType[]) (gcH.Target));
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe ThemeModifierHandle* CreateThemeModifierHandle(ThemeModifierHandle* self, TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeThemeModifierHandle(ThemeModifierHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;
}
public static unsafe TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback GetThemeModifierTarget(ThemeModifierHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback) (gcH.Target));

}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1050(CGeoLayerInfo* self)
{
// Reads raw bytes from fixed offsets of the native layer info; any change to the native struct
// layout silently shifts these reads. Each byte counts as true when non-zero.
return *((byte*)self + 0x41A) != 0;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1112(CGeoLayerInfo* self)
{
return *((byte*)self + 0x458) != 0;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1136(CGeoLayerInfo* self)
{
return *((byte*)self + 0x470) != 0;
}
public static unsafe cFont* GetLayerFont2(CGeoLayerInfo* self)
{
// A pointer stored in the layer info; it may be null and the font is still owned by the native
// side.
return *(cFont**)((byte*)self + 0x474);
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1145(CGeoLayerInfo* self)
{
return *((byte*)self + 0x479) != 0;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1146(CGeoLayerInfo* self)
{
return *((byte*)self + 0x47A) != 0;
}
public static unsafe int GetLayerIntValue(CGeoLayerInfo* self)
{
return *(int*)((byte*)self + 0x47C);
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLayerFlagSet1152(CGeoLayerInfo* self)
{
return *((byte*)self + 0x480) != 0;
}
public static unsafe short GetLayerShortAt1154(CGeoLayerInfo* self)
{
return *(short*)((byte*)self + 0x482);
}
public static unsafe short GetLayerShortAt1156(CGeoLayerInfo* self)
{
return *(short*)((byte*)self + 0x484);
}
public static unsafe short GetLayerShortAt1158(CGeoLayerInfo* self)
{
return *(short*)((byte*)self + 0x486);
}
public static unsafe short GetLayerShortAt1160(CGeoLayerInfo* self)
{
return *(short*)((byte*)self + 0x488);
}
public static unsafe void* DeleteLabelSourceCallback(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self, uint flags)
{
DestroyLabelSourceCallback(self);
if ((flags & 1) != 0)
{
delete(((void*) self));
}
return ((void*) self);
}
public static unsafe void ForwardLabelAngleUpdate(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self, char* pszKey, double angle)
{
IntPtr m_gch;
// Label source passthrough stores its handle at offset 4, right after the vtable pointer.
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).UpdateLabelAngle(new string(pszKey), angle);
}
public static unsafe void ForwardLabelDisable(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self, char* pszKey)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).UpdateLabelDisable(new string(pszKey));
}
public static unsafe void ForwardLabelDestroyed(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).OnDestroyed();
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool IsLabelSourceVisible(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).Visible;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool HasLabelsToDraw(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).HasLabelsToDraw;
}
public static unsafe double GetLabelMapScale(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).MapScale;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool AllowLabelTableClose(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* self)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target)).AllowTableClose;
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe LabelSourceHandle* CreateLabelSourceHandle(LabelSourceHandle* self, TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeLabelSourceHandle(LabelSourceHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;
}
public static unsafe TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback GetLabelSourceTarget(LabelSourceHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback) (gcH.Target));
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool HasDropShadow2(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, MIDataKey* dataKey)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).HasDropShadow(StringFromKey(dataKey));

}
public static unsafe int GetDropShadowHorizontalOffset(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, MIDataKey* dataKey)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).DropShadowHorizontalOffset(StringFromKey(dataKey));

}
public static unsafe int GetDropShadowVerticalOffset(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, MIDataKey* dataKey)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).DropShadowVerticalOffset(StringFromKey(dataKey));

}
public static unsafe void RepositionPort2(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, MIDataKey* dataKey, LRECT* lrectClient)
{
TeltaTro.Geometry.LRect managedRect;
// Copies the four ints of the native LRECT into a managed LRect; the callee's changes are copied back
// to lrectClient after the call.
managedRect = new TeltaTro.Geometry.LRect((*(int*)lrectClient), (*(int*)((byte*)lrectClient + 4)), (*(int*)((byte*)lrectClient + 8)), (*(int*)((byte*)lrectClient + 12)));
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).RepositionPort(StringFromKey(dataKey), ref managedRect);
*(TeltaTro.Geometry.LRect*)lrectClient = managedRect;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool GetPrinting(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self)
{
// The printing flag lives in the native object itself at offset 8 rather than in the managed
// target, so it can be read without touching the handle.
return *((byte*)self + 0x8) != 0;

}
public static unsafe void SetPrinting(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bPrinting)
{
*(bool*)((byte*)self + 0x8) = bPrinting;
}
public static unsafe void RemovePort2(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, MIDataKey* dataKey)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).RemovePort(StringFromKey(dataKey));
}
public static unsafe void ScrollRulers2(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* self, int xDisplacement, int yDisplacement)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 4)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target)).ScrollRulers(xDisplacement, yDisplacement);

}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe LayoutFeatureHandle* CreateLayoutFeatureHandle(LayoutFeatureHandle* self, TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeLayoutFeatureHandle(LayoutFeatureHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;
}
public static unsafe TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties GetLayoutFeatureTarget(LayoutFeatureHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties) (gcH.Target));
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe GraphicsHandle* CreateGraphicsHandle(GraphicsHandle* self, System.Drawing.Graphics target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeGraphicsHandle(GraphicsHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;
}
public static unsafe System.Drawing.Graphics GetGraphicsTarget(GraphicsHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((System.Drawing.Graphics) (gcH.Target));
}
public static unsafe System.Drawing.Graphics GetGraphicsCurrent(GraphicsHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((System.Drawing.Graphics) (gcH.Target));
}
public static unsafe void* DeleteColumnInfo(MIColumnInfo* self, uint flags)
{
ReleaseColumnInfo(self);
if ((flags & 1) != 0)
{
delete(((void*) self));
}
return ((void*) self);
}
public static unsafe std.AllTypeVector.iterator* CopyIterator(std.AllTypeVector* self, std.AllTypeVector.iterator* result)
{
*(int*)result = *(int*)((byte*)self + 4);
return result;
}
public static unsafe AllType** GetIteratorPointer2(std.AllTypeVector.iterator* self)
{
return *(AllType***)self;
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe std.AllTypeVector.iterator* SetIteratorPointer(std.AllTypeVector.iterator* self, AllType** _Ptr)
{
*(AllType***)self = _Ptr;
return self;
}
public static unsafe std.AllTypeVector.iterator* OffsetIterator(std.AllTypeVector.iterator* self, int _Off)
{
*(int*)self += _Off << 2;
return self;
}
public static unsafe Metadata* GetSessionMetadata(MITableSessionMetadata* self)
{
return *(Metadata**)((byte*)self + 4);
}
public static unsafe Metadata* GetTableMetadata(MITableMetadata* self)
{
// The native query fills the structure first, so the pointer at offset 16 is valid only after this
// call.
QueryTableMetadata(self);
return *(Metadata**)((byte*)self + 16);
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe ParameterCollectionHandle* CreateParameterCollectionHandle(ParameterCollectionHandle* self, TeltaTro.DataAccessWrapper.mMIParameterCollection target)
{
{
System.Runtime.InteropServices.GCHandle m_gch = System.Runtime.InteropServices.GCHandle.Alloc(target);
			IntPtr handleValue = (IntPtr)(m_gch);
			*(int*)self = handleValue.ToInt32();
return self;
}

}
public static unsafe void FreeParameterCollectionHandle(ParameterCollectionHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
			gcH.Free();
*(int*)self = 0;
}
public static unsafe ParameterCollectionHandle* SetParameterCollectionTarget(ParameterCollectionHandle* self, TeltaTro.DataAccessWrapper.mMIParameterCollection target)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
gcH.Target = target;
return self;
}
public static unsafe TeltaTro.DataAccessWrapper.mMIParameterCollection GetParameterCollectionTarget(ParameterCollectionHandle* self)
{
IntPtr m_gch;
m_gch = new IntPtr(*(int*)self);
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.DataAccessWrapper.mMIParameterCollection) (gcH.Target));
}
public static unsafe std._Scalar_ptr_iterator_tag MakeScalarIteratorTag(uint* first, uint* last)
{
// The pointer arguments are not read; only the tag type matters to the caller.
return new std._Scalar_ptr_iterator_tag();
}
public static unsafe MIAddColumnDef* CreateAddColumnDef()
{
// Allocates 192 bytes for the column definition; InitializeColumnInfo runs only when the
// allocation returned non-null.
MIAddColumnDef* unmanagedAddColumnDef = (MIAddColumnDef*)@new(192);
bool constructed = false;
try
{
	// A null allocation returns null without constructing anything.
	if (unmanagedAddColumnDef != null) 
	{
		InitializeColumnInfo((MIColumnInfo*)unmanagedAddColumnDef);
		constructed = true;
		return unmanagedAddColumnDef;
	}
	constructed = true;
	return null;
}
finally
{
	// Reached only when InitializeColumnInfo throws, so the raw block is released and no
	// half-built definition escapes.
	if (!constructed)
	{
		delete(unmanagedAddColumnDef);
	}
}
}
[System.Runtime.CompilerServices.SpecialName()]
public static unsafe MIAddColumnDef* InitializeAddColumnDef(MIAddColumnDef* self)
{
InitializeColumnInfo((MIColumnInfo*)self);
return self;

}
public static unsafe void* DeleteAddColumnDef(MIAddColumnDef* self, uint flags)
{
ReleaseAddColumnDef(self);
if ((flags & 1) != 0)
{
delete(((void*) self));
}
return ((void*) self);

}
public static unsafe void ReleaseAddColumnDef(MIAddColumnDef* self)
{
ReleaseColumnInfo((MIColumnInfo*)self);
}
public static unsafe void* DeleteCountedObject(mtl.OrdinalVector* self, uint flags)
{
ReleaseOrdinalVector((OrdinalVector*)self);
if ((flags & 1) != 0)
{
delete(((void*) self));
}

return ((void*) self);
}
public static unsafe void AdviseTableSink(MITableTableEventSink* self, MISubject* pSubject, _GUID* guidEventSink)
{

}
public static unsafe int RequestTableClose(MITableTableEventSink* self, MITable* pTable)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;


// Maps the managed answer to native codes: 2 when the managed table refuses the close, 0 when it
// allows it.
if (!((TeltaTro.DataAccessWrapper.mMITable) (gcH.Target))._OnTableCloseRequest())
{
return 2;
}
else
{
return 0;
}

}
public static unsafe void NotifyTableClosing(MITableTableEventSink* self, MITable* pTable)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.DataAccessWrapper.mMITable) (gcH.Target))._OnTableIsClosing();
}
public static unsafe void NotifyTableClosed(MITableTableEventSink* self, MITable* pTable)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.DataAccessWrapper.mMITable) (gcH.Target))._OnTableClosed();
}
public static unsafe void NotifyTablePacked(MITableTableEventSink* self, MITable* pTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bKeysChanged)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
((TeltaTro.DataAccessWrapper.mMITable) (gcH.Target))._OnTablePacked(bKeysChanged);
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public static unsafe bool RequestGeographicUpdates(MITableTableEventSink* self, MITable* pTable)
{
IntPtr m_gch;
m_gch = new IntPtr((*(int*)((byte*)self + 12)));
System.Runtime.InteropServices.GCHandle gcH = (System.Runtime.InteropServices.GCHandle) m_gch;
return ((TeltaTro.DataAccessWrapper.mMITable) (gcH.Target))._OnRequestForInterestInGeographicUpdates();

}
} // Module
