// Stand-in for the native engine: members of the wrapper classes that the engine API (025) and other parts call
// and that neither decompiled copy holds. They pass to native code, which the stand-in engine answers with nothing:
// a native object is not made (null), a query answers false, zero or null, a setting is not kept. Where the managed
// code needs an object to go on (a selection's table set and drawing tools, their styles, a map window's coordinate
// system, the catalog's table enumeration), it gets an empty one, and a size or code that must be valid a default.
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableSessionMetadata
    {
        public System.Data.DataTable DataTable { get { return default; } set { } }
        public System.Data.IDbCommand SequentialCommand { get { return default; } set { } }
        public System.Data.IDbCommand FetchByKeyCommand { get { return default; } set { } }
        public TeltaTro.Wms.WmsClient WmsClient { get { return default; } set { } }
        public int RdbConnectionNumber { get { return default; } set { } }
        public string SourceRows(string p0) { return default; }
        public bool ReadOnly { get { return default; } set { } }
        public bool Hidden { get { return default; } set { } }
        public bool UserMap { get { return default; } set { } }
        public bool UserBrowse { get { return default; } set { } }
        public bool UserClose { get { return default; } set { } }
        public bool UserEdit { get { return default; } set { } }
        public bool UserRemoveMap { get { return default; } set { } }
        public bool UserDisplayMap { get { return default; } set { } }
        public bool UseTransaction { get { return default; } set { } }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIDataAccessEngine
    {
        public string GetValidTableName(string p0, string p1) { return default; }
        public TeltaTro.DataAccessWrapper.mMITable GetTableFromPath(string p0) { return default; }
        public TeltaTro.DataAccessWrapper.mMITable GetTable(string p0) { return default; }
        public TeltaTro.DBMSWrapper.mDBMSEngine GetDBMSEngine() { return default; }
        // The stand-in holds no tables: an enumerator over none.
        public unsafe TeltaTro.DataAccessWrapper.mMITableEnumerator EnumTables() { return new TeltaTro.DataAccessWrapper.mMITableEnumerator((EnumTablesHandle*)null, this); }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSConnection
    {
        public TeltaTro.DBMSWrapper.mDBMSColumnEnumerator EnumColumns(TeltaTro.DBMSWrapper.mDBMSTableDesc p0) { return default; }
        public string GetConnectionString() { return default; }
        public string GetDriverName() { return default; }
        public int Handle() { return default; }
        public string BuildFullTableName(string p0, string p1) { return default; }
        public bool TestConnection() { return default; }
        public TeltaTro.DBMSWrapper.mDBMSOwnerEnumerator EnumOwners() { return default; }
        public TeltaTro.DBMSWrapper.mDBMSTableEnumerator EnumTables(TeltaTro.DBMSWrapper.mDBMSTableDesc p0, TeltaTro.DBMSWrapper.mDBMSTableType p1) { return default; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSColumnEnumerator
    {
        public TeltaTro.DBMSWrapper.mDBMSColumnDesc Next() { return default; }
        public void Reset() { }
        public int GetCount() { return default; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mMIConnectionLostEventData
    {
        public bool GetConnFlag() { return default; }
        public void SetConnFlag(bool p0) { }
        public int GetRetryCount() { return default; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSEngine
    {
        public TeltaTro.DBMSWrapper.mDBMSConnectionEnumerator EnumConnections() { return default; }
        public bool IsDriverAvailable(string p0) { return default; }
        public TeltaTro.DBMSWrapper.mDBMSConnection Connect(string p0, string p1, bool p2) { return default; }
        public bool Disconnect(int p0) { return default; }
        public void RemoveEventSink() { }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSConnectionEnumerator
    {
        public TeltaTro.DBMSWrapper.mDBMSConnection Next() { return default; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSOwnerEnumerator
    {
        public string Next() { return default; }
        public void Reset() { }
        public int GetCount() { return default; }
    }
}
namespace TeltaTro.DBMSWrapper
{
    partial class mDBMSTableEnumerator
    {
        public TeltaTro.DBMSWrapper.mDBMSTableDesc Next() { return default; }
        public void Reset() { }
        public int GetCount() { return default; }
    }
}
namespace TeltaTro.FindWrapper
{
    partial class mFind
    {
        public mFind(TeltaTro.DataAccessWrapper.mMITable p0, TeltaTro.DataAccessWrapper.mMIColumnInfo p1) { }
        public mFind(TeltaTro.DataAccessWrapper.mMITable p0, TeltaTro.DataAccessWrapper.mMIColumnInfo p1, TeltaTro.DataAccessWrapper.mMITable p2, TeltaTro.DataAccessWrapper.mMIColumnInfo p3) { }
        public string ObjectToFind { get { return default; } set { } }
        public string BoundaryName { get { return default; } set { } }
        public bool AddressNumAfterStreet { get { return default; } set { } }
        public bool CleanName { get { return default; } set { } }
        public bool ChooseClosestObject { get { return default; } set { } }
        public bool ChooseClosestAddressRange { get { return default; } set { } }
        public bool ChooseAlternateBoundary { get { return default; } set { } }
        public bool BuildCloseMatchQueue { get { return default; } set { } }
        public int CloseMatchMax { get { return default; } set { } }
        public double Inset { get { return default; } set { } }
        public double Offset { get { return default; } set { } }
        public TeltaTro.Geometry.DistanceUnit InsetDistunit { get { return default; } set { } }
        public TeltaTro.Geometry.DistanceUnit OffsetDistunit { get { return default; } set { } }
        public bool UseInsetDistance { get { return default; } set { } }
        public int ReturnCode { get { return default; } }
        public bool IsExact { get { return default; } }
        public bool MultipleMatches { get { return default; } }
        public bool AddressOutOfRange { get { return default; } }
        public bool IntersectionNotFound { get { return default; } }
        public bool UseSubstitution { get { return default; } }
        public bool GetNextMatch(ref string p0, ref TeltaTro.AllTypeWrapper.mMIDataKey p1, ref int p2, ref string p3) { return default; }
        public bool GetNextAddressRange(ref int p0, ref int p1) { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITable
    {
        public TeltaTro.CoordSysWrapper.mCoordSys GetCSys() { return default; }
        public TeltaTro.CoordSysWrapper.mCoordSys GetCSys(ref TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public bool GetMBR(ref TeltaTro.Geometry.LRect p0, TeltaTro.DataAccessWrapper.eMBRType p1) { return default; }
        public TeltaTro.MetadataWrapper.mMetadata GetMetadata() { return default; }
        public void SetMBR(ref TeltaTro.Geometry.LRect p0, TeltaTro.DataAccessWrapper.eMBRType p1) { }
        public TeltaTro.DataAccessWrapper.EMIObjectType QueryPredominantObject() { return default; }
        public int GetPointObjectCount() { return default; }
        public int GetLineObjectCount() { return default; }
        public int GetAreaObjectCount() { return default; }
        public int GetMiscObjectCount() { return default; }
        public bool GetHasZ(uint p0) { return default; }
        public bool GetHasM(uint p0) { return default; }
        public bool IsZRangeKnown(uint p0) { return default; }
        public bool IsMRangeKnown(uint p0) { return default; }
        public TeltaTro.Geometry.DRange GetZRange(uint p0) { return default; }
        public TeltaTro.Geometry.DRange GetMRange(uint p0) { return default; }
        public TeltaTro.SelectionWrapper.mKeyList KeyList() { return default; }
        public int KeyListCount() { return default; }
        public string KeyListItemAt(int p0) { return default; }
        public bool Close() { return default; }
        public void Refresh() { }
        public bool IsMappable() { return default; }
        public bool SupportsPack(TeltaTro.DataAccessWrapper.mETablePackType p0) { return default; }
        public bool Pack(TeltaTro.DataAccessWrapper.mETablePackType p0) { return default; }
        public bool SupportsBeginAccess(TeltaTro.DataAccessWrapper.mBeginAccessType p0) { return default; }
        public bool BeginAccess(TeltaTro.DataAccessWrapper.mBeginAccessType p0) { return default; }
        public bool EndAccess() { return default; }
        public TeltaTro.DataAccessWrapper.mBeginAccessType CurrentAccessType() { return default; }
        public bool AddMember(string p0) { return default; }
        public bool RemoveMember(string p0) { return default; }
        public bool Clear() { return default; }
        public bool IsMember(string p0) { return default; }
        public TeltaTro.DataAccessWrapper.mMITable BaseTable() { return default; }
        public System.Collections.ArrayList BaseTableNames() { return default; }
        public TeltaTro.DataAccessWrapper.mMITableSessionMetadata GetSessionMetadata() { return default; }
        public TeltaTro.AllTypeWrapper.ALLTYPE_TYPE VerifyTableExpression(string p0, TeltaTro.DataAccessWrapper.mMIParameterCollection p1) { return default; }
        public bool AddColumns(System.Collections.ArrayList p0, TeltaTro.DataAccessWrapper.EMIBindType p1, TeltaTro.DataAccessWrapper.mMITable p2, string p3, TeltaTro.DataAccessWrapper.EMIOperator p4, string p5, TeltaTro.DataAccessWrapper.mMITable p6, string p7, TeltaTro.DataAccessWrapper.EMIOperator p8, string p9) { return default; }
        public bool GetColumnInfo(uint p0, TeltaTro.DataAccessWrapper.mMIColumnInfo p1) { return default; }
        public void RefreshColumns(System.Collections.ArrayList p0) { }
        public bool DropColumns(System.Collections.ArrayList p0) { return default; }
        public void CreateKey(ref TeltaTro.AllTypeWrapper.mMIDataKey p0, object p1) { }
        public uint GetColumnCount() { return default; }
        public bool ProcessBinaryObjectData(TeltaTro.AllTypeWrapper.AllType p0, TeltaTro.DataAccessWrapper.EMIPROCESSBINARY_TYPE p1) { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMISQLStatement
    {
        public int ExecuteNonQuery() { return default; }
        public TeltaTro.DataAccessWrapper.mMISequentialCursor ExecuteSequentialCursor() { return default; }
        public TeltaTro.DataAccessWrapper.mMIScrollableCursor ExecuteScrollableCursor() { return default; }
        public TeltaTro.AllTypeWrapper.AllType ExecuteScalar() { return default; }
        public string GetPrimaryTableAlias() { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMISQLEngine
    {
        public TeltaTro.DataAccessWrapper.mMISQLStatement Prepare(string p0, TeltaTro.DataAccessWrapper.mMIParameterCollection p1) { return default; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoDictionary
    {
        public mGeoDictionary(string p0) { }
        public TeltaTro.GeoDictionaryWrapper.mGeoTableEnum CreateGeoTableEnum() { return default; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoTableEnum
    {
        public TeltaTro.GeoDictionaryWrapper.mGeoTable Next() { return default; }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoTable
    {
        public string GetFullFileName() { return default; }
        public string GetDescription() { return default; }
        public bool IsRefined() { return default; }
        public string GetRefineTableName() { return default; }
        public int GetGeosetCount() { return default; }
        public string GetGeosetPath() { return default; }
        public string GetGeosetName(int p0) { return default; }
        public bool IsMatchable() { return default; }
        public int GetUMatchFieldCount() { return default; }
        public int GetUMatchFieldOrder(int p0) { return default; }
        public int GetNMatchFieldCount() { return default; }
        public int GetNMatchFieldOrder(int p0) { return default; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        public int SysToUserRect(ref TeltaTro.Geometry.LRect p0, ref TeltaTro.Geometry.DRect p1) { return default; }
        public void UserToSysRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.LRect p1) { }
        public static TeltaTro.CoordSysWrapper.mCoordSys InitCSYSFromMapBasicString(string p0) { return default; }
        public void ModifyCSYSWithBounds(ref TeltaTro.Geometry.DRect p0) { }
        public static bool CalcAffineAlphas(ref TeltaTro.CoordSysWrapper.AffineInfo p0) { return default; }
        public static bool MatchAreaUnitKeyword(string p0, ref TeltaTro.Geometry.AreaUnit p1) { return default; }
        public static bool MatchDistanceUnitKeyword(string p0, ref TeltaTro.Geometry.DistanceUnit p1) { return default; }
        public static bool MatchPaperUnitKeyword(string p0, ref TeltaTro.Geometry.PaperUnit p1) { return default; }
        public TeltaTro.Geometry.CoordSysType GetCSYSType() { return default; }
        public static void InitDatumInfo(ref TeltaTro.CoordSysWrapper.DatumInfo p0) { }
        public void GetCSYSParms(ref TeltaTro.CoordSysWrapper.CoordSysParms p0) { }
        public TeltaTro.Geometry.DistanceUnit GetCSYSUserCoordUnits() { return default; }
        public double GetOriginLatitude() { return default; }
        public double GetOriginLongitude() { return default; }
        public double GetStandardParallelOne() { return default; }
        public double GetStandardParallelTwo() { return default; }
        public double GetAzimuth() { return default; }
        public double GetScaleFactor() { return default; }
        public double GetFalseEasting() { return default; }
        public double GetFalseNorthing() { return default; }
        public double GetRange() { return default; }
        public double GetBearing() { return default; }
        public void CoordSysInfoToPRJString(ref string p0, int p1, bool p2) { }
        public void CoordSysInfoToPRJString(ref string p0, uint p1, bool p2) { }
        public void CSYSToString(ref string p0, int p1, bool p2) { }
        public bool SameCSYS(TeltaTro.CoordSysWrapper.mCoordSys p0, bool p1) { return default; }
        public bool SameCSYSUserCoords(TeltaTro.CoordSysWrapper.mCoordSys p0, bool p1) { return default; }
        public static TeltaTro.CoordSysWrapper.mCoordSys InitCSYSFromTeltaTroCodeString(string p0, bool p1) { return default; }
        public static TeltaTro.CoordSysWrapper.mCoordSys InitCSYSFromPRJString(string p0, bool p1) { return default; }
        public static TeltaTro.CoordSysWrapper.mCoordSys InitCSYSFromCodeSpaceCodeString(string p0, bool p1) { return default; }
        public TeltaTro.Geometry.LPoint UserToSys(TeltaTro.Geometry.DPoint p0) { return default; }
        public TeltaTro.Geometry.LPoint UserToSys(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.LPoint[] p1, int p2) { return default; }
        public TeltaTro.Geometry.LPoint UserToSys(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.LPoint[] p1, int p2, int p3) { return default; }
        public static void GetEllipsoidInfo(TeltaTro.Geometry.Ellipsoid p0, ref TeltaTro.CoordSysWrapper.EllipsoidInfo p1) { }
        public static void GetDatumInfo(TeltaTro.Geometry.DatumID p0, ref TeltaTro.CoordSysWrapper.DatumInfo p1) { }
        public void UserToGlobal(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2, ref TeltaTro.CoordSysWrapper.DatumInfo p3) { }
        public void UserToGlobalRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1, ref TeltaTro.CoordSysWrapper.DatumInfo p2) { }
        public void GlobalToUser(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2, ref TeltaTro.CoordSysWrapper.DatumInfo p3) { }
        public void GlobalToUserRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1, ref TeltaTro.CoordSysWrapper.DatumInfo p2) { }
        public static TeltaTro.CoordSysWrapper.mCoordSys InitCSYSWithParms(TeltaTro.Geometry.CoordSysType p0, TeltaTro.CoordSysWrapper.CoordSysParms p1) { return default; }
        public void NativeToUser(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { }
        public static void ClipUserPoint(ref TeltaTro.Geometry.DPoint p0) { }
        public void ModifyCSYSWithAffineInfo(ref TeltaTro.CoordSysWrapper.AffineInfo p0, bool p1) { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableMetadata
    {
        public mMITableMetadata(TeltaTro.MetadataWrapper.mMetadata p0) { }
        public mMITableMetadata(string p0, string p1) { }
        public TeltaTro.StylesWrapper.mToolSettings GetDefaultToolSettings() { return default; }
        public string GetKeyType() { return default; }
        public string GetKeyColumn(int p0) { return default; }
        public void SetColumn(TeltaTro.DataAccessWrapper.mMIColumnInfo p0) { }
        public void DeleteKeyType() { }
        public void SetKeyType(string p0) { }
        public void SetKeyColumn(int p0, string p1) { }
        public bool GetColumnInformation(uint p0, TeltaTro.DataAccessWrapper.mMIColumnInfo p1) { return default; }
        public void SetTableName(string p0) { }
        public void SetTemporaryProperty(bool p0) { }
        public void SetDescription(string p0) { }
        public TeltaTro.MetadataWrapper.mMetadata GetClientMetadata() { return default; }
        public string GetCacheOption() { return default; }
        public string GetCacheStorageType() { return default; }
        public int GetCacheMaxDisk() { return default; }
        public int GetCacheMaxAge() { return default; }
        public int GetCacheMaxMemory() { return default; }
        public int GetCacheMaxRecords() { return default; }
        public int GetCacheMaxViews() { return default; }
        public void SetCacheOption(string p0) { }
        public void SetCacheStorageType(string p0) { }
        public void SetCacheMaxAge(int p0) { }
        public void SetCacheMaxDisk(int p0) { }
        public void SetCacheMaxMemory(int p0) { }
        public void SetCacheMaxViews(int p0) { }
        public void SetCacheMaxRecords(int p0) { }
        public string GetSpatialSchemaType() { return default; }
        public string GetSpatialSchemaXColumn() { return default; }
        public string GetSpatialSchemaYColumn() { return default; }
        public string GetSpatialSchemaNULLValue() { return default; }
        public string GetSpatialSchemaMatchColumn() { return default; }
        public string GetSpatialSchemaRefTable() { return default; }
        public string GetSpatialSchemaRefTableLocation() { return default; }
        public string GetSpatialSchemaRefColumn() { return default; }
        public string GetSpatialSchemaStyleType() { return default; }
        public string GetSpatialSchemaStyleColumn() { return default; }
        public void DeleteSpatialSchema() { }
        public void SetSpatialSchemaType(string p0) { }
        public void SetSpatialSchemaStyleType(string p0) { }
        public void SetDefaultToolSettings(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public void SetDefaultViewMBR(TeltaTro.Geometry.DRect p0) { }
        public void SetProjection(string p0) { }
        public void SetSpatialSchemaStyleColumn(string p0) { }
        public void SetSpatialSchemaXColumn(string p0) { }
        public void SetSpatialSchemaYColumn(string p0) { }
        public void SetSpatialSchemaNULLValue(string p0) { }
        public void SetSpatialSchemaMatchColumn(string p0) { }
        public void SetSpatialSchemaRefTable(string p0) { }
        public void SetSpatialSchemaRefTableLocation(string p0) { }
        public void SetSpatialSchemaRefColumn(string p0) { }
        public void SetTableGUID(string p0) { }
        public void SetTablePath(string p0) { }
        public void SetDataPath(string p0) { }
        public void SetTitlesProperty(bool p0) { }
        public void SetGeopackageDatabasePath(string p0) { }
        public string GetGeopackageDatabasePath() { return default; }
        public void SetGeopackageDatabaseTableName(string p0) { }
        public string GetGeopackageDatabaseTableName() { return default; }
        public void SetGeopackageConvertUnSupportedObjects(bool p0) { }
        public bool GetGeopackageConvertUnSupportedObjects() { return default; }
        public void SetDSTableName(string p0) { }
        public void SetPassword(string p0) { }
        public void SetVersionAccess(string p0) { }
        public void SetResultSetProperty(bool p0) { }
        public void SetViewQuery(string p0) { }
        public string GetDataLinkToolkit() { return default; }
        public void SetDataLinkToolkit(string p0) { }
        public void SetDataLinkQuery(string p0) { }
        public string GetDataLinkQuery() { return default; }
        public void SetDataLinkConnectionString(string p0) { }
        public string GetDataLinkConnectionString() { return default; }
        public bool GetMBRSearch() { return default; }
        public void SetMBRSearch(bool p0) { }
        public void SetColumnHintGeometryColumn(string p0) { }
        public void SetColumnHintGeometryColumnFeatureType(string p0) { }
        public void SetShapefilePersistentCache(bool p0) { }
        public void SetComponentTableFilespec(int p0, string p1) { }
        public void SetComponentTableAlias(int p0, string p1) { }
        public void SetComponentTablePassword(int p0, string p1) { }
        public void AddRasterPoint(TeltaTro.Geometry.DPoint p0, TeltaTro.Geometry.LPoint p1, string p2) { }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    partial class mMIDataKey
    {
        public string Serialize() { return default; }
        public bool Deserialize(string p0) { return default; }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mKeyList
    {
        public string GetNext() { return default; }
        public void ResetEnum() { }
        public int Count() { return default; }
        public mKeyList(TeltaTro.DataAccessWrapper.mMITable p0) { }
        public int Add(string p0) { return default; }
        public bool Add(TeltaTro.SelectionWrapper.mKeyList p0) { return default; }
        public void Clear() { }
        public bool Contains(string p0) { return default; }
        public void Remove(string p0) { }
        public void Remove(TeltaTro.SelectionWrapper.mKeyList p0) { }
        public bool Intersect(TeltaTro.SelectionWrapper.mKeyList p0) { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMICommonCursor
    {
        public int GetColumnCount() { return default; }
        public string GetPrimaryTableAlias() { return default; }
        public void GetColumnInfo(uint p0, TeltaTro.DataAccessWrapper.mMIColumnInfo p1) { }
        public string GetSerializedKey() { return default; }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    partial class AllType
    {
        public bool IsNull() { return default; }
        public bool IsLogical() { return default; }
        public int AllTypeToBytes(int p0, byte[] p1, int p2, int p3) { return default; }
        public int AllTypeToChars(int p0, char[] p1, int p2, int p3) { return default; }
        public bool IsDate() { return default; }
        public bool AllTypeToDate(ref TeltaTro.UtilityWrapper.mmiDATE p0) { return default; }
        public bool IsDateTime() { return default; }
        public bool AllTypeToDateTime(ref TeltaTro.UtilityWrapper.mmiDateTime p0) { return default; }
        public bool IsTime() { return default; }
        public bool AllTypeToTime(ref TeltaTro.UtilityWrapper.mmiTime p0) { return default; }
        public bool IsRealNum() { return default; }
        public bool IsObject() { return default; }
        public bool IsStyle() { return default; }
        public bool IsRaster() { return default; }
        public bool IsGrid() { return default; }
        public bool IsWMS() { return default; }
        public bool IsIntNum() { return default; }
        public bool IsKey() { return default; }
        public bool AllTypeToSerializedKey(ref string p0) { return default; }
        public bool IsString() { return default; }
        public TeltaTro.AllTypeWrapper.ALLTYPE_TYPE Type { get { return default; } }
        public void AllTypeToStyle(ref TeltaTro.StylesWrapper.mAllStyle p0) { }
        public void AllTypeToRasterImageInfo(ref TeltaTro.RasterWrapper.mRasterImageInfo p0) { }
        public void AllTypeToGridImageInfo(ref TeltaTro.RasterWrapper.mGridImageInfo p0) { }
        public void AllTypeToWMSImageInfo(ref TeltaTro.RasterWrapper.mWMSImageInfo p0) { }
        public void AllTypeToKey(ref TeltaTro.AllTypeWrapper.mMIDataKey p0) { }
        public TeltaTro.GeoObjectWrapper.eObjectType GeoObjectType() { return default; }
        public string TypeName() { return default; }
        public bool IsNumber() { return default; }
        public bool IsPen() { return default; }
        public bool IsBrush() { return default; }
        public bool IsSymbol() { return default; }
        public bool IsFont() { return default; }
        public bool AllTypeToShort(ref short p0) { return default; }
        public bool AllTypeToLong(ref int p0) { return default; }
        public void AllTypeSize() { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMISequentialCursor
    {
        public bool FetchNext() { return default; }
        public bool EndOfData() { return default; }
        public bool Rewind() { return default; }
        public int GetColumnCount() { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIScrollableCursor
    {
        public bool TopOfData() { return default; }
        public bool EndOfData() { return default; }
        public bool FetchNext(int p0) { return default; }
        public void CreateKey(ref TeltaTro.AllTypeWrapper.mMIDataKey p0) { }
        public bool FetchAt(TeltaTro.AllTypeWrapper.mMIDataKey p0) { return default; }
        public bool Find(TeltaTro.AllTypeWrapper.AllType p0) { return default; }
        public bool FindLast(TeltaTro.AllTypeWrapper.AllType p0) { return default; }
        public bool FindFuzzy(TeltaTro.AllTypeWrapper.AllType p0) { return default; }
        public bool FetchPrev(int p0) { return default; }
        public bool Rewind() { return default; }
        public bool Unwind() { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mGeopackageDatasource
    {
        public string getPreferredDatasourceName() { return default; }
        public void addReference() { }
        public void removeReference() { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mGeopackageDatasourceDefinition
    {
        public mGeopackageDatasourceDefinition(string p0, int p1, int p2) { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIAllRecordsConstraint
    {
        public mMIAllRecordsConstraint(TeltaTro.DataAccessWrapper.mMITable p0) { }
        public void Enable() { }
        public void Disable() { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIConstraint
    {
        public bool Enabled() { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIMBRConstraint
    {
        public mMIMBRConstraint(TeltaTro.DataAccessWrapper.mMITable p0) { }
        public void SetConstraintMBR(ref TeltaTro.Geometry.DRect p0) { }
        public bool Enabled() { return default; }
        public void Enable() { }
        public void Disable() { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMIKeyListConstraint
    {
        public mMIKeyListConstraint(TeltaTro.DataAccessWrapper.mMITable p0) { }
        public bool Enabled() { return default; }
        public void Enable() { }
        public void Disable() { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableEnumerator
    {
        public TeltaTro.DataAccessWrapper.mMITable Next() { return default; }
    }
}
namespace TeltaTro.MetadataWrapper
{
    partial class mMetadata
    {
        public void GetValue(string p0, ref string p1) { }
        public void GetValue(ref string p0) { }
        public bool SetValue(string p0, string p1) { return default; }
        public bool SetValue(string p0) { return default; }
        public void InsertKey(string p0, string p1) { }
        public string GetKey() { return default; }
        public TeltaTro.MetadataWrapper.mMetadata GetChild() { return default; }
        public TeltaTro.MetadataWrapper.mMetadata GetSibling() { return default; }
        public void SetKey(string p0) { }
        public void Delete(string p0) { }
        public TeltaTro.MetadataWrapper.mMetadataTraverse HierTraverseBegin(string p0) { return default; }
    }
}
namespace TeltaTro.MetadataWrapper
{
    partial class mMetadataTraverse
    {
        public TeltaTro.MetadataWrapper.mMetadata Next() { return default; }
        public void GetKey(ref string p0) { }
        public void GetValue(ref string p0) { }
    }
}
namespace TeltaTro.UtilityWrapper
{
    partial class mmiTime
    {
        public long TotalHundredNanoseconds() { return default; }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    partial class mGeoObject
    {
        public TeltaTro.GeoObjectWrapper.eObjectType Type() { return default; }
        public TeltaTro.GeoObjectWrapper.eObjectType Type(TeltaTro.GeoObjectWrapper.eObjectType p0) { return default; }
        public void Offset(int p0, int p1) { }
        public void Rotate(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.LPoint p1, double p2) { }
        public int NumNodes(int p0) { return default; }
        public int NumNodes() { return default; }
        public bool GetNodes(int p0, int p1, TeltaTro.Geometry.DPoint[] p2, int p3, TeltaTro.CoordSysWrapper.mCoordSys p4) { return default; }
        public bool GetNodes(int p0, int p1, TeltaTro.Geometry.LPoint[] p2, int p3) { return default; }
        public void Sys1ToSys2(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.CoordSysWrapper.mCoordSys p1) { }
        public void Sys1ToSys2(TeltaTro.CoordSysWrapper.mCoordSysXForm p0) { }
        public bool RemoveNodes(int p0, int p1, int p2, bool p3) { return default; }
        public bool RemovePoly(int p0, bool p1) { return default; }
        public bool GetNode(int p0, int p1, ref TeltaTro.Geometry.LPoint p2) { return default; }
        public bool SetNode(int p0, int p1, TeltaTro.Geometry.LPoint p2, bool p3) { return default; }
        public bool Finish(bool p0, bool p1) { return default; }
        public bool AddPoly(int p0, ref int p1) { return default; }
        public void ConvertNodeObject(bool p0) { }
        public bool IsEmpty() { return default; }
        public TeltaTro.Geometry.LRect PolyMBR(int p0) { return default; }
        public bool GetZNodes(int p0, int p1, double[] p2, int p3) { return default; }
        public double Z(int p0, int p1) { return default; }
        public bool Z(int p0, int p1, double p2) { return default; }
        public double Z() { return default; }
        public void Z(double p0) { }
        public bool GetMNodes(int p0, int p1, double[] p2, int p3) { return default; }
        public double M(int p0, int p1) { return default; }
        public bool M(int p0, int p1, double p2) { return default; }
        public double M() { return default; }
        public void M(double p0) { }
        public double PolyLength(int p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.Geometry.DistanceUnit p2) { return default; }
        public double PolyLength(int p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.Geometry.DistanceUnit p2, TeltaTro.Geometry.DistanceType p3) { return default; }
        public int NumPolylines() { return default; }
        public bool IsEllipse() { return default; }
        public TeltaTro.Geometry.LRect MBR() { return default; }
        public TeltaTro.Geometry.LRect MBR(TeltaTro.Geometry.LRect p0) { return default; }
        public void Rect(ref TeltaTro.Geometry.LRect p0) { }
        public double Area(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.AreaUnit p1) { return default; }
        public double Area(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.AreaUnit p1, TeltaTro.Geometry.DistanceType p2) { return default; }
        public double Perimeter(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DistanceUnit p1) { return default; }
        public double Perimeter(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DistanceUnit p1, TeltaTro.Geometry.DistanceType p2) { return default; }
        public void ExpandRectByDistance(double p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.Geometry.DistanceUnit p2, TeltaTro.Geometry.DistanceType p3) { }
        public TeltaTro.Geometry.LPoint Centroid() { return default; }
        public bool Centroid(ref TeltaTro.Geometry.LPoint p0, bool p1) { return default; }
        public static bool CheckBufferResolution(int p0, ref int p1, ref int p2, ref int p3) { return default; }
        public TeltaTro.GeoObjectWrapper.mGeoObject Buffer(double p0, TeltaTro.Geometry.DistanceUnit p1, TeltaTro.Geometry.DistanceType p2, int p3, TeltaTro.CoordSysWrapper.mCoordSys p4) { return default; }
        public bool CanRotate() { return default; }
        public double DistanceBetweenObjects(TeltaTro.GeoObjectWrapper.mGeoObject p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.GeoObjectWrapper.mGeoObject p2, TeltaTro.CoordSysWrapper.mCoordSys p3, bool p4, TeltaTro.Geometry.DistanceUnit p5, TeltaTro.Geometry.DistanceType p6) { return default; }
        public TeltaTro.GeoObjectWrapper.mGeoObject ConvexHull(TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public int ID() { return default; }
        public static TeltaTro.GeoObjectWrapper.mGeoObject DistanceToObject(TeltaTro.GeoObjectWrapper.mGeoObject p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.GeoObjectWrapper.mGeoObject p2, TeltaTro.CoordSysWrapper.mCoordSys p3, bool p4, TeltaTro.Geometry.DistanceType p5) { return default; }
        public bool IsCollection() { return default; }
        public bool IsClosed() { return default; }
        public bool IsLinear() { return default; }
        public bool HasMpoint() { return default; }
        public void SetCollectionPart(TeltaTro.GeoObjectWrapper.mGeoObject p0, bool p1) { }
        public bool HasPline() { return default; }
        public bool HasRegion() { return default; }
        public void DeleteCollectionPart(TeltaTro.GeoObjectWrapper.eObjectType p0) { }
        public TeltaTro.Geometry.DRange ZRange() { return default; }
        public TeltaTro.Geometry.DRange MRange() { return default; }
        public bool IsEntirelyWithin(TeltaTro.GeoObjectWrapper.mGeoObject p0) { return default; }
        public bool IsPointInObject(ref TeltaTro.Geometry.LPoint p0) { return default; }
        public bool Crosses(TeltaTro.GeoObjectWrapper.mGeoObject p0) { return default; }
        public bool GeoCentroid(ref TeltaTro.Geometry.DPoint p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.CoordSysWrapper.DistCalcType p2) { return default; }
        public bool IsNodeObject() { return default; }
        public void CalcNodeObjectBounds() { }
        public bool IsArc() { return default; }
        public bool IsText() { return default; }
        public TeltaTro.GeoObjectWrapper.eLineType TextArrow() { return default; }
        public TeltaTro.GeoObjectWrapper.eLineType TextArrow(TeltaTro.GeoObjectWrapper.eLineType p0) { return default; }
        public TeltaTro.Geometry.LRect TextMBR() { return default; }
        public TeltaTro.Geometry.LRect TextMBR(TeltaTro.Geometry.LRect p0) { return default; }
        public double TextAngle(int p0) { return default; }
        public double TextAngle(short p0) { return default; }
        public double TextAngle() { return default; }
        public string Text(string p0) { return default; }
        public string Text() { return default; }
        public TeltaTro.Geometry.LPoint TextLineEnd(TeltaTro.Geometry.LPoint p0) { return default; }
        public TeltaTro.Geometry.LPoint TextLineEnd() { return default; }
        public bool IsMultiLineText() { return default; }
        public TeltaTro.GeoObjectWrapper.eTextSpacing TextSpacing() { return default; }
        public TeltaTro.GeoObjectWrapper.eTextSpacing TextSpacing(TeltaTro.GeoObjectWrapper.eTextSpacing p0) { return default; }
        public bool SetZNodes(int p0, int p1, double[] p2, int p3) { return default; }
        public bool SetMNodes(int p0, int p1, double[] p2, int p3) { return default; }
        public bool SetNodes(int p0, int p1, TeltaTro.Geometry.DPoint[] p2, int p3, TeltaTro.CoordSysWrapper.mCoordSys p4, bool p5) { return default; }
        public bool IsPline() { return default; }
        public bool IsLine() { return default; }
        public TeltaTro.GeoObjectWrapper.mGeoObject Pline() { return default; }
        public double Length(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DistanceUnit p1) { return default; }
        public double Length(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DistanceUnit p1, TeltaTro.Geometry.DistanceType p2) { return default; }
        public bool IsContiguous(TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public bool IsBranched(TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public bool HasZ() { return default; }
        public bool HasM() { return default; }
        public TeltaTro.GeoObjectWrapper.mGeoObject Mpoint() { return default; }
        public bool IsMpoint() { return default; }
        public bool IsRegion() { return default; }
        public TeltaTro.GeoObjectWrapper.mGeoObject Region() { return default; }
        public static void AreaOverlap(TeltaTro.GeoObjectWrapper.mGeoObject p0, TeltaTro.GeoObjectWrapper.mGeoObject p1, ref double p2, TeltaTro.CoordSysWrapper.mCoordSys p3, TeltaTro.Geometry.AreaUnit p4, TeltaTro.Geometry.DistanceType p5) { }
        public static void ProportionOverlap(TeltaTro.GeoObjectWrapper.mGeoObject p0, TeltaTro.GeoObjectWrapper.mGeoObject p1, ref double p2, TeltaTro.CoordSysWrapper.mCoordSys p3) { }
        public int PolyWithin(int p0) { return default; }
        public int PolyWithin(int p0, int p1) { return default; }
        public bool IsPoint() { return default; }
        public TeltaTro.Geometry.LPoint Point(TeltaTro.Geometry.LPoint p0) { return default; }
        public TeltaTro.Geometry.LPoint Point() { return default; }
        public bool IsRect() { return default; }
        public bool IsClockwise(int p0, int p1, int p2) { return default; }
        public double PolyArea(int p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.Geometry.AreaUnit p2) { return default; }
        public double PolyArea(int p0, TeltaTro.CoordSysWrapper.mCoordSys p1, TeltaTro.Geometry.AreaUnit p2, TeltaTro.Geometry.DistanceType p3) { return default; }
        public bool IsRoundRect() { return default; }
        public int OvalWidth() { return default; }
        public int OvalWidth(int p0) { return default; }
        public int OvalHeight() { return default; }
        public int OvalHeight(int p0) { return default; }
        public TeltaTro.Geometry.LRect EllipseMBR() { return default; }
        public TeltaTro.Geometry.LRect EllipseMBR(ref TeltaTro.Geometry.LRect p0) { return default; }
        public short BegAngle() { return default; }
        public short BegAngle(short p0) { return default; }
        public short EndAngle() { return default; }
        public short EndAngle(short p0) { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mAllStyle
    {
        public TeltaTro.StylesWrapper.mAreaStyle GetAreaStyle() { return default; }
        public TeltaTro.StylesWrapper.mPen GetLineStyle() { return default; }
        public TeltaTro.StylesWrapper.mTextStyle GetTextStyle() { return default; }
        public TeltaTro.StylesWrapper.mRasterStyle GetRasterStyle() { return default; }
        public TeltaTro.StylesWrapper.mGridStyle GetGridStyle() { return default; }
        public TeltaTro.StylesWrapper.ISymbol GetPntStyle() { return default; }
        public TeltaTro.StylesWrapper.mVectorSymbol GetVecSymbolStyle() { return default; }
        public TeltaTro.StylesWrapper.mFontSymbol GetFontSymbolStyle() { return default; }
        public TeltaTro.StylesWrapper.mEffSymbol GetEffSymbolStyle() { return default; }
        public TeltaTro.StylesWrapper.mSymbolType SymbolType() { return default; }
        public bool SetCollectStyle(TeltaTro.StylesWrapper.ISymbol p0, TeltaTro.StylesWrapper.mPen p1, TeltaTro.StylesWrapper.mAreaStyle p2, TeltaTro.StylesWrapper.mTextStyle p3) { return default; }
        public bool SetAreaStyle(TeltaTro.StylesWrapper.mAreaStyle p0) { return default; }
        public bool SetTextStyle(TeltaTro.StylesWrapper.mTextStyle p0) { return default; }
        public bool SetLineStyle(TeltaTro.StylesWrapper.mPen p0) { return default; }
        public bool SetPntStyle(TeltaTro.StylesWrapper.ISymbol p0) { return default; }
        public bool SetGridStyle(TeltaTro.StylesWrapper.mGridStyle p0, TeltaTro.StylesWrapper.mRasterStyle p1) { return default; }
        public bool SetRasterStyle(TeltaTro.StylesWrapper.mRasterStyle p0) { return default; }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mAppSelection
    {
        public TeltaTro.SelectionWrapper.mRSTableSet CreateRSTableSet() { return new TeltaTro.SelectionWrapper.mRSTableSet(); }
        public TeltaTro.SelectionWrapper.mRSTableSet CreateStandAloneRSTableSet() { return new TeltaTro.SelectionWrapper.mRSTableSet(); }
        public void ActivateRSTableSet(TeltaTro.SelectionWrapper.mRSTableSet p0) { }
        public void RemoveRSTableSet(TeltaTro.SelectionWrapper.mRSTableSet p0) { }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mRSTableSet
    {
        public int AddTo(TeltaTro.SelectionWrapper.mKeyListSet p0) { return default; }
        public int AddTo(TeltaTro.DataAccessWrapper.mMITable p0, TeltaTro.SelectionWrapper.mKeyList p1) { return default; }
        public TeltaTro.StylesWrapper.mToolSettings GetDrawingTools() { return new TeltaTro.StylesWrapper.mToolSettings(); }
        public bool Visible() { return default; }
        public bool Visible(bool p0) { return default; }
        public bool Editable() { return default; }
        public bool Editable(bool p0) { return default; }
        public bool HideTables() { return default; }
        public bool HideTables(bool p0) { return default; }
        public bool InsertRSTable(TeltaTro.DataAccessWrapper.mMITable p0) { return default; }
        public void RemoveFrom(TeltaTro.DataAccessWrapper.mMITable p0, TeltaTro.SelectionWrapper.mKeyList p1, bool makeeditable) { }
        public void RemoveRSTable(TeltaTro.DataAccessWrapper.mMITable p0) { }
        public void SetDrawingTools(TeltaTro.StylesWrapper.mToolSettings p0) { }
    }
}
namespace TeltaTro.ApplicationWrapper
{
    partial class mMIApp
    {
        // Language preference, coordinate system set file and arc-node resolution go to the native engine.
        public mMIApp(nint[] p0, string[] p1, int p2, string p3, int p4) : this(p0, p1) { }
        public string SearchForFile(string p0) { return default; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSysXForm
    {
        public TeltaTro.Geometry.DPoint User1ToUser2(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { return default; }
        public TeltaTro.Geometry.DPoint User1ToUser2(TeltaTro.Geometry.DPoint p0) { return default; }
        public void User1ToUser2Rect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public TeltaTro.Geometry.DPoint User2ToUser1(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { return default; }
        public TeltaTro.Geometry.DPoint User2ToUser1(TeltaTro.Geometry.DPoint p0) { return default; }
        public void User2ToUser1Rect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public TeltaTro.CoordSysWrapper.mCoordSys GetSys1() { return default; }
        public TeltaTro.CoordSysWrapper.mCoordSys GetSys2() { return default; }
        public TeltaTro.Geometry.LPoint Sys1ToSys2(TeltaTro.Geometry.LPoint[] p0, TeltaTro.Geometry.LPoint[] p1, int p2) { return default; }
        public TeltaTro.Geometry.LPoint Sys1ToSys2(TeltaTro.Geometry.LPoint p0) { return default; }
        public void Sys1ToSys2Rect(ref TeltaTro.Geometry.LRect p0, ref TeltaTro.Geometry.LRect p1) { }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCSysMilGrid
    {
        public bool GetMilGridString(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DPoint p1, ref string p2) { return default; }
        public bool GetPoint(TeltaTro.CoordSysWrapper.mCoordSys p0, string p1, ref TeltaTro.Geometry.DPoint p2) { return default; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCSysUSNGrid
    {
        public bool GetUSNGridString(TeltaTro.CoordSysWrapper.mCoordSys p0, TeltaTro.Geometry.DPoint p1, ref string p2, TeltaTro.CoordSysWrapper.mDatumID p3) { return default; }
        public bool GetPoint(TeltaTro.CoordSysWrapper.mCoordSys p0, string p1, ref TeltaTro.Geometry.DPoint p2, TeltaTro.CoordSysWrapper.mDatumID p3) { return default; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mProjectionAlias
    {
        public static System.Collections.ArrayList GetCRSCode(TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public static System.Collections.ArrayList GetWKTCode(TeltaTro.CoordSysWrapper.mCoordSys p0) { return default; }
        public static bool AddWKTCode(string p0, TeltaTro.CoordSysWrapper.mCoordSys p1) { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mOBJWINCLASSREC
    {
        public TeltaTro.CoordSysWrapper.mCoordSys GetCoordSys() { return TeltaTro.CoordSysWrapper.mCoordSys.Empty(); }
        public void NativeCurView(ref TeltaTro.Geometry.DRect p0) { }
        public void ChangeViewWithRect(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DRect p1, bool p2, bool p3) { }
        public double ViewGetZoomLevel() { return default; }
        public TeltaTro.Geometry.DistanceUnit GetDistanceUnit() { return default; }
        public void SetDistanceUnit(TeltaTro.Geometry.DistanceUnit p0) { }
        public void ChangeViewWithZoom(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DPoint p1, double p2, bool p3, bool p4) { }
        public void ObjWinGetCurView(TeltaTro.WindowWrapper.mWindow p0, bool p1) { }
        public void SetEditMode(TeltaTro.ToolsWrapper.eEditMode p0) { }
        public TeltaTro.ToolsWrapper.eEditMode GetEditMode() { return default; }
        public void SetEditLayers(TeltaTro.GeoObjectDocWrapper.IViewLayerFilter p0) { }
        public void DrawEditMode(TeltaTro.ToolsWrapper.eEditMode p0, TeltaTro.GeoObjectDocWrapper.IViewLayerFilter p1) { }
        public void GetSnappedLayerMapPoint(ref TeltaTro.Geometry.DPoint p0) { }
    }
}
namespace TeltaTro.ExprPacketWrapper
{
    partial class MbSelectExprPacket
    {
        public MbSelectExprPacket(TeltaTro.DataAccessWrapper.mMIDataAccessEngine p0, TeltaTro.ExprPacketWrapper.MbExprPacket p1) { }
        public void AddColumn(TeltaTro.ExprPacketWrapper.MbExprPacket p0) { }
        public void AddTable(string p0) { }
        public void AddGroupBy(TeltaTro.ExprPacketWrapper.MbExprPacket p0) { }
        public void AddOrderBy(TeltaTro.ExprPacketWrapper.MbExprPacket p0, bool p1) { }
    }
}
namespace TeltaTro.ExprPacketWrapper
{
    partial class MbExprPacket
    {
        public TeltaTro.AllTypeWrapper.AllType Eval() { return default; }
        public void AddChild(TeltaTro.ExprPacketWrapper.MbExprPacket p0) { }
    }
}
namespace TeltaTro.GeosetWrapper
{
    partial class mGeosetLayer
    {
        public void ConvertDistances(TeltaTro.GeosetWrapper.mGeoset p0, TeltaTro.Geometry.DistanceUnit p1) { }
        public string GetDescription() { return default; }
        public bool GetOverrideStyle(ref TeltaTro.StylesWrapper.mToolSettings p0) { return default; }
        public string GetFileName() { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mGeoObjectVLayer
    {
        public void InitializeFromGeoset(TeltaTro.GeosetWrapper.mGeosetLayer p0) { }
        public byte Alpha { get { return default; } set { } }
        public bool ShowCentroids() { return default; }
        public bool ShowCentroids(bool p0) { return default; }
        public bool ShowLineDirection() { return default; }
        public bool ShowLineDirection(bool p0) { return default; }
        public bool ShowNodes() { return default; }
        public bool ShowNodes(bool p0) { return default; }
        public bool HasInterleavedObjs() { return default; }
        public string GetInfoTipExpression() { return default; }
        public bool ValidExpression(TeltaTro.ApplicationWrapper.mMIApp p0, string p1) { return default; }
        public void MoveModifier(int p0, int p1) { }
        public void InsertModifier(TeltaTro.GeoObjectDocWrapper.mGeoModifier p0, int p1) { }
        public void RemoveModifier(int p0) { }
        public string SearchTopmostAtScreenPoint(TeltaTro.Geometry.DPoint p0, TeltaTro.Geometry.DRect p1) { return default; }
        public void DrawEditMode(TeltaTro.ToolsWrapper.eEditMode p0) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mGeoModifierOverride
    {
        public mGeoModifierOverride(TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper p0, TeltaTro.ApplicationWrapper.mMIApp p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
        public void SetStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
    }
}
namespace TeltaTro.WindowWrapper
{
    partial class mWindow
    {
        public void OnSize(TeltaTro.Geometry.LPoint p0, double p1) { }
        public void SetHandle(System.IntPtr p0) { }
        public void InvalidateBackingStore() { }
        public void Invalidate(ref TeltaTro.Geometry.LRect p0, bool p1) { }
        public void SetLogUnitsPerInchH(System.Drawing.Graphics p0, short p1) { }
        public void SetLogUnitsPerInchV(System.Drawing.Graphics p0, short p1) { }
        public void SetPenWidthMultiplier(System.Drawing.Graphics p0, int p1, int p2) { }
        public int GetScreenToDevScaleFactorX() { return default; }
        public int GetScreenToDevScaleFactorY() { return default; }
        public short GetLogUnitsPerInchV() { return default; }
        public short GetLogUnitsPerInchH() { return default; }
        public bool RenderUsingGdiplus { get { return default; } }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewDoc
    {
        public void InsertViewLayer(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.GeoObjectDocWrapper.mViewLayer p1, int p2) { }
        public TeltaTro.CoordSysWrapper.mCoordSys GetCoordSys() { return default; }
        public void ViewSetWorldCenter(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DPoint p1, bool p2) { }
        public void SetLLStdParallel(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DPoint p1, bool p2, bool p3) { }
        public TeltaTro.GeoObjectDocWrapper.eRasterReprojectionMethod RasterReprojectionMethod() { return default; }
        public TeltaTro.GeoObjectDocWrapper.eRasterReprojectionMethod RasterReprojectionMethod(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.GeoObjectDocWrapper.eRasterReprojectionMethod p1) { return default; }
        public double GetRotation() { return default; }
        public bool IsCoordSysSettable() { return default; }
        public void SetRotation(TeltaTro.WindowWrapper.mWindow p0, double p1) { }
        public void ChangeViewWithRect(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DRect p1, bool p2, bool p3) { }
        public void ProcessViewEntireLayer(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer p1, bool p2, bool p3, bool p4, TeltaTro.GeoObjectDocWrapper.mViewLayerEnum p5) { }
        public void ObjWinChangeSize(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.GeoObjectDocWrapper.eObjWinDrawMode p1, ref TeltaTro.Geometry.LPoint p2, ref TeltaTro.Geometry.LPoint p3) { }
        public void ViewResetDoc() { }
        public void NativeCurView(ref TeltaTro.Geometry.DRect p0) { }
        public void ViewSetCoordSys(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.CoordSysWrapper.mCoordSys p1) { }
        public bool HasRasterLayers() { return default; }
        public void ViewUpdateCoordSys(TeltaTro.WindowWrapper.mWindow p0) { }
        public bool HasTileServerLayers() { return default; }
        public bool HasWMSLayers() { return default; }
        public int GetViewLayerPosition(TeltaTro.GeoObjectDocWrapper.mViewLayer p0) { return default; }
        public void RemoveViewLayer(TeltaTro.WindowWrapper.mWindow p0, int p1) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLayoutDoc
    {
        public void InitDoc(TeltaTro.WindowWrapper.mWindow p0, int p1, int p2, ref TeltaTro.Geometry.LRect p3, int p4, int p5) { }
        internal TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer GetGeoObjectVLayer() { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mCachedLabel
    {
        public bool Selected { get { return default; } set { } }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelProperties
    {
        public TeltaTro.Geometry.DPoint Anchor { get { return default; } set { } }
        public TeltaTro.StylesWrapper.mFont LabelFont { get { return default; } set { } }
        public TeltaTro.StylesWrapper.mPen LabelPen { get { return default; } set { } }
        public string Caption { get { return default; } set { } }
        public int OffsetX { get { return default; } set { } }
        public int Position { get { return default; } set { } }
        public TeltaTro.GeoObjectWrapper.eLabelAlong Along { get { return default; } set { } }
        public double Angle { get { return default; } set { } }
        public TeltaTro.GeoObjectWrapper.eLineType LineType { get { return default; } set { } }
        public bool Enabled { get { return default; } set { } }
        public bool VisibleRangeEnabled { get { return default; } set { } }
        public void GetZoomRange(out double p0, out double p1, out TeltaTro.Geometry.DistanceUnit p2, out bool p3, out bool p4, out bool p5) { p0 = default; p1 = default; p2 = default; p3 = default; p4 = default; p5 = default; }
        public bool AllowOverlap { get { return default; } set { } }
        public bool AllowDuplicates { get { return default; } set { } }
        public bool LabelPartialObjects { get { return default; } set { } }
        public int MinorPriority { get { return default; } set { } }
        public int MajorPriority { get { return default; } set { } }
        public TeltaTro.Geometry.DPoint LineEnd { get { return default; } set { } }
        public bool HasLineEnd { get { return default; } set { } }
        public bool RecalculateAnchor { get { return default; } set { } }
        public void SetZoomRange(double p0, double p1, TeltaTro.Geometry.DistanceUnit p2, bool p3, bool p4, bool p5) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelLayer
    {
        public mLabelLayer(object p0, TeltaTro.GeoObjectDocWrapper.mViewDoc p1, TeltaTro.GeoObjectDocWrapper.IViewLayerCallback p2) { }
        public void Invalidate() { }
        public void Invalidate(TeltaTro.Geometry.LRect p0) { }
        public void DeselectAll() { }
        public void Refresh(TeltaTro.WindowWrapper.mWindow p0) { }
        public void CreateTable(TeltaTro.GeoObjectDocWrapper.mLabelSource p0, int p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
        public void DestroyTable(TeltaTro.GeoObjectDocWrapper.mLabelSource p0) { }
        public void MoveTable(int p0, int p1) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLabelSource
    {
        public void InsertModifier(TeltaTro.GeoObjectDocWrapper.mILabelModifier p0, int p1) { }
        public void RemoveModifier(int p0) { }
        public void MoveModifier(int p0, int p1) { }
        public TeltaTro.GeoObjectDocWrapper.mCachedLabel GetCachedLabel(string p0) { return default; }
        public TeltaTro.GeoObjectDocWrapper.mCachedLabel GetNextCachedLabel() { return default; }
        public void SetUnManagedLabelSourceInternal(System.IntPtr p0) { }
        public static string MakeDefaultExpression(TeltaTro.DataAccessWrapper.mMITable p0) { return default; }
        public void InitializeFromGeoset(TeltaTro.GeosetWrapper.mGeosetLayer p0) { }
        public int LabelMax { get { return default; } set { } }
        public TeltaTro.GeoObjectWrapper.eLabelVisibility LabelVisibility { get { return default; } set { } }
        public void GetLabelZoom(out double p0, out double p1, out TeltaTro.Geometry.DistanceUnit p2, out bool p3, out bool p4, out bool p5) { p0 = default; p1 = default; p2 = default; p3 = default; p4 = default; p5 = default; }
        public bool AutoLabel { get { return default; } }
        public string DecompileCaptionExpression() { return default; }
        public int LabelOffset { get { return default; } set { } }
        public TeltaTro.GeoObjectWrapper.eLabelAlong LabelAlong { get { return default; } set { } }
        public double Angle { get { return default; } set { } }
        public TeltaTro.GeoObjectWrapper.eLineType LabelLineType { get { return default; } set { } }
        public TeltaTro.StylesWrapper.mFont LabelFont { get { return default; } set { } }
        public TeltaTro.StylesWrapper.mPen LabelPen { get { return default; } set { } }
        public bool LabelAllowOverlap { get { return default; } set { } }
        public bool LabelAllowDuplicates { get { return default; } set { } }
        public bool LabelPartialObjects { get { return default; } set { } }
        public string DecompileMinorPriorityExpression() { return default; }
        public string DecompileMajorPriorityExpression() { return default; }
        public void CompileMinorPriorityExpression(string p0, TeltaTro.ApplicationWrapper.mMIApp p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
        public void CompileMajorPriorityExpression(string p0, TeltaTro.ApplicationWrapper.mMIApp p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
        public void SetLabelZoom(double p0, double p1, TeltaTro.Geometry.DistanceUnit p2, bool p3, bool p4, bool p5, bool p6) { }
        public void CompileCaptionExpression(string p0, TeltaTro.ApplicationWrapper.mMIApp p1, TeltaTro.DataAccessWrapper.mMITable p2) { }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mCartographicLegend
    {
        public mCartographicLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.mLegendDoc p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.DataAccessWrapper.mMITable p3, string p4, string p5, TeltaTro.LegendWrapper.eRowTextLabelBy p6) { }
        public mCartographicLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.mLegendDoc p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.DataAccessWrapper.mMITable p3, string p4, TeltaTro.LegendWrapper.eRowTextLabelBy p5) { }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mLegend
    {
        public bool ManualLabel(int p0) { return default; }
        public bool ManualLabel(int p0, bool p1) { return default; }
        public void GetLabel(int p0, ref string p1) { }
        public void SetLabel(int p0, string p1) { }
        public bool ShowLabel(int p0) { return default; }
        public bool ShowLabel(int p0, bool p1) { return default; }
        public void ManualVisible(int p0, bool p1) { }
        public void ManualStyle(int p0, bool p1) { }
        public void SetAllStyle(int p0, TeltaTro.StylesWrapper.mAllStyle p1) { }
        public void GetAllStyle(int p0, ref TeltaTro.StylesWrapper.mAllStyle p1) { }
        public void GetSize(TeltaTro.WindowWrapper.mWindow p0, ref int p1, ref int p2) { }
        public void GetSubTitle(ref string p0) { }
        public void SetSubTitle(string p0) { }
        public void ManualSubTitle(bool p0) { }
        public void GetTitle(ref string p0) { }
        public void SetTitle(string p0) { }
        public void ManualTitle(bool p0) { }
        public bool Border() { return default; }
        public bool Border(bool p0) { return default; }
        public void SetBorderPen(TeltaTro.StylesWrapper.mPen p0) { }
        public bool Visible() { return default; }
        public bool Visible(bool p0) { return default; }
        public bool Compact() { return default; }
        public bool Compact(bool p0) { return default; }
        public void GetCompactTitle(ref string p0) { }
        public void SetCompactTitle(string p0) { }
        public void Recalc(bool p0) { }
        public void Draw(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, ref TeltaTro.Geometry.LPoint p2, TeltaTro.Geometry.LRect p3, double p4, System.Drawing.SolidBrush p5, System.Drawing.Rectangle p6) { }
        public int LabelCount() { return default; }
        public bool Currency() { return default; }
        public bool Currency(bool p0) { return default; }
        public bool ShowCount() { return default; }
        public bool ShowCount(bool p0) { return default; }
        public bool ShowEmptyRanges() { return default; }
        public bool ShowEmptyRanges(bool p0) { return default; }
        public bool Ascending() { return default; }
        public bool Ascending(bool p0) { return default; }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mCustomLegend
    {
        public mCustomLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.mLegendDoc p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.StylesWrapper.mAllStyle[] p3, string[] p4, int p5, bool p6, bool p7) { }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mThemeLegend
    {
        public mThemeLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc p0, TeltaTro.GeoObjectDocWrapper.mViewDoc p1, TeltaTro.ThematicsWrapper.mRangedTheme p2) { }
        public mThemeLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc p0, TeltaTro.GeoObjectDocWrapper.mViewDoc p1, TeltaTro.ThematicsWrapper.mIndValueTheme p2) { }
        public mThemeLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.mLegendDoc p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.ThematicsWrapper.mPieTheme p3) { }
        public mThemeLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.mLegendDoc p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.ThematicsWrapper.mBarTheme p3) { }
        public mThemeLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc p0, TeltaTro.GeoObjectDocWrapper.mViewDoc p1, TeltaTro.ThematicsWrapper.mGradSymbolTheme p2) { }
        public mThemeLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc p0, TeltaTro.GeoObjectDocWrapper.mViewDoc p1, TeltaTro.ThematicsWrapper.mDotDensityTheme p2) { }
        public void SetLabel(int p0, string p1) { }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mInvisibleThemeLegend
    {
        public void Currency(bool p0) { }
        public void ShowEmptyRanges(bool p0) { }
        public void Recalc(bool p0) { }
        public int LabelCount() { return default; }
        public void GetLabel(int p0, ref string p1) { }
        public bool ManualLabel(int p0) { return default; }
        public bool ManualLabel(int p0, bool p1) { return default; }
        public bool LabelVisible(int p0) { return default; }
        public void SetLabel(int p0, string p1) { }
        public bool ShowLabel(int p0) { return default; }
        public bool ShowLabel(int p0, bool p1) { return default; }
        public mInvisibleThemeLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.ThematicsWrapper.mBarTheme p1) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mDotDensityTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mGradSymbolTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mRangedTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mIndValueTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mIndValueLabelTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ThematicsWrapper.mRangedLabelTheme p0) { }
        public mInvisibleThemeLegend(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.ThematicsWrapper.mPieTheme p1) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewLayerEnum
    {
        public mViewLayerEnum(TeltaTro.GeoObjectDocWrapper.mViewLayer[] p0) { }
    }
}
namespace TeltaTro.GeosetWrapper
{
    partial class mGeoset
    {
        public double GetZoomLevel() { return default; }
        public TeltaTro.Geometry.DistanceUnit GetMapUnit() { return default; }
        public TeltaTro.CoordSysWrapper.mCoordSys GetCoordSys() { return default; }
        public TeltaTro.Geometry.DRect GetMBR() { return default; }
        public bool HasCenterUser() { return default; }
        public TeltaTro.Geometry.DPoint GetCenterPntUser() { return default; }
        public TeltaTro.Geometry.DPoint GetCenterPntNative() { return default; }
        public double GetRotation() { return default; }
        public bool Read(string p0) { return default; }
        public int GetNumLayers() { return default; }
        public TeltaTro.GeosetWrapper.mGeosetLayer GetLayerAtIndex(int p0) { return default; }
        public string GetDirectory() { return default; }
        public string GetFullName() { return default; }
        public void ReleaseResources() { }
        public bool GetAutoLayer() { return default; }
        public string GetFileName() { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewLayer
    {
        public void ViewChanged(TeltaTro.WindowWrapper.mWindow p0) { }
        public TeltaTro.GeoObjectDocWrapper.emBackingStoreState BackingStoreState() { return default; }
        public byte Alpha { get { return default; } set { } }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mObjectThemeVLayer
    {
        public void SetTheme(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.ThematicsWrapper.mObjectTheme p1) { }
        public mObjectThemeVLayer(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.GeoObjectDocWrapper.IViewLayerCallback p1, TeltaTro.GeoObjectDocWrapper.mViewDoc p2, TeltaTro.ThematicsWrapper.mObjectTheme p3) { }
        public void BuildObjects(TeltaTro.WindowWrapper.mWindow p0) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mBarTheme
    {
        public mBarTheme(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.DataAccessWrapper.mMITable p1, string[] p2, int p3, TeltaTro.Geometry.PaperUnit p4, double p5, TeltaTro.Geometry.DistanceUnit p6, short p7, short p8) { }
        public double ValueAtMaxSize { get { return default; } set { } }
        public bool Framed { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.eSizingMethod SizingMethod { get { return default; } set { } }
        public bool Stacked { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.PAPERSIZE Width { get { return default; } set { } }
        public TeltaTro.StylesWrapper.mBrush FrameBrush { get { return default; } set { } }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mDotDensityTheme
    {
        public mDotDensityTheme(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.DataAccessWrapper.mMITable p1, string p2, System.Drawing.Color p3, TeltaTro.ThematicsWrapper.mDotDensityTheme.eDotSize p4, bool p5) { }
        public bool SetExpression(string p0) { return default; }
        public System.Drawing.Color GetDotColor() { return default; }
        public void SetDotColor(System.Drawing.Color p0) { }
        public TeltaTro.ThematicsWrapper.mDotDensityTheme.eDotSize GetDotSize() { return default; }
        public void SetDotSize(TeltaTro.ThematicsWrapper.mDotDensityTheme.eDotSize p0) { }
        public double GetValuePerDot() { return default; }
        public void SetValuePerDot(double p0) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mThematicGeoModifier
    {
        public mThematicGeoModifier(TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper p0, TeltaTro.ThematicsWrapper.mDotDensityTheme p1, string p2) { }
        public mThematicGeoModifier(TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper p0, TeltaTro.ThematicsWrapper.mIndValueTheme p1, string p2) { }
        public mThematicGeoModifier(TeltaTro.GeoObjectDocWrapper.IFeatureStyleModifierWrapper p0, TeltaTro.ThematicsWrapper.mRangedTheme p1, string p2) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mGradSymbolTheme
    {
        public mGradSymbolTheme(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.DataAccessWrapper.mMITable p1, string p2, TeltaTro.StylesWrapper.ISymbol p3, TeltaTro.StylesWrapper.ISymbol p4) { }
        public double ValueAtMaxSize { get { return default; } set { } }
        public TeltaTro.StylesWrapper.ISymbol PositiveSymbol { get { return default; } set { } }
        public TeltaTro.StylesWrapper.ISymbol NegativeSymbol { get { return default; } set { } }
        public bool ShowNegativeSymbol { get { return default; } set { } }
        public void SetExpressionAt(string p0, int p1) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mIndValueLabelTheme
    {
        public int GetNumCategories() { return default; }
        public bool ExpressionIsNumeric() { return default; }
        public double GetNumericNullValue() { return default; }
        public void SetNumericNullValue(double p0) { }
        public bool GetHasNumericNullValue() { return default; }
        public void SetHasNumericNullValue(bool p0) { }
        public bool GetAllowBinRecordCounts() { return default; }
        public void SetAllowBinRecordCounts(bool p0) { }
        public bool SetExpression(string p0) { return default; }
        public TeltaTro.ThematicsWrapper.eApplyAttribute GetApplyAttribute() { return default; }
        public void SetApplyAttribute(TeltaTro.ThematicsWrapper.eApplyAttribute p0) { }
        public void SetModelStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public void DistributeData() { }
        public void SetNumStyles(int p0) { }
        public bool IsModelStyleSet() { return default; }
        public void ResetUsingDefaultStyles() { }
        public void SpreadColors() { }
        public bool GetAllowEmptyString() { return default; }
        public bool ExpressionIsString() { return default; }
        public void SetAllowEmptyString(bool p0) { }
        public bool UseTableData() { return default; }
        public bool UseTableData(bool p0) { return default; }
        public void CalculateRecordCounts() { }
        public void GetCategory(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetCategory(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetNumCategories(int p0) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mIndValueTheme
    {
        public int GetNumCategories() { return default; }
        public bool ExpressionIsNumeric() { return default; }
        public double GetNumericNullValue() { return default; }
        public void SetNumericNullValue(double p0) { }
        public bool GetHasNumericNullValue() { return default; }
        public void SetHasNumericNullValue(bool p0) { }
        public bool GetAllowEmptyString() { return default; }
        public bool ExpressionIsString() { return default; }
        public void SetAllowEmptyString(bool p0) { }
        public bool GetAllowBinRecordCounts() { return default; }
        public void SetAllowBinRecordCounts(bool p0) { }
        public bool SetExpression(string p0) { return default; }
        public TeltaTro.ThematicsWrapper.eApplyAttribute GetApplyAttribute() { return default; }
        public void SetApplyAttribute(TeltaTro.ThematicsWrapper.eApplyAttribute p0) { }
        public void DistributeData() { }
        public void SetNumStyles(int p0) { }
        public bool IsModelStyleSet() { return default; }
        public void ResetUsingDefaultStyles() { }
        public void SpreadColors() { }
        public void SetModelStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public bool UseTableData() { return default; }
        public bool UseTableData(bool p0) { return default; }
        public void CalculateRecordCounts() { }
        public void GetCategory(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetCategory(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetNumCategories(int p0) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mRangedLabelTheme
    {
        public void GetRangeMin(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetRangeMin(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void GetRangeMax(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetRangeMax(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public int GetNumRanges() { return default; }
        public void SetNumRanges(int p0) { }
        public void SetQuantileExprString(string p0) { }
        public void SetDistMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod p0) { }
        public void DistributeData() { }
        public int GetNumStyles() { return default; }
        public TeltaTro.StylesWrapper.mToolSettings GetBinStyle(int p0) { return default; }
        public bool IsModelStyleSet() { return default; }
        public void SetModelStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public void SetNumStyles(int p0) { }
        public void SpreadColors() { }
        public void SpreadNumbers() { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod GetColorSpreadMethod() { return default; }
        public void SetColorSpreadMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod GetSizeSpreadMethod() { return default; }
        public void SetSizeSpreadMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod GetDistMethod() { return default; }
        public bool InflectionOn() { return default; }
        public bool InflectionOn(bool p0) { return default; }
        public System.Drawing.Color GetInflectionColor() { return default; }
        public void SetInflectionColor(System.Drawing.Color p0) { }
        public int GetInflectAtIndex() { return default; }
        public void SetInflectAtIndex(int p0) { }
        public bool RoundingOn() { return default; }
        public bool RoundingOn(bool p0) { return default; }
        public int GetRoundingExponent() { return default; }
        public void SetRoundingExponent(int p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute GetSpreadByAttribute() { return default; }
        public void SetSpreadByAttribute(TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute p0) { }
        public bool ExpressionIsNumeric() { return default; }
        public double GetNumericNullValue() { return default; }
        public void SetNumericNullValue(double p0) { }
        public bool GetHasNumericNullValue() { return default; }
        public void SetHasNumericNullValue(bool p0) { }
        public bool GetAllowBinRecordCounts() { return default; }
        public void SetAllowBinRecordCounts(bool p0) { }
        public bool SetExpression(string p0) { return default; }
        public TeltaTro.ThematicsWrapper.eApplyAttribute GetApplyAttribute() { return default; }
        public void SetApplyAttribute(TeltaTro.ThematicsWrapper.eApplyAttribute p0) { }
        public bool EmptyRangeExists() { return default; }
        public void GetDataMin(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void SetDataMin(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void GetDataMax(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void SetDataMax(TeltaTro.AllTypeWrapper.AllType p0) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mModifierTheme
    {
        public void SetAllOthersStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public int GetAllOthersRecordCount() { return default; }
        public void SetAllOthersRecordCount(int p0) { }
        public void SetBinStyle(int p0, TeltaTro.StylesWrapper.mToolSettings p1) { }
        public int GetRecordCount(int p0) { return default; }
        public void SetRecordCount(int p0, int p1) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mRangedTheme
    {
        public int GetNumRanges() { return default; }
        public void SetNumRanges(int p0) { }
        public void GetRangeMin(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetRangeMin(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void GetRangeMax(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public void SetRangeMax(int p0, TeltaTro.AllTypeWrapper.AllType p1) { }
        public bool UseTableData(bool p0) { return default; }
        public bool UseTableData() { return default; }
        public void SetQuantileExprString(string p0) { }
        public void SetDistMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod p0) { }
        public bool DistributeData() { return default; }
        public bool EmptyRangeExists() { return default; }
        public void SetNumStyles(int p0) { }
        public int GetNumStyles() { return default; }
        public TeltaTro.StylesWrapper.mToolSettings GetBinStyle(int p0) { return default; }
        public bool IsModelStyleSet() { return default; }
        public void SetModelStyle(TeltaTro.StylesWrapper.mToolSettings p0) { }
        public void SpreadColors() { }
        public void SpreadNumbers() { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod GetColorSpreadMethod() { return default; }
        public void SetColorSpreadMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod GetSizeSpreadMethod() { return default; }
        public void SetSizeSpreadMethod(TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod GetDistMethod() { return default; }
        public bool InflectionOn() { return default; }
        public bool InflectionOn(bool p0) { return default; }
        public System.Drawing.Color GetInflectionColor() { return default; }
        public void SetInflectionColor(System.Drawing.Color p0) { }
        public int GetInflectAtIndex() { return default; }
        public void SetInflectAtIndex(int p0) { }
        public bool RoundingOn() { return default; }
        public bool RoundingOn(bool p0) { return default; }
        public double GetRoundingExponent() { return default; }
        public void SetRoundingExponent(int p0) { }
        public TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute GetSpreadByAttribute() { return default; }
        public void SetSpreadByAttribute(TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute p0) { }
        public bool ExpressionIsNumeric() { return default; }
        public double GetNumericNullValue() { return default; }
        public void SetNumericNullValue(double p0) { }
        public bool GetHasNumericNullValue() { return default; }
        public void SetHasNumericNullValue(bool p0) { }
        public bool GetAllowBinRecordCounts() { return default; }
        public void SetAllowBinRecordCounts(bool p0) { }
        public bool SetExpression(string p0) { return default; }
        public TeltaTro.ThematicsWrapper.eApplyAttribute GetApplyAttribute() { return default; }
        public void SetApplyAttribute(TeltaTro.ThematicsWrapper.eApplyAttribute p0) { }
        public void GetDataMin(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void SetDataMin(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void GetDataMax(TeltaTro.AllTypeWrapper.AllType p0) { }
        public void SetDataMax(TeltaTro.AllTypeWrapper.AllType p0) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mMultiVariableTheme
    {
        public string get_Expression(int p0) { return default; }
        public void set_Expression(int p0, string p1) { }
        public void set_Brush(int p0, TeltaTro.StylesWrapper.mBrush p1) { }
        public int NumExpressions { get { return default; } }
        public TeltaTro.StylesWrapper.mPen BorderPen { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.PAPERSIZE MaxSize { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.eHorzOrientation HorzOrientation { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.eVertOrientation VertOrientation { get { return default; } set { } }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mObjectTheme
    {
        public double NumericNullValue { get { return default; } set { } }
        public bool HasNullValue { get { return default; } set { } }
        public double ValueAtMaxSize { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.eVarySizeBy VarySizeBy { get { return default; } set { } }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mPieTheme
    {
        public mPieTheme(TeltaTro.ApplicationWrapper.mMIApp p0, TeltaTro.DataAccessWrapper.mMITable p1, string[] p2, int p3, TeltaTro.Geometry.PaperUnit p4, double p5, TeltaTro.Geometry.DistanceUnit p6, short p7) { }
        public double ValueAtMaxSize { get { return default; } set { } }
        public bool Clockwise { get { return default; } set { } }
        public TeltaTro.ThematicsWrapper.eSizingMethod SizingMethod { get { return default; } set { } }
        public bool HalfPie { get { return default; } set { } }
        public short StartAngle { get { return default; } set { } }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mToolSettings
    {
        public TeltaTro.StylesWrapper.mSymbolType SymbolType() { return default; }
        public TeltaTro.StylesWrapper.mVectorSymbol VecSymbolStyle() { return new TeltaTro.StylesWrapper.mVectorSymbol(); }
        public TeltaTro.StylesWrapper.mFontSymbol FontSymbolStyle() { return default; }
        public TeltaTro.StylesWrapper.mEffSymbol EffSymbolStyle() { return default; }
        public TeltaTro.StylesWrapper.mAreaStyle AreaStyle() { return new TeltaTro.StylesWrapper.mAreaStyle(); }
        public bool AreaStyle(TeltaTro.StylesWrapper.mPen p0, TeltaTro.StylesWrapper.mBrush p1) { return default; }
        public TeltaTro.StylesWrapper.mPen LineStyle() { return new TeltaTro.StylesWrapper.mPen(); }
        public bool LineStyle(TeltaTro.StylesWrapper.mPen p0) { return default; }
        public TeltaTro.StylesWrapper.mTextStyle TextStyle() { return new TeltaTro.StylesWrapper.mTextStyle(); }
        public bool TextStyle(TeltaTro.StylesWrapper.mFont p0) { return default; }
        public bool TextStyle(TeltaTro.StylesWrapper.mFont p0, TeltaTro.StylesWrapper.mPen p1) { return default; }
        public TeltaTro.StylesWrapper.mPen GetLineStyle() { return default; }
        public bool SymbolStyle(TeltaTro.StylesWrapper.ISymbol p0) { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mFont
    {
        public System.Drawing.Color ForeColor() { return default; }
        public System.Drawing.Color ForeColor(System.Drawing.Color p0) { return default; }
        // The default size of a font (Font's documented default); a size of 0 is not valid.
        public double Size() { return 8.0; }
        public double Size(short p0) { return default; }
        public mFont(string p0, uint p1, short p2, System.Drawing.Color p3, System.Drawing.Color p4, bool p5, double p6) { }
        public uint Style() { return default; }
        public uint Style(uint p0) { return default; }
        public bool Opaque() { return default; }
        public bool Opaque(bool p0) { return default; }
        public bool Shadow() { return default; }
        public bool Shadow(bool p0) { return default; }
        public bool DblSpace() { return default; }
        public bool DblSpace(bool p0) { return default; }
        public System.Drawing.Color BackColor() { return default; }
        public System.Drawing.Color BackColor(System.Drawing.Color p0) { return default; }
        public void GetName(ref string p0) { }
        public void SetName(string p0) { }
        public void FontToString(ref string p0) { }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mBrush
    {
        public System.Drawing.Color ForeColor() { return default; }
        public System.Drawing.Color ForeColor(System.Drawing.Color p0) { return default; }
        public mBrush() { }
        public mBrush(int p0, System.Drawing.Color p1, System.Drawing.Color p2, bool p3) { }
        public int Pattern() { return default; }
        public int Pattern(int p0) { return default; }
        public System.Drawing.Color BackColor() { return default; }
        public System.Drawing.Color BackColor(System.Drawing.Color p0) { return default; }
        public bool Transparent() { return default; }
        public bool Transparent(bool p0) { return default; }
        public void BrushToString(ref string p0) { }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mPen
    {
        public System.Drawing.Color Color() { return default; }
        public System.Drawing.Color Color(System.Drawing.Color p0) { return default; }
        public int Width() { return default; }
        public int Width(short p0) { return default; }
        public mPen() { }
        public mPen(short p0, short p1, System.Drawing.Color p2) { }
        public int PenIndex() { return default; }
        public void Pattern(short p0) { }
        public bool Interleaved() { return default; }
        public bool Interleaved(bool p0) { return default; }
        public bool WidthIsPixels() { return default; }
        public double WidthToPixel() { return default; }
        public double WidthToPoint() { return default; }
        public void PenToString(ref string p0) { }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class RasterEngineLoader
    {
        public static string LoadRasterAndGridEngines(TeltaTro.ApplicationWrapper.mMIApp p0) { return default; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mGridImageInfo
    {
        public double MinValue() { return default; }
        public double MaxValue() { return default; }
        public bool ContainHillshade() { return default; }
        public static TeltaTro.RasterWrapper.mGridImageInfo Create(string p0) { return default; }
        public double GetInflectionValue(int p0) { return default; }
        public System.Drawing.Color GetInflectionColor(int p0) { return default; }
        public void SetNameOfOptionalHillshadeFile(string p0) { }
        public bool StartRead() { return default; }
        public bool EndRead() { return default; }
        public bool GetValue(int p0, int p1, ref bool p2, ref double p3) { return default; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mHillshadeWrite
    {
        public static TeltaTro.RasterWrapper.mHillshadeWrite Create(string p0, string p1) { return default; }
        public bool AddHillshade(int p0, int p1, int p2) { return default; }
        public string GetGridFilename() { return default; }
        public string GetOptionalHillshadeFilename() { return default; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mRasterImageInfo
    {
        public int ImageHeight() { return default; }
        public TeltaTro.RasterWrapper.ImageType ImageType() { return default; }
        public TeltaTro.CoordSysWrapper.mCoordSys GetCSys() { return default; }
        public TeltaTro.Geometry.LRect MBR() { return default; }
        public TeltaTro.RasterWrapper.mImageRegistrationInfo GetImageRegistrationInfo() { return default; }
        public static TeltaTro.RasterWrapper.mRasterImageInfo Create(string p0) { return default; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mImageRegistrationInfo
    {
        public int GetNumControlPoints() { return default; }
        public TeltaTro.Geometry.DPoint GetRasterControlPoint(int p0) { return default; }
        public TeltaTro.Geometry.DPoint GetRealWorldControlPoint(int p0) { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mVectorSymbol
    {
        public mVectorSymbol(short p0, System.Drawing.Color p1, short p2, int p3) { }
        public System.Drawing.Color Color() { return default; }
        public System.Drawing.Color Color(System.Drawing.Color p0) { return default; }
        // A point size in the valid range (1 to 240); 0 is not valid.
        public double PointSize() { return 12.0; }
        public double PointSize(short p0) { return default; }
        // The none symbol (code 31, as the symbol pickers use it): a symbol that draws nothing.
        public short Code() { return 31; }
        public short Code(short p0) { return default; }
        public void SymbolToString(ref string p0) { }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mEffSymbol
    {
        public mEffSymbol(string p0, uint p1, System.Drawing.Color p2, short p3) { }
        public System.Drawing.Color Color() { return default; }
        public System.Drawing.Color Color(System.Drawing.Color p0) { return default; }
        public double PointSize() { return default; }
        public double PointSize(short p0) { return default; }
        public void GetName(ref string p0) { }
        public void SetName(string p0) { }
        public bool ShowBackground() { return default; }
        public bool ShowBackground(bool p0) { return default; }
        public bool ApplyColor() { return default; }
        public bool ApplyColor(bool p0) { return default; }
        public bool NativeSize() { return default; }
        public bool NativeSize(bool p0) { return default; }
        public void SymbolToString(ref string p0) { }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mRasterStyle
    {
        public bool GreyScale(bool p0) { return default; }
        public bool GreyScale() { return default; }
        public bool Transparent(bool p0) { return default; }
        public bool Transparent() { return default; }
        public System.Drawing.Color TransparentColor(System.Drawing.Color p0) { return default; }
        public System.Drawing.Color TransparentColor() { return default; }
        public int Alpha(int p0) { return default; }
        public int Alpha() { return default; }
        public int Contrast(int p0) { return default; }
        public int Contrast() { return default; }
        public int Brightness(int p0) { return default; }
        public int Brightness() { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mGridStyle
    {
        public int NumInflections(int p0) { return default; }
        public int NumInflections() { return default; }
        public void SetInflectionValue(int p0, double p1) { }
        public void SetInflectionColor(int p0, System.Drawing.Color p1) { }
        public bool DisplayHillshade(bool p0) { return default; }
        public bool DisplayHillshade() { return default; }
        public double GetInflectionValue(int p0) { return default; }
        public System.Drawing.Color GetInflectionColor(int p0) { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mFontSymbol
    {
        public mFontSymbol(short p0, TeltaTro.StylesWrapper.mFont p1, short p2, System.Drawing.Color p3, short p4) { }
        public System.Drawing.Color Color() { return default; }
        public System.Drawing.Color Color(System.Drawing.Color p0) { return default; }
        public double PointSize() { return default; }
        public double PointSize(short p0) { return default; }
        public short Code() { return default; }
        public short Code(short p0) { return default; }
        public short Angle() { return default; }
        public short Angle(short p0) { return default; }
        public TeltaTro.StylesWrapper.mFont Font() { return default; }
        public bool Font(TeltaTro.StylesWrapper.mFont p0) { return default; }
        public void SymbolToString(ref string p0) { }
    }
}
namespace TeltaTro.ToolsWrapper
{
    partial class mMITool
    {
        public static TeltaTro.ToolsWrapper.mMITool CreateAddCircleTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddEllipseTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddLineTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddPointTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, TeltaTro.WindowWrapper.mWindow p3, int p4, TeltaTro.ToolsWrapper.mToolStatus p5) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddPolygonTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddPolylineTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateAddRectangleTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.IAddToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCenterTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p1, TeltaTro.WindowWrapper.mWindow p2, int p3, TeltaTro.ToolsWrapper.mToolStatus p4) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomArcTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomCircleTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomEllipseTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomLineTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomPointTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, TeltaTro.WindowWrapper.mWindow p3, int p4, TeltaTro.ToolsWrapper.mToolStatus p5) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomPolygonTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomPolylineTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateCustomRectangleTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, bool p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, TeltaTro.ToolsWrapper.mToolStatus p7) { return default; }
        public bool IsActive() { return default; }
        public void ToggleRubberExtension(int p0, int p1) { }
        public void UpdateCanvas() { }
        public void MouseDoubleClick(int p0, int p1, bool p2, bool p3) { }
        public void MouseDown(int p0, int p1, bool p2, bool p3) { }
        public void MouseMove(int p0, int p1, bool p2, bool p3) { }
        public void MouseUp(int p0, int p1, bool p2, bool p3) { }
        public void KeyDown(uint p0) { }
        public void KeyUp(uint p0) { }
        public static TeltaTro.ToolsWrapper.mMITool CreatePanTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, TeltaTro.WindowWrapper.mWindow p3, int p4, TeltaTro.ToolsWrapper.mToolStatus p5) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateSelectPointTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, TeltaTro.WindowWrapper.mWindow p3, int p4, TeltaTro.ToolsWrapper.mToolStatus p5) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateSelectPolygonTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateSelectRadiusTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateSelectRectTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateSelectRegionTool(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, bool p2, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p3, TeltaTro.WindowWrapper.mWindow p4, int p5, TeltaTro.ToolsWrapper.mToolStatus p6) { return default; }
        public static TeltaTro.ToolsWrapper.mMITool CreateZoomTool(TeltaTro.ToolsWrapper.IToolData p0, bool p1, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p2, TeltaTro.WindowWrapper.mWindow p3, int p4, TeltaTro.ToolsWrapper.mToolStatus p5) { return default; }
    }
}
namespace TeltaTro.ToolsWrapper
{
    partial class mMIAddTextTool
    {
        public void OnResize(ref TeltaTro.Geometry.LRect p0) { }
        public static TeltaTro.ToolsWrapper.mMITool Create(TeltaTro.ToolsWrapper.IToolData p0, TeltaTro.ToolsWrapper.ISelectToolData p1, TeltaTro.ToolsWrapper.IAddToolData p2, bool p3, TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC p4, TeltaTro.WindowWrapper.mWindow p5, int p6, int p7, TeltaTro.ToolsWrapper.mToolStatus p8) { return default; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mMITableSessionMetadata
    {
        internal unsafe Ixbemex.SQLSelectExprPacketItem* SqlSelectItem { get { return null; } set { } }
        // The engine API's own data-source objects, which the native session only carries.
        public object IDataSourcePtr { get; set; }
        public object ITableDefinitionPtr { get; set; }
        public object ITablePtr { get; set; }
    }
    partial class mMIDataAccessEngine
    {
        public mGeopackageDataProvider GeopackageDataProvider() { return null; }
    }
    partial class mGeopackageDatasource
    {
        public mGeopackageDatasourceDefinition getGeopackageDatasourceDefinition() { return null; }
        public System.Collections.Generic.List<string> getFeatureTables() { return new System.Collections.Generic.List<string>(); }
    }
    partial class mMITable
    {
        public bool AddMembers(TeltaTro.SelectionWrapper.mKeyList pKeyList) { return false; }
        public bool AddMembers(System.Collections.Generic.List<string> keys) { return false; }
    }
}
namespace TeltaTro.FindWrapper
{
    partial class mFind
    {
        public int NameReturnCode { get { return 0; } }
        public int AddressReturnCode { get { return 0; } }
        public int BoundaryReturnCode { get { return 0; } }
        public TeltaTro.AllTypeWrapper.mMIDataKey FoundObjectKey { get { return null; } }
        public TeltaTro.Geometry.DPoint FoundObjectLocation { get { return default; } }
    }
}
namespace TeltaTro.GeoDictionaryWrapper
{
    partial class mGeoDictionary
    {
        public bool Read(string fileName) { return false; }
    }
}
namespace TeltaTro.UtilityWrapper
{
    partial class mmiDateTime
    {
        public long TotalHundredNanoseconds() { return 0; }
    }
}
namespace TeltaTro.RasterWrapper
{
    partial class mWMSImageInfo
    {
        public TeltaTro.Wms.WmsClient GetWmsClient() { return null; }
    }
    partial class mGridImageInfo
    {
        public int GetNumInflections() { return 0; }
    }
    partial class mRasterImageInfo
    {
        public int ImageWidth() { return 0; }
    }
}
namespace TeltaTro.SelectionWrapper
{
    partial class mKeyList
    {
        public TeltaTro.AllTypeWrapper.mMIDataKey GetItemAt(int index) { return null; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        public static void ConvertUnits(ref double dest, TeltaTro.Geometry.AreaUnit destUnits, ref double src, TeltaTro.Geometry.AreaUnit srcUnits) { }
        public static void ConvertUnits(ref double dest, TeltaTro.Geometry.DistanceUnit destUnits, ref double src, TeltaTro.Geometry.DistanceUnit srcUnits) { }
        public static void ConvertUnits(ref double dest, TeltaTro.Geometry.PaperUnit destUnits, ref double src, TeltaTro.Geometry.PaperUnit srcUnits) { }
        public void GetCSYSUserBounds(ref TeltaTro.Geometry.DRect bounds, TeltaTro.Geometry.DistanceUnit units) { }
        public TeltaTro.Geometry.DPoint SysToUser(TeltaTro.Geometry.LPoint pnt) { return default; }
        public void SysToUser(TeltaTro.Geometry.LPoint[] sysPnts, TeltaTro.Geometry.DPoint[] userPnts, int count) { }
        public void AdjustPntsUsingDistance(ref TeltaTro.Geometry.DPoint start, ref TeltaTro.Geometry.DPoint end, ref double distance, TeltaTro.Geometry.DistanceUnit units, TeltaTro.Geometry.DistanceUnit coordUnits, DistCalcType calcIn, ref DistCalcType calcOut, bool p7, bool p8) { calcOut = calcIn; }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    partial class mGeoObject
    {
        public static mGeoObject CreateEmptyObj(eObjectType type) { return null; }
        public eTextJustify TextJustify() { return default; }
        public eTextJustify TextJustify(eTextJustify justify) { return justify; }
        public static mGeoObject CreatePoint(TeltaTro.Geometry.LPoint pnt) { return null; }
        public static mGeoObject CreatePoint(TeltaTro.Geometry.LPoint pnt, double z, double m) { return null; }
        public static mGeoObject CreateText(TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC objWin, TeltaTro.WindowWrapper.mWindow window, TeltaTro.StylesWrapper.mFont font, ref TeltaTro.Geometry.DPoint anchor, string text, short angle, eTextJustify justify, eTextSpacing spacing, TeltaTro.CoordSysWrapper.mCoordSys coordSys, int flags) { return null; }
    }
}
namespace TeltaTro.ExprPacketWrapper
{
    partial class MbExprPacket
    {
        public MbExprPacket(string expr) { }
        public MbExprPacket(string expr, bool bIsSQL) { }
        public MbExprPacket(TeltaTro.CoordSysWrapper.mCoordSys coordSys, string expr) { }
        // The MapBasic run target of the engine API, which the native packet only carries.
        public MbExprPacket(object runTarget, object context) { }
    }
}
namespace TeltaTro.WindowWrapper
{
    partial class mWindow
    {
        public mWindow(TeltaTro.ApplicationWrapper.mMIApp app, TeltaTro.WindowWrapper.mMIDocument objWin, System.IntPtr hWnd, IWindowCallbackWrapper callback) { }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mViewDoc
    {
        public mViewDoc(TeltaTro.ApplicationWrapper.mMIApp app, IObjWinCallbackWrapper callback) { }
    }
    partial class mLayoutDoc
    {
        internal mLayoutDoc(TeltaTro.ApplicationWrapper.mMIApp app, IObjWinCallbackWrapper callback, IManagedLayoutFeatureProperties properties) { }
    }
    partial class mLegendDoc
    {
        public mLegendDoc(TeltaTro.ApplicationWrapper.mMIApp app, IObjWinCallbackWrapper callback) { }
    }
    partial class mLabelSource
    {
        public TeltaTro.GeoObjectWrapper.eLabelPosition LabelPosition { get { return default; } set { } }
    }
    partial class mIndValueThemeLabelModifier
    {
        public mIndValueThemeLabelModifier(IIndValueThemeLabelModifierCallback callback) { }
    }
    partial class mRangedThemeLabelModifier
    {
        public mRangedThemeLabelModifier(IRangedThemeLabelModifierCallback callback) { }
    }
}
namespace TeltaTro.LegendWrapper
{
    partial class mLegend
    {
        public TeltaTro.StylesWrapper.mFont SubTitleFont() { return null; }
        public void SubTitleFont(TeltaTro.StylesWrapper.mFont font) { }
        public TeltaTro.StylesWrapper.mFont TitleFont() { return null; }
        public void TitleFont(TeltaTro.StylesWrapper.mFont font) { }
        public TeltaTro.StylesWrapper.mFont LabelsFont() { return null; }
        public void LabelsFont(TeltaTro.StylesWrapper.mFont font) { }
        public TeltaTro.StylesWrapper.mFont CompactTitleFont() { return null; }
        public void CompactTitleFont(TeltaTro.StylesWrapper.mFont font) { }
        public TeltaTro.StylesWrapper.mPen GetBorderPen() { return null; }
    }
    partial class mThemeLegend
    {
        public void ManualLabel(int index, string label) { }
        public void ShowLabel(int index, bool show) { }
        public void ManualVisible(int index, bool visible) { }
    }
    partial class mInvisibleThemeLegend
    {
        public bool ManualVisible(int index) { return false; }
        public void ManualVisible(int index, bool visible) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    partial class mIndValueLabelTheme
    {
        public TeltaTro.StylesWrapper.mToolSettings GetModelStyle() { return null; }
    }
    partial class mIndValueTheme
    {
        public TeltaTro.StylesWrapper.mToolSettings GetModelStyle() { return null; }
    }
    partial class mModifierTheme
    {
        public TeltaTro.StylesWrapper.mToolSettings GetAllOthersStyle() { return null; }
        public TeltaTro.StylesWrapper.mToolSettings GetBinStyle(int index) { return null; }
    }
    partial class mMultiVariableTheme
    {
        public TeltaTro.StylesWrapper.mBrush get_Brush(int index) { return null; }
    }
    partial class mRangedTheme
    {
        public void SetStartColor(System.Drawing.Color color) { }
        public void SetEndColor(System.Drawing.Color color) { }
        public void SetStartVal(double value) { }
        public void SetEndVal(double value) { }
        public TeltaTro.StylesWrapper.mToolSettings GetModelStyle() { return null; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mAreaStyle
    {
        public mPen Pen() { return new mPen(); }
        public mBrush Brush() { return new mBrush(); }
    }
    partial class mTextStyle
    {
        public mPen Pen() { return new mPen(); }
        public mFont Font() { return new mFont(); }
    }
    partial class mEffSymbol
    {
        public int Style() { return 0; }
    }
    partial class mToolSettings
    {
        public mAreaStyle GetAreaStyle() { return null; }
        public mTextStyle GetTextStyle() { return null; }
        public mVectorSymbol GetVecSymbolStyle() { return null; }
        public mFontSymbol GetFontSymbolStyle() { return null; }
        public mEffSymbol GetEffSymbolStyle() { return null; }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    partial class AllType
    {
        // Set the native value.
        public bool ResetAllType(short value) { return false; }
        public bool ResetAllType(ushort value) { return false; }
        public bool ResetAllType(int value) { return false; }
        public bool ResetAllType(uint value) { return false; }
        public bool ResetAllType(long value) { return false; }
        public bool ResetAllType(byte value) { return false; }
        public bool ResetAllType(sbyte value) { return false; }
        public bool ResetAllType(float value) { return false; }
        public bool ResetAllType(double value) { return false; }
        public bool ResetAllType(AllType value) { return false; }
        public bool ResetAllType(string value, ALLTYPE_OWNERSHIP ownership) { return false; }
        public bool ResetAllType(ref TeltaTro.UtilityWrapper.mmiDATE value, ALLTYPE_OWNERSHIP ownership) { return false; }
        public bool ResetAllType(TeltaTro.UtilityWrapper.mmiTime value, ALLTYPE_OWNERSHIP ownership) { return false; }
        public bool ResetAllType(TeltaTro.UtilityWrapper.mmiDateTime value, ALLTYPE_OWNERSHIP ownership) { return false; }
        public bool ResetAllType(TeltaTro.GeoObjectWrapper.mGeoObject geoObject, TeltaTro.CoordSysWrapper.mCoordSys coordSys, ALLTYPE_OWNERSHIP ownership) { return false; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        // Native construction from user-defined parameters (with a datum, bounds or both).
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, DatumInfo datum, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, AffineInfo affine, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, DatumInfo datum, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, TeltaTro.Geometry.DRect bounds, AffineInfo affine, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, AffineInfo affine, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, TeltaTro.Geometry.DRect bounds, AffineInfo affine, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        // The same without an affine transform (affineUnits then names the projection's own units).
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, TeltaTro.Geometry.DRect bounds, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, DatumInfo datum, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
        public static mCoordSys InitCSYSFromUserDefinedParameters(TeltaTro.Geometry.CoordSysType type, DatumInfo datum, TeltaTro.Geometry.DistanceUnit units, double originLongitude, double originLatitude, double standardParallel1, double standardParallel2, double azimuth, double scaleFactor, double falseEasting, double falseNorthing, double range, double bearing, TeltaTro.Geometry.DRect bounds, TeltaTro.Geometry.DistanceUnit affineUnits, bool bUseBounds) { return null; }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    partial class mGeoObject
    {
    }
}
namespace TeltaTro.ToolsWrapper
{
    partial class mMITool
    {
        public void UpdateWindow(TeltaTro.WindowWrapper.mWindow pmwindow, int flags) { }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    partial class mGeopackageDatasourceDefinition
    {
        public string getDatabasePath() { return default; }
    }
}
namespace TeltaTro.CoordSysWrapper
{
    partial class mCoordSys
    {
        public void GlobalToDoubleSys(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2, ref TeltaTro.CoordSysWrapper.DatumInfo p3) { }
        public void UserToDoubleSys(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { }
        public void GlobalToDoubleSysRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1, ref TeltaTro.CoordSysWrapper.DatumInfo p2) { }
        public void UserToDoubleSysRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public void DoubleSysToGlobal(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2, ref TeltaTro.CoordSysWrapper.DatumInfo p3) { }
        public void DoubleSysToUser(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { }
        public void DoubleSysToGlobalRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1, ref TeltaTro.CoordSysWrapper.DatumInfo p2) { }
        public void DoubleSysToUserRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public void NativeToUserRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public void UserToNativeRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public void UserToNative(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { }
        public void NativeToLL(TeltaTro.Geometry.DPoint[] p0, TeltaTro.Geometry.DPoint[] p1, int p2) { }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mAreaStyle
    {
        public TeltaTro.StylesWrapper.mPen GetPen() { return default; }
        public TeltaTro.StylesWrapper.mBrush GetBrush() { return default; }
    }
}
namespace TeltaTro.StylesWrapper
{
    partial class mTextStyle
    {
        public TeltaTro.StylesWrapper.mFont GetFont() { return default; }
        public TeltaTro.StylesWrapper.mPen GetPen() { return default; }
    }
}

namespace TeltaTro.DataAccessWrapper
{
    partial class mGeopackageDataProvider
    {
        public System.Collections.Generic.List<mGeopackageDatasource> getOpenDatasources() { return new System.Collections.Generic.List<mGeopackageDatasource>(); }
        public mGeopackageDatasource OpenDatasource(mGeopackageDatasourceDefinition definition) { return null; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mLayoutDoc
    {
        public TeltaTro.Geometry.DPoint Extents { get { return default; } }
        public TeltaTro.Geometry.DPoint PageSize { get { return default; } }
        public TeltaTro.Geometry.DPoint ImagableOrigin { get { return default; } }
        public TeltaTro.Geometry.DPoint ImagableSize { get { return default; } }
        public void ClientToUserRect(ref TeltaTro.Geometry.LRect p0, ref TeltaTro.Geometry.DRect p1) { }
        public void UserToClientRect(ref TeltaTro.Geometry.DRect p0, ref TeltaTro.Geometry.LRect p1) { }
        public void set_UserCenter(TeltaTro.WindowWrapper.mWindow p0, TeltaTro.Geometry.DPoint p1) { }
        public string EmbedPort(ref TeltaTro.Geometry.LRect p0) { return default; }
        public void DocumentClientRect(ref TeltaTro.Geometry.LRect p0) { }
        public void CurrentViewClientRect(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.DRect p1) { }
        public void ResizeRulers(int p0, int p1) { }
        public void DrawAllIncludingPortBorder(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, ref TeltaTro.Geometry.LRect p2, bool p3, bool p4, ref TeltaTro.Geometry.LRect p5) { }
        public void DrawAll(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, ref TeltaTro.Geometry.LRect p2, bool p3, bool p4) { }
        public void set_ShowRulers(TeltaTro.WindowWrapper.mWindow p0, bool p1) { }
        public bool ShowRulers { get { return default; } }
        public bool UseTrueColor() { return default; }
        public bool UseTrueColor(bool p0) { return default; }
        internal TeltaTro.GeoObjectDocWrapper.eRasterDitherMethod RasterDitherMethod() { return default; }
        internal TeltaTro.GeoObjectDocWrapper.eRasterDitherMethod RasterDitherMethod(TeltaTro.GeoObjectDocWrapper.eRasterDitherMethod p0) { return default; }
        public bool SpecialTransparentRasterHandling() { return default; }
        public bool SpecialTransparentRasterHandling(bool p0) { return default; }
        public bool SpecialTransparentVectorHandling() { return default; }
        public bool SpecialTransparentVectorHandling(bool p0) { return default; }
        public bool SpecialPolygonHoleHandling() { return default; }
        public bool SpecialPolygonHoleHandling(bool p0) { return default; }
        public bool ScaleBitmapPatterns() { return default; }
        public bool ScaleBitmapPatterns(bool p0) { return default; }
        public void ChangeViewForPage(TeltaTro.WindowWrapper.mWindow p0, int p1, int p2, bool p3, bool p4) { }
        public string TableAlias { get { return default; } }
        public void MoveSelectionToFront() { }
        public void MoveSelectionToBack() { }
        public void MoveFeatureToFront(string p0) { }
        public void MoveFeatureToBack(string p0) { }
        public int WidthInPages { get { return default; } set { } }
        public int HeightInPages { get { return default; } set { } }
        public int MaxWidthInPages { get { return default; } }
        public int MaxHeightInPages { get { return default; } }
        public bool ShowPageBreaks { get { return default; } }
        public void set_ShowPageBreaks(TeltaTro.WindowWrapper.mWindow p0, bool p1) { }
        public void XorPortBorder(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, ref TeltaTro.Geometry.LRect p2) { }
        public void XorRect(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, ref TeltaTro.Geometry.LRect p2) { }
        public short PortBorderPenWidth { get { return default; } }
        public void SetFullExtent(ref TeltaTro.Geometry.DRect p0) { }
        public void GetFullExtent(ref TeltaTro.Geometry.DRect p0) { }
        public void OffsetGeometry(string p0, double p1, double p2, ref TeltaTro.Geometry.DPoint p3, TeltaTro.Geometry.DistanceUnit p4) { }
        public void DrawHorizontalRuler(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, int p2) { }
        public void DrawVerticalRuler(TeltaTro.WindowWrapper.mWindow p0, System.Drawing.Graphics p1, int p2) { }
        public int RulerHeight { get { return default; } }
        public int RulerWidth { get { return default; } }
        public TeltaTro.Geometry.LRect GetFrameRect(string p0) { return default; }
        public void SetFrameRect(string p0, ref TeltaTro.Geometry.LRect p1) { }
        public int NextDrawOrderID() { return default; }
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    partial class mOBJWINCLASSREC
    {
        public void ObjWinGetContentRect(TeltaTro.WindowWrapper.mWindow p0, ref TeltaTro.Geometry.LRect p1) { }
    }
}
