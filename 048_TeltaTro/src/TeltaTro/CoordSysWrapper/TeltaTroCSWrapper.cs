using System;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.CoordSysWrapper
{
#if DUPLICATE_COPY // the same enum is built as TeltaTro.Geometry.CoordSysType in 053 (the engine API's name); the wrapper's mCoordSysType names it
    /// <summary>
    /// Coordinate system type safe enum - see mapbasic help on CoordSys() function for semantics of each value
    /// </summary>
    public enum mCoordSysType
    {
        /// <summary>
        /// Values are projection codes shared with native code; keep each number unchanged.
        /// </summary>
        NonEarth = 0,
        LongLat = 1,
        CylindricalEqualArea = 2,
        LambertConformalConic = 3,
        LambertAzimuthalEqualArea = 4,
        AzimuthalEquidistant = 5,
        EquidistantConic = 6,
        HotineObliqueMercator = 7,
        TransverseMercator = 8,
        AlbersEqualAreaConic = 9,
        Mercator = 10,
        MillerCylindrical = 11,
        Robinson = 12,
        Mollweide = 13,
        EckertIV = 14,
        EckertVI = 15,
        Sinusoidal = 16,
        Gall = 17,
        NewZealandMapGrid = 18,
        LambertConformalConicBelgium = 19,
        Stereographic = 20,
        TransverseMercatorDenmarkS34J = 21,
        TransverseMercatorDenmarkS34S = 22,
        TransverseMercatorDenmarkS45B = 23,
        TransverseMercatorFinland = 24,
        SwissObliqueMercator = 25,
        MercatorStdParallel = 26,
        Polyconic = 27,
        AzimuthalEquidistantOblique = 28,
        LambertAzimuthalEqualAreaOblique = 29,
        CassiniSoldner = 30,
        /// <summary>
        /// DblStereographic and Krovak share the value 31, so a value of 31 converts to either name
        /// and a switch cannot list both as separate cases.
        /// </summary>
        DblStereographic = 31,
        Krovak = 31,
        EquidistantCylindrical = 32
    };
#endif

    // Built as the wrapper's own type (the engine API names both mDatumID and 053's DatumID, same codes);
    /// <summary>
    /// Datum Type safe enum - see mapbasic help on Datum$() function for semantics of each datum
    /// </summary>
    public enum mDatumID
    {
        /// <summary>
        /// Codes from 1000 upward form a separate numbering block from the 0 to 174 range; keep
        /// both blocks unchanged.
        /// </summary>
        Ignore = 0,
        Adindan = 1,
        Afgooye = 2,
        AinelAbd1970 = 3,
        Anna1Astro1965 = 4,
        Arc1950 = 5,
        Arc1960 = 6,
        AscensionIsland1958 = 7,
        AstroBeaconE = 8,
        AstroB4SorolAtoll = 9,
        AstroDOS714 = 10,
        AstronomicStation1952 = 11,
        AustralianGeodetic1966 = 12,
        AustralianGeodetic1984 = 13,
        BellevueIgn = 14,
        Bermuda1957 = 15,
        BogotaObservatory = 16,
        CampoInchauspe = 17,
        CantonAstro1966 = 18,
        Cape = 19,
        CapeCanaveral = 20,
        Carthage = 21,
        Chatham1971 = 22,
        ChuaAstro = 23,
        CorregoAlegre = 24,
        DjakartaBatavia = 25,
        DOS1968 = 26,
        EasterIsland1967 = 27,
        European1950 = 28,
        European1979 = 29,
        GandajikaBase = 30,
        NewZelandGeodetic1949 = 31,
        GRS67 = 32,
        GRS80 = 33,
        Guam1963 = 34,
        GUX1Astro = 35,
        Hito = 36,
        Hjorsey1955 = 37,
        HongKong1963 = 38,
        HUTzuShan = 39,
        IndianThailandVietnam = 40,
        IndianBangladesh = 41,
        Ireland1965 = 42,
        Ists073Astro1969 = 43,
        JohnstonIsland1961 = 44,
        Kandawala = 45,
        KerguelenIsland = 46,
        Kertau1948 = 47,
        LC5Astro = 48,
        Liberia1964 = 49,
        LuzonPhilippines = 50,
        LuzonMindanaoIsland = 51,
        Mahe1971 = 52,
        MarcoAstro = 53,
        Massawa = 54,
        Merchich = 55,
        MidwayAstro1961 = 56,
        Minna = 57,
        NahrwanMasirahIsland = 58,
        NahrwanUnitedArabEmirates = 59,
        NahrwanSaudiArabia = 60,
        NaparimaBwi = 61,
        NAD27ContinentalUS = 62,
        NAD27Alaska = 63,
        NAD27Bahamas = 64,
        NAD27SanSalvador = 65,
        NAD27Canada = 66,
        NAD27CanalZone = 67,
        NAD27Caribbean = 68,
        NAD27CentralAmerica = 69,
        NAD27Cuba = 70,
        NAD27Greenland = 71,
        NAD27Mexico = 72,
        NAD27Michigan = 73,
        NAD83 = 74,
        Observatorio1966 = 75,
        OldEgyptian = 76,
        OldHawaiian = 77,
        Oman = 78,
        OrdnanceSurveyGreatBritain = 79,
        PicodelasNieves = 80,
        PitcairnAstro1967 = 81,
        ProvisionalSouthAmerican = 82,
        PuertoRico = 83,
        QatarNational = 84,
        Qornoq = 85,
        Reunion = 86,
        Rome1940 = 87,
        SantoDos = 88,
        SaoBraz = 89,
        SapperHill1943 = 90,
        Schwarzeck = 91,
        SouthAmerican1969 = 92,
        SouthAsia = 93,
        SoutheastBase = 94,
        SouthwestBase = 95,
        Timbalai1948 = 96,
        OldTokyo = 97,
        TristanAstro1968 = 98,
        VitiLevu1916 = 99,
        WakeEniwetok1960 = 100,
        WGS60 = 101,
        WGS66 = 102,
        WGS72 = 103,
        WGS84 = 104,
        Yacare = 105,
        Zanderij = 106,
        NtfGreenwichMeridian = 107,
        European1987 = 108,
        Netherlands = 109,
        Belgium = 110,
        Nwgl10 = 111,
        RT90Sweden = 112,
        LisboaDlx = 113,
        Melrica1973D73 = 114,
        Euref89 = 115,
        GDA94 = 116,
        Nzgd2000 = 117,
        AmericanSamoa = 118,
        AntiguaIslandAstro1943 = 119,
        AyabelleLighthouse = 120,
        BukitRimpah = 121,
        Estonia1937 = 122,
        Dabola = 123,
        DeceptionIsland = 124,
        FortThomas1955 = 125,
        GraciosaBaseSW1948 = 126,
        HeratNorth = 127,
        Hermannskogel = 128,
        IndianPakistan = 129,
        Indian1954 = 130,
        Indian1960 = 131,
        Indian1975 = 132,
        Indonesian1974 = 133,
        Ists061Astro1968 = 134,
        KusaieAstro1951 = 135,
        Leigon = 136,
        MontserratIslandAstro1958 = 137,
        MPoraloko = 138,
        NorthSahara1959 = 139,
        ObservatorioMeteor1939 = 140,
        Point58 = 141,
        PointeNoire1948 = 142,
        PortoSanto1936 = 143,
        SelvagemGrande1938 = 144,
        SierraLeone1960 = 145,
        SJtsk = 146,
        TananariveObservatory1925 = 147,
        Voirol1874 = 148,
        Voirol1960 = 149,
        Hartbeesthoek94 = 150,
        ATS77 = 151,
        JGD2000 = 152,
        Hgrs87 = 153,
        Beijing1954 = 154,
        LGD2006 = 155,
        DealulPiscului1970 = 156,
        PopularVisualization = 157,
        CH1903 = 158,
        Updated_Schwarzeck = 159,
        SIRGAS2000 = 160,
        NOAA_Sphere = 161,
        JGD2011 = 162,
        Timbalai_1948_Everest_1968 = 163,
        GDM2000_datam_Malaysia = 164,
        MAGNA_SIRGAS = 165,
        Aratu = 166,
        Barbados = 167,
        Beduaram = 168,
        Conakry_1905 = 169,
        Dealul_Piscului_1930 = 170,
        Douala = 171,
        Final_Datum_1958 = 172,
        Makassar = 173,
        Manoca = 174,
        /// <summary>
        /// Start of the 1000 block.
        /// </summary>
        DeutschesHauptdreicksnetz = 1000,
        Pulkovo1942 = 1001,
        NtfParisMeridian = 1002,
        SwitzerlandCH1903 = 1003,
        HD72 = 1004,
        Cape7Parameter = 1005,
        AustraliaNationalAGD84 = 1006,
        AustraliaActAGD66 = 1007,
        AustraliaTasmaniaAGD66 = 1008,
        AustraliaVictoriaNswAGD66 = 1009,
        NewZealandGeodetic1949 = 1010,
        RT90Sweden7Parameter = 1011,
        RussiaPZ90 = 1012,
        RussiaSK42 = 1013,
        RussiaSK95 = 1014,
        Tokyo = 1015,
        KKJ = 1016,
        Xian1980 = 1017,
        LithuanianPulkovo1942 = 1018,
        Belgian1972_7Parameters = 1019,
        SJtskFerro = 1020,
        Serbia_datum_MGI_1901 = 1021,
        North_Sahara_7_parameter = 1022,
        HD72_Hungarian_Datum_1972 = 1023,
        S_JSTK_Czech = 1024,
        JTSK03_Slovak_Republic = 1025,
        NGO_1948 = 1026,
        Palestine_1923 = 1027,
        GDA2020 = 1028,
        /// <summary>C-style names of the same datums (as the engine API calls them).</summary>
        DATUM_WGS84 = WGS84,
        DATUM_NAD27_CONUS = NAD27ContinentalUS
    };
    // end of mDatumID

    // Built as the wrapper's own type (the engine API names both mEllipsoid and 053's Ellipsoid, same codes).
    /// <summary>
    /// Ellipsoid Type safe enum - see mapbasic help on Ellipsoid definitions for descriptions of semantics
    /// </summary>
    public enum mEllipsoid
    {
        /// <summary>
        /// GRS80 is 0, so a zeroed DatumInfo selects GRS80 rather than Ignore, which is 29.
        /// </summary>
        GRS80 = 0,
        WGS72 = 1,
        Australian = 2,
        Krassovsky = 3,
        International1924 = 4,
        Hayford = 5,
        Clarke1880 = 6,
        Clarke1866 = 7,
        Clarke1866ModifiedForMichigan = 8,
        Airy1930 = 9,
        Bessel1841 = 10,
        EverestIndia1830 = 11,
        Sphere = 12,
        Airy1930ModifiedForIreland1965 = 13,
        Bessel1841ModifiedForSchwarzeck = 14,
        Clarke1880ModifiedForArc1950 = 15,
        Clarke1880ModifiedForMerchich = 16,
        EverestWMalaysiaAndSingapore1948 = 17,
        Fischer1960 = 18,
        Fischer1960ModifiedForSouthAsia = 19,
        Fischer1968 = 20,
        GRS67 = 21,
        Helmert1906 = 22,
        Hough = 23,
        SouthAmerican = 24,
        WarOffice = 25,
        WGS60 = 26,
        WGS66 = 27,
        WGS84 = 28,
        Ignore = 29,
        Clarke1880ModifiedForIgn = 30,
        IAG75 = 31,
        Merit83 = 32,
        NewInternational1967 = 33,
        Walbeck = 34,
        Bessel1841ModifiedForNGO1948 = 35,
        Clarke1858 = 36,
        Clarke1880ModifiedForJamaica = 37,
        Clarke1880ModifiedForPalestine = 38,
        EverestBruneiAndEastMalaysia = 39,
        EverestIndia1956 = 40,
        Indonesian = 41,
        NWL9D = 42,
        NWL10D = 43,
        OSU86F = 44,
        OSU91A = 45,
        Plessis1817 = 46,
        Struve1860 = 47,
        EverestWestMalaysia1969 = 48,
        IrishWofo = 49,
        EverestPakistan = 50,
        ATS77 = 51,
        PZ90 = 52,
        Xian1980 = 53,
        PopularVisualization = 54,
        GCS_SPHERE = 55,
        GSK_2011 = 56,
        PZ9011 = 57
    };
    // end of mEllipsoid

    /// <summary>
    /// Structure to acept Datum Info data type.
    /// </summary>
    /// <remarks> 
    /// Field <c>Ellipsoid</c> accepts values of type mEllipsoid 
    /// Field <c>Datum</c> accepts values of type mDatumID
    /// </remarks>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct DatumInfo
    {
        /// <summary>
        /// Stored as a single byte, so only mEllipsoid values up to 255 fit; every value currently
        /// defined does.
        /// </summary>
        public byte Ellipsoid;		/* Must be one of ELLIPS_xxx values */
        public double ShiftX;       /* New ellipsoid - old ellipsoid dx */
        public double ShiftY;       /* New ellipsoid - old ellipsoid dy */
        public double ShiftZ;       /* New ellipsoid - old ellipsoid dz */
        public double RotateX;      /* new CS computation (see help) */
        public double RotateY;      /* new CS computation (see help) */
        public double RotateZ;      /* new CS computation (see help) */
        public double ScaleAdjust;  /* new CS computation (see help) */
        /// <summary>
        /// Sequential layout puts padding after the byte field before the doubles; field order must
        /// match the native structure exactly.
        /// </summary>
        public double PrimeMeridian;     /* Degrees east of GW */

        /// <summary>
        /// Holds mDatumID as a short; the 1000 block values fit within its range.
        /// </summary>
        public short Datum;		    /* Index that equals DATUM_xxx */

    }

    /// <summary>
    /// Structure to contain affine parameters.
    /// </summary>
    public partial struct AffineInfo
    {
        /// <summary>
        /// Twelve doubles, 96 bytes, which fills offsets 144 to 239 inside CoordSysParms before
        /// bProjAffine at 240.
        /// </summary>
        public double _Alpha0, _Alpha1, _Alpha2, _Alpha3, _Alpha4, _Alpha5;
        public double _Beta0, _Beta1, _Beta2, _Beta3, _Beta4, _Beta5;
    };

    /// <summary>
    /// Structure to contain Z Info.
    /// </summary>
    public struct MZInfo
    {
        public short bSupportMZ;
        public short bZUnitSet;
        public Ixbemex.MIUNIT ZUnit;
    };

    /// <summary>
    /// Structure representing CoordSys.
    /// </summary>
    /// <remarks>
    /// The first item in the structure is a 16-byte data structure used by 
    /// TeltaTro to read or write TAB file information. For Non-Earth 
    /// projections the data structure contains the following 16-byte 
    /// packed data:
    /// <code>
    /// SHORT bIsotropic
    /// BYTE SysQuadrant
    /// BYTE CoordUnits
    /// BYTE UserQuadrant
    /// ... then six bytes un-used ...
    /// </code>
    /// </remarks>
    [StructLayout(LayoutKind.Explicit, Pack=8)]
    public partial struct CoordSysParms
    {
        /// <summary>
        /// Every projection view overlays offset 0, so writing one view overwrites the others; read
        /// back through the view that matches the coordinate system type.
        /// </summary>
        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsCommon Common;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsNonEarth NonEarth;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsLL LL;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsCEA CEA;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsLambertCC LambertCC;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsLambertAEA LambertAEA;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsAzimuthal Azimuthal;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsConic Conic;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsHotine Hotine;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsTM TM;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsAlbers Albers;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsMercator Mercator;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsMiller Miller;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsRobinson Robinson;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsMollweide Mollweide;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsEckert4 Eckert4;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsEckert6 Eckert6;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsSinusoidal Sinusoidal;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsGall Gall;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsNZMG NZMG;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsStereographic Stereographic;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsSwiss Swiss;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsPolyconic Polyconic;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsCassini Cassini;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsDblStereographic DblStereographic;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsKrovak Krovak;

        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsCylindrical Cylindrical;

        /// <summary>
        /// The projection views must stay below offset 144, or they would overlap ProjAffineInfo.
        /// </summary>
        [FieldOffset(0)]
        public TeltaTro.CoordSysWrapper.CoordSysParmsRSO RSO;

        // Custom CS parms area
        [FieldOffset(144)]
        public AffineInfo ProjAffineInfo;

        [FieldOffset(240)]
        public byte bProjAffine;

        /// <summary>
        /// Offsets after the affine block are fixed numbers; changing the size of MIUNIT or MZInfo
        /// moves the native layout and breaks the overlay.
        /// </summary>
        [FieldOffset(244)]
        public Ixbemex.MIUNIT UserCoordUnits;

        [FieldOffset(246)]
        public MZInfo MZ;
        /// <summary>
        /// pad1 and pad2 fill offsets 250 to 255 and round the structure to 256 bytes.
        /// </summary>
        [FieldOffset(250)]
        public int pad1;
        [FieldOffset(254)]
        public short pad2;
    }

    /// <summary>
    /// Structure to hold general coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsCommon
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;
        public double DoubleParms0;
        public double DoubleParms1;
        public double DoubleParms2;
        public double DoubleParms3;
        public double DoubleParms4;
        public double DoubleParms5;
        public double DoubleParms6;
    }

    /// <summary>
    /// Structure to hold NonEarth coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsNonEarth
    {
        /// <summary>
        /// Matches the packed non-earth layout: a two-byte isotropic flag followed by one-byte
        /// quadrant and unit fields.
        /// </summary>
        public short bIsotropic;
        public byte SysQuadrant;
        public Ixbemex.MIUNIT CoordUnits;
        public byte UserQuadrant;
    }

    /// <summary>
    /// Structure to hold Long Lat coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsLL
    {
        public DatumInfo DatumInfo;	
        /// <summary>
        /// Kept only so StdParallel stays at the offset native code expects.
        /// </summary>
        public Ixbemex.MIUNIT CoordUnits_unused;	/* unused; compatability */
        public sbyte SysQuadrant;
        public double StdParallel;
    }

    /// <summary>
    /// Structure to hold Cylindrical coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsCEA
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;	
        public double StdParallel;
    }

    /// <summary>
    /// Structure to hold Lambert Conic Conformal coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsLambertCC
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Lambert Azimuthal Equal Area coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsLambertAEA
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double Range;
    }

    /// <summary>
    /// Structure to hold Azimuthal coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsAzimuthal	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double Range;    /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold conic coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsConic
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Hotine coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsHotine
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double Azimuth;   /* Degrees clockwise from north */
        public double ScaleFactor;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Transverse Mercator coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsTM
    {
        public DatumInfo DatumInfo;
        public Ixbemex.MIUNIT CoordUnits;
        public DPoint Origin;	  // In projected CoordUnits 
        public double ScaleFactor;
        public double FalseEasting;  // Projected CoordUnits 
        public double FalseNorthing; // Projected CoordUnits 
    }

    /// <summary>
    /// Structure to hold Albers Equal Area coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsAlbers
    {
        public DatumInfo DatumInfo;
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double StdParallel1;
        public double StdParallel2;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Mercator coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsMercator
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
        public double StdParallel;
    }

    /// <summary>
    /// Structure to hold Miller coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsMiller	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold Robinson coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsRobinson
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold Mollweide coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsMollweide	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold Eckert 4 coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsEckert4
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold Eckert 6 coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsEckert6	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold sinusoidal coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsSinusoidal	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold Gall coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsGall
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
    }

    /// <summary>
    /// Structure to hold New Zealand coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsNZMG
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Stereographic coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsStereographic
    {
        public DatumInfo DatumInfo;
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double ScaleFactor;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Swiss coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsSwiss
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold polyconic coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsPolyconic	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Cassini coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsCassini
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold double stereographic coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct CoordSysParmsDblStereographic	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double ScaleFactor;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Krovak coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CoordSysParmsKrovak
    {	
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double StdParallel;
        public double Azimuth;       /* Degrees clockwise from north */
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Cylindrical coordinate system details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CoordSysParmsCylindrical	
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public double OriginLongitude;
        public double StdParallel;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Structure to hold Rectified Skew Orthogonal 
    /// </summary>
    [StructLayout(LayoutKind.Sequential,Pack=8)]
    public struct CoordSysParmsRSO
    {
        public DatumInfo DatumInfo;	
        public Ixbemex.MIUNIT CoordUnits;	
        public DPoint Origin;	  /* In projected CoordUnits */
        public double Azimuth;   /* Degrees clockwise from north */
        public double Bearing;   /* Degrees clockwise from north */
        public double ScaleFactor;
        public double FalseEasting;  /* Projected CoordUnits */
        public double FalseNorthing; /* Projected CoordUnits */
    }

    /// <summary>
    /// Unit info structure
    /// </summary>
    public partial struct UnitInfo
    {
        public int Units;
        public short MaxPrecision;
        public short SigFigs;
    }

    /// <summary>
    /// Coordinate system multipliers and offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal partial struct CoordSysMultiplier
    {

        /// <summary>
        /// X Multiplier.
        /// </summary>
        public double MultiplierX;
        /// <summary>
        /// Y Multiplier.
        /// </summary>
        public double MultiplierY;
        /// <summary>
        /// X Offset.
        /// </summary>
        public double OffsetX;
        /// <summary>
        /// Y Offset.
        /// </summary>
        public double OffsetY;

    }

    /// <summary>
    /// USNG Datum Enum
    /// </summary>
    internal enum USNGDatumType
    {
        /// <summary>
        /// Each value equals the matching mDatumID code: WGS84 is 104, NAD27ContinentalUS is 62 and
        /// NAD83 is 74, so casting between the two enums keeps the datum.
        /// </summary>
        WGS84 = 104,
        NAD27 = 62,
        NAD83 = 74
    }
    
    /// <summary>
    /// Enum DistCalcType
    /// </summary>
    public enum DistCalcType { DIST_SPHERICAL, DIST_CARTESIAN, DIST_OLD_WAY,
        // A name by which the engine API calls a value (alias).
        DistCalcSpheroidal = DIST_SPHERICAL };

    /// <summary>
    /// Structure EllipsoidInfo
    /// </summary>
    public struct EllipsoidInfo
    {
        /// <summary>
        /// e2 is the first eccentricity squared and f the flattening; e2 = f(2 - f), for example f
        /// = 0.01 gives e2 = 0.0199.
        /// </summary>
        public double a;
        public double e2;
        public double f;
    };
}
