// Stand-in for the native engine (not rebuilt): members of native structs and handles that the wrapper reads or
// calls and no file declares (table metadata, column info, pass-through handles). They hold nothing and answer the default.
namespace Ixbemex
{
    internal unsafe partial struct DRECT
    {
        public double x1;
        public double x2;
        public double y1;
        public double y2;
    }
}
namespace Ixbemex
{
    public unsafe partial struct GeopackageDataProvider
    {
        public unsafe void ConnectAndLoad(GeopackageDatasource* p0, bool p1, bool p2, bool p3, bool p4) { }
    }
}
namespace Ixbemex
{
    internal unsafe partial struct MITableMetadata
    {
        public NativeString DatasourceName;
        public NativeString TableName;
        public NativePointerVector Columns;
        public Metadata* DatasourceMetaData;
        public Metadata* TableMetaData;
        public bool HasTitlesProperty() { return default; }
        public bool HasSeamlessProperty() { return default; }
        public bool HasDrilldownProperty() { return default; }
        public bool HasResultSetProperty() { return default; }
        public bool HasTransactionProperty() { return default; }
        public bool HasTemporaryProperty() { return default; }
        public bool HasEncryptedProperty() { return default; }
        public bool SetIsGrid(bool p0) { return default; }
        public bool SetIsInitiallyEmpty(bool p0) { return default; }
        public bool SetDelimiter(char p0) { return default; }
        public bool SetCoordSys(Metadata* p0) { return default; }
    }
    // A native string member: the text is reached through its representation pointer.
    internal unsafe partial struct NativeString
    {
        public char* m_pRep;
        public char* Get_m_pRep() { return m_pRep; }
    }
    // A native vector of pointers, read through its first and last element pointers.
    internal unsafe partial struct NativePointerVector
    {
        public void** m_pFirst;
        public void** m_pLast;
        public void** Get_m_pFirst() { return m_pFirst; }
        public void** Get_m_pLast() { return m_pLast; }
    }
    internal unsafe partial struct MIColumnInfo
    {
        public bool bIsIndexed;
        public bool bNullable;
        public bool bReadOnly;
        public char* chIndexName;
        public char* chName;
        public MIQiString strColumnSpecification;
        public int tAlltypeType;
        public int tColumnDecimal;
        public int tColumnWidth;
        public int tOrdinal;
        public int eColumnType;
        public CSYS* pCSYS;
    }
}
namespace Ixbemex
{
    internal unsafe partial struct MITableSessionMetadata
    {
        public MITableSessionMetadata* Init(void* p0) { return default; }
        public Ixbemex.Metadata* m_pMetadata;
        public Ixbemex.Metadata* SessionMetaData;
    }
}
namespace TeltaTro.ToolsWrapper
{
    internal unsafe partial struct MISelectToolDataPassThrough
    {
        public ObjWinClassHandleSlot mpObjWin;
        public SelectToolDataHandle mSelectToolData;
    }
}
namespace TeltaTro.ToolsWrapper
{
    internal unsafe partial struct MIToolDataPassThrough
    {
        public double mdMapMetersPerDisplayPixelX;
        public double mdMapMetersPerDisplayPixelY;
        public HDC__* mhDisplayDC;
        public void* mhWnd;
        public ObjWinClassHandleSlot mpObjWin;
        public CXFORM* mpTransform;
        public WindowHandle mpWindow;
        public ToolDataHandle2 mToolData;
    }
}
namespace TeltaTro.ToolsWrapper
{
    internal unsafe partial struct MIToolStatusPassThrough
    {
        public int mToolStatus;
    }
}
internal unsafe partial struct NetObjectExprPacketItemImpl
{
    public char* mpszText;
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct GeoModifierPassThrough
    {
        public static unsafe GeoModifier* instance_ctor(TeltaTro.GeoObjectDocWrapper.GeoModifierPassThrough* p0, TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper p1, TeltaTro.ApplicationWrapper.mMIApp p2, TeltaTro.DataAccessWrapper.mMITable p3) { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct LabelSourceCallbackPassThrough
    {
        public static unsafe TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* instance_ctor(TeltaTro.GeoObjectDocWrapper.LabelSourceCallbackPassThrough* p0, TeltaTro.GeoObjectDocWrapper.ILabelSourceCallback p1) { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct ManagedLabelModifierPassthrough
    {
        public static unsafe TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* instance_ctor(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0, TeltaTro.GeoObjectDocWrapper.IManagedLabelModifierCallback p1) { return default; }
        public static unsafe void OnExpressionsChanged(TeltaTro.GeoObjectDocWrapper.ManagedLabelModifierPassthrough* p0, TeltaTro.ApplicationWrapper.mMIApp p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct ThemeLabelModifierPassthrough
    {
        public unsafe TeltaTro.GeoObjectDocWrapper.ThemeLabelModifierPassthrough* Init(TeltaTro.GeoObjectDocWrapper.IIndValueThemeLabelModifierCallback p0, TeltaTro.ThematicsWrapper.mIndValueLabelTheme p1) { return default; }
        public unsafe TeltaTro.GeoObjectDocWrapper.ThemeLabelModifierPassthrough* Init(TeltaTro.GeoObjectDocWrapper.IRangedThemeLabelModifierCallback p0, TeltaTro.ThematicsWrapper.mRangedLabelTheme p1) { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    internal unsafe partial struct ViewLayerCallbackPassThrough
    {
        public ViewLayerCallbackHandle mCallback;
    }
}
internal unsafe partial struct wp
{
    internal unsafe partial struct CGeoset
    {
        public static Ixbemex.CGeoset* CGeoset_ctor(bool p0) { return default; }
    }
}
// The native types that 008 names without a namespace (kept in the global namespace only where a
// file names them global:: or std/mtl declares the same name).
namespace Ixbemex
{
    internal unsafe partial struct CGeoLayerInfo
    {
        public int m_bEditable;
        public int m_bSelectable;
    }
    internal unsafe partial struct GeoModifier
    {
        public bool m_bApply;
    }
    internal unsafe partial struct ViewLayerEnumList
    {
        public int mlCount;
        public int mlIdx;
    }
    internal unsafe partial struct ViewLayerFilterPassThrough
    {
        public ViewLayerFilterHandle mFilter;
        public static unsafe ViewLayerFilter* instance_ctor(ViewLayerFilterPassThrough* p0, TeltaTro.GeoObjectDocWrapper.IViewLayerFilter p1) { return default; }
    }
}
