// Stand-in for the native engine (not rebuilt): the native functions that the wrapper calls and no compiled
// file declares. Each does nothing and returns the default (null, zero, false).
using System;

internal partial class Module
{
    internal static unsafe AllType** gfc(Ixbemex.AllType** p0, Ixbemex.AllType** p1, Ixbemex.AllType** p2, AllocatorBase2* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe bool AppendBrushBitmap(HBITMAP__* p0) { return default; }
    internal static unsafe bool CheckDataPath(Ixbemex.MITableMetadata* p0, char* p1) { return default; }
    internal static unsafe bool CheckEditAccess(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool CheckReadAccess(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool CheckReadAllAccess(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool CheckTablePath(Ixbemex.MITableMetadata* p0, char* p1) { return default; }
    internal static unsafe bool EqualPen(NativePen* p0, NativePen* p1) { return default; }
    internal static unsafe bool HaveErrors() { return default; }
    internal static unsafe bool IsValidPen(NativePen* p0) { return default; }
    internal static unsafe bool RunModifierProcessing(GeoModifierPassThrough* p0) { return default; }
    internal static unsafe bool SetInstanceData(Ixbemex.InstanceData* p0) { return default; }
    internal static unsafe bool SetInstanceData(void* p0) { return default; }
    internal static unsafe cAllStyle** UninitializedCopyStyles(Ixbemex.cAllStyle** p0, Ixbemex.cAllStyle** p1, Ixbemex.cAllStyle** p2, mtl.StyleAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe char** UninitializedCopyChars(char** p0, char** p1, char** p2, mtl.CharAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe ExprPacket** far(Ixbemex.ExprPacket** p0, Ixbemex.ExprPacket** p1, Ixbemex.ExprPacket** p2, mtl.Allocator* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe GeoDictionary* hni(int p0) { return default; }
    internal static unsafe GeoObjectHitTest* GetGeoObjectHitTest() { return default; }
    internal static unsafe int CharLength(char* p0) { return default; }
    internal static unsafe NetObjectExprPacketItemImpl* ConstructNetObjectExprPacketItemImpl(NetObjectExprPacketItemImpl* p0, NetObjectManagedData* p1) { return default; }
    internal static unsafe NetObjectManagedData* ConstructNetObjectManagedData(NetObjectManagedData* p0, global::System.Data.IDataParameter p1, object p2) { return default; }
    internal static unsafe int GetCStringLength(char* p0) { return default; }
    internal static unsafe GeoObject* gfw_clone(Ixbemex.GeoObject* p0) { return default; }
    internal static unsafe string StringFromKey(Ixbemex.MIDataKey* p0) { return default; }
    internal static unsafe int wcslen(char* p0) { return default; }
    internal static unsafe Ixbemex.cToolSettings* hnz(int p0) { return default; }
    internal static unsafe Ixbemex.cToolSettings* hoa(Ixbemex.cAreaStyle* p0, NativePen* p1, Ixbemex.cSymbol* p2, Ixbemex.cTextStyle* p3) { return default; }
    internal static unsafe Ixbemex.ExprPacket* CreateDecimalInterpreterExprPacket(double p0) { return default; }
    internal static unsafe Ixbemex.ExprPacket* CreateInternalFcnInterpreterExprPacket(short p0) { return default; }
    internal static unsafe Ixbemex.ExprPacket* CreateOpcodeInterpreterExprPacket(byte p0) { return default; }
    internal static unsafe Ixbemex.ExprPacket* hmv(Ixbemex.AllType* p0, int p1, bool p2, int p3) { return default; }
    internal static unsafe Ixbemex.MIColumnInfo* ConstructMIColumnInfo(Ixbemex.MIColumnInfo* p0) { return default; }
    internal static unsafe MbObjectExprPacketItemImpl* ConstructMbObjectExprPacketItem(MbObjectExprPacketItemImpl* p0, MbObjectManagedData* p1) { return default; }
    internal static unsafe MbObjectManagedData* ConstructMbObjectData(MbObjectManagedData* p0, global::TeltaTro.MapBasic.IRunTarget p1, object p2) { return default; }
    internal static unsafe MIAddColumnDef* @new(int p0) { return default; }
    internal static unsafe MIAddColumnDef** CopyColumnDefsTagged(Ixbemex.MIAddColumnDef** p0, Ixbemex.MIAddColumnDef** p1, Ixbemex.MIAddColumnDef** p2, ColumnDefAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe MIColumnInfo* CreateColumnInfo(Ixbemex.MITableMetadata* p0, Ixbemex.MIColumnInfo* p1) { return default; }
    internal static unsafe MIColumnInfo* FindColumnInfo(Ixbemex.MITableMetadata* p0, Ixbemex.MIColumnInfo* p1) { return default; }
    internal static unsafe MISelectToolData* ConstructSelectToolDataPassThrough(TeltaTro.ToolsWrapper.MISelectToolDataPassThrough* p0, global::TeltaTro.ToolsWrapper.ISelectToolData p1, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2) { return default; }
    internal static unsafe MITableTableEventSink* ConstructMITableTableEventSink(MITableTableEventSink* p0, global::TeltaTro.DataAccessWrapper.mMITable p1, int p2) { return default; }
    internal static unsafe NativePen* do_cPen(NativePen* p0) { return default; }
    internal static unsafe PacketIdentifierResolver** fds(PacketIdentifierResolver** p0, PacketIdentifierResolver** p1, PacketIdentifierResolver** p2, mtl.AeHolder* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe RDBSpatialStatement** UninitializedCopyStatements(RDBSpatialStatement** p0, RDBSpatialStatement** p1, RDBSpatialStatement** p2, mtl.AllocatorBase* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe sbyte* GetMessageHolderText(std.MessageHolder* p0) { return default; }
    internal static unsafe short GetAsyncKeyState(int p0) { return default; }
    internal static unsafe short GetBrushBitmapCount() { return default; }
    internal static unsafe short PointToWidth(double p0) { return default; }
    internal static unsafe StringBase* AssignCharRange(StringBase* p0, char* p1, int p2) { return default; }
    internal static unsafe StringBase* AssignStringRange(StringBase* p0, StringBase* p1, uint p2, uint p3) { return default; }
    internal static unsafe TeltaTro.DBMSWrapper.MIDAConnectionEventSink* eix(TeltaTro.DBMSWrapper.MIDAConnectionEventSink* p0, global::TeltaTro.DBMSWrapper.mDBMSEngine p1, int p2) { return default; }
    internal static unsafe TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* cloWrapperViewLayerCallbackPassThroughFromIViewLayerCallback(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* p0, global::TeltaTro.GeoObjectDocWrapper.IViewLayerCallback p1) { return default; }
    internal static unsafe TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* do_MIAddToolDataPassThrough(TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* p0, global::TeltaTro.ToolsWrapper.IAddToolData p1) { return default; }
    internal static unsafe TeltaTro.ToolsWrapper.MIToolStatusPassThrough* do_MIToolStatusPassThrough(TeltaTro.ToolsWrapper.MIToolStatusPassThrough* p0, global::TeltaTro.ToolsWrapper.IToolStatus p1, global::TeltaTro.DataAccessWrapper.mMIDataAccessEngine p2) { return default; }
    internal static unsafe uint* CopyUIntsTagged(uint* p0, uint* p1, uint* p2, UIntAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { return default; }
    internal static unsafe void ApplyLabelModifier(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0, global::TeltaTro.ApplicationWrapper.mMIApp p1, global::TeltaTro.DataAccessWrapper.mMITable p2) { }
    internal static unsafe void ClearExternalDataStorage() { }
    internal static unsafe void CopyString(std.StringBase* p0, uint p1, uint p2) { }
    internal static unsafe void DestroyLabelSourceCallback(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* p0) { }
    internal static unsafe void DestroyNodeValue(std.NodeValue* p0) { }
    internal static unsafe void DestroyUtilityInstanceData(bool p0, bool p1) { }
    internal static unsafe void DestructMbObjectData(MbObjectManagedData* p0) { }
    internal static unsafe void DestructMtlString(mtl.@string* p0) { }
    internal static unsafe void DestructNetObjectManagedData(NetObjectManagedData* p0) { }
    internal static unsafe void DisposeLabelModifier(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0) { }
    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    internal static unsafe void fan(Ixbemex.ExprPacket** p0, uint p1, Ixbemex.ExprPacket** p2, mtl.Allocator* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void fdo(PacketIdentifierResolver** p0, uint p1, PacketIdentifierResolver** p2, mtl.AeHolder* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void fgo(std.TreeRoot* p0) { }
    internal static unsafe void fii(std.NodeTree.const_iterator* p0) { }
    internal static unsafe void fij(std.NodeTree.const_iterator* p0) { }
    internal static unsafe void FillColumnDefsTagged(Ixbemex.MIAddColumnDef** p0, uint p1, Ixbemex.MIAddColumnDef** p2, ColumnDefAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void FillUIntsTagged(uint* p0, uint p1, uint* p2, UIntAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void gey(Ixbemex.AllType** p0, uint p1, Ixbemex.AllType** p2, AllocatorBase2* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void gom(TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough* p0) { }
    internal static unsafe void InitializeColumnInfo(Ixbemex.MIColumnInfo* p0) { }
    internal static unsafe void InitializeToolData(MIToolDataPassThrough* p0) { }
    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    internal static unsafe void LoadTableMetadata(Ixbemex.MITableMetadata* p0) { }
    internal static unsafe void PrepareModifierProcessing(GeoModifierPassThrough* p0) { }
    internal static unsafe void ReleaseColumnInfo(Ixbemex.MIColumnInfo* p0) { }
    internal static unsafe void SetEndOfString(std.StringBase* p0, uint p1) { }
    internal static unsafe void strcpyn(char* p0, char* p1, uint p2) { }
    internal static unsafe void ThrowLengthError(std._String_base* p0) { }
    internal static unsafe void TidyString(std.StringBase* p0, bool p1, uint p2) { }
    internal static unsafe void UninitializedFillChars(char** p0, uint p1, char** p2, mtl.CharAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void UninitializedFillStatements(RDBSpatialStatement** p0, uint p1, RDBSpatialStatement** p2, mtl.AllocatorBase* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void UninitializedFillStyles(Ixbemex.cAllStyle** p0, uint p1, Ixbemex.cAllStyle** p2, mtl.StyleAllocator* p3, global::std._Scalar_ptr_iterator_tag p4) { }
    internal static unsafe void UpdateCXForm(TeltaTro.ToolsWrapper.MIToolDataPassThrough* p0) { }
}
internal partial class Module1
{
    internal static unsafe bool falloc_(uint p0, void** p1, bool p2, bool p3) { return default; }
    internal static unsafe bool gge(GeoModifierPassThrough* p0) { return default; }
    internal static unsafe bool hhz(Ixbemex.MISequentialCursor* p0) { return default; }
    internal static unsafe bool hre(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hrh(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hri(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hrq(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hru(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hrz(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hsa(Ixbemex.MITableMetadata* p0, bool p1) { return default; }
    internal static unsafe bool hsd(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hse(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hsf(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool hss(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool hsu(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool hsx(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool htb(Ixbemex.MITableMetadata* p0, global::Ixbemex.MICHARSET p1) { return default; }
    internal static unsafe bool htc(Ixbemex.MITableMetadata* p0, char* p1, byte* p2) { return default; }
    internal static unsafe bool htd(Ixbemex.MITableMetadata* p0, ushort p1) { return default; }
    internal static unsafe bool htj(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool hto(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool htp(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool htq(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool htr(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe bool htv(Ixbemex.MITableMetadata* p0, int p1, bool p2) { return default; }
    internal static unsafe bool htw(Ixbemex.MITableMetadata* p0, int p1, bool p2) { return default; }
    internal static unsafe bool htx(Ixbemex.MITableMetadata* p0, int p1, bool p2) { return default; }
    internal static unsafe bool hty(Ixbemex.MITableMetadata* p0, int p1, bool p2) { return default; }
    internal static unsafe bool htz(MITableMetadata* p0, CSYS* p1) { return default; }
    internal static unsafe bool huc(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe bool jqn(cBrush* p0, cBrush* p1) { return default; }
    internal static unsafe bool jqo(cBrush* p0) { return default; }
    internal static unsafe bool jsj(int p0, CSYS* p1) { return default; }
    internal static unsafe bool jsl(int p0, CSYS* p1) { return default; }
    internal static unsafe bool jsm(int p0, CSYS* p1) { return default; }
    internal static unsafe bool jtz(cFont* p0, cFont* p1) { return default; }
    internal static unsafe bool jua(cFont* p0) { return default; }
    internal static unsafe bool jum(GeoObject* p0, GeoObject* p1) { return default; }
    internal static unsafe bool juo(GeoObject* p0, GeoObject* p1) { return default; }
    internal static unsafe bool jys(MITableMetadata* p0, DPNT p1, LPNT p2, char* p3) { return default; }
    internal static unsafe bool jzd(DRECT* p0, DRECT* p1) { return default; }
    internal static unsafe bool jzn(cPen* p0) { return default; }
    internal static unsafe bool jzo(cPen* p0, cPen* p1) { return default; }
    internal static unsafe bool OGIGetUnitAbbr(global::Ixbemex.MIUNIT p0, char* p1, short p2) { return default; }
    internal static unsafe bool OGIGetUnitFullName(global::Ixbemex.MIUNIT p0, char* p1, short p2) { return default; }
    internal static unsafe bool OGIGetUnitKeyword(global::Ixbemex.MIUNIT p0, char* p1, short p2) { return default; }
    internal static unsafe bool OGIIsDistanceUnits(global::Ixbemex.MIUNIT p0) { return default; }
    internal static unsafe bool OGIIsUnitsType(global::Ixbemex.MIUNIT p0) { return default; }
    internal static unsafe char hrd(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* eys(uint p0, int p1, bool p2) { return default; }
    internal static unsafe char* hqu(Ixbemex.MITableMetadata* p0, std.dw* p1, char** p2, global::Ixbemex.ais p3) { return default; }
    internal static unsafe char* hud(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe void* memmove(void* p0, void* p1, uint p2) { Buffer.MemoryCopy(p1, p0, p2, p2); return p0; }
    internal static unsafe char* TABAlloc(uint p0) { return default; }
    internal static unsafe CMIParameterList* fru(CMIParameterList* p0) { return default; }
    internal static unsafe CMIParameterList* fru(CMIParameterList* p0, CMIParameterList* p1) { return default; }
    internal static unsafe ExprPacket** eys(uint p0, uint p1, bool p2) { return default; }
    internal static unsafe GeoObjectHitTest* jzt() { return default; }
    internal static unsafe void __ExceptionPtrDestroy(void* p0) { }
    internal static unsafe int fiq(std.ob* p0) { return default; }
    internal static unsafe int fsn(std.wa* p0) { return default; }
    internal static unsafe int fuk(std.we* p0) { return default; }
    internal static unsafe int fut(std.wa* p0, std.dw* p1) { return default; }
    internal static unsafe int fvj(std.dw* p0, std.dw* p1) { return default; }
    internal static unsafe int guk(std.mitevex* p0) { return default; }
    internal static unsafe char* hsg(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hsi(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hsk(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hsn(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hsq(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe int hst(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe int hsw(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe int hsy(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hta(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* hth(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe int hti(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe char* htl(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe char* htm(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe char* htn(Ixbemex.MITableMetadata* p0, int p1) { return default; }
    internal static unsafe NetObjectManagedData* isr(NetObjectManagedData* p0, global::System.Data.IDataParameter p1, object p2) { return default; }
    internal static unsafe NetObjectExprPacketItemImpl* iss(NetObjectExprPacketItemImpl* p0, NetObjectManagedData* p1) { return default; }
    internal static unsafe MIRasterEngine* jux() { return default; }
    internal static unsafe char* jyj(MITableMetadata* p0) { return default; }
    internal static unsafe string StringFromKey(Ixbemex.MIDataKey* p0) { return default; }
    internal static unsafe AllType* jqa() { return default; }
    internal static unsafe Ixbemex.cAllStyle* NewAllStyle() { return default; }
    internal static unsafe cAreaStyle* jpi() { return default; }
    internal static unsafe cAreaStyle* jpi(cAreaStyle* p0) { return default; }
    internal static unsafe cAreaStyle* jpi(cPen* p0, cBrush* p1) { return default; }
    internal static unsafe cBrush* jpl(cBrush* p0) { return default; }
    internal static unsafe cEffSymbol* jpt() { return default; }
    internal static unsafe cEffSymbol* jpt(cEffSymbol* p0) { return default; }
    internal static unsafe cFont* jpg() { return default; }
    internal static unsafe cFont* jpg(cFont* p0) { return default; }
    internal static unsafe Ixbemex.cFontSymbol* NewFontSymbol() { return default; }
    internal static unsafe Ixbemex.cFontSymbol* NewFontSymbol(Ixbemex.cFontSymbol* p0) { return default; }
    internal static unsafe cPen* jpj(cPen* p0) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitDefaultLL() { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromClone(Ixbemex.CSYS* p0) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromCRSCode(int p0, bool p1) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromEllipsoid(global::Ixbemex.CSYS_TYPE p0, int p1, global::Ixbemex.MIUNIT p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, int p12, int p13, global::Ixbemex.MIUNIT p14, bool p15, double p16) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromEPSGCode(int p0, bool p1) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromMetadata(Ixbemex.Metadata* p0) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitFromSRIDCode(int p0, bool p1) { return default; }
    internal static unsafe Ixbemex.CSYS* OGICSysInitXY() { return default; }
    internal static unsafe cTextStyle* jph() { return default; }
    internal static unsafe cTextStyle* jph(cFont* p0, cPen* p1) { return default; }
    internal static unsafe cTextStyle* jph(cTextStyle* p0) { return default; }
    internal static unsafe Ixbemex.cVectorSymbol* NewVectorSymbol() { return default; }
    internal static unsafe Ixbemex.cVectorSymbol* NewVectorSymbol(Ixbemex.cVectorSymbol* p0) { return default; }
    internal static unsafe CXFORM* jtr(CSYS* p0, CSYS* p1, ClipRange* p2) { return default; }
    internal static unsafe CXFORM* jtt(ClipRange* p0) { return default; }
    internal static unsafe DRECT* jyl(MITableMetadata* p0) { return default; }
    internal static unsafe GeoObject* jqc(GeoObject* p0) { return default; }
    internal static unsafe GeoObject* jqc(GeoObject* p0, bool p1, int p2) { return default; }
    internal static unsafe GeoObject* juc(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* juf(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* juh(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* jui(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* juj(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3, int p4) { return default; }
    internal static unsafe GeoObject* juk(GeoObject* p0, CSYS* p1, int p2) { return default; }
    internal static unsafe GeoObject* jul(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* jun(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* jup(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3, int p4) { return default; }
    internal static unsafe GeoObject* juq(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe GeoObject* jur(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3) { return default; }
    internal static unsafe Ixbemex.GridStyles* NewGridStyles() { return default; }
    internal static unsafe Ixbemex.ImageStyles* NewImageStyles() { return default; }
    internal static unsafe Metadata* jvl(Metadata* p0) { return default; }
    internal static unsafe Ixbemex.MICHARSET hsm(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe MIColumnInfo* jyq(MITableMetadata* p0, MIColumnInfo* p1) { return default; }
    internal static unsafe MIColumnInfo* jyr(MITableMetadata* p0, MIColumnInfo* p1) { return default; }
    internal static unsafe Ixbemex.MITableSessionMetadata* hqx(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe MITableSessionMetadata* jyb(MITableSessionMetadata* p0, Metadata* p1) { return default; }
    internal static unsafe Ixbemex.miTime* miTime_New(Ixbemex.miTime* p0) { return default; }
    internal static unsafe Ixbemex.miTime* miTime_New(long p0) { return default; }
    internal static unsafe WMSImageInfo* kbc(WMSMapDefinition* p0, ImageStyles* p1, MIRasterEngine* p2) { return default; }
    internal static unsafe Ixbemex.WMSMapDefinition* hvi(Ixbemex.WMSMapDefinition* p0) { return default; }
    internal static unsafe miDateTime* jqe(long p0) { return default; }
    internal static unsafe miDateTime* jqe(miDateTime* p0) { return default; }
    internal static unsafe miTimeSpan* jqf(long p0) { return default; }
    internal static unsafe miTimeSpan* jqf(miTimeSpan* p0) { return default; }
    internal static unsafe short GetAsyncKeyState(int p0) { return default; }
    internal static unsafe short jpk(double p0) { return default; }
    internal static unsafe std.adk* gvr(std.mitevex* p0, std.adh* p1) { return default; }
    internal static unsafe std.wc* fwq(std.we* p0, std.piecewise_construct_t* p1, std.wp* p2, std.cl* p3) { return default; }
    internal static unsafe TeltaTro.Geometry.AreaUnit OGIGetUnitSquareCounterpart(global::Ixbemex.MIUNIT p0) { return default; }
    internal static unsafe TeltaTro.ToolsWrapper.MIToolDataPassThrough* jgp(TeltaTro.ToolsWrapper.MIToolDataPassThrough* p0, global::TeltaTro.ToolsWrapper.IToolData p1, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, global::TeltaTro.WindowWrapper.mWindow p3, int p4) { return default; }
    internal static unsafe ushort hte(Ixbemex.MITableMetadata* p0) { return default; }
    internal static unsafe void __ExceptionPtrCopy(void* p0, void* p1) { }
    internal static unsafe void _invalid_parameter_noinfo_noreturn() { }
    internal static unsafe void ClearErrors() { }
    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    internal static unsafe void eyt(char** p0, uint p1, int p2) { }
    internal static unsafe void eyt(int p0, uint p1, uint p2) { }
    internal static unsafe void eyt(Ixbemex.cAllStyle** p0, uint p1, int p2) { }
    internal static unsafe void eyt(Ixbemex.ExprPacket** p0, uint p1, uint p2) { }
    internal static unsafe void eyt(Ixbemex.GeopackageDatasource** p0, uint p1, uint p2) { }
    internal static unsafe void eyt(PacketIdentifierResolver** p0, uint p1, uint p2) { }
    internal static unsafe void eyt(std.adk* p0, uint p1, uint p2) { }
    internal static unsafe void eyt(std.wc* p0, int p1, int p2) { }
    internal static unsafe void eyt(uint p0, uint p1, uint p2) { }
    internal static unsafe void eyt(void* p0, uint p1, uint p2) { }
    internal static unsafe void ffree_(void** p0) { }
    internal static unsafe void fss(std.dw* p0, std.dw* p1) { }
    internal static unsafe void fto(std.dw* p0, char* p1, uint p2) { }
    internal static unsafe void fuc(std.wb* p0) { }
    internal static unsafe void fus(std.wa* p0, std.wg* p1, std.dw* p2) { }
    internal static unsafe void fvo(std.vy* p0, std.wl* p1, std.dw* p2) { }
    internal static unsafe void fwr(std.wa* p0, std.vt* p1, global::std.vu p2, std.vz* p3, std.wc* p4) { }
    internal static unsafe void fwy(std.wb* p0) { }
    internal static unsafe void fxa(std.dr* p0, std.dr* p1) { }
    internal static unsafe void gbc(std.zh* p0, char** p1) { }
    internal static unsafe void gbg(std.zg* p0, Ixbemex.cAllStyle** p1) { }
    internal static unsafe void ggg(GeoModifierPassThrough* p0) { }
    internal static unsafe void ghz(aap* p0, Ixbemex.ExprPacket** p1) { }
    internal static unsafe void gll(dp* p0, PacketIdentifierResolver** p1) { }
    internal static unsafe void god() { }
    internal static unsafe void goz() { }
    internal static unsafe void gtj(std.adi* p0) { }
    internal static unsafe void gus(std.adq* p0) { }
    internal static unsafe void gvs(std.adi* p0, std.adj* p1, global::std.adf p2, std.adt* p3, std.adk* p4) { }
    internal static unsafe void gwd(std.adq* p0) { }
    internal static unsafe void gzz(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0, global::TeltaTro.ApplicationWrapper.mMIApp p1, global::TeltaTro.DataAccessWrapper.mMITable p2) { }
    internal static unsafe void hab(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0) { }
    internal static unsafe void hlc(std.alg* p0, Ixbemex.MIAddColumnDef** p1) { }
    internal static unsafe void hli(std.lx* p0, uint* p1) { }
    internal static unsafe void hlj(std.lx* p0, uint* p1) { }
    internal static unsafe void hvn(alz* p0, global::TeltaTro.Wms.WmsClient p1) { }
    internal static unsafe void hxr(std.aaq* p0, Ixbemex.AllType** p1) { }
    internal static unsafe void idn(dr* p0, global::TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p1) { }
    internal static unsafe void ioa(ViewLayerCallbackPassThrough* p0) { }
    internal static unsafe void jhi(TeltaTro.ToolsWrapper.MIToolDataPassThrough* p0) { }
    internal static unsafe void jpm() { }
    internal static unsafe char* jty(char* p0, char* p1, uint p2) { return default; }
    internal static unsafe void jxz(MITableMetadata* p0) { }
    internal static unsafe void jyn(MITableMetadata* p0, int p1) { }
    internal static unsafe void jyo(MITableMetadata* p0, uint p1) { }
    internal static unsafe void kkw(std.dw* p0, std.dw* p1) { }
    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    internal static unsafe void lfz(cColor* p0, cColor* p1) { }
    internal static unsafe void lga(cColor* p0) { }
    internal static unsafe void TABFree(char* p0) { }
}
internal partial class Module
{
    internal static unsafe void* @new(uint size) { return default; }
    internal static unsafe StringBase* AppendCString(StringBase* p0, char* p1, uint p2) { return p0; }
    internal static unsafe StringBase* AssignCString(StringBase* p0, StringBase* p1, uint p2, uint p3) { return p0; }
    internal static unsafe std.StringBase* AssignCString(std.StringBase* p0, char* p1, int p2) { return p0; }
    internal static unsafe ProjectionAlias* CreateProjectionAlias() { return default; }
    internal static unsafe int GetPOSCCode(CSYS* p0) { return default; }
    internal static unsafe int GetSRIDCode(CSYS* p0) { return default; }
}
internal partial class Module1
{
    internal static unsafe void* @new(uint size) { return default; }
    internal static unsafe void delete(void* p0) { }
    internal static unsafe void delete(void* p0, uint size) { }
    internal static bool miDoubleEqual(double p0, double p1, SIGNIFICANTDIGITS p2) { return default; }
    internal static double miDoubleRound(double p0, double p1) { return default; }
    internal static unsafe void fxp(std.dr* p0, bool yes, uint p2) { }
    internal static unsafe GeoObject* jqc(OBJECT_TYPE p0) { return default; }
    // Frees the native licensing object (a different native function from 048's handle helper ggy(aas*)).
    internal static unsafe void ggy(MILicensing* p0) { }
    internal static unsafe void ReportError(eErrorLevel p0, int p1, char* p2, _GUID* p3, int p4, char* p5, char* p6) { }
}
// 008 allocates its native pass-through objects through these generic helpers.
internal static class Import
{
    internal static unsafe void* instance_new<T>() { return default; }
    internal static unsafe void instance_delete(void* p0) { }
}
internal static partial class TeltaTroNativeSdkNativeMethods
{
    internal static unsafe CSYS* InitCSYSFromUserDefinedParameters(int p0, int p1, int p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, int p12, int p13, int p14, bool p15) { return default; }
    internal static unsafe cAreaStyle* hej(NativePen* p0, cBrush* p1) { return default; }
    internal static unsafe cTextStyle* hel() { return default; }
    internal static unsafe cTextStyle* hel(cFont* p0, NativePen* p1) { return default; }
}
internal static partial class UnsafeNativeMethods
{
    internal static unsafe cToolSettings* __cNewToolSettings(void* p0, void* p1, void* p2, void* p3) { return default; }
}
internal partial class Module1
{
    internal static bool miCSysTypeHasAzimuth(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasBearing(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasFalseEasting(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasFalseNorthing(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasOriginLatitude(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasOriginLongitude(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasRange(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasScaleFactor(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasStandardParallelOne(CSYS_TYPE p0) { return default; }
    internal static bool miCSysTypeHasStandardParallelTwo(CSYS_TYPE p0) { return default; }
    internal static bool miIsCSysType(CSYS_TYPE p0) { return default; }
    internal static bool OGIIsDatumID(short p0) { return default; }
    internal static bool OGIIsEllipsoidID(MIELLIPSOID p0) { return default; }
    internal static int miGetNumberOfCSysDoubleParms(CSYS_TYPE p0) { return default; }
}
// Win32 functions that 008's tool pass-through calls and does not declare.
internal partial class Module
{
    [System.Runtime.InteropServices.DllImport("user32")]
    internal static extern unsafe HDC__* GetDC(void* hWnd);
    [System.Runtime.InteropServices.DllImport("gdi32")]
    internal static extern unsafe int GetDeviceCaps(HDC__* hdc, int index);
    [System.Runtime.InteropServices.DllImport("gdi32")]
    internal static extern unsafe int SetMapMode(HDC__* hdc, int mode);
}
internal static class InterpolatorModule
{
    internal static unsafe CMIInterpolatorInterface* CreateInterpolator(string strFormat) { return default; }
}
