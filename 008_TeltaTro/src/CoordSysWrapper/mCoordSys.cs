using System;
using System.Runtime.InteropServices;
using TeltaTro.Geometry;

using TeltaTro.CacheWrapper;
using TeltaTro.TabWrapper;
using System.Drawing.Imaging;
using Microsoft.Win32;


namespace TeltaTro.CoordSysWrapper
{
    #region Structs
#if DUPLICATE_COPY // repeat, under other field names, of the struct built from 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs (025 reads a, e2, f)
    /// <summary>
    /// Holds ellipsoid information.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64, CharSet = CharSet.Auto)]
    public struct EllipsoidInfo
    {
        [FieldOffset(0)]
        public double SemiMajorAxis;
        [FieldOffset(8)]
        public double EccentricitySquared;
        [FieldOffset(16)]
        public double Flattening;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// Holds units information.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Auto)]
    public struct UnitInfo
    {
        [FieldOffset(0)]
        public Int32 Units;
        [FieldOffset(4)]
        public Int16 MaxPrecision;
        [FieldOffset(6)]
        public Int16 SigFigs;
    };
#endif

#if DUPLICATE_COPY // piece that adds nothing to the class built from 048_TeltaTro/src/TeltaTro/CoordSysWrapper/mcoordsys.cs
    /// <summary>
    /// Internal class to initialize DisplayBounds.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 56, CharSet = CharSet.Auto)]
    class CoordSysBoundsInitializer
    {

    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// Internal struct for X and Y multipliers
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32, CharSet = CharSet.Auto)]
    struct CoordSysMultiplier
    {
        [FieldOffset(0)]
        public Double MultiplierX;
        [FieldOffset(8)]
        public Double MultiplierY;
        [FieldOffset(16)]
        public Double OffsetX;
        [FieldOffset(24)]
        public Double OffsetY;
    }
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// Coordsys struct containing affine information.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Auto)]
    public struct AffineInfo
    {
        [FieldOffset(0)]
        public Double _Alpha0;
        [FieldOffset(8)]
        public Double _Alpha1;
        [FieldOffset(16)]
        public Double _Alpha2;
        [FieldOffset(24)]
        public Double _Alpha3;
        [FieldOffset(32)]
        public Double _Alpha4;
        [FieldOffset(40)]
        public Double _Alpha5;
        [FieldOffset(48)]
        public Double _Beta0;
        [FieldOffset(56)]
        public Double _Beta1;
        [FieldOffset(64)]
        public Double _Beta2;
        [FieldOffset(72)]
        public Double _Beta3;        
        [FieldOffset(80)]
        public Double _Beta4;
        [FieldOffset(88)]
        public Double _Beta5;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// Coordsys struct containing datum information.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 80, CharSet = CharSet.Auto)]
    public struct DatumInfo
    {
        /// <summary>
        /// Occupies 4 bytes. The next field starts at 8, so bytes 4–7 are padding.
        /// </summary>
        [FieldOffset(0)]
        public Int32 Ellipsoid;
        [FieldOffset(8)]
        public Double ShiftX;
        [FieldOffset(16)]
        public Double ShiftY;
        [FieldOffset(24)]
        public Double ShiftZ;
        [FieldOffset(32)]
        public Double RotateX;
        [FieldOffset(40)]
        public Double RotateY;
        [FieldOffset(48)]
        public Double RotateZ;
        [FieldOffset(56)]
        public Double ScaleAdjust;
        [FieldOffset(64)]
        public Double PrimeMeridian;
        /// <summary>
        /// Placed after the doubles at offset 72; the struct Size of 80 covers its 2 bytes plus
        /// trailing padding.
        /// </summary>
        [FieldOffset(72)]
        public Int16 Datum;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// coordsys struct containing parameters common to all projections.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 136, CharSet = CharSet.Auto)]
    public struct CoordSysParmsCommon
    {
        /// <summary>
        /// The datum block takes bytes 0–79, and every projection struct below starts its own
        /// fields at offset 80.
        /// </summary>
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        /// <summary>
        /// Six generic doubles at 88 through 128 end at byte 136, which equals Size.
        /// </summary>
        [FieldOffset(88)]
        public Double DoubleParms0;
        [FieldOffset(96)]
        public Double DoubleParms1;
        [FieldOffset(104)]
        public Double DoubleParms2;
        [FieldOffset(112)]
        public Double DoubleParms3;
        [FieldOffset(120)]
        public Double DoubleParms4;
        [FieldOffset(128)]
        public Double DoubleParms5;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// coordsys struct containing parameters for non-projected, non-earth.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12, CharSet = CharSet.Auto)]
    public struct CoordSysParmsNonEarth
    {
        /// <summary>
        /// Fields here are packed without natural alignment: the Int32 sits at offset 6 and the
        /// last UInt16 ends at byte 12.
        /// </summary>
        [FieldOffset(0)]
        public Byte bIsotropic;
        [FieldOffset(4)]
        public UInt16 SysQuadrant;        
        [FieldOffset(6)]
        public Int32 CoordUnits;
        [FieldOffset(10)]
        public UInt16 UserQuadrant;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for latlong projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 104, CharSet = CharSet.Auto)]
    public struct CoordSysParmsLL
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        /// <summary>
        /// Present only to hold offset 80 so that later fields line up with the shared layout.
        /// </summary>
        [FieldOffset(80)]
        public Int32 CoordUnits_unused;
        [FieldOffset(84)]
        public UInt16 SysQuadrant;
        [FieldOffset(96)]
        public Double StdParallel;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for cylindrical equal area projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 104, CharSet = CharSet.Auto)]
    public struct CoordSysParmsCEA
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
        [FieldOffset(96)]
        public Double StdParallel;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for lambert conformal conic projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 152, CharSet = CharSet.Auto)]
    public struct CoordSysParmsLambertCC
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        /// <summary>
        /// DPoint spans 16 bytes (88–103), so the first double after it starts at 104.
        /// </summary>
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double StdParallel1;
        [FieldOffset(112)]
        public Double StdParallel2;
        [FieldOffset(120)]
        public Double FalseEasting;
        [FieldOffset(128)]
        public Double FalseNorthing;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for lambert azimuthal equal area projection..
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsLambertAEA
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double Range;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for azimuthal equal area projection..
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsAzimuthal
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double Range;
    };
#endif


#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for conic projection
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 152, CharSet = CharSet.Auto)]
    public struct CoordSysParmsConic
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double StdParallel1;
        [FieldOffset(112)]
        public Double StdParallel2;
        [FieldOffset(120)]
        public Double FalseEasting;
        [FieldOffset(128)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for hotine oblique mercator projection..
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 152, CharSet = CharSet.Auto)]
    public struct CoordSysParmsHotine
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double Azimuth;
        [FieldOffset(112)]
        public Double ScaleFactor;
        [FieldOffset(120)]
        public Double FalseEasting;
        [FieldOffset(128)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for transverse mercator projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 144, CharSet = CharSet.Auto)]
    public struct CoordSysParmsTM
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        /// <summary>
        /// Three doubles from 104 end at 128, yet Size is 144, so the struct is padded beyond its
        /// last field.
        /// </summary>
        [FieldOffset(104)]
        public Double ScaleFactor;
        [FieldOffset(112)]
        public Double FalseEasting;
        [FieldOffset(120)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for albers projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 152, CharSet = CharSet.Auto)]
    public struct CoordSysParmsAlbers
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double StdParallel1;
        [FieldOffset(112)]
        public Double StdParallel2;
        [FieldOffset(120)]
        public Double FalseEasting;
        [FieldOffset(128)]
        public Double FalseNorthing;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for mercator projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 112, CharSet = CharSet.Auto)]
    public struct CoordSysParmsMercator
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
        [FieldOffset(96)]
        public Double StdParallel;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for miller cylindrical projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsMiller
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for robinson projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsRobinson
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for mollweide projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsMollweide
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for eckert IV projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsEckert4
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for eckert VI projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsEckert6
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for sinusoidal projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsSinusoidal
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for gall projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 96, CharSet = CharSet.Auto)]
    public struct CoordSysParmsGall
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public Double OriginLongitude;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for NZMG projection
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsNZMG
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double FalseEasting;
        [FieldOffset(112)]
        public Double FalseNorthing;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for stereographic projection
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 136, CharSet = CharSet.Auto)]
    public struct CoordSysParmsStereographic
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double ScaleFactor;
        [FieldOffset(112)]
        public Double FalseEasting;
        [FieldOffset(120)]
        public Double FalseNorthing;
    };
#endif
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for swiss projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsSwiss
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double FalseEasting;
        [FieldOffset(112)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for polyconic projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsPolyconic
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double FalseEasting;
        [FieldOffset(112)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for cassini projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128, CharSet = CharSet.Auto)]
    public struct CoordSysParmsCassini
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double FalseEasting;
        [FieldOffset(112)]
        public Double FalseNorthing;
    };
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
    /// <summary>
    /// CoordSys struct containing parameters for double stereographic projection.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 136, CharSet = CharSet.Auto)]
    public struct CoordSysParmsDblStereographic
    {
        [FieldOffset(0)]
        public DatumInfo DatumInfo;
        [FieldOffset(80)]
        public Int32 CoordUnits;
        [FieldOffset(88)]
        public DPoint Origin;
        [FieldOffset(104)]
        public Double ScaleFactor;
        [FieldOffset(112)]
        public Double FalseEasting;
        [FieldOffset(120)]
        public Double FalseNorthing;
    };
#endif

    #endregion

    /// <summary>
    /// Represents a mCoordSys pointer.
    /// </summary>
    public partial class mCoordSys
    {
#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:19
        /// <summary>
        /// Raw native coordinate-system pointer; it is null only if a caller sets it so.
        /// </summary>
        unsafe private CSYS* m_pInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:521
        /// <summary>
        /// priviledged constructor, used internally to wrap the mCoordSys C++
        /// object of user space
        /// </summary>
        /// <param name="pInternal">CSYS* to wrap</param>
        unsafe private mCoordSys(CSYS* pInternal)
        {
            m_pInternal = pInternal;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:29
        unsafe public void* GetUnManagedInternal()
        {
            return (void*)m_pInternal;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:34
        public unsafe void SetUnManagedInternal(void* pInternal)
        {
            SetUnManagedInternal(pInternal, false);
        }
#endif
        #region Constants

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:533
        /// <summary>
        /// Min value of a coordsys
        /// </summary>
        public const Int32 CoordMin = -1000000000;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:534
        /// <summary>
        /// Max value of a coordsys
        /// </summary>
        public const Int32 CoordMax =  1000000000;
#endif
        
        #endregion

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:43
        /// <summary>
        /// Returns an instance of mCoordSys
        /// </summary>
        public static unsafe mCoordSys InitCSYSAsDefaultLL() 
        {
            // Each factory returns null rather than throwing when the native side fails to create
            // a coordinate system.
            CSYS *pResult = TeltaTroNativeSdkNativeMethods.InitCSYSAsDefaultLL();
            if (pResult != null)
            {
                return new mCoordSys(pResult);
            }
            else
            {
                return null;
            }
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:56
        /// <summary>
        /// Returns an instance of mCoordSys
        /// </summary>
        /// <param name="pCSys"></param>
        public static unsafe mCoordSys InitCSYS(mCoordSys pCSys) 
        {
            mCoordSys coordsys = null;
            // Dereferences the argument's pointer directly, so a null argument throws before any
            // native call.
            CSYS* pResult = TeltaTroNativeSdkNativeMethods.InitCSYS(pCSys.m_pInternal);
            if (pResult != null)
            {
                 coordsys = new mCoordSys(pResult);
            }

            // Keeps the source reachable until the native copy has read its pointer.
            GC.KeepAlive(pCSys);
            return coordsys;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:73
        public static unsafe mCoordSys InitNoOpCSYS() 
        {
            CSYS *pResult = TeltaTroNativeSdkNativeMethods.InitNoOpCSYS();
            if(pResult != null)
            {
                return new mCoordSys(pResult);
            }

            return null;
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:83
        public static unsafe mCoordSys InitCSYSFromMetadata(MetadataWrapper.mMetadata pMetadata) 
        {
            CSYS* pResult = TeltaTroNativeSdkNativeMethods.InitCSYSFromMetadata (pMetadata.getInternal());
            mCoordSys coordsys = null;
            if (pResult != null)
            {
                coordsys = new mCoordSys(pResult);
            }

            GC.KeepAlive(pMetadata);
            return coordsys;
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:105
        /// <summary>
        /// The code is passed unchanged; whether it is known is decided only by the native side,
        /// and an unknown code yields null.
        /// </summary>
        public static unsafe mCoordSys InitCSYSFromEPSGCode(Int32 code, 
              [MarshalAs(UnmanagedType.U1)] bool bUseBounds) 
        {
            CSYS *pResult = TeltaTroNativeSdkNativeMethods.InitCSYSFromEPSGCode (code, bUseBounds);
            if(pResult != null)
            {
                return new mCoordSys(pResult);
            }

            return null;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:115
        public static unsafe mCoordSys InitCSYSFromSRIDCode(Int32 code, 
            [MarshalAs(UnmanagedType.U1)] bool bUseBounds) 
        {
            CSYS *pResult = TeltaTroNativeSdkNativeMethods.InitCSYSFromSRIDCode (code, bUseBounds);
            if(pResult != null)
            {
                return new mCoordSys(pResult);
            }

            return null;
        }
#endif

        public static unsafe mCoordSys InitCSYSFromUserDefinedParameters (
               mCoordSysType type,
               Geometry.DistanceUnit Units,
               Double OriginLongitude,
               Double OriginLatitude,
               Double StandardParallel1,
               Double StandardParallel2,
               Double Azimuth,
               Double ScaleFactor,
               Double FalseEasting,
               Double FalseNorthing,
               Double Range,
               Geometry.DistanceUnit AffineUnits, 
              [MarshalAs(UnmanagedType.U1)] bool bUseBounds) 
        {
            // The second argument and the two before AffineUnits are always passed as 0, so those
            // native inputs cannot be set from this overload.
            CSYS *pResult = TeltaTroNativeSdkNativeMethods.InitCSYSFromUserDefinedParameters ((Int32)type, 
                      0, 
                      (Int32)Units, 
                      OriginLongitude,
                      OriginLatitude,
                      StandardParallel1,
                      StandardParallel2,
                      Azimuth,
                      ScaleFactor,
                      FalseEasting,
                      FalseNorthing, 
                      Range,
                      0,
                      0,
                      (Int32)AffineUnits,
                      bUseBounds);

            if(pResult != null)
            {
                return new mCoordSys(pResult);
            }

            return null;
        }

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:182
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator !=(mCoordSys lhs, mCoordSys rhs)
        {
            return ((object)lhs == (object)rhs ? false : true);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:190
        /// <summary>
        /// This overload uses spherical distance calculation.
        /// </summary>
        unsafe public void ComputeCSYSPrecision(ref LPoint pPnt, ref UnitInfo pCoordInfo, ref UnitInfo pDistInfo, ref UnitInfo pAreaInfo) 
        { 
            ComputeCSYSPrecision(ref pPnt,  ref pCoordInfo,  ref pDistInfo,  ref pAreaInfo, DistCalcType.DIST_SPHERICAL); 
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:224
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DistToXYFromPnt(ref DPoint pSysPnt, Double dWidth, ref Double pXWidth, ref Double pYWidth, Geometry.DistanceUnit DistUnits) 
        { 
            // Spherical calculation is the default in both the double-point and integer-point
            // overloads.
            bool retVal = DistToXYFromPnt(ref pSysPnt, dWidth, ref pXWidth, ref pYWidth, DistUnits, DistCalcType.DIST_SPHERICAL);
            return retVal;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:231
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DistToXYFromPnt(ref LPoint pSysPnt, Double dWidth, ref Int32 pXWidth, ref Int32 pYWidth, Geometry.DistanceUnit DistUnits) 
        { 
            bool retVal = DistToXYFromPnt(ref pSysPnt, dWidth, ref pXWidth, ref pYWidth, DistUnits, DistCalcType.DIST_SPHERICAL);
            return retVal;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:236
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool IsValidEllipsoid(mEllipsoid ellipsoid) 
        {
            return TeltaTroNativeSdkNativeMethods.hko ((Int32)ellipsoid);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:241
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool IsValidDatum(mDatumID datum) 
        {
            return TeltaTroNativeSdkNativeMethods.IsValidDatum ((Int16)datum);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:249
        unsafe public static Int32 CountCSYSDoubleParms(mCoordSysType type) 
        {
            return TeltaTroNativeSdkNativeMethods.hkq((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:254
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool IsValidCSYSType(mCoordSysType type) 
        {
            // A range check that depends on the enum's declaration order: any type declared
            // between NonEarth and Modified_Cassini is treated as valid, and reordering the enum
            // changes the result.
            return ((type >= mCoordSysType.CoordSys_NonEarth && type <= mCoordSysType.CoordSys_Modified_Cassini) ? (Byte)1 : (Byte)0)!=0;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:263
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValidDistanceUnit(Geometry.DistanceUnit unit)
        {
            // This check and the ones below are likewise inclusive ranges between the first and
            // last members of the enum, so they depend on the enum's order.
            return ((unit >= Geometry.DistanceUnit.Degree && unit <= Geometry.DistanceUnit.Yard) ? (Byte)1 : (Byte)0)!=0;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:268
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValidAreaUnit(Geometry.AreaUnit unit)
        {
            return ((unit >= Geometry.AreaUnit.Centimeter && unit <= Geometry.AreaUnit.SquareYard) ? (Byte)1 : (Byte)0)!=0;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:273
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValidPaperUnit(Geometry.PaperUnit unit)
        {
            return ((unit >= Geometry.PaperUnit.Centimeter && unit <= Geometry.PaperUnit.Yard) ? (Byte)1 : (Byte)0)!=0;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:278
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool IsDistanceUnit(Geometry.DistanceUnit unit)
        {
            return TeltaTroNativeSdkNativeMethods.hlg((Int32)unit);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:284
        public static unsafe Geometry.AreaUnit GetUnitSquareCounterpart(Geometry.DistanceUnit unit)
        {
            // The native integer is cast straight to AreaUnit with no check that the value is
            // defined in the enum.
            return (Geometry.AreaUnit)TeltaTroNativeSdkNativeMethods.hli((Int32)unit);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:467
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasOriginLatitude(mCoordSysType type)
        {
            // These per-type queries report which fields of InitCSYSFromUserDefinedParameters
            // apply to a projection type; the values of the other fields have no meaning for that
            // type.
            return TeltaTroNativeSdkNativeMethods.hkt((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:472
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasOriginLongitude(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hku((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:477
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasStandardParallelOne(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hkv((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:482
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasStandardParallelTwo(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hkw((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:487
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasAzimuth(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hkx((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:492
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasScaleFactor(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hky((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:497
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasFalseEasting(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hkz((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:502
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasFalseNorthing(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hla((Int32)type);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mcoordsys.cs:507
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CSYSTypeHasRange(mCoordSysType type)
        {
            return TeltaTroNativeSdkNativeMethods.hlb((Int32)type);
        }
#endif
    }
}
