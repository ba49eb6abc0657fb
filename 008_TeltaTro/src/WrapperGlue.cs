// Managed members of the wrapper classes that neither decompiled copy (008, 048) holds and that their own
// code calls: constructors that only store what they are given, events raised from native callbacks,
// equality and kind of the symbol wrappers.
// The engine's projection codes are declared once, in the core types (053), under the engine API's name
// CoordSysType; the wrapper's own name for it stands for that. Datum and ellipsoid codes exist both as 053's
// DatumID/Ellipsoid and as the wrapper's mDatumID/mEllipsoid (048, same codes), since the engine API names both;
// the mCoordSys members below take either.
global using mCoordSysType = TeltaTro.Geometry.CoordSysType;
using System;
using System.Runtime.CompilerServices;

namespace TeltaTro.DBMSWrapper
{
    public partial class mDBMSEngine
    {
        public delegate bool ConnectionLostEventHandler(mMIConnectionLostEventData pData);

        private ConnectionLostEventHandler m_ConnectionLostHandler;

        /// <summary>
        /// Raised when the native engine loses an RDBMS connection.
        /// </summary>
        public event ConnectionLostEventHandler OnConnectionLost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ConnectionLostHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ConnectionLostHandler -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected bool raise_OnConnectionLost(mMIConnectionLostEventData pData)
        {
            if (m_ConnectionLostHandler != null)
                return m_ConnectionLostHandler(pData);
            return false;
        }

        internal unsafe bool _ConnectionLost(MIConnectionLostEventData* pData)
        {
            return raise_OnConnectionLost(new mMIConnectionLostEventData(pData));
        }
    }
}

namespace TeltaTro.GeoObjectDocWrapper
{
    internal sealed partial class mCachedLabel
    {
        /// <summary>
        /// A cached label is valid while it wraps a native cache entry.
        /// </summary>
        public unsafe bool Valid
        {
            get { return m_pLabCacheObj != null; }
        }
    }
}

namespace TeltaTro.LegendWrapper
{
    internal partial class mLegend
    {
        /// <summary>
        /// For the legend kinds that attach their documents and native legend later.
        /// </summary>
        protected mLegend()
        {
        }
    }
}

namespace TeltaTro.RasterWrapper
{
    public partial class mGridImageInfo
    {
        internal unsafe mGridImageInfo(Ixbemex.GridImageInfo* pInternal, bool bOwnInternal, bool bOwnEngine)
            : base((Ixbemex.RasterImageInfo*)pInternal, false, false)
        {
            m_pGridInternal = pInternal;
            m_bOwnGridInternal = bOwnInternal;
            m_bOwnGridEngine = bOwnEngine;
        }
    }

    public partial class mWMSImageInfo
    {
        internal unsafe mWMSImageInfo(Ixbemex.WMSImageInfo* pInternal, bool bOwnInternal, bool bOwnEngine)
            : base((Ixbemex.RasterImageInfo*)pInternal, false, false)
        {
            m_pWMSInternal = pInternal;
            m_bOwnWMSInternal = bOwnInternal;
            m_bOwnWMSEngine = bOwnEngine;
        }
    }
}

namespace TeltaTro.StylesWrapper
{
    public partial class mEffSymbol
    {
        public mSymbolType SymbolType() { return mSymbolType.EffSymbolType; }

        /// <summary>
        /// Reference equality, as the != of the 008 copy.
        /// </summary>
        public static bool operator ==(mEffSymbol lhs, mEffSymbol rhs) { return (object)lhs == (object)rhs; }
        public override bool Equals(object obj) { return (object)this == obj; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
    }

    public partial class mFontSymbol
    {
        public mSymbolType SymbolType() { return mSymbolType.FontSymbolType; }

        public static bool operator ==(mFontSymbol lhs, mFontSymbol rhs) { return (object)lhs == (object)rhs; }
        public override bool Equals(object obj) { return (object)this == obj; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
    }

    public partial class mVectorSymbol
    {
        public mSymbolType SymbolType() { return mSymbolType.VectorSymbolType; }

        public static bool operator ==(mVectorSymbol lhs, mVectorSymbol rhs) { return (object)lhs == (object)rhs; }
        public override bool Equals(object obj) { return (object)this == obj; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
    }
}

// Constructors that store what they are given, equality, events raised from native callbacks and overloads that
// forward to the engine codes: members their own code or the engine API call and neither copy holds.
namespace TeltaTro.CoordSysWrapper
{
    public partial class mCoordSys
    {
        // Two wrappers are equal when they wrap the same native coordinate system.
        public static unsafe bool operator ==(mCoordSys lhs, mCoordSys rhs)
        {
            if ((object)lhs == null || (object)rhs == null) return (object)lhs == (object)rhs;
            return lhs.m_pInternal == rhs.m_pInternal;
        }
        public override bool Equals(object obj) { return this == obj as mCoordSys; }
        public override unsafe int GetHashCode() { return ((System.IntPtr)m_pInternal).GetHashCode(); }
        // The engine API measures with the core DistanceType, whose values are the DistCalcType codes.
        public bool DistToXYFromPnt(ref TeltaTro.Geometry.DPoint pSysPnt, double dWidth, ref double pXWidth, ref double pYWidth, TeltaTro.Geometry.DistanceUnit DistUnits, TeltaTro.Geometry.DistanceType distanceType)
        {
            return DistToXYFromPnt(ref pSysPnt, dWidth, ref pXWidth, ref pYWidth, DistUnits, (DistCalcType)distanceType);
        }
        public double Distance(ref TeltaTro.Geometry.DPoint pPnt1, ref TeltaTro.Geometry.DPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, TeltaTro.Geometry.DistanceUnit CoordUnits, bool bStraightLine, TeltaTro.Geometry.DistanceType distanceType, ref DistCalcType CalcUsed)
        {
            return Distance(ref pPnt1, ref pPnt2, DistUnits, CoordUnits, bStraightLine, (DistCalcType)distanceType, ref CalcUsed);
        }
        // The wrapper's mEllipsoid/mDatumID and the core Ellipsoid/DatumID carry the same codes.
        public static void GetEllipsoidInfo(mEllipsoid ellipsoid, ref EllipsoidInfo info)
        {
            GetEllipsoidInfo((TeltaTro.Geometry.Ellipsoid)ellipsoid, ref info);
        }
        public static void GetDatumInfo(mDatumID datum, ref DatumInfo info)
        {
            GetDatumInfo((TeltaTro.Geometry.DatumID)datum, ref info);
        }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    public partial class mMIDataKey
    {
        internal unsafe mMIDataKey(Ixbemex.MIDataKey* pKey, void* pOwner) { m_pKey = pKey; }
    }
}
namespace TeltaTro.DataAccessWrapper
{
    public partial class mMITable
    {
        // Native sink callbacks; the ordinals of the changed columns live in a native vector.
        internal void _OnTableClosed() { raise_OnTableClosed(); }
        internal unsafe void _OnRowUpdated(MIDataKey* pMIDataKey, OrdinalVector* pOrds, GeoObject* pNewObj, CSYS* pNewObjCSys, GeoObject* pOldObj) { RaiseRowUpdated(pMIDataKey, pNewObj, pNewObjCSys, pOldObj); }
        internal unsafe void _OnRowUpdated(MIDataKey* pMIDataKey, std.lx* pOrds, GeoObject* pNewObj, CSYS* pNewObjCSys, GeoObject* pOldObj) { RaiseRowUpdated(pMIDataKey, pNewObj, pNewObjCSys, pOldObj); }
        private unsafe void RaiseRowUpdated(MIDataKey* pMIDataKey, GeoObject* pNewObj, CSYS* pNewObjCSys, GeoObject* pOldObj)
        {
            if (null == OnRowUpdated) return;
            TeltaTro.AllTypeWrapper.mMIDataKey rKey = new TeltaTro.AllTypeWrapper.mMIDataKey(pMIDataKey, null);
            TeltaTro.GeoObjectWrapper.mGeoObject pmNewObj = null, pmOldObj = null;
            TeltaTro.CoordSysWrapper.mCoordSys pmNewObjCSys = null;
            if (null != pNewObj) { pmNewObj = new TeltaTro.GeoObjectWrapper.mGeoObject(); pmNewObj.SetUnManagedInternal(Module.gfw_clone(pNewObj), true); }
            if (null != pOldObj) { pmOldObj = new TeltaTro.GeoObjectWrapper.mGeoObject(); pmOldObj.SetUnManagedInternal(Module.gfw_clone(pOldObj), true); }
            if (null != pNewObjCSys) { pmNewObjCSys = TeltaTro.CoordSysWrapper.mCoordSys.InitNoOpCSYS(); pmNewObjCSys.SetUnManagedInternal(pNewObjCSys); }
            raise_OnRowUpdated(rKey, new System.Collections.ArrayList(), pmNewObj, pmNewObjCSys, pmOldObj);
            System.GC.KeepAlive(this);
        }
    }
}
namespace TeltaTro.SelectionWrapper
{
    public partial class mKeyList
    {
        internal unsafe mKeyList(TeltaTro.DataAccessWrapper.mMIDataAccessEngine pmDAE, Ixbemex.MITable* pTable, Ixbemex.ym* pKeyList)
        {
            m_pmDAE = pmDAE;
            m_pTable = pTable;
            m_pKeyList = pKeyList;
        }
    }
    internal partial class mKeyListSet
    {
        internal unsafe mKeyListSet(TeltaTro.DataAccessWrapper.mMIDataAccessEngine pmDAE, MIKeyListSet* pKeyListSet)
        {
            m_pmDAE = pmDAE;
            m_pInternal = pKeyListSet;
        }
    }
}
namespace TeltaTro.StylesWrapper
{
    public partial class mAllStyle
    {
        internal unsafe mAllStyle(Ixbemex.cAllStyle* pAllStyle) { m_pInternal = pAllStyle; }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    internal partial class mIndValueLabelTheme
    {
        public mIndValueLabelTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, bool bCalculateCategoryCounts, int nCategories)
            : base(pmApp, pmTable, pmstrExpr, bCalculateCategoryCounts, nCategories) { }
    }
}
namespace TeltaTro.ThematicsWrapper
{
    internal partial class mRangedLabelTheme
    {
        public mRangedLabelTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, string pmstrQuantileExpr, bool bCalculateBinCounts, eDistributionMethod method, int nBins)
            : base(pmApp, pmTable, pmstrExpr, pmstrQuantileExpr, bCalculateBinCounts, method, nBins) { }
        public mRangedLabelTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, string pmstrQuantileExpr, TeltaTro.AllTypeWrapper.AllType pMin, TeltaTro.AllTypeWrapper.AllType pMax, int nBins)
            : base(pmApp, pmTable, pmstrExpr, pmstrQuantileExpr, pMin, pMax, nBins) { }
    }
}
namespace TeltaTro.ToolsWrapper
{
    internal partial class mMITool
    {
        public void Dispose() { Dispose(true); System.GC.SuppressFinalize(this); }
    }
}
namespace TeltaTro.GeoObjectWrapper
{
    public partial class mGeoObject
    {
        public TeltaTro.Geometry.DPoint PointAtDistance(int PolyIndex, TeltaTro.CoordSysWrapper.mCoordSys pCoordSys, double Distance, TeltaTro.Geometry.DistanceUnit Units, TeltaTro.Geometry.DistanceType distanceType)
        {
            return PointAtDistance(PolyIndex, pCoordSys, Distance, Units, (TeltaTro.CoordSysWrapper.DistCalcType)distanceType);
        }
    }
}
namespace TeltaTro.AllTypeWrapper
{
    public partial class AllType
    {
        public bool AllTypeToInt16(ref short value) { return AllTypeToInt16(ref value, false); }
        public bool AllTypeToInt32(ref int value) { return AllTypeToInt32(ref value, false); }
        public bool AllTypeToInt64(ref long value) { return AllTypeToInt64(ref value, false); }
    }
}
namespace TeltaTro.UtilityWrapper
{
    /// <summary>
    /// Distance calculation kinds as the utility layer names them; the codes are those of DistCalcType
    /// and of the core DistanceType (Spherical 0, Cartesian 1).
    /// </summary>
    public enum eDistType
    {
        eDistTypeSpherical = 0,
        eDistTypeCartesian = 1,
    }
}
namespace TeltaTro.GeoObjectDocWrapper
{
    public abstract partial class mOBJWINCLASSREC
    {
        // The engine API hands the update rectangle by value; the document may narrow its copy.
        public bool DrawDocument(TeltaTro.WindowWrapper.mWindow pmWin, System.Drawing.Graphics gr, TeltaTro.Geometry.LRect pUpdateRct, bool bPrinting, bool bDrawSelections)
        {
            return DrawDocument(pmWin, gr, ref pUpdateRct, bPrinting, bDrawSelections);
        }
    }
}
