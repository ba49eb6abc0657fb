using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.CoordSysWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
	/// <summary>
	/// <see cref="mEllipsoid"/> describes an ellipsoid. It is also used
	/// to refer to a TeltaTro Ellipsoid Name, such as WGS 84 or NAD27.
	/// </summary>
	public enum mEllipsoid
	{
		/// <summary>
		/// Most members take implicit values, so inserting or reordering one shifts every later
		/// code. Clarke1880ModifiedForIgn is pinned at 30 because WGS84 ends at 28.
		/// </summary>
		GRS80 = 0,
		WGS72,
		Australian,
		Krassovsky,
		International1924,
		Hayford,
		Clarke1880,
		Clarke1866,
		Clarke1866ModifiedForMichigan,
		Airy1930,
		Bessel1841,
		EverestIndia1830,
		Sphere,
		Airy1930ModifiedForIreland1965,
		Bessel1841ModifiedForSchwarzeck,
		Clarke1880ModifiedForArc1950,
		Clarke1880ModifiedForMerchich,
		EverestWMalaysiaAndSingapore1948,
		Fischer1960,
		Fischer1960ModifiedForSouthAsia,
		Fischer1968,
		GRS67,
		Helmert1906,
		Hough,
		SouthAmerican,
		WarOffice,
		WGS60,
		WGS66,
		WGS84,
		Clarke1880ModifiedForIgn = 30,
		IAG75,
		Merit83,
		NewInternational1967,
		Walbeck,
		Bessel1841ModifiedForNGO1948,
		Clarke1858,
		Clarke1880ModifiedForJamaica,
		Clarke1880ModifiedForPalestine,
		EverestBruneiAndEastMalaysia,
		EverestIndia1956,
		Indonesian,
		NWL9D,
		NWL10D,
		OSU86F,
		OSU91A,
		Plessis1817,
		Struve1860,
		EverestWestMalaysia1969,
		IrishWofo,
		EverestPakistan,
		ATS77,
		PZ90,
		/// <summary>
		/// Fills the slot left between WGS84 (28) and Clarke1880ModifiedForIgn (30).
		/// </summary>
		Ignore = 29
	}
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
	/// <summary>
	/// <see cref="mDatumID"/> represents a TeltaTro Datum name.
	/// </summary>
	public enum mDatumID
	{
		/// <summary>
		/// Most values are implicit. GUX1Astro comes out at 35, and inserting a member before an
		/// explicit value moves every code after it.
		/// </summary>
		Ignore = 0,
		Adindan,
		Afgooye,
		AinelAbd1970,
		Anna1Astro1965,
		Arc1950,
		Arc1960,
		AscensionIsland1958,
		AstroBeaconE,
		AstroB4SorolAtoll,
		AstroDOS714,
		AstronomicStation1952,
		AustralianGeodetic1966,
		AustralianGeodetic1984,
		BellevueIgn,
		Bermuda1957,
		BogotaObservatory,
		CampoInchauspe,
		CantonAstro1966,
		Cape,
		CapeCanaveral,
		Carthage,
		Chatham1971,
		ChuaAstro,
		CorregoAlegre,
		DjakartaBatavia,
		DOS1968,
		EasterIsland1967,
		European1950,
		European1979,
		GandajikaBase,
		NewZelandGeodetic1949,
		GRS67,
		GRS80,
		Guam1963,
		GUX1Astro,
		/// <summary>
		/// 36 to 39 are assigned in reverse of their listed order. Implicit numbering resumes after
		/// Ireland1965 = 42, so Ists073Astro1969 is 43.
		/// </summary>
		HUTzuShan = 39,
		HongKong1963 = 38,
		Hjorsey1955 = 37,
		Hito = 36,
		IndianThailandVietnam = 40,
		IndianBangladesh = 41,
		Ireland1965 = 42,
		Ists073Astro1969,
		JohnstonIsland1961,
		Kandawala,
		KerguelenIsland,
		Kertau1948,
		LC5Astro,
		Liberia1964,
		LuzonPhilippines,
		LuzonMindanaoIsland,
		Mahe1971,
		MarcoAstro,
		Massawa,
		Merchich,
		MidwayAstro1961,
		Minna,
		NahrwanMasirahIsland,
		NahrwanUnitedArabEmirates,
		NahrwanSaudiArabia,
		NaparimaBwi,
		NAD27ContinentalUS,
		NAD27Alaska,
		NAD27Bahamas,
		NAD27SanSalvador,
		/// <summary>
		/// Pinned so that Canada is 66 and CanalZone is 67, opposite to their listed order.
		/// Caribbean is 68 and the members after it continue from 69.
		/// </summary>
		NAD27CanalZone = 67,
		NAD27Canada = 66,
		NAD27Caribbean = 68,
		NAD27CentralAmerica,
		NAD27Cuba,
		NAD27Greenland,
		NAD27Mexico,
		NAD27Michigan,
		NAD83,
		Observatorio1966,
		OldEgyptian,
		OldHawaiian,
		Oman,
		OrdnanceSurveyGreatBritain,
		PicodelasNieves,
		PitcairnAstro1967,
		ProvisionalSouthAmerican,
		PuertoRico,
		QatarNational,
		Qornoq,
		Reunion,
		Rome1940,
		SantoDos,
		SaoBraz,
		SapperHill1943,
		Schwarzeck,
		SouthAmerican1969,
		SouthAsia,
		SoutheastBase,
		SouthwestBase,
		Timbalai1948,
		OldTokyo,
		TristanAstro1968,
		VitiLevu1916,
		WakeEniwetok1960,
		WGS60,
		WGS66,
		WGS72,
		WGS84,
		Yacare,
		Zanderij,
		NtfGreenwichMeridian,
		European1987,
		Netherlands,
		Belgium,
		Nwgl10,
		RT90Sweden,
		LisboaDlx,
		Melrica1973D73,
		Euref89,
		GDA94,
		Nzgd2000,
		AmericanSamoa,
		AntiguaIslandAstro1943,
		AyabelleLighthouse,
		BukitRimpah,
		Estonia1937,
		Dabola,
		DeceptionIsland,
		FortThomas1955,
		GraciosaBaseSW1948,
		HeratNorth,
		Hermannskogel,
		IndianPakistan,
		Indian1954,
		Indian1960,
		Indian1975,
		Indonesian1974,
		Ists061Astro1968,
		KusaieAstro1951,
		Leigon,
		MontserratIslandAstro1958,
		MPoraloko,
		NorthSahara1959,
		ObservatorioMeteor1939,
		Point58,
		PointeNoire1948,
		PortoSanto1936,
		SelvagemGrande1938,
		SierraLeone1960,
		SJtsk,
		TananariveObservatory1925,
		Voirol1874,
		Voirol1960,
		Hartbeesthoek94,
		ATS77,
		JGD2000,
		/// <summary>
		/// The seven-parameter datums sit in an explicit block from 1000 to 1016, apart from the
		/// implicit run. NewZealandGeodetic1949 (1010) is a separate member from
		/// NewZelandGeodetic1949 (31).
		/// </summary>
		SwitzerlandCH1903 = 1003,
		NewZealandGeodetic1949 = 1010,
		Cape7Parameter = 1005,
		HD72 = 1004,
		NtfParisMeridian = 1002,
		Tokyo = 1015,
		KKJ = 1016,
		RT90Sweden7Parameter = 1011,
		RussiaPZ90 = 1012,
		RussiaSK42 = 1013,
		RussiaSK95 = 1014,
		AustraliaNationalAGD84 = 1006,
		AustraliaActAGD66 = 1007,
		AustraliaTasmaniaAGD66 = 1008,
		AustraliaVictoriaNswAGD66 = 1009,
		Pulkovo1942 = 1001,
		DeutschesHauptdreicksnetz = 1000
	}
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
	/// <summary>
	/// <see cref="mCoordSysType"/> represents a TeltaTro projection type,
	/// such as those found in the TeltaTro Projection Setup dialog.
	/// </summary>
	public enum mCoordSysType
	{
		/// <summary>
		/// Every value is explicit, so the listed order does not matter. NonEarth is 0.
		/// </summary>
		LongLat = 1,
		CylindricalEqualArea = 2,
		LambertConformalConic = 3,
		NonEarth = 0,
		DblStereographic = 31,
		CassiniSoldner = 30,
		LambertAzimuthalEqualAreaOblique = 29,
		AzimuthalEquidistantOblique = 28,
		Polyconic = 27,
		MercatorStdParallel = 26,
		SwissObliqueMercator = 25,
		TransverseMercatorFinland = 24,
		TransverseMercatorDenmarkS45B = 23,
		TransverseMercatorDenmarkS34S = 22,
		TransverseMercatorDenmarkS34J = 21,
		Stereographic = 20,
		LambertConformalConicBelgium = 19,
		NewZealandMapGrid = 18,
		Gall = 17,
		Sinusoidal = 16,
		EckertVI = 15,
		EckertIV = 14,
		Mollweide = 13,
		Robinson = 12,
		MillerCylindrical = 11,
		Mercator = 10,
		AlbersEqualAreaConic = 9,
		TransverseMercator = 8,
		HotineObliqueMercator = 7,
		EquidistantConic = 6,
		AzimuthalEquidistant = 5,
		LambertAzimuthalEqualArea = 4
	}
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
	/// <summary>
	/// <see cref="DistCalcType"/> represents the TeltaTro distance calulcation option
	/// found in File->Option in TeltaTro.
	/// </summary>
	public enum DistCalcType
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		DIST_SPHERICAL = 0,
		DIST_CARTESIAN = 1,
		DIST_OLD_WAY = 2
	}
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/TeltaTroCSWrapper.cs
	/// <summary>
	/// Represents an internal TeltaTro definition for
	/// coordinate system paramters. See the TeltaTro internal
	/// documentation for details and the fields used with a
	/// particular projection.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Explicit, Pack=8)]
	[Microsoft.VisualC.MiscellaneousBits(1)]
	public struct CoordSysParms
	{
		/// <summary>
		/// Explicit-layout union. Every projection variant overlays offset 0, so only the one
		/// matching the projection type holds meaningful data. Writing one variant overwrites the
		/// others, and the largest variant must fit in the first 136 bytes.
		/// </summary>
		[FieldOffset(0)]
		public CoordSysParmsCommon Common;

		[FieldOffset(0)]
		public CoordSysParmsNonEarth NonEarth;

		[FieldOffset(0)]
		public CoordSysParmsLL LL;

		[FieldOffset(0)]
		public CoordSysParmsCEA CEA;

		[FieldOffset(0)]
		public CoordSysParmsLambertCC LambertCC;

		[FieldOffset(0)]
		public CoordSysParmsLambertAEA LambertAEA;

		[FieldOffset(0)]
		public CoordSysParmsAzimuthal Azimuthal;

		[FieldOffset(0)]
		public CoordSysParmsConic Conic;

		[FieldOffset(0)]
		public CoordSysParmsHotine Hotine;

		[FieldOffset(0)]
		public CoordSysParmsTM TM;

		[FieldOffset(0)]
		public CoordSysParmsAlbers Albers;

		[FieldOffset(0)]
		public CoordSysParmsMercator Mercator;

		[FieldOffset(0)]
		public CoordSysParmsMiller Miller;

		[FieldOffset(0)]
		public CoordSysParmsRobinson Robinson;

		[FieldOffset(0)]
		public CoordSysParmsMollweide Mollweide;

		[FieldOffset(0)]
		public CoordSysParmsEckert4 Eckert4;

		[FieldOffset(0)]
		public CoordSysParmsEckert6 Eckert6;

		[FieldOffset(0)]
		public CoordSysParmsSinusoidal Sinusoidal;

		[FieldOffset(0)]
		public CoordSysParmsGall Gall;

		[FieldOffset(0)]
		public CoordSysParmsNZMG NZMG;

		[FieldOffset(0)]
		public CoordSysParmsStereographic Stereographic;

		[FieldOffset(0)]
		public CoordSysParmsSwiss Swiss;

		[FieldOffset(0)]
		public CoordSysParmsPolyconic Polyconic;

		[FieldOffset(0)]
		public CoordSysParmsCassini Cassini;

		[FieldOffset(0)]
		public CoordSysParmsDblStereographic DblStereographic;

		/// <summary>
		/// Starts right after the union region and spans up to 96 bytes, ending by 232.
		/// </summary>
		[FieldOffset(136)]
		public AffineInfo ProjAffineInfo;

		/// <summary>
		/// Four-byte flag placed straight after ProjAffineInfo. It is a uint rather than a bool so
		/// that its size matches the native layout.
		/// </summary>
		[FieldOffset(232)]
		public uint bProjAffine;

		/// <summary>
		/// Last field at 236, so the struct is at least 240 bytes. The offsets must match the
		/// native definition exactly.
		/// </summary>
		[FieldOffset(236)]
		public int UserCoordUnits;
	}
#endif

}
