// Stand-in for the native engine: members of the wrapper classes that pass straight to native code and that
// neither decompiled copy holds. The stand-in engine creates, finds and computes nothing: calls that would
// make a native object leave the wrapper without one (null), queries answer false, zero or null, and the
// release members, which would hand the wrapped native objects back to the engine, only forget the pointers.
namespace TeltaTro.AllTypeWrapper
{
    partial class AllType
    {
        internal unsafe void kdp() { m_pAllType = null; }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    partial class mMIDataKey
    {
        internal unsafe void ReleaseInternal() { m_pKey = null; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCSysMilGrid
    {
        internal unsafe void kem() { m_pSrcCSys = null; m_pCSysMilGrid = null; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCSysUSNGrid
    {
        internal unsafe void keu() { m_pSrcCSys = null; m_pCSysUSNGrid = null; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
        // An empty coordinate system (no native one), for the stand-in's answers that the managed code goes on with.
        internal static unsafe mCoordSys Empty() { return new mCoordSys((Ixbemex.CSYS*)null); }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSysXForm
    {
        internal unsafe void kew() { m_pInternal = null; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSColumnEnumerator
    {
        internal unsafe void FreeUm() { m_pEnumColumns = null; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSConnectionEnumerator
    {
        internal unsafe void FreeUm() { m_pEnumConnections = null; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSOwnerEnumerator
    {
        internal unsafe void FreeUm() { m_pEnumOwners = null; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSTableEnumerator
    {
        internal unsafe void FreeUm() { m_pEnumTables = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mGeopackageDatasourceDefinition
    {
        internal unsafe void Release() { m_pGeopackageDatasourceDefinition = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIAllRecordsConstraint
    {
        internal unsafe void Release() { m_pAllRecordsConstraint = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMICommonCursor
    {
        internal unsafe void Term() { m_pDataAccessor = null; m_pAllTypeVec = null; m_pTable = null; m_pColumnInfo = null; m_Stmt = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIDataAccessEngine
    {
        internal unsafe void FreeUm() { m_pDAE = null; m_pCP = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIKeyCursor
    {
        internal unsafe void InternalUnLink() { m_pCursor = null; }
        internal unsafe void Term() { m_pCursor = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIKeyListConstraint
    {
        internal unsafe void Release() { m_pKeyListConstraint = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIMBRConstraint
    {
        internal unsafe void Release() { m_pMBRConstraint = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMISQLStatement
    {
        internal unsafe void Release() { m_pDAE = null; m_pCP = null; m_Expr = null; m_pSqlSelectItem = null; m_pSqlInsertItem = null; m_pSqlUpdateItem = null; m_pSqlDeleteItem = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIScrollableCursor
    {
        internal unsafe void InternalUnLink() { m_pCursor = null; }
        internal unsafe void Term() { m_pCursor = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMISequentialCursor
    {
        internal unsafe void InternalUnLink() { m_pCursor = null; }
        internal unsafe void Term() { m_pCursor = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableEnumerator
    {
        internal unsafe void FreeUm() { m_pEnumTables = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableMetadata
    {
        internal unsafe void InternalTerm() { m_tmd = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableModify
    {
        internal unsafe void InternalTerm() { m_pModify = null; m_pModifyArrAllType = null; m_pModifyOrdinalList = null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableSessionMetadata
    {
        internal unsafe void Release() { m_tmdSession = null; }
    }
}
namespace TeltaTro.FindWrapper
{
    partial class mFind
    {
        internal unsafe void __dtor() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoDictionary
    {
        internal unsafe void FreeUm() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoTable
    {
        internal unsafe void FreeUm() { m_pInternal = null; m_pGeoSearchInfo = null; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoTableEnum
    {
        internal unsafe void FreeUm() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mGeoObjectVLayer
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; m_pEnumResolvers = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelLayer
    {
        internal unsafe void Release() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelProperties
    {
        internal unsafe void Release() { m_pLabelObject = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelSource
    {
        internal unsafe void __dtor() { m_pInternal = null; m_pPassThrough = null; m_pCurrentCachedLabel = null; m_penumCurrentCachedLabel = null; m_pKey = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mObjectThemeVLayer
    {
        internal unsafe void InternalTerm() { m_pObjectThemeVL = null; m_pObjectTheme = null; m_pBarThemeVL = null; m_pPieThemeVL = null; m_pGradSymbolThemeVL = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mUserDrawLayer
    {
        internal unsafe void InternalTerm() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewDoc
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewLayerEnum
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewLayerFilter
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    partial class mGeoObject
    {
        internal unsafe void kdr() { m_pObj = null; }
    }
}
namespace TeltaTro.MetadataWrapper
{
    partial class mMetadata
    {
        internal unsafe void kes() { m_pInternal = null; }
    }
}
namespace TeltaTro.MetadataWrapper
{
    partial class mMetadataEnumerate
    {
        internal unsafe void keo() { m_pInternal = null; }
    }
}
namespace TeltaTro.MetadataWrapper
{
    partial class mMetadataTraverse
    {
        internal unsafe void keq() { m_pInternal = null; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mGridImageInfo
    {
        internal unsafe void kdv() { m_pGridInternal = null; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mHillshadeWrite
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mImageRegistrationInfo
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mRasterImageInfo
    {
        internal unsafe void kdt() { m_pRasterInternal = null; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mWMSImageInfo
    {
        internal unsafe void kdx() { m_pWMSInternal = null; }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mKeyList
    {
        internal unsafe void ReleaseInternal() { m_pTable = null; m_pKey = null; m_pKeyList = null; m_pKeyListIndexEnum = null; m_pKeyListEnum = null; }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mRSTableSet
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; m_pSink = null; m_pLocalSink = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mAllStyle
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mAreaStyle
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mBrush
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mEffSymbol
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mFont
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mFontSymbol
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mGridStyle
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mPen
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mRasterStyle
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mTextStyle
    {
        internal unsafe void ReleaseUnmanaged() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mToolSettings
    {
        internal unsafe void FreeUm() { m_pInternal = null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mVectorSymbol
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mModifierTheme
    {
        internal unsafe void ReleaseInternal() { m_pModTheme = null; }
    }
}
namespace TeltaTro.ToolsWrapper
{
    partial class mToolData
    {
        internal unsafe void InternalTerm() { m_pInternal = null; }
    }
}
namespace TeltaTro.UtilityWrapper
{
    partial class mmiDateTime
    {
        internal unsafe void kdl() { m_pInternal = null; }
    }
}
namespace TeltaTro.UtilityWrapper
{
    partial class mmiTime
    {
        internal unsafe void ReleaseInternal() { m_pInternal = null; }
    }
}
namespace TeltaTro.UtilityWrapper
{
    partial class mmiTimeSpan
    {
        internal unsafe void kdn() { m_pInternal = null; }
    }
}
namespace TeltaTro.Engine
{
    partial class CoreEngineException
    {
        // The engine's pending error text would follow the message; the stand-in engine records none.
        internal static string ConcatIxbemexMessage(string pMessage) { return pMessage; }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    partial class AllType
    {
        public unsafe void SetUnManagedInternal(void* pAlt, bool bAllowDelete)
        {
            kdp();
            m_pAllType = (Ixbemex.AllType*)pAlt;
            m_bOwnsInternal = bAllowDelete;
        }
        // The conversions below are the native engine's; on the stand-in they find no value.
        public bool ResetAllType(string pChar, bool formatFromUI) { return false; }
        public bool ResetAllType(bool b) { return false; }
        public string AllTypeToString(ALLTYPE_PRECISION precision, bool formatForUI) { return null; }
        public bool AllTypeToBool(ref bool b) { return false; }
        public bool AllTypeToDouble(ref double pDouble, bool formatFromUI, bool bDegrees) { return false; }
        public bool AllTypeToInt16(ref short pShort, bool formatFromUI) { return false; }
        public bool AllTypeToInt32(ref int pLong, bool formatFromUI) { return false; }
        public bool AllTypeToInt64(ref long pInt64, bool formatFromUI) { return false; }
        public bool AllTypeToGeoObject(TeltaTro.GeoObjectWrapper.mGeoObject pObj, TeltaTro.CoordSysWrapper.mCoordSys pCSys) { return false; }
        public bool AllTypeToGeoObject(ref TeltaTro.GeoObjectWrapper.mGeoObject ppObj, ref TeltaTro.CoordSysWrapper.mCoordSys ppCSys) { return false; }
        public ALLTYPE_CMP Compare(AllType rhs) { return ALLTYPE_CMP.ALLTYPE_CMP_NULL; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        public unsafe void SetUnManagedInternal(void* pInternal, bool bOwn)
        {
            ReleaseInternal();
            m_pInternal = (Ixbemex.CSYS*)pInternal;
        }
        // Distance and precision calculations are the native engine's.
        public void ComputeCSYSPrecision(ref TeltaTro.Geometry.LPoint pPnt, ref UnitInfo pCoordInfo, ref UnitInfo pDistInfo, ref UnitInfo pAreaInfo, DistCalcType DistCalcIn) { }
        public double SysDistance(ref TeltaTro.Geometry.LPoint pPnt1, ref TeltaTro.Geometry.LPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, bool bStraightLine, DistCalcType DistCalcIn, ref DistCalcType CalcUsed) { CalcUsed = DistCalcIn; return 0; }
        public double Distance(ref TeltaTro.Geometry.DPoint pPnt1, ref TeltaTro.Geometry.DPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, TeltaTro.Geometry.DistanceUnit CoordUnits, bool bStraightLine, DistCalcType DistCalcIn, ref DistCalcType CalcUsed) { CalcUsed = DistCalcIn; return 0; }
        public bool DistToXYFromPnt(ref TeltaTro.Geometry.DPoint pSysPnt, double dWidth, ref double pXWidth, ref double pYWidth, TeltaTro.Geometry.DistanceUnit DistUnits, DistCalcType DistCalcIn) { return false; }
        public bool DistToXYFromPnt(ref TeltaTro.Geometry.LPoint pSysPnt, double dWidth, ref int pXWidth, ref int pYWidth, TeltaTro.Geometry.DistanceUnit DistUnits, DistCalcType DistCalcIn) { return false; }
    }
    partial class mCoordSysXForm
    {
        public unsafe void SetUnManagedInternal(void* pInternal, bool bOwn)
        {
            kew();
            m_pInternal = (Ixbemex.CXFORM*)pInternal;
            m_bOwnInternal = bOwn;
        }
    }
    partial class mProjectionAlias
    {
        public unsafe void SetUnManagedInternal(void* pInternal, bool bOwn)
        {
            m_pInternal = (ProjectionAlias*)pInternal;
            m_bOwnInternal = bOwn;
        }
    }
}
namespace TeltaTro.WindowWrapper
{
    partial class mCanvas
    {
        public unsafe void SetUnManagedInternal(void* pInternal, bool bOwn)
        {
            m_pInternal = (MICanvas*)pInternal;
            m_bOwnInternal = bOwn;
        }
    }
}
namespace TeltaTro.MetadataWrapper
{
    // 048 hands native pointers to this before building a wrapper around one of their members; a native
    // pointer needs nothing kept alive.
    internal static class Interop
    {
        internal static unsafe void KeepAlive(void* p) { }
    }
}
namespace TeltaTro.ApplicationWrapper
{
    partial class mMIApp
    {
        // Starts the native engine (pattern bitmaps, data paths); the stand-in engine has nothing to start.
        private void Init(nint[] hPatternBitmaps, string[] AppDataPaths) { }
        internal unsafe ExprPacket* MakeExprPacket(string pmstrExpr, TeltaTro.DataAccessWrapper.mMITable pmTable, MIExprResolvers* pResolvers) { return null; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIDataAccessEngine
    {
        public mMITable OpenTable(string kpchDataspec, TeltaTro.MetadataWrapper.mMetadata pmdt, mMITableSessionMetadata pmdtSession) { return null; }
        public mMITable OpenTable(string FileName, mMITableSessionMetadata pmdtSession, string pszAlias) { return null; }
        public mMITable CreateTable(string kpchDataspec, TeltaTro.MetadataWrapper.mMetadata pmdt, mMITableSessionMetadata pmdtSession) { return null; }
        public TeltaTro.MetadataWrapper.mMetadata MetadataFromFileSpec(string FileName, string pszAlias) { return null; }
        public static bool WriteTabFile(string pszDataspec, TeltaTro.MetadataWrapper.mMetadata pMetadata, mMITableSessionMetadata pmdtSession) { return false; }
    }
    partial class mMITable
    {
        private unsafe void GetCoordSysFromTable() { m_pmCSYS = null; }
        public string GetName() { return null; }
        public virtual unsafe void Dispose() { m_pSink = null; m_pColumnInfo = null; m_pTable = null; m_bIsValid = false; }
    }
    partial class mMITableModify
    {
        // Begins a native modify session on the table.
        public mMITableModify(mMITable pmTable, int ModifyMask, mAllTypeVector pArrAllType, uint[] pOrdinalList) { m_pmTable = pmTable; }
        public mMITableModify(mMITable pmTable, int ModifyMask, mAllTypeVector pArrAllType) : this(pmTable, ModifyMask, pArrAllType, null) { }
        public mMITableModify(mMITable pmTable, int ModifyMask) : this(pmTable, ModifyMask, null, null) { }
        public mMITableModify(mMITable pmTable) : this(pmTable, 0, null, null) { }
    }
    partial class mMICommonCursor
    {
        public virtual bool GetData(uint ord, TeltaTro.AllTypeWrapper.AllType value) { return false; }
    }
    partial class mMIKeyListConstraint
    {
        public void AddKey(TeltaTro.AllTypeWrapper.mMIDataKey pKey) { }
        public void RemoveKey(TeltaTro.AllTypeWrapper.mMIDataKey pKey) { }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mMIConnectionEventData
    {
        public string GetConnString() { return null; }
        public void SetConnString(string connStr) { }
        public string GetToolkit() { return null; }
        public bool HasConnStrChanged() { return false; }
    }
}
namespace TeltaTro.ExprPacketWrapper
{
    partial class MbExprPacket
    {
        public virtual unsafe void Dispose() { System.GC.SuppressFinalize(this); _packet = null; }
    }
}
namespace TeltaTro.FindWrapper
{
    partial class mFind
    {
        public bool Find(bool bRefine) { return false; }
    }
}
namespace TeltaTro.GeosetWrapper
{
    partial class mGeoset
    {
        public bool AddLayer(mGeosetLayer pmGeosetLayer, bool bAtBottom) { return false; }
    }
}
namespace TeltaTro.MBServerWrapper
{
    partial class Server
    {
        private void BindColToAlltype(int hstmt, sBindColDef pdef) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewLayer
    {
        protected virtual unsafe void Dispose(bool disposing) { m_pViewLayerCallback = null; m_pVL = null; }
    }
    partial class mGeoObjectVLayer
    {
        private void InternalCreate(TeltaTro.ApplicationWrapper.mMIApp pmMIApp, mOBJWINCLASSREC pmObjWin, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrInfoTipExpr) { }
        private bool DrawSelection() { return false; }
        private void SetHighlightStyle() { }
    }
    partial class mUserDrawLayer
    {
        private void InternalCreate(mOBJWINCLASSREC pmObjWin, IUserDrawLayerWrapper pIUDLW, IViewLayerCallback pIVLCB) { }
    }
    partial class mViewLayerEnum
    {
        public mViewLayerEnum(mOBJWINCLASSREC pmObjWin, mViewLayerFilter pFilter) { m_pmObj = pmObjWin; }
    }
    partial class mLegendDoc
    {
        public override unsafe void* getMIDocument() { return null; }
    }
    partial class mLayoutDoc
    {
        public override unsafe void* getMIDocument() { return null; }
        public override bool DrawDocument(TeltaTro.WindowWrapper.mWindow pmWin, System.Drawing.Graphics gr, ref TeltaTro.Geometry.LRect pUpdateRct, bool bPrinting, bool bDrawSelections) { return false; }
        public override void ViewSetWorldZoom(TeltaTro.WindowWrapper.mWindow pmWin, double dZoom, TeltaTro.Geometry.DistanceUnit units, ref TeltaTro.Geometry.DPoint pNativeCenter, bool bRepaint) { }
        public override void ViewSetWorldZoom(TeltaTro.WindowWrapper.mWindow pmWin, double dZoom, TeltaTro.Geometry.DistanceUnit units) { }
        public override double GetScaleFactor() { return 0; }
        public override void SetScaleFactor(TeltaTro.WindowWrapper.mWindow pmWin, double dScale) { }
        private TeltaTro.Geometry.DistanceUnit GetDistanceUnit() { return default; }
    }
    partial class mViewDoc
    {
        public override unsafe void* getMIDocument() { return m_pInternal; }
        public override bool DrawDocument(TeltaTro.WindowWrapper.mWindow pmWin, System.Drawing.Graphics gr, ref TeltaTro.Geometry.LRect pUpdateRct, bool bPrinting, bool bDrawSelections) { return false; }
        public override void ViewSetWorldZoom(TeltaTro.WindowWrapper.mWindow pmWin, double dZoom, TeltaTro.Geometry.DistanceUnit units, ref TeltaTro.Geometry.DPoint pNativeCenter, bool bRepaint) { }
        public override void ViewSetWorldZoom(TeltaTro.WindowWrapper.mWindow pmWin, double dZoom, TeltaTro.Geometry.DistanceUnit units) { }
        public override void ViewPanWorld(TeltaTro.WindowWrapper.mWindow pmWin, double dNorthPan, double dEastPan, TeltaTro.Geometry.DistanceUnit units, bool bRepaint) { }
    }
}
namespace TeltaTro.WindowWrapper
{
    partial class mMIDocument
    {
        protected virtual void Dispose(bool disposing) { }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    partial class mGeoObject
    {
        private unsafe void SetUnManagedGeoObjectInternal(Ixbemex.GeoObject* pObj, bool bOwns)
        {
            kdr();
            m_pObj = pObj;
            m_bOwnsInternal = bOwns;
        }
        // Native geometry construction and editing.
        public unsafe mGeoObject(eObjectType type, TeltaTro.Geometry.LRect MIRect, int OvalWidth, int OvalHeight) { m_bOwnsInternal = true; }
        public unsafe mGeoObject(TeltaTro.Geometry.LRect Rect, short beginAngle, short endAngle) { m_bOwnsInternal = true; }
        public static mGeoObject CreateObjWithData(eObjectType ot, TeltaTro.Geometry.LPoint[] Nodes, double[] zValues, double[] mValues) { return null; }
        public static mGeoObject CreateObjWithData(eObjectType ot, TeltaTro.Geometry.DPoint[] Nodes, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, double[] zValues, double[] mValues, int numNodes) { return null; }
        public TeltaTro.Geometry.DPoint PointAtDistance(int PolyIndex, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, double Distance, TeltaTro.Geometry.DistanceUnit Units, TeltaTro.CoordSysWrapper.DistCalcType InputDistType, ref TeltaTro.CoordSysWrapper.DistCalcType distanceCalculationType) { return default; }
        public bool InsertNodes(int PolyInd, int NodeInd, TeltaTro.Geometry.LPoint[] pNewNode, int numNewNodes, double[] zValues, double[] mValues, bool bFinish) { return false; }
        public bool InsertPoly(mGeoObject pGeoObject, int PolyInd, TeltaTro.CoordSysWrapper.mCoordSysXForm pXForm) { return false; }
        public bool InsertPolyAndHoles(mGeoObject pGeoObject, int PolyInd, TeltaTro.CoordSysWrapper.mCoordSysXForm pXForm) { return false; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mImageRegistrationInfo
    {
        public unsafe void SetInternal(void* pInt, bool bOwnInternal)
        {
            ReleaseInternal();
            m_pInternal = (Ixbemex.ImageRegistrationInfo*)pInt;
            m_bOwnInternal = bOwnInternal;
        }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mStyleToolSettingsArray
    {
        // Copy the settings from and to the native tool-settings array.
        internal unsafe void SetFrom(cToolSettingsArray* pArray) { }
        internal unsafe void GetTo(cToolSettingsArray* pArray) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mObjectTheme
    {
        protected virtual void Dispose(bool disposing) { }
    }
    partial class mBarTheme
    {
        public override int ScaleSize(double dVal, double dSum) { return 0; }
        public override bool CalcValueAtMaxSize(ref double dMin, ref double dMax) { return false; }
    }
    partial class mPieTheme
    {
        public override int ScaleSize(double dVal, double dSum) { return 0; }
        public override bool CalcValueAtMaxSize(ref double dMin, ref double dMax) { return false; }
    }
    partial class mGradSymbolTheme
    {
        public override int ScaleSize(double dVal, double dSum) { return 0; }
        public override bool CalcValueAtMaxSize(ref double dMin, ref double dMax) { return false; }
    }
    partial class mIndValueTheme
    {
        // Builds the native individual-value theme over the table.
        private void Init(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, bool bCalculateCategoryCounts, int nCategories) { }
    }
    partial class mRangedTheme
    {
        // Builds the native ranged theme over the table.
        public mRangedTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, string pmstrQuantileExpr, bool bCalculateBinCounts, eDistributionMethod method, int nBins) : this(pmApp, pmTable) { }
        public mRangedTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, string pmstrQuantileExpr, TeltaTro.AllTypeWrapper.AllType pMin, TeltaTro.AllTypeWrapper.AllType pMax, int nBins) : this(pmApp, pmTable) { }
    }
}
namespace TeltaTro.ToolsWrapper
{
    partial class mMITool
    {
        protected virtual unsafe void Dispose(bool disposing) { m_pInternal = null; m_pToolData = null; m_pSelectToolData = null; m_pAddToolData = null; m_pInsertionTools = null; }
    }
}
namespace TeltaTro.UtilityWrapper
{
    /// <summary>
    /// The engine's utility entry points that the engine API's Utility and Session call. Logging is the
    /// engine's; the stand-in only keeps the settings.
    /// </summary>
    public static class UtilityImpl
    {
        private static bool s_logging;
        private static string s_logFilePath = string.Empty;

        /// <summary>
        /// Puts the calling thread's ID into a file name, before its extension.
        /// </summary>
        public static string ConcatThreadID(string filename, string fileExt)
        {
            return filename + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString(System.Globalization.CultureInfo.InvariantCulture) + fileExt;
        }

        // The engine's character-set table is not here: no character set is known.
        public static int CodePageFromTeltaTroString(string charset) { return 0; }

        public static bool GetLogging() { return s_logging; }
        public static void SetLogging(bool enabled) { s_logging = enabled; }
        public static string GetLogFilePath() { return s_logFilePath; }
        public static void SetLogFilePath(string path) { s_logFilePath = path; }
    }
}
