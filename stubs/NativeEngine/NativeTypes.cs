// Stand-in for the native engine (not rebuilt): declarations of the native types and functions that the
// wrapper names and no file declares. Opaque structs; functions do nothing and return the default.
#pragma warning disable CS0169, CS0649
// 048 names the native types Ixbemex.*, 008 names the same types without a namespace.
global using Ixbemex;
// 008 names the native enumerators after their handles, 048 after the native classes.
global using EnumColumnsHandle = Ixbemex.EnumDBMSColumns;
global using EnumConnectionsHandle = Ixbemex.EnumDBMSConnections;
global using EnumDbTablesHandle = Ixbemex.EnumDBMSTables;
global using EnumGeoTablesHandle = Ixbemex.EnumGeoTables;
global using EnumOwnersHandle = Ixbemex.EnumDBMSOwners;
global using EnumTablesHandle = Ixbemex.EnumMITables;
// 008 names the native selection set, 048 uses its short native name.
global using SelectionSet = Ixbemex.ym;
// The tool and view-layer pass-throughs are named both with and without their wrapper namespace.
global using GeoModifierPassThrough = TeltaTro.GeoObjectDocWrapper.GeoModifierPassThrough;
global using LabelSourceCallbackPassThrough = TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough;
global using MIAddToolDataPassThrough = TeltaTro.ToolsWrapper.MIAddToolDataPassThrough;
global using MIDAConnectionEventSink = TeltaTro.DBMSWrapper.MIDAConnectionEventSink;
global using MISelectToolDataPassThrough = TeltaTro.ToolsWrapper.MISelectToolDataPassThrough;
global using MIToolDataPassThrough = TeltaTro.ToolsWrapper.MIToolDataPassThrough;
global using MIToolStatusPassThrough = TeltaTro.ToolsWrapper.MIToolStatusPassThrough;
global using ManagedLabelModifierPassthrough = TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough;
global using ObjWinCallbackPassThrough = TeltaTro.GeoObjectDocWrapper.ObjWinCallbackPassThrough;
global using ThematicGeoModifierPassThrough = TeltaTro.GeoObjectDocWrapper.ThematicGeoModifierPassThrough;
global using ThemeLabelModifierPassthrough = TeltaTro.GeoObjectDocWrapper.ThemeLabelModifierPassthrough;
global using UnmanagedLayoutFeatureProperties = TeltaTro.GeoObjectDocWrapper.UnmanagedLayoutFeatureProperties;
global using UserDrawLayerPassThrough = TeltaTro.GeoObjectDocWrapper.UserDrawLayerPassThrough;
global using ViewLayerCallbackPassThrough = TeltaTro.GeoObjectDocWrapper.ViewLayerCallbackPassThrough;
namespace TeltaTro.AllTypeWrapper.mUtiltyWrapper { }
namespace TeltaTro.AreaStyleWrapper { }
namespace TeltaTro.CacheWrapper { }
namespace TeltaTro.Eventing { }
namespace TeltaTro.GeophysicsWrapper { }
namespace TeltaTro.GridSiteWrapper { }
namespace TeltaTro.TabWrapper { }
namespace TeltaTro.AreaStyleWrapper.Fill { }
namespace TeltaTro.AreaStyleWrapper.Finish { }
namespace TeltaTro.AreaStyleWrapper.FinishMargin { }
namespace TeltaTro.Common { }
namespace TeltaTro.CoreTypes { }
namespace TeltaTro.CoreTypes.Util { }
namespace TeltaTro.GeosetXMLWrapper { }
namespace TeltaTro.LabelingWrapper { }
namespace TeltaTro.LineStyleWrapper { }
namespace TeltaTro.Mapper3DWrapper { }
namespace TeltaTro.MapperWrapper { }
namespace TeltaTro.Mapping { }
namespace TeltaTro.PointStyleWrapper { }
namespace TeltaTro.RasterWrapper.Processing { }
namespace TeltaTro.RegionWrapper { }
namespace TeltaTro.Runtime { }
namespace TeltaTro.Styles { }
namespace TeltaTro.Styles.Thematics { }
namespace TeltaTro.Styles.Thematics.CreationToolWrappers { }
namespace TeltaTro.SymbolStyleWrapper { }
namespace TeltaTro.TextStyleWrapper { }
namespace TeltaTro.TileServerWrapper { }
namespace TeltaTro.Tools { }
namespace TeltaTro.Types { }
namespace TeltaTro.WebServer { }
namespace TeltaTro.Wfs.Client { }
namespace TeltaTro.Windows.Map { }
namespace TeltaTro.Wms.Client { }
namespace TeltaTro.WmsClientWrapper { }
namespace TeltaTro.Wrappers { }
internal unsafe partial struct _Container_base0 { }
internal unsafe partial struct _Container_base12 { }
internal unsafe partial struct _Exact_args_t { }
internal unsafe partial struct _Iterator_base0 { }
internal unsafe partial struct _Iterator_base12 { }
internal unsafe partial struct _One_then_variadic_args_t { }
internal unsafe partial struct _Really_trivial_ptr_iterator_tag { }
internal unsafe partial struct _Scalar_ptr_iterator_tag { }
internal unsafe partial struct _String_base { }
internal unsafe partial struct _Zero_then_variadic_args_t { }
internal unsafe partial struct aap { }
internal unsafe partial struct aaq { }
internal unsafe partial struct aay { }
internal unsafe partial struct abb { }
internal unsafe partial struct abf { }
internal unsafe partial struct acc { }
internal unsafe partial struct acd { }
internal unsafe partial struct ace { }
internal unsafe partial struct acf { }
internal unsafe partial struct acg { }
internal unsafe partial struct adf { }
internal unsafe partial struct adg { }
internal unsafe partial struct adh { }
internal unsafe partial struct adi { }
internal unsafe partial struct adj { }
internal unsafe partial struct adk { }
internal unsafe partial struct adl { }
internal unsafe partial struct adn { }
internal unsafe partial struct ado { }
internal unsafe partial struct adp { }
internal unsafe partial struct adq { }
internal unsafe partial struct adr { }
internal unsafe partial struct adt { }
internal unsafe partial struct AeHolder { }
internal unsafe partial struct aen { }
internal unsafe partial struct aix { }
internal unsafe partial struct aiy { }
internal unsafe partial struct aiz { }
internal unsafe partial struct aja { }
internal unsafe partial struct ajb { }
internal unsafe partial struct aje { }
internal unsafe partial struct ajf { }
internal unsafe partial struct ajg { }
internal unsafe partial struct ajh { }
internal unsafe partial struct aji { }
internal unsafe partial struct alg { }
internal unsafe partial struct alh { }
internal unsafe partial struct ali { }
internal unsafe partial struct alj { }
internal unsafe partial struct alk { }
internal unsafe partial struct all { }
internal unsafe partial struct Allocator { }
internal unsafe partial struct AllocatorBase { }
internal unsafe partial struct AllocatorRef { }
internal unsafe partial struct AllTypeVector
{
    internal unsafe partial struct const_iterator { }
    internal unsafe partial struct iterator { }
}
internal unsafe partial struct aln { }
internal unsafe partial struct alo { }
internal unsafe partial struct alq { }
internal unsafe partial struct amk { }
internal unsafe partial struct arm { }
internal unsafe partial struct arn { }
internal unsafe partial struct BlockHeader { }
internal unsafe partial struct bp { }
internal unsafe partial struct BufferHeader { }
internal unsafe partial struct BufferHolder { }
internal unsafe partial struct cbWrapOffscreenBitmap { }
internal unsafe partial struct CharAllocator { }
internal unsafe partial struct CharAllocatorWrapper { }
internal unsafe partial struct CharVector { }
internal unsafe partial struct cj { }
internal unsafe partial struct ck { }
internal unsafe partial struct cl { }
internal unsafe partial struct cm { }
internal unsafe partial struct ColumnDefAllocatorRef { }
internal unsafe partial struct df { }
internal unsafe partial struct dp { }
internal unsafe partial struct dr { }
internal unsafe partial struct DtHolder { }
internal unsafe partial struct dw { }
internal enum eDuplicateNodes { }
internal unsafe partial struct ElementHolder { }
internal unsafe partial struct ElementList { }
internal unsafe partial struct eu { }
internal unsafe partial struct ev { }
internal unsafe partial struct exception_ptr { }
internal unsafe partial struct ExprPacketHolder { }
internal unsafe partial struct ExprPacketVector
{
    internal unsafe partial struct const_iterator { }
}
internal unsafe partial struct ey { }
internal unsafe partial struct ez { }
internal unsafe partial struct fc { }
internal unsafe partial struct fd { }
internal unsafe partial struct fe { }
internal unsafe partial struct ff { }
internal unsafe partial struct fk { }
internal unsafe partial struct fm { }
internal unsafe partial struct fo { }
internal unsafe partial struct fr { }
internal unsafe partial struct ga { }
internal unsafe partial struct gb { }
internal unsafe partial struct GeoObjectHitTest { }
internal unsafe partial struct HPALETTE__ { }
internal unsafe partial struct JHolder { }
internal unsafe partial struct KeyedTree { }
internal unsafe partial struct ki { }
internal unsafe partial struct logic_error { }
internal unsafe partial struct lx { }
internal unsafe partial struct MessageHolder { }
internal unsafe partial struct mitevex { }
internal unsafe partial struct MIToolStatus
{
    internal enum OperationMode { }
}
internal unsafe partial struct ModifierStateHolder { }
internal unsafe partial struct NetObjectExprPacketItemImpl { }
internal unsafe partial struct NodeTree { }
internal unsafe partial struct NodeValue { }
internal unsafe partial struct oa { }
internal unsafe partial struct ob { }
internal unsafe partial struct oc { }
internal unsafe partial struct od { }
internal unsafe partial struct oe { }
internal unsafe partial struct OHolder { }
internal enum OperationMode { }
internal unsafe partial struct OrdinalVector { }
internal unsafe partial struct OwnerPointer { }
internal unsafe partial struct piecewise_construct_t { }
internal enum RendererEditMode { }
internal unsafe partial struct ResolverAllocatorHolder { }
internal unsafe partial struct ResolverVector { }
internal unsafe partial struct ResolverVectorHeader { }
internal unsafe partial struct StringBase { }
internal unsafe partial struct StyleAllocator { }
internal unsafe partial struct StyleAllocatorWrapper { }
internal unsafe partial struct StyleVector { }
internal unsafe partial struct TableAllocatorRef { }
internal unsafe partial struct TreeAllocator { }
internal unsafe partial struct TreeBase { }
internal unsafe partial struct TreeBaseHolder { }
internal unsafe partial struct TreeCompareWrapper { }
internal unsafe partial struct TreeKeyComparer { }
internal unsafe partial struct TreeNodeAllocator { }
internal unsafe partial struct TreeNodePointerAllocator { }
internal unsafe partial struct TreeRoot { }
internal unsafe partial struct TreeRootHolder { }
internal unsafe partial struct UIntAllocatorRef { }
internal unsafe partial struct vt { }
internal unsafe partial struct vu { }
internal unsafe partial struct vy { }
internal unsafe partial struct vz { }
internal unsafe partial struct wa { }
internal unsafe partial struct wb { }
internal unsafe partial struct wc { }
internal unsafe partial struct wd { }
internal unsafe partial struct we { }
internal unsafe partial struct wf { }
internal unsafe partial struct wg { }
internal unsafe partial struct wi { }
internal unsafe partial struct wj { }
internal unsafe partial struct wk { }
internal unsafe partial struct wl { }
internal unsafe partial struct wp { }
internal unsafe partial struct wq { }
internal unsafe partial struct zg { }
internal unsafe partial struct zh { }
internal unsafe partial struct zi { }
internal unsafe partial struct zj { }
internal unsafe partial struct zk { }
internal unsafe partial struct zl { }
internal unsafe partial struct zm { }
internal unsafe partial struct zo { }
internal unsafe partial struct zp { }
internal unsafe partial struct zr { }
namespace Ixbemex
{
    internal enum SelectionType { }
    internal unsafe partial struct ais { }
    internal unsafe partial struct aiw { }
    internal unsafe partial struct alf { }
    internal unsafe partial struct AllType { }
    internal enum ALLTYPE_TYPE { NW_AT_MULTI_POLYLINE, NW_AT_MULTI_REGION, NW_AT_POINT_SYMBOL, NW_AT_POLYLINE, NW_AT_REGION, TYPE_CHAR, TYPE_DIMENSION, TYPE_FLOAT, TYPE_INTEGER, TYPE_NOTNUM }
    internal unsafe partial struct cAllStyle { }
    public unsafe partial struct cAreaStyle { }
    public unsafe partial struct cBrush { }
    public unsafe partial struct cEffSymbol { }
    public unsafe partial struct cFont { }
    public unsafe partial struct cFontSymbol { }
    internal unsafe partial struct ControlPoint { }
    public unsafe partial struct cPen { }
    internal unsafe partial struct cSymbol { }
    internal unsafe partial struct CSYS { }
    internal enum CSYS_TYPE { }
    internal unsafe partial struct CSysMilGrid { }
    internal unsafe partial struct CSysUSNGrid { }
    public unsafe partial struct cTextStyle { }
    internal unsafe partial struct cToolSettings { }
    public unsafe partial struct cVectorSymbol { }
    internal unsafe partial struct CXFORM { }
    internal unsafe partial struct DPNT { }
    internal unsafe partial struct DRECT { }
    internal unsafe partial struct eErrorLevel { }
    internal enum eLabelAlong { }
    internal enum EXPRESSION_TYPE { }
    public unsafe partial struct ExprPacket { }
    internal unsafe partial struct GeoObject { }
    public unsafe partial struct GeopackageDataProvider { }
    public unsafe partial struct GeopackageDatasource { }
    public unsafe partial struct GeopackageDatasourceDefinition { }
    internal unsafe partial struct GridImageInfo { }
    internal unsafe partial struct GridStyles { }
    internal unsafe partial struct HillshadeWrite { }
    public unsafe partial struct ImageRegistrationInfo { }
    internal unsafe partial struct ImageStyles { }
    internal unsafe partial struct InstanceData { }
    internal unsafe partial struct LPNT { }
    internal unsafe partial struct LRECT { }
    public unsafe partial struct Metadata { }
    internal unsafe partial struct MetadataEnumerate { }
    internal unsafe partial struct MetadataTraverse { }
    internal unsafe partial struct MIAddColumnDef { }
    internal unsafe partial struct MIAllRecordsConstraint { }
    internal enum MICHARSET { }
    internal unsafe partial struct MIColumnInfo { }
    public unsafe partial struct MIConnectionEventData { }
    internal unsafe partial struct MIDataAccessEngine { }
    internal unsafe partial struct MIDataAccessor { }
    internal unsafe partial struct MIDataKey { }
    internal unsafe partial struct miDATE { }
    internal enum MIELLIPSOID { }
    internal unsafe partial struct MIKeyCursor { }
    internal unsafe partial struct MIKeyListConstraint { }
    internal unsafe partial struct MIKeyListSet { }
    internal unsafe partial struct MIMBRConstraint { }
    internal unsafe partial struct MIScrollableCursor { }
    internal unsafe partial struct MISelectionEventSink { }
    internal unsafe partial struct MISequentialCursor { }
    internal unsafe partial struct MISpecification { }
    internal unsafe partial struct MISubject { }
    public unsafe partial struct MITable { }
    internal unsafe partial struct MITableMetadata { }
    internal unsafe partial struct MITableModify { }
    internal unsafe partial struct MITableSessionMetadata { }
    public unsafe partial struct miTime { }
    public enum MIUNIT : short { } // two bytes: CoordSysParms lays UserCoordUnits at 244 and MZ at 246
    internal unsafe partial struct NODE_RANGE { }
    internal enum OBJECT_TYPE { }
    internal enum PAT_STYLE { }
    internal unsafe partial struct RangedTheme { }
    public unsafe partial struct RasterImageInfo { }
    internal unsafe partial struct SQLDeleteExprPacketItem { }
    internal unsafe partial struct SQLInsertExprPacketItem { }
    public unsafe partial struct SQLSelectExprPacketItem { }
    internal unsafe partial struct SQLUpdateExprPacketItem { }
    internal enum TABLECLOSE_RESPONSE { TABLECLOSE_CANCEL, TABLECLOSE_OK }
    internal unsafe partial struct TeltaTroGraphics { }
    internal unsafe partial struct WMSImageInfo { }
    internal unsafe partial struct WMSMapDefinition { }
    internal unsafe partial struct ym { }
    internal unsafe partial struct yv { }
    internal unsafe partial struct yw { }
}
namespace mtl
{
    internal unsafe partial struct AeHolder { }
    internal unsafe partial struct Allocator { }
    internal unsafe partial struct AllocatorBase { }
    internal unsafe partial struct AllocatorRef { }
    internal unsafe partial struct BlockHeader { }
    internal unsafe partial struct BufferHeader { }
    internal unsafe partial struct BufferHolder { }
    internal unsafe partial struct CharAllocator { }
    internal unsafe partial struct ModifierStateHolder { }
    internal unsafe partial struct OrdinalVector { }
    internal unsafe partial struct ResolverVectorHeader { }
    internal unsafe partial struct StyleAllocator { }
    internal unsafe partial struct TreeAllocator { }
    internal unsafe partial struct TreeNodeAllocator { }
    internal unsafe partial struct TreeNodePointerAllocator { }
    internal unsafe partial struct TreeRootHolder { }
}
namespace std
{
    internal unsafe partial struct _Container_base0 { }
    internal unsafe partial struct _Container_base12 { }
    internal unsafe partial struct _Exact_args_t { }
    internal unsafe partial struct _Iterator_base0 { }
    internal unsafe partial struct _Iterator_base12 { }
    internal unsafe partial struct _One_then_variadic_args_t { }
    internal unsafe partial struct _Really_trivial_ptr_iterator_tag { }
    internal unsafe partial struct _Scalar_ptr_iterator_tag { }
    internal unsafe partial struct _String_base { }
    internal unsafe partial struct _Zero_then_variadic_args_t { }
    internal unsafe partial struct aap { }
    internal unsafe partial struct aaq { }
    internal unsafe partial struct aay { }
    internal unsafe partial struct abb { }
    internal unsafe partial struct abf { }
    internal unsafe partial struct acc { }
    internal unsafe partial struct acd { }
    internal unsafe partial struct ace { }
    internal unsafe partial struct acf { }
    internal unsafe partial struct acg { }
    internal unsafe partial struct adf { }
    internal unsafe partial struct adg { }
    internal unsafe partial struct adh { }
    internal unsafe partial struct adi { }
    internal unsafe partial struct adj { }
    internal unsafe partial struct adk { }
    internal unsafe partial struct adl { }
    internal unsafe partial struct adn { }
    internal unsafe partial struct ado { }
    internal unsafe partial struct adp { }
    internal unsafe partial struct adq { }
    internal unsafe partial struct adr { }
    internal unsafe partial struct adt { }
    internal unsafe partial struct aen { }
    internal unsafe partial struct aix { }
    internal unsafe partial struct aiy { }
    internal unsafe partial struct aiz { }
    internal unsafe partial struct aja { }
    internal unsafe partial struct ajb { }
    internal unsafe partial struct aje { }
    internal unsafe partial struct ajf { }
    internal unsafe partial struct ajg { }
    internal unsafe partial struct ajh { }
    internal unsafe partial struct aji { }
    internal unsafe partial struct alg { }
    internal unsafe partial struct alh { }
    internal unsafe partial struct ali { }
    internal unsafe partial struct alj { }
    internal unsafe partial struct alk { }
    internal unsafe partial struct all { }
    internal unsafe partial struct AllTypeVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct aln { }
    internal unsafe partial struct alo { }
    internal unsafe partial struct alq { }
    internal unsafe partial struct amk { }
    internal unsafe partial struct bp { }
    internal unsafe partial struct CharAllocatorWrapper { }
    internal unsafe partial struct CharVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct cj
    {
        internal unsafe partial struct sentry { }
    }
    internal unsafe partial struct ck
    {
        internal unsafe partial struct sentry { }
    }
    internal unsafe partial struct cl
    {
        internal unsafe partial struct sentry { }
    }
    internal unsafe partial struct cm
    {
        internal unsafe partial struct sentry { }
    }
    internal unsafe partial struct ColumnDefAllocatorRef { }
    internal unsafe partial struct df { }
    internal unsafe partial struct dp { }
    internal unsafe partial struct dr { }
    internal unsafe partial struct DtHolder { }
    internal unsafe partial struct dw { }
    internal unsafe partial struct ElementHolder { }
    internal unsafe partial struct ElementList
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct eu { }
    internal unsafe partial struct ev { }
    internal unsafe partial struct exception_ptr { }
    internal unsafe partial struct ExprPacketHolder { }
    internal unsafe partial struct ExprPacketVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct ey { }
    internal unsafe partial struct ez { }
    internal unsafe partial struct fc
    {
        internal unsafe partial struct _Bxty { }
    }
    internal unsafe partial struct fd
    {
        internal unsafe partial struct _Bxty { }
    }
    internal unsafe partial struct fe { }
    internal unsafe partial struct ff { }
    internal unsafe partial struct fk { }
    internal unsafe partial struct fm { }
    internal unsafe partial struct fo { }
    internal unsafe partial struct fr { }
    internal unsafe partial struct ga { }
    internal unsafe partial struct gb { }
    internal unsafe partial struct JHolder { }
    internal unsafe partial struct KeyedTree
    {
        internal unsafe partial struct _Node { }
    }
    internal unsafe partial struct ki
    {
        internal unsafe partial struct _Node { }
    }
    internal unsafe partial struct logic_error { }
    internal unsafe partial struct lx { }
    internal unsafe partial struct MessageHolder { }
    internal unsafe partial struct mitevex { }
    internal unsafe partial struct NodeTree
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct NodeValue { }
    internal unsafe partial struct oa { }
    internal unsafe partial struct ob { }
    internal unsafe partial struct oc { }
    internal unsafe partial struct od { }
    internal unsafe partial struct oe { }
    internal unsafe partial struct of { }
    internal unsafe partial struct OHolder { }
    internal unsafe partial struct OwnerPointer { }
    internal unsafe partial struct piecewise_construct_t { }
    internal unsafe partial struct ResolverAllocatorHolder { }
    internal unsafe partial struct ResolverVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct StringBase { }
    internal unsafe partial struct StyleAllocatorWrapper { }
    internal unsafe partial struct StyleVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct TableAllocatorRef { }
    internal unsafe partial struct TreeBase { }
    internal unsafe partial struct TreeBaseHolder { }
    internal unsafe partial struct TreeCompareWrapper { }
    internal unsafe partial struct TreeKeyComparer { }
    internal unsafe partial struct TreeRoot { }
    internal unsafe partial struct UIntAllocatorRef { }
    internal unsafe partial struct vt { }
    internal unsafe partial struct vu { }
    internal unsafe partial struct vy { }
    internal unsafe partial struct vz { }
    internal unsafe partial struct wa { }
    internal unsafe partial struct wb { }
    internal unsafe partial struct wc { }
    internal unsafe partial struct wd { }
    internal unsafe partial struct we { }
    internal unsafe partial struct wf { }
    internal unsafe partial struct wg { }
    internal unsafe partial struct wi { }
    internal unsafe partial struct wj { }
    internal unsafe partial struct wk { }
    internal unsafe partial struct wl { }
    internal unsafe partial struct wp { }
    internal unsafe partial struct wq { }
    internal unsafe partial struct zg { }
    internal unsafe partial struct zh { }
    internal unsafe partial struct zi { }
    internal unsafe partial struct zj { }
    internal unsafe partial struct zk { }
    internal unsafe partial struct zl { }
    internal unsafe partial struct zm { }
    internal unsafe partial struct zo { }
    internal unsafe partial struct zp { }
    internal unsafe partial struct zr { }
}
namespace TeltaTro.DBMSWrapper
{
    internal unsafe partial struct MIDAConnectionEventSink { }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct GeoModifierPassThrough { }
    internal unsafe partial struct LabelSourceCallbackPassThrough { }
    internal unsafe partial struct ManagedLabelModifierPassthrough { }
    internal unsafe partial struct ObjWinCallbackPassThrough { }
    internal unsafe partial struct ThematicGeoModifierPassThrough { }
    internal unsafe partial struct ThemeLabelModifierPassthrough { }
    internal unsafe partial struct UnmanagedLayoutFeatureProperties { }
    internal unsafe partial struct UserDrawLayerPassThrough { }
    internal unsafe partial struct ViewLayerCallbackPassThrough { }
}
namespace TeltaTro.ToolsWrapper
{
    internal unsafe partial struct MIAddToolDataPassThrough { }
    internal unsafe partial struct MISelectToolDataPassThrough { }
    internal unsafe partial struct MIToolDataPassThrough { }
    internal unsafe partial struct MIToolStatusPassThrough { }
}
// The native types that 008 names without a namespace (kept in the global namespace only where a
// file names them global:: or std/mtl declares the same name).
namespace Ixbemex
{
    internal unsafe partial struct _GUID { }
    internal unsafe partial struct ClipRange { }
    internal unsafe partial struct HDC__ { }
    internal unsafe partial struct MIQiString
    {
        public char* p;
        public char* rgb;
    }
    internal unsafe partial struct MIRasterEngine { }
    internal unsafe partial struct ProjectionAlias { }
    internal enum SIGNIFICANTDIGITS { }
    internal unsafe partial struct _Bxty { }
    internal unsafe partial struct _Node { }
    internal unsafe partial struct _RTL_CRITICAL_SECTION { }
    internal unsafe partial struct _Trivially_copyable_ptr_iterator_tag { }
    internal unsafe partial struct aar { }
    internal unsafe partial struct aas { }
    internal unsafe partial struct aat { }
    internal unsafe partial struct aau { }
    internal unsafe partial struct aav { }
    internal unsafe partial struct aaw { }
    internal unsafe partial struct aax { }
    internal unsafe partial struct aaz { }
    internal unsafe partial struct aba { }
    internal unsafe partial struct abc { }
    internal unsafe partial struct abe { }
    internal unsafe partial struct abp { }
    internal unsafe partial struct aew { }
    internal unsafe partial struct afn { }
    internal unsafe partial struct afo { }
    internal unsafe partial struct agi { }
    internal unsafe partial struct akx { }
    internal unsafe partial struct AllocatorBase2 { }
    internal unsafe partial struct AllStyleHandleSlot { }
    internal unsafe partial struct AllTypeHandleSlot { }
    internal unsafe partial struct alz { }
    internal unsafe partial struct ama { }
    internal unsafe partial struct amb { }
    internal unsafe partial struct amc { }
    internal unsafe partial struct aog { }
    internal unsafe partial struct apj { }
    internal unsafe partial struct apk { }
    internal unsafe partial struct AppHandleSlot { }
    internal unsafe partial struct apu { }
    internal unsafe partial struct apv { }
    internal unsafe partial struct apw { }
    internal unsafe partial struct apx { }
    internal unsafe partial struct aqm { }
    internal unsafe partial struct arc { }
    internal unsafe partial struct AreaStyleWrapper { }
    internal unsafe partial struct atv { }
    internal unsafe partial struct avg { }
    internal unsafe partial struct avh { }
    internal unsafe partial struct avx { }
    internal unsafe partial struct avy { }
    internal unsafe partial struct axi { }
    internal unsafe partial struct BarTheme { }
    internal unsafe partial struct BarThemeVLayer { }
    internal unsafe partial struct BitmapSymbolCache { }
    internal unsafe partial struct BlockAllocator { }
    internal unsafe partial struct bm { }
    internal unsafe partial struct cAppCheckEscCallback { }
    internal unsafe partial struct CartographicLegend { }
    internal unsafe partial struct CGeoLayerInfo { }
    internal unsafe partial struct CGeoset { }
    internal unsafe partial struct CGeoTable { }
    internal unsafe partial struct Client { }
    internal unsafe partial struct ClientHandleSlot { }
    internal unsafe partial struct CMIAccessor { }
    public unsafe partial struct CMIInterpolatorInterface { }
    internal unsafe partial struct CMIParameterList { }
    internal unsafe partial struct CMIParameterListInterface { }
    internal unsafe partial struct ColumnDefAllocator { }
    internal unsafe partial struct ColumnDefVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct ColumnIndexList
    {
        internal unsafe partial struct const_iterator { }
    }
    public unsafe partial struct CommandProcessor { }
    internal unsafe partial struct Common { }
    internal unsafe partial struct const_iterator { }
    internal unsafe partial struct CoreTypes { }
    internal unsafe partial struct CreationToolWrappers { }
    internal unsafe partial struct cToolSettingsArray { }
    internal unsafe partial struct CustomPropertyContainer { }
    internal unsafe partial struct DataParameterHandle { }
    internal unsafe partial struct DataTableHandle { }
    internal unsafe partial struct DataTableHandleSlot { }
    internal unsafe partial struct DbmsEngineHandle { }
    internal unsafe partial struct DotDensityTheme { }
    internal unsafe partial struct dq { }
    internal unsafe partial struct DrawHandleSlot { }
    internal unsafe partial struct ds { }
    internal enum eBackingStoreState { }
    internal unsafe partial struct EnumDBMSColumns { }
    internal unsafe partial struct EnumDBMSConnections { }
    internal unsafe partial struct EnumDBMSTables { }
    internal unsafe partial struct EnumGeoTables { }
    internal unsafe partial struct EnumDBMSOwners { }
    internal unsafe partial struct EnumMITables { }
    internal unsafe partial struct FeatureHandleSlot { }
    internal unsafe partial struct Fill { }
    internal unsafe partial struct FindObject { }
    internal unsafe partial struct Finish { }
    internal unsafe partial struct FinishMargin { }
    internal unsafe partial struct GeoDictionary { }
    internal unsafe partial struct GeoModifier { }
    internal unsafe partial struct GEOSEARCHINFO { }
    internal unsafe partial struct GeosetXMLWrapper { }
    internal unsafe partial struct GeoVLayer { }
    internal unsafe partial struct GradSymbolTheme { }
    internal unsafe partial struct GradSymbolThemeVLayer { }
    internal unsafe partial struct GraphicsHandle { }
    internal unsafe partial struct HandleSlot { }
    internal unsafe partial struct HandleSlot2 { }
    internal unsafe partial struct HBITMAP__ { }
    internal unsafe partial struct IndValueTheme { }
    internal unsafe partial struct InternalObjectHandlerHandle { }
    internal unsafe partial struct iterator { }
    internal unsafe partial struct JGD { }
    internal unsafe partial struct LabelHandle { }
    internal unsafe partial struct LabelingWrapper { }
    internal unsafe partial struct LabelLayer { }
    internal unsafe partial struct LabelModifierHandle { }
    internal unsafe partial struct LabelProperties { }
    internal unsafe partial struct LabelSource { }
    internal unsafe partial struct LabelSourceHandle { }
    internal unsafe partial struct LAYOUT_DOC { }
    internal unsafe partial struct LayoutFeatureHandle { }
    internal unsafe partial struct Legend { }
    internal unsafe partial struct LEGEND_DOC { }
    internal unsafe partial struct LineStyleWrapper { }
    internal unsafe partial struct Map { }
    internal unsafe partial struct Mapper3DWrapper { }
    internal unsafe partial struct MapperWrapper { }
    internal unsafe partial struct Mapping { }
    internal unsafe partial struct MbObjectExprPacketItemImpl { }
    internal unsafe partial struct MbObjectManagedData { }
    internal unsafe partial struct MIAddToolData { }
    internal unsafe partial struct MIAdoDotNetDataTable { }
    internal unsafe partial struct MIAdoDotNetIDbCommand { }
    internal unsafe partial struct MIAdoDotNetObject { }
    internal unsafe partial struct MIApplication { }
    internal unsafe partial struct MIAppSelection { }
    internal unsafe partial struct MICanvas { }
    internal unsafe partial struct MIChangeManager { }
    internal unsafe partial struct MIComponent { }
    public unsafe partial struct MIConnectionLostEventData { }
    public unsafe partial struct miDateTime { }
    internal unsafe partial struct MIExprResolvers { }
    internal unsafe partial struct MIGuard { }
    internal unsafe partial struct MIKeyListSetSelectionEventSink { }
    internal unsafe partial struct MILAB_CACHE_OBJ { }
    internal unsafe partial struct MILicensing { }
    internal enum MIProductFeatureID { MI_PRODUCT_NONE, MI_MAPXTREME_TRIAL, MI_MAPXTREME_SDK, MI_MAPXTREME_DESKTOP, MI_MAPXTREME_SERVER } // the names the licence code uses; the stand-in knows no codes
    internal unsafe partial struct MIRSTableSet { }
    internal unsafe partial struct MIRSTableSetSelectionEventSink { }
    internal unsafe partial struct MISelectToolData { }
    internal unsafe partial struct MITableTableEventSink { }
    public unsafe partial struct miTimeSpan { }
    internal unsafe partial struct MITool { }
    internal unsafe partial struct MIToolData { }
    internal unsafe partial struct MIUnknown { }
    public unsafe partial struct MIWindow { }
    internal unsafe partial struct ModifierTheme { }
    internal unsafe partial struct MultiVariableTheme { }
    internal unsafe partial struct NADCON { }
    public unsafe partial struct NativePen { }
    internal unsafe partial struct NetObjectExprPacketItem { }
    internal unsafe partial struct NetObjectManagedData { }
    internal unsafe partial struct ObjectHandle { }
    internal unsafe partial struct ObjectTheme { }
    internal unsafe partial struct ObjectThemeVLayer { }
    internal unsafe partial struct ObjWinClassHandleSlot { }
    internal unsafe partial struct OBJWINCLASSREC { }
    internal unsafe partial struct ObjWinHandleSlot { }
    internal unsafe partial struct oj { }
    internal unsafe partial struct ok { }
    internal unsafe partial struct om { }
    internal unsafe partial struct oo { }
    internal unsafe partial struct OwnerNode { }
    internal unsafe partial struct PacketIdentifierResolver { }
    internal unsafe partial struct ParameterCollectionHandle { }
    internal unsafe partial struct PenPatternInfo { }
    internal unsafe partial struct PieTheme { }
    internal unsafe partial struct PieThemeVLayer { }
    internal unsafe partial struct PointerVector { }
    internal unsafe partial struct PointStyleWrapper { }
    internal unsafe partial struct Processing { }
    internal unsafe partial struct qy { }
    internal unsafe partial struct RDBEngine { }
    internal unsafe partial struct RDBSpatialConnection { }
    public unsafe partial struct RDBSpatialEngine { }
    internal unsafe partial struct RDBSpatialStatement { }
    internal unsafe partial struct RegionWrapper { }
    internal unsafe partial struct ResolverState { }
    internal unsafe partial struct RGF93 { }
    internal unsafe partial struct RunTargetHandle { }
    internal unsafe partial struct Runtime { }
    internal unsafe partial struct SelectionHandle { }
    internal unsafe partial struct SelectionHandleSlot { }
    internal unsafe partial struct SelectToolDataHandle { }
    internal unsafe partial struct sentry { }
    internal unsafe partial struct SizedBuffer { }
    internal unsafe partial struct StdAllocatorHolder { }
    internal enum STYLE_TYPE { }
    internal unsafe partial struct Styles { }
    internal unsafe partial struct StyleToolHandleSlot { }
    internal unsafe partial struct SymbolStyleWrapper { }
    internal unsafe partial struct TableAllocator { }
    internal unsafe partial struct TablePointerVector { }
    internal unsafe partial struct TableVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct TextStyleWrapper { }
    internal unsafe partial struct Thematics { }
    internal unsafe partial struct ThemeModifierHandle { }
    internal unsafe partial struct TileServerWrapper { }
    internal unsafe partial struct ToolDataHandle { }
    internal unsafe partial struct ToolDataHandle2 { }
    internal unsafe partial struct Tools { }
    internal unsafe partial struct Types { }
    internal unsafe partial struct UIntAllocator { }
    internal unsafe partial struct UIntVector
    {
        internal unsafe partial struct const_iterator { }
        internal unsafe partial struct iterator { }
    }
    internal unsafe partial struct UserDrawHandleSlot { }
    internal unsafe partial struct UsingMIGuard { }
    internal unsafe partial struct Util { }
    internal unsafe partial struct VectorData { }
    internal unsafe partial struct VectorSymbolInfo { }
    internal unsafe partial struct VIEW_DOC { }
    public unsafe partial struct ViewLayer { }
    internal unsafe partial struct ViewLayerCallbackHandle { }
    internal unsafe partial struct ViewLayerEnum { }
    internal unsafe partial struct ViewLayerEnumList { }
    internal unsafe partial struct ViewLayerFilter { }
    internal unsafe partial struct ViewLayerFilterHandle { }
    internal unsafe partial struct ViewLayerFilterPassThrough { }
    internal unsafe partial struct VisualC { }
    internal unsafe partial struct WindowHandle { }
    internal unsafe partial struct Windows { }
    internal unsafe partial struct WmsClientWrapper { }
    internal unsafe partial struct Wrappers { }
}
