/*
 * Wraps a native coordinate-system pointer in a disposable managed object and exposes static
 * helpers over the engine's unit, datum, ellipsoid and projection-type tables. Each static factory
 * calls one native Init function and returns null when it yields a null pointer; otherwise it
 * passes the pointer to the private constructor. The distance and precision overloads fill in
 * spherical calculation and a discarded output, then forward to fuller overloads. The unit-name
 * getters allocate a native char buffer, let the engine fill it, copy it into a managed string and
 * free the buffer.
 */
using System;
using System.Security.Permissions;
using Ixbemex;
using TeltaTro.Geometry;

namespace TeltaTro.CoordSysWrapper
{
    internal partial class CoordSysBoundsInitializer
    {
        /// <summary>
        /// Empty constructor; creating an instance runs no code beyond field defaults.
        /// </summary>
        public CoordSysBoundsInitializer()
        {

        }
    }

    public partial class mCoordSys:IDisposable
    {

        /// <summary>
        /// Native coordinate-system handle. The factories never construct a wrapper around a null
        /// result, so a wrapper built by them starts with a non-null pointer.
        /// </summary>
        private unsafe Ixbemex.CSYS* m_pInternal;

        /// <summary>
        /// Same call that both branches of Dispose(bool) make.
        /// </summary>
        void _Dispose()
        {
            ReleaseInternal();
        }

        /// <summary>
        /// For export to other native code.
        /// </summary>
        public unsafe void* GetUnManagedInternal()
        {
            // Returns the raw pointer without copying. Keep this wrapper reachable while native
            // code uses the pointer, as the factories below do with GC.KeepAlive for their
            // arguments.
            return m_pInternal;
        }

        public unsafe void SetUnManagedInternal(void* pInternal)
        {
            // Forwards with the flag set to false.
            SetUnManagedInternal( pInternal, false);
        }

        /// <summary>
        /// Builds the engine's default system through OGICSysInitDefaultLL; a null native result
        /// becomes a null return rather than an exception.
        /// </summary>
        public static unsafe mCoordSys InitCSYSAsDefaultLL()
        {
            Ixbemex.CSYS* pCSys = Module1.OGICSysInitDefaultLL();
            if (pCSys != null)
            {
                return new mCoordSys(pCSys);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clones an existing system. pCSys is dereferenced before any check, so passing null
        /// throws NullReferenceException.
        /// </summary>
        public static unsafe mCoordSys InitCSYS(mCoordSys pCSys)
        {
            mCoordSys cs = null;

            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromClone(pCSys.m_pInternal);
            if (pResult != null)
            {
                cs = new mCoordSys(pResult);
            }

            // Keeps pCSys reachable until the native clone has returned, so it cannot be collected
            // or finalized while its pointer is still being read.
            GC.KeepAlive(pCSys);
            return cs;
        }

        public static unsafe mCoordSys InitNoOpCSYS()
        {
            // Builds the plain XY system; returns null if the engine gives a null pointer.
            Ixbemex.CSYS* pResult = Module1.OGICSysInitXY();
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            return null;
        }

        public static unsafe mCoordSys InitCSYSFromMetadata(TeltaTro.MetadataWrapper.mMetadata pMetadata)
        {
            // pMetadata.getInternal() is called with no null check, so a null pMetadata throws
            // before the engine is reached.
            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromMetadata(pMetadata.getInternal());

            mCoordSys cs = null;

            if (pResult != null)
            {
                cs = new mCoordSys(pResult);
            }

            // Same reason as in InitCSYS: pMetadata must stay alive until the native call that
            // uses its internal pointer has finished.
            GC.KeepAlive(pMetadata);

            return cs;
        }

        /// <summary>
        /// The EPSG code and bUseBounds go to the engine unchanged; any failure shows up only as a
        /// null return.
        /// </summary>
        public static unsafe mCoordSys InitCSYSFromEPSGCode(int code, bool bUseBounds)
        {
            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromEPSGCode(code, bUseBounds);
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the EPSG factory, using an SRID code.
        /// </summary>
        public static unsafe mCoordSys InitCSYSFromSRIDCode(int code, bool bUseBounds)
        {
            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromSRIDCode(code, bUseBounds);
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the EPSG factory, using a CRS code.
        /// </summary>
        public static unsafe mCoordSys InitCSYSFromCRSCode(int code, bool bUseBounds)
        {
            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromCRSCode(code, bUseBounds);
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            return null;
        }

        public static unsafe mCoordSys InitCSYSFromUserDefinedParameters
            (
            mCoordSysType type, 
            TeltaTro.Geometry.DistanceUnit Units,
            double OriginLongitude,
            double OriginLatitude,
            double StandardParallel1,
            double StandardParallel2,
            double Azimuth,
            double ScaleFactor,
            double FalseEasting,
            double FalseNorthing,
            double Range,
            double Bearing,
            TeltaTro.Geometry.DistanceUnit AffineUnits,
            bool bUseBounds)
        {
            // The managed enums are cast straight to native enums, so their numeric values must
            // match. The argument order differs from this method's parameters: zeros fill the
            // datum, horizon and coordinate-mapping slots, Range comes before them, and Bearing
            // goes last, after bUseBounds.
            Ixbemex.CSYS* pResult = Module1.OGICSysInitFromEllipsoid(

                    (Ixbemex.CSYS_TYPE)type, 
                    0, // always use default datum
                    (Ixbemex.MIUNIT)Units,
                    OriginLongitude,
                    OriginLatitude,
                    StandardParallel1,
                    StandardParallel2,
                    Azimuth,
                    ScaleFactor,
                    FalseEasting,
                    FalseNorthing,
                    Range,
                    0, //Horizon - always default,
                    0, // NumCoordMapping - always default
                    (Ixbemex.MIUNIT)AffineUnits,
                    bUseBounds,
                    Bearing);

            // A rejected parameter set surfaces as a null return, not an exception.
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            return null;
        }

        public static bool operator !=(mCoordSys lhs, mCoordSys rhs)
        {
            // Defined as the negation of ==, so null handling follows whatever == does.
            return !(lhs == rhs);
        }
       
        public void ComputeCSYSPrecision(ref TeltaTro.Geometry.LPoint pPnt, ref UnitInfo pCoordInfo, ref UnitInfo pDistInfo, ref UnitInfo pAreaInfo)
        {
            // Default overload: spherical distance calculation.
            ComputeCSYSPrecision(ref pPnt, ref pCoordInfo, ref pDistInfo, ref pAreaInfo, DistCalcType.DIST_SPHERICAL);
        }

        public double SysDistance(ref TeltaTro.Geometry.LPoint pPnt1, ref TeltaTro.Geometry.LPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, bool bStraightLine)
        {
            // CalcUsed receives the calculation type the full overload reports, and is then
            // discarded.
            DistCalcType CalcUsed = DistCalcType.DIST_SPHERICAL;

            return SysDistance(ref pPnt1, ref pPnt2, DistUnits, bStraightLine, DistCalcType.DIST_SPHERICAL, ref CalcUsed);
        }

        public double SysDistance(ref TeltaTro.Geometry.LPoint pPnt1, ref TeltaTro.Geometry.LPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, bool bStraightLine, DistCalcType DistCalcIn)
        {
            // The caller chooses the calculation type; what the full overload reports back is
            // still discarded.
            DistCalcType CalcUsed = DistCalcType.DIST_SPHERICAL;

            return SysDistance(ref pPnt1, ref pPnt2, DistUnits, bStraightLine, DistCalcIn, ref CalcUsed);
        }

        public double Distance(ref TeltaTro.Geometry.DPoint pPnt1, ref TeltaTro.Geometry.DPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, TeltaTro.Geometry.DistanceUnit CoordUnits, bool bStraightLine)
        {
            // DPoint counterpart of SysDistance; CoordUnits gives the units of the input
            // coordinates and DistUnits those of the result.
            DistCalcType CalcUsed = DistCalcType.DIST_SPHERICAL;

            return Distance(ref pPnt1, ref pPnt2, DistUnits, CoordUnits, bStraightLine, DistCalcType.DIST_SPHERICAL, ref CalcUsed);
        }

        public double Distance(ref TeltaTro.Geometry.DPoint pPnt1, ref TeltaTro.Geometry.DPoint pPnt2, TeltaTro.Geometry.DistanceUnit DistUnits, TeltaTro.Geometry.DistanceUnit CoordUnits, bool bStraightLine, DistCalcType DistCalcIn)
        {
            // Caller picks the calculation type; the reported type is dropped as above.
            DistCalcType CalcUsed = DistCalcType.DIST_SPHERICAL;

            return Distance(ref pPnt1, ref pPnt2, DistUnits, CoordUnits, bStraightLine, DistCalcIn, ref CalcUsed);
        }

        public bool DistToXYFromPnt(ref TeltaTro.Geometry.DPoint pSysPnt, double dWidth, ref double pXWidth, ref double pYWidth, TeltaTro.Geometry.DistanceUnit DistUnits)
        {
            // Double-precision variant: widths come back as doubles, spherical calculation by
            // default.
            return DistToXYFromPnt(ref pSysPnt, dWidth, ref pXWidth, ref pYWidth, DistUnits, DistCalcType.DIST_SPHERICAL);
        }
        public bool DistToXYFromPnt(ref TeltaTro.Geometry.LPoint pSysPnt, double dWidth, ref int pXWidth, ref int pYWidth, TeltaTro.Geometry.DistanceUnit DistUnits)
        {
            // LPoint variant: widths come back as ints, spherical calculation by default.
            return DistToXYFromPnt(ref pSysPnt, dWidth, ref pXWidth, ref pYWidth, DistUnits, DistCalcType.DIST_SPHERICAL);
        }

        public static bool IsValidEllipsoid(mEllipsoid ellipsoid)
        {
            // The enum is cast to the native ellipsoid type, so its values must match the engine's
            // ellipsoid IDs.
            return Module1.OGIIsEllipsoidID((Ixbemex.MIELLIPSOID)ellipsoid);
        }

        public static bool IsValidDatum(mDatumID datum)
        {
            // The datum enum is passed to the engine as a short.
            return Module1.OGIIsDatumID((short)datum);
        }


        public static int CountCSYSDoubleParms(mCoordSysType type)
        {
            // Returns how many double parameters the engine expects for this projection type.
            return Module1.miGetNumberOfCSysDoubleParms((CSYS_TYPE)type);
        }

        public static bool IsValidCSYSType(mCoordSysType type)
        {
            return Module1.miIsCSysType((CSYS_TYPE)type);
        }

        public static bool IsValidDistanceUnit(TeltaTro.Geometry.DistanceUnit unit)
        {
            // The distance, area and paper checks all call the same native units test, so each
            // accepts any value the engine knows as a unit; IsDistanceUnit is the
            // distance-specific test.
            return Module1.OGIIsUnitsType((MIUNIT)unit);
        }

        public static bool IsValidAreaUnit(TeltaTro.Geometry.AreaUnit unit)
        {
            return Module1.OGIIsUnitsType((MIUNIT)unit);
        }

        public static bool IsValidPaperUnit(TeltaTro.Geometry.PaperUnit unit)
        {
            return Module1.OGIIsUnitsType((MIUNIT)unit);
        }

        public static bool IsDistanceUnit(TeltaTro.Geometry.DistanceUnit unit)
        {
            // Narrower than IsValidDistanceUnit: calls the engine's distance-units test.
            return Module1.OGIIsDistanceUnits((MIUNIT)(unit));
        }


        public static AreaUnit GetUnitSquareCounterpart(TeltaTro.Geometry.DistanceUnit unit)
        {
            // The native result is cast to AreaUnit, so the two enums must share numbering with
            // MIUNIT.
            return (TeltaTro.Geometry.AreaUnit)Module1.OGIGetUnitSquareCounterpart((MIUNIT)unit);
        }

        /// <summary>
        /// All nine name getters share one pattern: allocate a native buffer sized from sLen, have
        /// the engine write the name into it with sLen as its limit, copy it into pName on success,
        /// then free the buffer.
        /// </summary>
        public static bool GetDistanceUnitKeyword(TeltaTro.Geometry.DistanceUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    // Size is (sLen + 1) chars in bytes. For sLen = 32 that is 33 * 2 = 66 bytes.
                    // When sLen + 1 viewed as uint exceeds int.MaxValue, as for a negative sLen
                    // such as -5, uint.MaxValue is requested instead.
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitKeyword((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    // new string(char*) reads up to the first null char. When ret is false, pName
                    // keeps whatever value the caller passed in.
                    pName = new string(pValue);
                }
                // The buffer is freed after the copy, whether or not the lookup succeeded.
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Abbreviation lookup, using the same buffer pattern as GetDistanceUnitKeyword.
        /// </summary>
        public static bool GetDistanceUnitAbbr(TeltaTro.Geometry.DistanceUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitAbbr((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Full-name lookup, using the same buffer pattern as GetDistanceUnitKeyword.
        /// </summary>
        public static bool GetDistanceUnitFullName(TeltaTro.Geometry.DistanceUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitFullName((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Same native keyword call as the distance variant; only the enum cast to MIUNIT differs.
        /// </summary>
        public static bool GetAreaUnitKeyword(TeltaTro.Geometry.AreaUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitKeyword((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Same native abbreviation call as the distance variant.
        /// </summary>
        public static bool GetAreaUnitAbbr(TeltaTro.Geometry.AreaUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitAbbr((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Same native full-name call as the distance variant.
        /// </summary>
        public static bool GetAreaUnitFullName(TeltaTro.Geometry.AreaUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitFullName((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Paper units go through the same native keyword call, cast to MIUNIT.
        /// </summary>
        public static bool GetPaperUnitKeyword(TeltaTro.Geometry.PaperUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitKeyword((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Same native abbreviation call as the other unit kinds.
        /// </summary>
        public static bool GetPaperUnitAbbr(TeltaTro.Geometry.PaperUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitAbbr((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// Same native full-name call as the other unit kinds.
        /// </summary>
        public static bool GetPaperUnitFullName(TeltaTro.Geometry.PaperUnit unit, ref string pName, short sLen)
        {
            unsafe
            {
                char* pValue = null;
                unchecked
                {
                    pValue = (char*)Module1.TABAlloc((uint)(sLen + 1) <= int.MaxValue ? (uint)(sLen + 1) * (uint)sizeof(char) : uint.MaxValue);
                }
                bool ret = Module1.OGIGetUnitFullName((MIUNIT)unit, pValue, sLen);
                if (ret)
                {
                    pName = new string(pValue);
                }
                Module1.TABFree(pValue);
                return ret;
            }
        }

        /// <summary>
        /// The CSYSTypeHas predicates each ask the engine whether a projection type uses one
        /// parameter; each one matches a parameter of InitCSYSFromUserDefinedParameters.
        /// </summary>
        public static bool CSYSTypeHasOriginLatitude(mCoordSysType type)
        {
            return Module1.miCSysTypeHasOriginLatitude((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasOriginLongitude(mCoordSysType type)
        {
            return Module1.miCSysTypeHasOriginLongitude((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasStandardParallelOne(mCoordSysType type)
        {
            return Module1.miCSysTypeHasStandardParallelOne((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasStandardParallelTwo(mCoordSysType type)
        {
            return Module1.miCSysTypeHasStandardParallelTwo((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasAzimuth(mCoordSysType type)
        {
            return Module1.miCSysTypeHasAzimuth((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasScaleFactor(mCoordSysType type)
        {
            return Module1.miCSysTypeHasScaleFactor((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasFalseEasting(mCoordSysType type)
        {
            return Module1.miCSysTypeHasFalseEasting((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasFalseNorthing(mCoordSysType type)
        {
            return Module1.miCSysTypeHasFalseNorthing((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasRange(mCoordSysType type)
        {
            return Module1.miCSysTypeHasRange((CSYS_TYPE)type);
        }

        public static bool CSYSTypeHasBearing(mCoordSysType type)
        {
            return Module1.miCSysTypeHasBearing((CSYS_TYPE)type);
        }

        /// <summary>
        /// Stores the pointer as given, without copying. The static factories call it after their
        /// null checks.
        /// </summary>
        unsafe
        private mCoordSys(Ixbemex.CSYS* pInternal)
        {
            unchecked
            {
                m_pInternal = pInternal;
            }
        }

        /// <summary>
        /// Public static and not readonly, so any code can change these bounds for every caller.
        /// </summary>
        public static int CoordMin = -1000000000;
        public static int CoordMax = 1000000000;
        /// <summary>
        ///  Called by the destructor and from Dispose
        /// </summary>
        /// <param name="A_0"></param>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]protected virtual void Dispose(bool A_0)
		{
			// Both branches do the same thing, so explicit disposal and the destructor path
			// release the same way.
			if (A_0)
			{
					ReleaseInternal();
			} else {
					ReleaseInternal();
			}
		}

        /// <summary>
		/// Standard IDisposable pattern implementation the client code calls
		/// </summary>
		public void Dispose()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool A_0) above.
			Dispose(true);
			// Stops the finalizer from running again after an explicit Dispose has already
			// released.
			GC.SuppressFinalize(this);
		}

    }
}
