using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ManagedLabelModifierIsEnabled(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* passthrough)
    {
        return GetManagedLabelModifierCallback((afo*)((byte*)passthrough + 12)).Enabled;
    }

    internal static unsafe void ManagedLabelModifierNotifyForLabel(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* passthrough
                                                                   ,TeltaTro.ApplicationWrapper.mMIApp pmApp
                                                                   ,TeltaTro.DataAccessWrapper.mMITable pmTable
    )
    {
        gzz(passthrough
            ,pmApp
            ,pmTable
        );
    }

    internal static unsafe void ManagedLabelModifierNotifyForSizeChange(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* passthrough
                                                                        ,TeltaTro.ApplicationWrapper.mMIApp pmApp
                                                                        ,TeltaTro.DataAccessWrapper.mMITable pmTable
    )
    {
        gzz(passthrough
            ,pmApp
            ,pmTable
        );
    }

    internal static unsafe void ManagedLabelModifierApplicationClosing(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* passthrough)
    {
        hab(passthrough);
    }

    internal static unsafe void ManagedLabelModifierReportStatus(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* passthrough
                                                                 ,std.aap** status
    )
    {
        uint statusValue = (uint)(*(int*)((byte*)passthrough + 20));
        if (statusValue != 0U)
        {
            *(int*)status = (int)statusValue;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThemeLabelModifierIsEnabled(TeltaTro.GeoObjectDocWrapper.ThemeLabelModifierPassthrough* passthrough)
    {
        return GetThemeLabelModifierCallback((afn*)((byte*)passthrough + 16)).Enabled;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback GetThemeLabelModifierCallback(afn* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeThemeLabelModifierCallback(afn* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Free();
        *(int*)holder = 0;
    }

    internal static unsafe afn* SetThemeLabelModifierCallback(afn* holder, TeltaTro.GeoObjectDocWrapper.IThemeLabelModifierCallback value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.AllTypeWrapper.AllType[] GetAllTypeArray(aar* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.AllTypeWrapper.AllType[])handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback GetManagedLabelModifierCallback(afo* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback)handle.Target;
    }

    internal static unsafe afo* AssignManagedLabelModifierCallback(afo* holder
                                                                   ,afo* source
    )
    {
        IntPtr handlePointer;
        TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback callback =
            ReadManagedLabelModifierCallback(source);
        handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Target = callback;
        return holder;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeManagedLabelModifierCallback(afo* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Free();
        *(int*)holder = 0;
    }

    internal static unsafe afo* SetManagedLabelModifierCallback(afo* holder, TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback ReadManagedLabelModifierCallback(afo* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback)handle.Target;
    }

    internal static double ModuloInt(double _Left
                                     ,int _Right
    )
    {
        return _Left % _Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1050(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1050) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1112(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1112) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1136(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1136) != 0;
    }

    internal static unsafe Ixbemex.cFont* GetLayerInfoFont(CGeoLayerInfo* layerInfo)
    {
        return (Ixbemex.cFont*)(*(int*)((byte*)layerInfo + 1140));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1145(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1145) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1146(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1146) != 0;
    }

    internal static unsafe Ixbemex.eLabelAlong GetLayerInfoLabelAlong(CGeoLayerInfo* layerInfo)
    {
        return (Ixbemex.eLabelAlong)(*(int*)((byte*)layerInfo + 1148));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayerInfoFlag1152(CGeoLayerInfo* layerInfo)
    {
        return *(byte*)((byte*)layerInfo + 1152) != 0;
    }

    internal static unsafe short LayerInfoShort1154(CGeoLayerInfo* layerInfo)
    {
        return *(short*)((byte*)layerInfo + 1154);
    }

    internal static unsafe short LayerInfoShort1156(CGeoLayerInfo* layerInfo)
    {
        return *(short*)((byte*)layerInfo + 1156);
    }

    internal static unsafe short LayerInfoShort1158(CGeoLayerInfo* layerInfo)
    {
        return *(short*)((byte*)layerInfo + 1158);
    }

    internal static unsafe short LayerInfoShort1160(CGeoLayerInfo* layerInfo)
    {
        return *(short*)((byte*)layerInfo + 1160);
    }

    internal static unsafe void LabelSourceUpdateLabelAngle(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough
                                                            ,char* pszKey
                                                            ,double angle
    )
    {
        GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).UpdateLabelAngle(new string(pszKey)
                                                                                ,angle);
    }

    internal static unsafe void LabelSourceUpdateLabelDisable(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough
                                                              ,char* pszKey
    )
    {
        GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).UpdateLabelDisable(new string(pszKey));
    }

    internal static unsafe void LabelSourceOnDestroyed(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough)
    {
        GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).OnDestroyed();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LabelSourceIsVisible(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough)
    {
        return GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).Visible;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LabelSourceHasLabelsToDraw(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough)
    {
        return GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).HasLabelsToDraw;
    }

    internal static unsafe double LabelSourceGetMapScale(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough)
    {
        return GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).MapScale;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LabelSourceAllowTableClose(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* passthrough)
    {
        return GetLabelSourceCallback((agi*)((byte*)passthrough + 4)).AllowTableClose;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback GetLabelSourceCallback(agi* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLabelSourceCallback(agi* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Free();
        *(int*)holder = 0;
    }

    internal static unsafe agi* SetLabelSourceCallback(agi* holder, TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LayoutHasDropShadow(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                    ,Ixbemex.MIDataKey* dataKey
    )
    {
        return GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).HasDropShadow(StringFromKey(dataKey));
    }

    internal static unsafe int LayoutDropShadowHorizontalOffset(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                                ,Ixbemex.MIDataKey* dataKey
    )
    {
        return GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).DropShadowHorizontalOffset(StringFromKey(dataKey));
    }

    internal static unsafe int LayoutDropShadowVerticalOffset(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                              ,Ixbemex.MIDataKey* dataKey
    )
    {
        return GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).DropShadowVerticalOffset(StringFromKey(dataKey));
    }

    internal static unsafe void LayoutRepositionPort(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                     ,Ixbemex.MIDataKey* dataKey
                                                     ,Ixbemex.LRECT* lrectClient
    )
    {
        TeltaTro.Geometry.LRect clientRect;
        clientRect = new TeltaTro.Geometry.LRect(*(int*)lrectClient, *(int*)((byte*)lrectClient + 4), *(int*)((byte*)lrectClient + 8), *(int*)((byte*)lrectClient + 12));
        GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).RepositionPort(StringFromKey(dataKey)
                                                                                 ,ref clientRect);
        *(TeltaTro.Geometry.LRect*)lrectClient = clientRect;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLayoutPrinting(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties)
    {
        return *(byte*)((byte*)properties + 8) != 0;
    }

    internal static unsafe void SetLayoutPrinting(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                  ,[MarshalAs(UnmanagedType.U1)] bool bPrinting
    )
    {
        *(bool*)((byte*)properties + 8) = bPrinting;
    }

    internal static unsafe void LayoutRemovePort(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                 ,Ixbemex.MIDataKey* dataKey
    )
    {
        GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).RemovePort(StringFromKey(dataKey));
    }

    internal static unsafe void LayoutScrollRulers(TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties* properties
                                                   ,int xDisplacement
                                                   ,int yDisplacement
    )
    {
        GetLayoutFeatureProperties((abp*)((byte*)properties + 4)).ScrollRulers(xDisplacement
                                                                               ,yDisplacement);
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties GetLayoutFeatureProperties(abp* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeLayoutFeatureProperties(abp* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Free();
        *(int*)holder = 0;
    }

    internal static unsafe abp* SetLayoutFeatureProperties(abp* holder, TeltaTro.GeoObjectDocWrapper.IManagedLayoutFeatureProperties value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    internal static unsafe Ixbemex.AllType** AllTypeVectorElementAt(std.aaq* vector
                                                                  ,uint _Pos
    )
    {
        return (Ixbemex.AllType**)((int)(_Pos * 4U) + *(int*)vector);
    }

    internal static unsafe void ClearWideString(std.dw* text)
    {
        SetWideStringLength(text
                            ,0U);
    }

    internal static unsafe Ixbemex.AllType*** AsAllTypeVectorData(std.aay* vector)
    {
        return (Ixbemex.AllType***)vector;
    }

    internal static unsafe void SetWideStringLength(std.dw* text
                                                    ,uint _Newsize
    )
    {
        *(int*)((byte*)text + 16) = (int)_Newsize;
        char* buffer = (char*)text;
        if (*(uint*)((byte*)text + 20) >= 8U)
        {
            buffer = (char*)(*(int*)text);
        }
        buffer[_Newsize] = '\0';
    }

    internal static unsafe std.abb* GetAllTypeVectorBase(std.aay* vector)
    {
        return (std.abb*)vector;
    }

    internal static unsafe std.abb* GetAllTypeIteratorBase(std.abf* iterator)
    {
        return (std.abb*)iterator;
    }

    internal static unsafe Ixbemex.Metadata* GetSessionMetadata(Ixbemex.MITableSessionMetadata* sessionMetadata)
    {
        return (Ixbemex.Metadata*)(*(int*)((byte*)sessionMetadata + 4));
    }

    internal static unsafe Ixbemex.Metadata* GetTableMetadata(Ixbemex.MITableMetadata* tableMetadata)
    {
        jxz(tableMetadata);
        return (Ixbemex.Metadata*)(*(int*)((byte*)tableMetadata + 16));
    }

    internal static unsafe char* GetWideStringBuffer(std.dw* text)
    {
        char* buffer = (char*)text;
        if (*(uint*)((byte*)text + 20) >= 8U)
        {
            buffer = (char*)(*(int*)text);
        }
        return buffer;
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.DataAccessWrapper.mMIParameterCollection GetParameterCollection(akx* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.DataAccessWrapper.mMIParameterCollection)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe akx* AssignParameterCollection(akx* holder, TeltaTro.DataAccessWrapper.mMIParameterCollection value)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Target = value;
        return holder;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeParameterCollection(akx* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        handle.Free();
        *(int*)holder = 0;
    }

    internal static unsafe akx* SetParameterCollection(akx* holder, TeltaTro.DataAccessWrapper.mMIParameterCollection value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    internal static unsafe void* DeleteUIntVector(std.lx* vector
                                                  ,uint flags
    )
    {
        TidyUIntVector(vector);
        if ((flags & 1U) != 0U)
        {
            delete((void*)vector
                   ,12U);
        }
        return (void*)vector;
    }

    internal static unsafe void TableSinkOnEvent(MITableTableEventSink* sink
                                                 ,Ixbemex.MISubject* pSubject
                                                 ,_GUID* guidEventSink
    )
    {
    }

    internal static unsafe Ixbemex.TABLECLOSE_RESPONSE TableSinkOnTableCloseRequest(MITableTableEventSink* sink
                                                                                 ,Ixbemex.MITable* pTable
    )
    {
        Ixbemex.TABLECLOSE_RESPONSE response;
        if (!GetManagedTable((aas*)((byte*)sink + 12))._OnTableCloseRequest())
        {
            response = Ixbemex.TABLECLOSE_RESPONSE.TABLECLOSE_CANCEL;
        }
        else
        {
            response = Ixbemex.TABLECLOSE_RESPONSE.TABLECLOSE_OK;
        }
        return response;
    }

    internal static unsafe void TableSinkOnTableIsClosing(MITableTableEventSink* sink
                                                          ,Ixbemex.MITable* pTable
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnTableIsClosing();
    }

    internal static unsafe void TableSinkOnTableClosed(MITableTableEventSink* sink
                                                       ,Ixbemex.MITable* pTable
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnTableClosed();
    }

    internal static unsafe void TableSinkOnTablePacked(MITableTableEventSink* sink
                                                       ,Ixbemex.MITable* pTable
                                                       ,[MarshalAs(UnmanagedType.U1)] bool bKeysChanged
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnTablePacked(bKeysChanged);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TableSinkOnRequestForInterestInGeographicUpdates(MITableTableEventSink* sink
                                                                                 ,Ixbemex.MITable* pTable
    )
    {
        return GetManagedTable((aas*)((byte*)sink + 12))._OnRequestForInterestInGeographicUpdates();
    }

    internal static unsafe void TableSinkOnRowUpdated(MITableTableEventSink* sink
                                                      ,Ixbemex.MITable* pTable
                                                      ,Ixbemex.MIDataKey* pMIDataKey
                                                      ,std.lx* pOrds
                                                      ,Ixbemex.GeoObject* pNewObj
                                                      ,Ixbemex.CSYS* pNewObjCSys
                                                      ,Ixbemex.GeoObject* pOldObj
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnRowUpdated(pMIDataKey
                                                                ,pOrds
                                                                ,pNewObj
                                                                ,pNewObjCSys
                                                                ,pOldObj);
    }

    internal static unsafe void TableSinkOnRowInserted(MITableTableEventSink* sink
                                                       ,Ixbemex.MITable* pTable
                                                       ,Ixbemex.MIDataKey* pMIDataKey
                                                       ,Ixbemex.GeoObject* pNewObj
                                                       ,Ixbemex.CSYS* pNewObjCSys
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnRowInserted(pMIDataKey
                                                                 ,pNewObj
                                                                 ,pNewObjCSys);
    }

    internal static unsafe void TableSinkOnRowDeleted(MITableTableEventSink* sink
                                                      ,Ixbemex.MITable* pTable
                                                      ,Ixbemex.MIDataKey* pMIDataKey
                                                      ,Ixbemex.GeoObject* pOldObj
    )
    {
        GetManagedTable((aas*)((byte*)sink + 12))._OnRowDeleted(pMIDataKey
                                                                ,pOldObj);
    }

    internal static unsafe void TableSinkOnLeaveEditMode(MITableTableEventSink* sink
                                                         ,Ixbemex.MITable* pTable
                                                         ,[MarshalAs(UnmanagedType.U1)] bool bSave
    )
    {
    }

    internal static unsafe void TableSinkOnColumnAdded(MITableTableEventSink* sink
                                                       ,Ixbemex.MITable* pTable
    )
    {
    }

    internal static unsafe void TableSinkOnColumnDropped(MITableTableEventSink* sink
                                                         ,Ixbemex.MITable* pTable
    )
    {
    }

    internal static unsafe void TableSinkOnColumnWidthChanged(MITableTableEventSink* sink
                                                              ,Ixbemex.MITable* pTable
    )
    {
    }

    [SecuritySafeCritical]
    internal static unsafe TeltaTro.DataAccessWrapper.mMITable GetManagedTable(aas* holder)
    {
        IntPtr handlePointer = new IntPtr(*(int*)holder);
        GCHandle handle = (GCHandle)handlePointer;
        return (TeltaTro.DataAccessWrapper.mMITable)handle.Target;
    }

    internal static unsafe aas* SetManagedTable(aas* holder, TeltaTro.DataAccessWrapper.mMITable value)
    {
        IntPtr handlePointer = (IntPtr)GCHandle.Alloc(value);
        *(int*)holder = handlePointer.ToInt32();
        return holder;
    }

    internal static unsafe Ixbemex.MITable** TableVectorElementAt(std.aje* vector
                                                                ,uint _Pos
    )
    {
        return (Ixbemex.MITable**)((int)(_Pos * 4U) + *(int*)vector);
    }

    internal static unsafe uint TableVectorSize(std.aje* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static unsafe void DestroyTableVector(std.aje* vector)
    {
        TidyTableVector(vector);
    }

    internal static unsafe std.aje* InitTableVector(std.aje* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe Ixbemex.MIAddColumnDef** ColumnDefVectorElementAt(std.alg* vector
                                                                           ,uint _Pos
    )
    {
        return (Ixbemex.MIAddColumnDef**)((int)(_Pos * 4U) + *(int*)vector);
    }

    internal static unsafe uint ColumnDefVectorSize(std.alg* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static unsafe void AssignColumnDefVector(std.alg* vector
                                                      ,Ixbemex.MIAddColumnDef** _Val
    )
    {
        hlc(vector
            ,_Val);
    }

    internal static unsafe void DestroyColumnDefVector(std.alg* vector)
    {
        TidyColumnDefVector(vector);
    }

    internal static unsafe std.alg* InitColumnDefVector(std.alg* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe uint* UIntVectorElementAt(std.lx* vector
                                                     ,uint _Pos
    )
    {
        return (uint*)((int)(_Pos * 4U) + *(int*)vector);
    }

    internal static unsafe uint UIntVectorSize(std.lx* vector)
    {
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static unsafe void AssignUIntVector(std.lx* vector
                                                 ,uint* _Val
    )
    {
        hli(vector
            ,_Val);
    }

    internal static unsafe void AssignUIntVectorValue(std.lx* vector
                                                      ,uint* _Val
    )
    {
        hlj(vector
            ,_Val);
    }

    internal static unsafe void DestroyUIntVector(std.lx* vector)
    {
        TidyUIntVector(vector);
    }

    internal static unsafe std.lx* InitUIntVector(std.lx* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe Ixbemex.MITable*** TableVectorLast(std.ajf* vector)
    {
        return (Ixbemex.MITable***)((byte*)vector + 4);
    }

    internal static unsafe Ixbemex.MITable*** TableVectorFirst(std.ajf* vector)
    {
        return (Ixbemex.MITable***)vector;
    }

    internal static unsafe Ixbemex.MITable*** TableVectorFirstConst(std.ajf* vector)
    {
        return (Ixbemex.MITable***)vector;
    }

    internal static unsafe std.ajf* InitTableIteratorVector(std.ajf* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe uint** MetadataVectorLast(std.alh* vector)
    {
        return (uint**)((byte*)vector + 4);
    }

    internal static unsafe uint** MetadataVectorLastConst(std.alh* vector)
    {
        return (uint**)((byte*)vector + 4);
    }

    internal static unsafe uint** MetadataVectorFirst(std.alh* vector)
    {
        return (uint**)vector;
    }

    internal static unsafe uint** MetadataVectorFirstConst(std.alh* vector)
    {
        return (uint**)vector;
    }

    internal static unsafe std.ali* GetMetadataVectorAllocator(std.alh* vector)
    {
        return (std.ali*)vector;
    }

    internal static unsafe std.alh* InitMetadataVector(std.alh* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** ColumnDefIteratorLast(std.alj* vector)
    {
        return (Ixbemex.MIAddColumnDef***)((byte*)vector + 4);
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** ColumnDefIteratorLastConst(std.alj* vector)
    {
        return (Ixbemex.MIAddColumnDef***)((byte*)vector + 4);
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** ColumnDefIteratorFirst(std.alj* vector)
    {
        return (Ixbemex.MIAddColumnDef***)vector;
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** ColumnDefIteratorFirstConst(std.alj* vector)
    {
        return (Ixbemex.MIAddColumnDef***)vector;
    }

    internal static unsafe std.alk* GetColumnDefAllocator(std.alj* vector)
    {
        return (std.alk*)vector;
    }

    internal static unsafe std.alj* InitColumnDefIteratorVector(std.alj* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void TidyTableVector(std.aje* vector)
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0U)
        {
            eyt((void*)first
                ,(uint)((int)((uint)(*(int*)((byte*)vector + 8)) - first) >> 2)
                ,4U);
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
        }
    }

    internal static unsafe uint GetSecondField(Ixbemex.alf* value)
    {
        return (uint)(*(int*)((byte*)value + 4));
    }

    internal static unsafe void TidyColumnDefVector(std.alg* vector)
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0U)
        {
            eyt((void*)first
                ,(uint)((int)((uint)(*(int*)((byte*)vector + 8)) - first) >> 2)
                ,4U);
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
        }
    }

    internal static unsafe void ReallocColumnDefVector(std.alg* vector
                                                       ,Ixbemex.MIAddColumnDef** _Newvec
                                                       ,uint _Newsize
                                                       ,uint _Newcapacity
    )
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0U)
        {
            eyt((void*)first
                ,(uint)((int)((uint)(*(int*)((byte*)vector + 8)) - first) >> 2)
                ,4U);
        }
        *(int*)vector = (int)_Newvec;
        *(int*)((byte*)vector + 4) = (int)_Newsize * 4 + (int)_Newvec;
        *(int*)((byte*)vector + 8) = (int)_Newcapacity * 4 + (int)_Newvec;
    }

    internal static unsafe uint GrowColumnDefCapacity(std.alg* vector
                                                      ,uint _Newsize
    )
    {
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        if (capacity > 1073741823U - half)
        {
            return _Newsize;
        }
        uint grown = half + capacity;
        return grown >= _Newsize ? grown : _Newsize;
    }

    internal static unsafe void MoveColumnDefs(std.alg* vector
                                               ,Ixbemex.MIAddColumnDef** _First
                                               ,Ixbemex.MIAddColumnDef** _Last
                                               ,Ixbemex.MIAddColumnDef** _Dest
    )
    {
        memmove((void*)_Dest
                ,(void*)_First
                ,(uint)((int)_Last - (int)_First));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ColumnDefVectorHasUnusedCapacity(std.alg* vector)
    {
        return *(int*)((byte*)vector + 8) != *(int*)((byte*)vector + 4);
    }

    internal static unsafe uint ColumnDefVectorMaxSize(std.alg* vector)
    {
        return 1073741823U;
    }

    internal static unsafe Ixbemex.MIAddColumnDef** AllocateColumnDefs(std.alk* allocator
                                                                     ,uint _Count
    )
    {
        return (Ixbemex.MIAddColumnDef**)eys(_Count, 4U, true);
    }

    internal static unsafe void DeallocateColumnDefs(std.alk* allocator
                                                     ,Ixbemex.MIAddColumnDef** _Ptr
                                                     ,uint _Count
    )
    {
        eyt((void*)_Ptr
            ,_Count
            ,4U);
    }

    internal static unsafe void TidyUIntVector(std.lx* vector)
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0U)
        {
            eyt((void*)first
                ,(uint)((int)((uint)(*(int*)((byte*)vector + 8)) - first) >> 2)
                ,4U);
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
        }
    }

    internal static unsafe void ReallocUIntVector(std.lx* vector
                                                  ,uint* _Newvec
                                                  ,uint _Newsize
                                                  ,uint _Newcapacity
    )
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0U)
        {
            eyt((void*)first
                ,(uint)((int)((uint)(*(int*)((byte*)vector + 8)) - first) >> 2)
                ,4U);
        }
        *(int*)vector = (int)_Newvec;
        *(int*)((byte*)vector + 4) = (int)_Newsize * 4 + (int)_Newvec;
        *(int*)((byte*)vector + 8) = (int)_Newcapacity * 4 + (int)_Newvec;
    }

    internal static unsafe uint GrowUIntCapacity(std.lx* vector
                                                 ,uint _Newsize
    )
    {
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        if (capacity > 1073741823U - half)
        {
            return _Newsize;
        }
        uint grown = half + capacity;
        return grown >= _Newsize ? grown : _Newsize;
    }

    internal static unsafe void MoveUInts(std.lx* vector
                                          ,uint* _First
                                          ,uint* _Last
                                          ,uint* _Dest
    )
    {
        memmove((void*)_Dest
                ,(void*)_First
                ,(uint)((int)_Last - (int)_First));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntVectorHasUnusedCapacity(std.lx* vector)
    {
        return *(int*)((byte*)vector + 8) != *(int*)((byte*)vector + 4);
    }

    internal static unsafe uint UIntVectorMaxSize(std.lx* vector)
    {
        return 1073741823U;
    }

    internal static unsafe uint* AllocateUInts(std.ali* allocator
                                               ,uint _Count
    )
    {
        return (uint*)eys(_Count, 4U, true);
    }

    internal static unsafe void DeallocateUInts(std.ali* allocator
                                                ,uint* _Ptr
                                                ,uint _Count
    )
    {
        eyt((void*)_Ptr
            ,_Count
            ,4U);
    }

    internal static unsafe Ixbemex.MITable*** TableVectorEnd(std.ajf* vector)
    {
        return (Ixbemex.MITable***)((byte*)vector + 8);
    }

    internal static unsafe Ixbemex.MITable*** TableVectorLastConst(std.ajf* vector)
    {
        return (Ixbemex.MITable***)((byte*)vector + 4);
    }

    internal static unsafe std.ajg* TableVectorAsChecked(std.ajf* vector)
    {
        return (std.ajg*)vector;
    }

    internal static unsafe std.ajg* TableVectorAsCheckedConst(std.ajf* vector)
    {
        return (std.ajg*)vector;
    }

    internal static unsafe std.aji* GetTableVectorBase(std.ajf* vector)
    {
        return (std.aji*)vector;
    }

    internal static unsafe void DestroyTableIterator(std.ajf* iterator)
    {
    }

    internal static unsafe std.ali* GetUIntAllocator(std.all* value)
    {
        return (std.ali*)value;
    }

    internal static unsafe uint UIntAllocatorMaxSize(std.ali* allocator)
    {
        return 1073741823U;
    }

    internal static unsafe uint** MetadataVectorEnd(std.alh* vector)
    {
        return (uint**)((byte*)vector + 8);
    }

    internal static unsafe uint** MetadataVectorEndConst(std.alh* vector)
    {
        return (uint**)((byte*)vector + 8);
    }

    internal static unsafe std.aln* GetMetadataVectorValue(std.alh* vector)
    {
        return (std.aln*)vector;
    }
}
