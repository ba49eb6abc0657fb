using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using TeltaTro.Engine;
using TeltaTro.CoordSysWrapper;
using System.Collections;

namespace TeltaTro.Geometry
{
    #region public struct CoordSysParams
    /// <summary>
    /// A structure that encapsulates a <see cref="TeltaTro.Geometry.CoordSys"/>'s basic parameters. 
    /// Use the CoordSysParams structure for when you need to access the raw parameter values.
    /// Acceptable ranges for these values differ by CoordSysType.
    /// </summary>
    public struct CoordSysParams
    {
        public double originLongitude;
        public double originLatitude;
        public double standardParallelOne;
        public double standardParallelTwo;
        public double azimuth;
        public double scaleFactor;
        public double falseEasting;
        public double falseNorthing;
        public double range;
        public double bearing;
        /// <summary>
        /// A plain value holder that applies no checks. The valid range of each field depends on
        /// the CoordSysType it is used with.
        /// </summary>
        public CoordSysParams(
            double OriginLongitude,
            double OriginLatitude,
            double StandardParallelOne,
            double StandardParallelTwo,
            double Azimuth,
            double ScaleFactor,
            double FalseEasting,
            double FalseNorthing,
            double Range,
            double Bearing)
        {
            originLongitude = OriginLongitude;
            originLatitude = OriginLatitude;
            standardParallelOne = StandardParallelOne;
            standardParallelTwo = StandardParallelTwo;
            azimuth = Azimuth;
            scaleFactor = ScaleFactor;
            falseEasting = FalseEasting;
            falseNorthing = FalseNorthing;
            range = Range;
            bearing = Bearing;
        }
    }
    #endregion

    #region public sealed class CoordSys 
    /// <summary>
    /// A class representing a geographic or projected coordinate system (CoordSys). 
    /// </summary>
    public sealed class CoordSys : ICloneable
    {
        private mCoordSys _mCoordSys;

        /// <summary>
        /// The wrapper holds the engine object for its whole life, and every property reads through
        /// to it on each access.
        /// </summary>
        internal CoordSys(mCoordSys csys)
        {
            _mCoordSys = csys;
        }

        /// <summary>
        /// Gives the engine object to code inside the assembly. The static Distance uses it to call
        /// the engine on the given system.
        /// </summary>
        internal mCoordSys GetInternal()
        {
            return _mCoordSys;
        }

        #region CoordSys Static Methods
        /// <summary>
        /// Returns the abbreviation of the specified <see cref="AreaUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string AreaUnitAbbreviation(AreaUnit unit)
        {
            // Undefined values are rejected first, so ToString never yields a bare number that
            // would form a key with no resource.
            if (!Enum.IsDefined(typeof(AreaUnit), unit))
                throw new ArgumentOutOfRangeException();
            // The resource key is built from the enum member name, for example
            // "TeltaTro.Geometry.AreaUnitAbbreviation.SquareYard". Renaming a member breaks its
            // lookup unless the resources are renamed as well.
            return Session.Current.Resources.GetString("TeltaTro.Geometry.AreaUnitAbbreviation." + unit.ToString());
        }

        /// <summary>
        /// Returns the internal MapBasic keyword of the specified <see cref="AreaUnit"/>.
        /// </summary>
        public static string AreaUnitKeyword(AreaUnit unit)
        {
            if (!Enum.IsDefined(typeof(AreaUnit), unit))
                throw new ArgumentOutOfRangeException();

            string keyword = "";
            // The engine fills keyword by reference, and 100 is the buffer length passed for it.
            // If the engine writes nothing, the empty string is returned.
            mCoordSys.GetAreaUnitKeyword(unit, ref keyword, (short)100);

            return keyword;
        }

        /// <summary>
        /// Returns the <see cref="AreaUnit"/> represented by the specified MapBasic keyword.
        /// </summary>
        public static AreaUnit AreaUnitFromKeyword(string unitKeyword)
        {
            // The initial value is only a placeholder for the reference argument. It is returned
            // only if the engine reports a match, and any unmatched keyword throws.
            AreaUnit unit = AreaUnit.SquareYard;
            if (mCoordSys.MatchAreaUnitKeyword(unitKeyword, ref unit))
                return unit;
            // An unmatched keyword throws an exception with no message. The distance and paper
            // versions pass the keyword as the message.
            throw new ArgumentException();
        }

        /// <summary>
        /// Returns the name of the specified <see cref="AreaUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string AreaUnitName(AreaUnit unit)
        {
            if (!Enum.IsDefined(typeof(AreaUnit), unit))
                throw new ArgumentOutOfRangeException();
            // The key is built from the member name, so resource names must track any enum
            // renames.
            return Session.Current.Resources.GetString("TeltaTro.Geometry.AreaUnitName." + unit.ToString());
        }

        /// <summary>
        /// Returns the 'counterpart' <see cref="AreaUnit"/>, which measures area corresponding to the specified <see cref="DistanceUnit"/>.
        /// </summary>
        /// <returns>
        ///     Returns an <see cref="AreaUnit"/>, which can be one of the following values:
        ///     <para><c>Acre</c></para>
        ///     <para><c>SquareCentimeter</c></para>
        ///     <para><c>SquareFeet</c></para>
        ///     <para><c>SquareInch</c></para>
        ///     <para><c>SquareKilometer</c></para>
        ///     <para><c>SquareMeter</c></para>
        ///     <para><c>SquareMile</c></para>
        ///     <para><c>SquareMillimeter</c></para>
        ///     <para><c>SquareNauticalMile</c></para>
        ///     <para><c>SquareYard</c></para>
        /// </returns>
        public static AreaUnit GetAreaUnitCounterpart(DistanceUnit unit)
        {
            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException();
            // The engine maps each distance unit to its squared counterpart, for example Meter to
            // SquareMeter. Only defined DistanceUnit values reach it.
            return mCoordSys.GetUnitSquareCounterpart(unit);
        }

        /// <summary>
        /// Returns the value, converted to the destination units, of a value in the specified source area units. 
        /// </summary> 
        /// <returns>
        /// Returns a <c>double</c> that represents a value converted from 
        /// the source units (srcUnits) to that value in the destination units (destUnits).
        /// </returns>
        /// <param name="destUnits">
        /// An <see cref="AreaUnit"/> constant indicating the units into which srcUnits should be converted. Options include:
        /// <para><c>Acre</c></para> 
        /// <para><c>SquareCentimeter</c></para> 
        /// <para><c>SquareFeet</c></para> 
        /// <para><c>SquareInch</c></para> 
        /// <para><c>SquareKilometer</c></para> 
        /// <para><c>SquareMeter</c></para> 
        /// <para><c>SquareMile</c></para> 
        /// <para><c>SquareMillimeter</c></para> 
        /// <para><c>SquareNauticalMile</c></para> 
        /// <para><c>SquareYard</c></para> </param> 
        /// <param name="src">A double indicating the value, in the srcUnits, to be converted.</param> 
        /// <param name="srcUnits">
        /// An <see cref="AreaUnit"/> constant indicating the units that src uses. Same options as destUnits.
        /// </param>
        public static double ConvertAreaUnits(AreaUnit destUnits, double src, AreaUnit srcUnits)
        {
            // Both units are checked before conversion, so an undefined value throws instead of
            // reaching the engine.
            if (!Enum.IsDefined(typeof(AreaUnit), destUnits))
                throw new ArgumentOutOfRangeException();
            if (!Enum.IsDefined(typeof(AreaUnit), srcUnits))
                throw new ArgumentOutOfRangeException();

            double destValue = 0.0;

            // src is passed by reference only because the engine signature requires it. It is this
            // method's own copy, so the caller's value is untouched.
            mCoordSys.ConvertUnits(ref destValue, destUnits, ref src, srcUnits);

            return destValue;
        }

        /// <summary> 
        /// Returns the value, converted to the destination units, of a value in the specified source distance units.
        /// </summary>
        /// <returns>
        /// A <c>double</c> that represents a value converted from
        /// the source units (srcUnits) to that value in the destination units (destUnits). </returns>
        /// <param name="destUnits">A <see cref="DistanceUnit"/> constant indicating the units into which srcUnits should be converted.</param> 
        /// <param name="src">A double indicating the value, in the srcUnits, to be converted.</param> 
        /// <param name="srcUnits">A <see cref="DistanceUnit"/> constant indicating the units that src uses.</param>
        public static double ConvertDistanceUnits(DistanceUnit destUnits, double src, DistanceUnit srcUnits)
        {
            if (!Enum.IsDefined(typeof(DistanceUnit), destUnits))
                throw new ArgumentOutOfRangeException();
            if (!Enum.IsDefined(typeof(DistanceUnit), srcUnits))
                throw new ArgumentOutOfRangeException();

            double destValue = 0.0;

            // The result starts at 0.0 and holds whatever the engine writes. src is a local copy
            // passed by reference.
            mCoordSys.ConvertUnits(ref destValue, destUnits, ref src, srcUnits);

            return destValue;
        }

        /// <summary> 
        /// Returns the value, converted to the destination units, of a value in the specified source paper units.
        /// </summary>
        /// <returns>
        /// A <c>double</c> that represents a value converted from 
        /// the source units (srcUnits) to that value in the destination units (destUnits). </returns>
        /// <param name="destUnits">A <see cref="PaperUnit"/> constant indicating the units into which srcUnits should be converted.</param> 
        /// <param name="src">A double indicating the value, in the srcUnits, to be converted.</param> 
        /// <param name="srcUnits">A <see cref="PaperUnit"/> constant indicating the units that src uses.</param>
        public static double ConvertPaperUnits(PaperUnit destUnits, double src, PaperUnit srcUnits)
        {
            if (!Enum.IsDefined(typeof(PaperUnit), destUnits))
                throw new ArgumentOutOfRangeException();
            if (!Enum.IsDefined(typeof(PaperUnit), srcUnits))
                throw new ArgumentOutOfRangeException();

            double destValue = 0.0;

            // The result starts at 0.0 and holds whatever the engine writes. src is a local copy
            // passed by reference.
            mCoordSys.ConvertUnits(ref destValue, destUnits, ref src, srcUnits);

            return destValue;
        }

        /// <summary>
        /// Returns the distance between two points, or along a polyline or polygon boundary.
        /// </summary>
        /// <param name="type"> 
        /// <para> A <see cref="DistanceType"/> constant specifying the distance calculation method to be used. </para> 
        /// <para> DistanceType is an Enumeration containing the following values: </para> 
        /// <para><c>Cartesian</c></para> 
        /// <para><c>ClosestApprox</c></para> 
        /// <para><c>Great Circle</c></para> 
        /// <para><c>Loxodrome</c></para> 
        /// <para><c>MapBasicCartesian</c></para> 
        /// <para><c>MapBasicSpheroid</c></para> 
        /// </param>
        /// <param name="unit"> A <see cref="DistanceUnit"/> constant indicating the units of the distance result. </param>
        /// <param name="coordSys"> A <see cref="CoordSys"/> object indicating the coordinate system in which the distance should be calculated. </param>
        /// <param name="point1"> A <see cref="DPoint"/> indicating the coordinates of the first point.</param>
        /// <param name="point2"> A <see cref="DPoint"/> indicating the coordinates of the second point.</param>
        public static double Distance(DistanceType type, DistanceUnit unit, CoordSys coordSys, DPoint point1, DPoint point2)
        {
            // Both enums are checked first, so an undefined value fails here rather than inside
            // the engine. A null coordSys fails on the call below with a NullReferenceException.
            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new ArgumentOutOfRangeException();
            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException();
            // This assignment needs DistanceType to convert implicitly to DistCalcType.
            DistCalcType distType = (DistCalcType)type;
            // distType starts out equal to the requested type and is passed by reference, so the
            // engine may write back the method it used. That value is discarded and only the
            // distance is returned. The result is in the requested unit, and the points are read
            // in the system's own Units.
            return coordSys.GetInternal().Distance(ref point1, ref point2, unit, coordSys.Units, false, type, ref distType);
        }

        /// <summary>
        ///Returns the name of the specified <see cref="DistanceUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string DistanceUnitName(DistanceUnit unit)
        {
            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException();
            // The key is built from the member name, so resource names must track any enum
            // renames.
            return Session.Current.Resources.GetString("TeltaTro.Geometry.DistanceUnitName." + unit.ToString());
        }

        /// <summary>
        /// Returns the abbreviation of the specified <see cref="DistanceUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string DistanceUnitAbbreviation(DistanceUnit unit)
        {
            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException();
            return Session.Current.Resources.GetString("TeltaTro.Geometry.DistanceUnitAbbreviation." + unit.ToString());
        }

        /// <summary>
        /// Returns the internal MapBasic keyword of the specified <see cref="DistanceUnit"/>.
        /// </summary>
        public static string DistanceUnitKeyword(DistanceUnit unit)
        {
            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException();

            string keyword = "";
            // 100 is the length limit for the keyword written into the reference argument.
            mCoordSys.GetDistanceUnitKeyword(unit, ref keyword, (short)100);

            return keyword;
        }

        /// <summary>
        /// Returns the <see cref="DistanceUnit"/> represented by the specified MapBasic keyword.
        /// </summary>
        public static DistanceUnit DistanceUnitFromKeyword(string unitKeyword)
        {
            // The placeholder is returned only if the engine reports a match. Otherwise the
            // unknown keyword becomes the exception message.
            DistanceUnit unit = DistanceUnit.Mile;
            if (mCoordSys.MatchDistanceUnitKeyword(unitKeyword, ref unit))
                return unit;
            throw new ArgumentException(unitKeyword);
        }

        /// <summary>
        /// Returns the abbreviation of the specified <see cref="PaperUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string PaperUnitAbbreviation(PaperUnit unit)
        {
            if (!Enum.IsDefined(typeof(PaperUnit), unit))
                throw new ArgumentOutOfRangeException();
            return Session.Current.Resources.GetString("TeltaTro.Geometry.PaperUnitAbbreviation." + unit.ToString());
        }

        /// <summary>
        /// Returns the internal MapBasic keyword of the specified <see cref="PaperUnit"/>.
        /// </summary>
        public static string PaperUnitKeyword(PaperUnit unit)
        {
            if (!Enum.IsDefined(typeof(PaperUnit), unit))
                throw new ArgumentOutOfRangeException();

            string keyword = "";
            // 100 is the length limit for the keyword written into the reference argument.
            mCoordSys.GetPaperUnitKeyword(unit, ref keyword, (short)100);

            return keyword;
        }

        /// <summary>
        /// Returns the <see cref="PaperUnit"/> represented by the specified MapBasic keyword.
        /// </summary>
        public static PaperUnit PaperUnitFromKeyword(string unitKeyword)
        {
            // The placeholder is returned only if the engine reports a match. Otherwise the
            // unknown keyword becomes the exception message.
            PaperUnit unit = PaperUnit.Point;
            if (mCoordSys.MatchPaperUnitKeyword(unitKeyword, ref unit))
                return unit;
            throw new ArgumentException(unitKeyword);
        }

        /// <summary>
        /// Returns the name of the specified <see cref="PaperUnit"/>, in the language used by this circuit.
        /// </summary>
        public static string PaperUnitName(PaperUnit unit)
        {
            if (!Enum.IsDefined(typeof(PaperUnit), unit))
                throw new ArgumentOutOfRangeException();
            return Session.Current.Resources.GetString("TeltaTro.Geometry.PaperUnitName." + unit.ToString());
        }

        /// <summary> 
        /// Returns a Military Grid string for the 
        /// <paramref name="point"/>, 
        /// where <paramref name="point"/> is in the projection of the
        /// <paramref name="coordSys" />.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys"/> for the <paramref name="point" />.</param>
        /// <param name="point">The <see cref="DPoint"/>.</param>
        /// <returns> 
        /// Returns a Military Grid String. 
        /// </returns> 
        /// <throws><exception cref="ArgumentException"/> when the <paramref name="point"/> cannot be
        /// transformed to a Military Grid String. For example: the point given was typed-in by the user.
        /// </throws>
        /// <seealso cref="DPoint.Type"/>
        /// <seealso cref="MilitaryGridToPoint"/>
        /// <seealso cref="PointToUSNationalGrid" />
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public static string PointToMilitaryGrid(CoordSys coordSys, DPoint point)
        {
            string strMilGrid = "";
            // The mil-grid component comes from the current session, so this needs a live session.
            // A false return, for example for a point that has no grid position, becomes an
            // ArgumentException with localised text.
            if (Session.InternalCurrent.GetCSysMilGrid().GetMilGridString(coordSys._mCoordSys, point, ref strMilGrid))
                return strMilGrid;
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionToMGRS"), Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionToMGRS.Arg"));
        }

        /// <summary> 
        /// Returns a DPoint for 
        /// <paramref name="militaryGridPoint"/>, 
        /// where <paramref name="militaryGridPoint" /> is in the projection of the
        /// <paramref name="coordSys" />.
        /// </summary> 
        /// <param name="coordSys">The <see cref="CoordSys"/> for the <paramref name="militaryGridPoint" />.</param>
        /// <param name="militaryGridPoint">The String</param> 
        ///	<returns>
        ///<para>Returns a <see cref="DPoint"/>. The returned Point will always have a Type of <see cref="DPointType.Normal"/></para>
        ///</returns>
        /// <throws><exception cref="ArgumentException"/> when the militaryGridPoint cannot be
        /// transformed to a DPoint. For example: the militaryGridPoint given is invalid.</throws>
        /// <seealso cref="DPoint.Type"/>
        /// <seealso cref="PointToMilitaryGrid"/>
        /// <seealso cref="USNationalGridToPoint"/>
        public static DPoint MilitaryGridToPoint(CoordSys coordSys, string militaryGridPoint)
        {
            // The point starts at (0, 0) and is overwritten by the parser. It is returned only
            // when parsing succeeds, and an invalid grid string throws.
            DPoint point = new DPoint(0.0, 0.0);
            if (Session.InternalCurrent.GetCSysMilGrid().GetPoint(coordSys._mCoordSys, militaryGridPoint, ref point))
                return point;
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionFromMGRS"), Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionFromMGRS.Arg"));
        }

        /// <summary> 
        /// Returns a USNG string for the <paramref name="point"/>,
        /// where <paramref name="point"/> is in the projection of the
        /// <paramref name="coordSys" /> and in the datum of the <paramref name="datum"/>.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys"/> for the <paramref name="point" />. This coordinate system must be
        /// in either of the NAD83, NAD27 (ContinentialUS), or WGS84 datums.</param>
        /// <param name="point">The <see cref="DPoint"/>.</param>
        /// <param name="datum">The <see cref="DatumID"/> for the resulting USNG string. This datum must be
        /// either of the NAD83, NAD27 (ContinentialUS), or WGS84 datums.</param>
        /// <returns> 
        /// Returns a USNG String. 
        /// </returns> 
        /// <throws><exception cref="ArgumentException"/> when the <paramref name="point"/> cannot be
        /// transformed to a USNG String. For example: the point given was typed-in by the user.
        /// </throws>
        /// <seealso cref="DPoint.Type"/>
        /// <seealso cref="USNationalGridToPoint"/>
        /// <seealso cref="PointToMilitaryGrid" /> 
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public static string PointToUSNationalGrid(CoordSys coordSys, DPoint point, DatumID datum)
        {
            string strUSNGrid = "";

            mCSysUSNGrid csysUSNGrid = Session.InternalCurrent.GetCSysUSNGrid();

            mDatumID csDatum;

            switch (datum)
            {
                case DatumID.NAD83:
                    // NAD83 is passed to the grid component as the WGS84 datum. Only NAD27
                    // Continental US gets its own datum value, so a NAD83 request and a WGS84
                    // request produce the same USNG string for the same point.
                    csDatum = mDatumID.DATUM_WGS84;
                    break;
                case DatumID.NAD27ContinentalUS:
                    csDatum = mDatumID.DATUM_NAD27_CONUS;
                    break;
                case DatumID.WGS84:
                    csDatum = mDatumID.DATUM_WGS84;
                    break;
                default:
                    // Any DatumID other than the three accepted ones is rejected here, before the
                    // grid component is called. The parameter name "datum" is given so the
                    // exception points at the argument that caused it.
                    throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidUSNGDatum"), "datum");
            }

            // On failure the localised message and argument text come from resources instead of
            // naming a parameter directly.
            if (csysUSNGrid.GetUSNGridString(coordSys._mCoordSys, point, ref strUSNGrid, csDatum))
                return strUSNGrid;
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionToUSNG"), Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionToUSNG.Arg"));
        }

        /// <summary> 
        /// Returns a <see cref="DPoint"/> for 
        /// <paramref name="usNationalGridPoint"/>, 
        /// where <paramref name="usNationalGridPoint" /> is in the projection of the
        /// <paramref name="coordSys" /> and in the datum of the <paramref name="datum"/>.
        /// </summary> 
        /// <param name="coordSys">The <see cref="CoordSys"/> for the <paramref name="usNationalGridPoint" />.
        /// This coordinate system must be in either of the NAD83, NAD27 (ContinentalUS), or WGS84 datums.</param>
        /// <param name="usNationalGridPoint">The USNG string</param>
        /// <param name="datum">The <see cref="DatumID"/> for the resulting USNG string. This datum must be
        /// either of the NAD83, NAD27 (ContinentalUS), or WGS84 datums.</param>
        ///	<returns>
        ///<para>Returns a <see cref="DPoint"/>. The returned Point will always have a Type of <see cref="DPointType.Normal"/></para>
        ///</returns>
        /// <throws><exception cref="ArgumentException"/> when the usNationalGridPoint cannot be
        /// transformed to a DPoint. For example: the USNG string given is invalid.</throws>
        /// <seealso cref="DPoint.Type"/>
        /// <seealso cref="PointToUSNationalGrid"/>
        /// <seealso cref="MilitaryGridToPoint"/>
        public static DPoint USNationalGridToPoint(CoordSys coordSys, string usNationalGridPoint, DatumID datum)
        {
            DPoint point = new DPoint(0.0, 0.0);

            mCSysUSNGrid csysUSNGrid = Session.InternalCurrent.GetCSysUSNGrid();

            mDatumID csDatum;

            switch (datum)
            {
                case DatumID.NAD83:
                    // NAD83 is passed as the WGS84 datum here as well, matching
                    // PointToUSNationalGrid, so a string made by one method with a given DatumID
                    // reads back with the same DatumID in the other. Change both switches together
                    // or round trips stop agreeing.
                    csDatum = mDatumID.DATUM_WGS84;
                    break;
                case DatumID.NAD27ContinentalUS:
                    csDatum = mDatumID.DATUM_NAD27_CONUS;
                    break;
                case DatumID.WGS84:
                    csDatum = mDatumID.DATUM_WGS84;
                    break;
                default:
                    // Any DatumID other than the three accepted ones is rejected before parsing,
                    // as in PointToUSNationalGrid.
                    throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidUSNGDatum"), "datum");
            }

            // The point starts at (0, 0) and is returned only when the engine reports success.
            if (csysUSNGrid.GetPoint(coordSys._mCoordSys, usNationalGridPoint, ref point, csDatum))
                return point;
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionFromUSNG"), Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidConversionFromUSNG.Arg"));
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The clone wraps a separate engine object built from this one. If the engine cannot
            // create it, Clone returns null instead of throwing, so callers must check the result.
            mCoordSys csys = mCoordSys.InitCSYS(_mCoordSys);
            if (csys != null)
                return new CoordSys(csys);
            return null;
        }

        #endregion

        #region CoordSys Properties
        /// <summary> Returns the <see cref="CoordSysType"/> of this <see cref="CoordSys"/>. 
        /// <see cref="CoordSysType"/> can be one of the following values:
        ///     <para><c>NonEarth</c></para>
        ///     <para><c>World</c></para>
        ///     <para><c>Longitude/Latitude</c></para>
        ///     <para><c>Cylindrical</c></para>
        ///     <para><c>Conic</c></para>
        ///     <para><c>Azimuthal</c></para>
        ///     <para><c>Albers Conic Equal Area</c></para>
        ///     <para><c>Bonne</c></para>
        ///     <para><c>Eckert IV</c></para>
        ///     <para><c>Eckert VI</c></para>
        ///     <para><c>Equal Area Cylindrical</c></para>
        ///     <para><c>Equidistant Conic</c></para>
        ///     <para><c>Equidistant Cylindrical</c></para>
        ///     <para><c>Gnomonic</c></para>
        ///     <para><c>Lambert Conformal Conic</c></para>
        ///     <para><c>Lambert Azimuthal Equal Area</c></para>
        ///     <para><c>Miller Cylindrical</c></para>
        ///     <para><c>Mercator</c></para>
        ///     <para><c>Mollweide</c></para>
        ///     <para><c>Orthographic</c></para>
        ///     <para><c>Polar Stereographic</c></para>
        ///     <para><c>Robinson</c></para>
        ///     <para><c>Sinusoidal</c></para>
        ///     <para><c>Van der Grinten I</c></para>
        ///     <para><c>Universal Transverse Mercator</c></para>
        ///     <para><c>Azimuthal Equidistant</c></para>
        ///     <para><c>Two-Point Equidistant</c></para>
        /// </summary> 
        public CoordSysType Type
        {
            get
            {
                return _mCoordSys.GetCSYSType();
            }
        }

        /// <summary> Returns the <see cref="Datum"/> of this CoordSys object.
        /// The Datum contains information about Datum ID, Datum Name, Ellipsoid, Ellipsoid Semi-major Axis, Ellipsoid Flattening, and so on.
        /// Examples are datum ID WGS84 and datum name World Geodetic System 1984. 
        /// </summary>
        public Datum Datum
        {
            get
            {
                DatumInfo datumInfo = new DatumInfo();
                // NonEarth systems take a default-initialised datum from the engine instead of
                // reading the parameter block. Every other type reads the datum from the common
                // parameters.
                if (Type == CoordSysType.NonEarth)
                    mCoordSys.InitDatumInfo(ref datumInfo);
                else
                {
                    CoordSysParms cparams = new CoordSysParms();
                    _mCoordSys.GetCSYSParms(ref cparams);
                    datumInfo = cparams.Common.DatumInfo;
                }
                return new Datum(datumInfo);
            }
        }

        /// <summary> Returns the <see cref="DistanceUnit"/> of this CoordSys object.
        /// <para> The valid values are: 
        /// <para><c>Centimeter</c></para>
        /// <para><c>Chain</c></para>
        /// <para><c>Degree</c></para>
        /// <para><c>Fathom</c></para>
        /// <para><c>Feet</c></para>
        /// <para><c>Inch</c></para>
        /// <para><c>Kilometer</c></para>
        /// <para><c>Link</c></para>
        /// <para><c>Meter</c></para>
        /// <para><c>Mile</c></para>
        /// <para><c>Millimeter</c></para>
        /// <para><c>NauticalMile</c></para>
        /// <para><c>Radian</c></para>
        /// <para><c>Yard</c></para>
        /// </para> 
        /// </summary>
        public DistanceUnit Units
        {
            get
            {
                return _mCoordSys.GetCSYSUserCoordUnits();
            }
        }

        /// <summary> Returns a <see cref="DRect"/> containing the rectangular bounding limits in the units of the 
        /// given coordinate system. May or may not be equal to the extents of the "world" as supported by a particular coordinate system.
        /// </summary>
        public DRect Bounds
        {
            get
            {
                DRect r = new DRect();
                // Bounds are requested in the system's own user units, so the rectangle matches
                // Units.
                _mCoordSys.GetCSYSUserBounds(ref r, _mCoordSys.GetCSYSUserCoordUnits());
                return r;
            }
        }

        /// <summary> Returns the Origin Latitude value of the CoordSys object.
        /// </summary> 
        public double OriginLatitude
        {
            get { return _mCoordSys.GetOriginLatitude(); }
        }

        /// <summary> Returns the Origin Longitude value of the CoordSys object.
        /// </summary> 
        public double OriginLongitude
        {
            get { return _mCoordSys.GetOriginLongitude(); }
        }

        /// <summary> Returns the Standard Parallel One value of the CoordSys object.
        /// </summary> 
        public double StandardParallelOne
        {
            get { return _mCoordSys.GetStandardParallelOne(); }
        }

        /// <summary> Returns the Standard Parallel Two value of the CoordSys object.
        /// </summary> 
        public double StandardParallelTwo
        {
            get { return _mCoordSys.GetStandardParallelTwo(); }
        }

        /// <summary> Returns the Azimuth value of the CoordSys object.
        /// </summary> 
        public double Azimuth
        {
            get { return _mCoordSys.GetAzimuth(); }
        }

        /// <summary> Returns the Scale Factor value of the CoordSys object.
        /// </summary> 
        public double ScaleFactor
        {
            get { return _mCoordSys.GetScaleFactor(); }
        }

        /// <summary> Returns the False Easting value of the CoordSys object.
        /// </summary> 
        public double FalseEasting
        {
            get { return _mCoordSys.GetFalseEasting(); }
        }

        /// <summary> Returns the False Northing value of the CoordSys object.
        /// </summary> 
        public double FalseNorthing
        {
            get { return _mCoordSys.GetFalseNorthing(); }
        }

        /// <summary> Returns the Range value of the CoordSys object.
        /// </summary> 
        public double Range
        {
            get { return _mCoordSys.GetRange(); }
        }

        /// <summary> Returns the Bearing value of the CoordSys object.
        /// </summary> 
        public double Bearing
        {
            get { return _mCoordSys.GetBearing(); }
        }

        /// <summary> Returns the CoordSys object's <see cref="AffineTransform"/> object if the CoordSys is has an affine projection.
        /// <para> CoordSys objects associated with MapViewer objects, Layer objects, Table objects, etc, can have an updatable coordinate affine
        /// which allows the application to update the coordinate system without re-projecting the geometry.
        /// </para>
        /// </summary> 
        public AffineTransform AffineTransform
        {
            get
            {
                AffineTransform t = new AffineTransform();
                CoordSysParms cparams = new CoordSysParms();
                _mCoordSys.GetCSYSParms(ref cparams);
                // An affine projection supplies its own affine data and user units. Otherwise the
                // transform keeps its default affine data, and only the units are chosen by type.
                if (cparams.bProjAffine != 0) // this one is affine
                {
                    t.AffineInfo = cparams.ProjAffineInfo;
                    t.SetUnits((DistanceUnit)cparams.UserCoordUnits);
                }
                else
                    switch (Type)
                    {
                        case CoordSysType.NonEarth:
                            // NonEarth units live in the NonEarth part of the parameters, not in
                            // Common.
                            t.SetUnits((DistanceUnit)cparams.NonEarth.CoordUnits);
                            break;
                        // LongLat systems always report degrees, whatever the common parameters
                        // hold.
                        case CoordSysType.LongLat:
                            t.SetUnits(DistanceUnit.Degree);
                            break;
                        default:
                            t.SetUnits((DistanceUnit)cparams.Common.CoordUnits);
                            break;
                    }
                return t;
            }
        }
        #endregion

        /// <summary>
        /// Gets code in the Space.
        /// For example, the code for CoordSys of Table.New_WorldAlbersEqualAreaStandard1TeltaTro is "\"Albers Projection, World Dataset\" (1, 72) \"m\""
        /// returns 1 and   and codes for CoordSys of Table.New_WorldAlbersEqualAreaStandard1Srid is 
        /// "PROJCS[\"WGS84\",GEOGCS[\"WGS84\", DATUM[\"WGS84\",SPHEROID[\"WGS84\", 6378137.0, 298.257223563] ],PRIMEM[\"Greenwich\",0.0],UNIT[\"degree\", 0.0174532925199433] ],PROJECTION[\"Albers\"],PARAMETER[\"central_meridian\", 0.0],PARAMETER[\"latitude_of_origin\", 23.139449],UNIT[\"metre\",1]]"
        /// returns 54014.
        /// <see cref="CodeSpace"/> For list of supported Code Spaces.
        /// </summary>
        /// <param name="codeSpace">The code space.</param>
        /// <returns>The code. If there is no such codes in the coordsys, returns null.</returns>
        /// <throws><exception cref="ArgumentException"/> when the srs Space is not supported.</throws>
        public string Code(CodeSpace codeSpace)
        {
            if (!Enum.IsDefined(typeof(CodeSpace), codeSpace))
                throw new ArgumentOutOfRangeException();

            string str = "";
            ArrayList prjCodes = new ArrayList();

            switch (codeSpace)
            {
                case CodeSpace.TeltaTro:
                    // 1000 is the buffer size handed to the engine for the projection text. Longer
                    // descriptions depend on the engine's handling of that limit.
                    _mCoordSys.CoordSysInfoToPRJString(ref str, 1000, true);
                    // The engine's text is trimmed before the "coordsys " prefix is added.
                    // Trimming after would also strip the prefix's space, and not trimming would
                    // leave padding from the fixed-size buffer.
                    str = "coordsys " + str.Trim();
                    break;
                case CodeSpace.Epsg:
                    prjCodes = mProjectionAlias.GetPOSCCode(_mCoordSys);
                    if ((null != prjCodes) && (prjCodes.Count > 0))
                        str = Convert.ToString(prjCodes[0]);
                    break;
                case CodeSpace.Srid:
                    prjCodes = mProjectionAlias.GetSRIDCode(_mCoordSys);
                    if ((null != prjCodes) && (prjCodes.Count > 0))
                        str = Convert.ToString(prjCodes[0]);
                    break;
                case CodeSpace.Crs:
                    prjCodes = mProjectionAlias.GetCRSCode(_mCoordSys);
                    if ((null != prjCodes) && (prjCodes.Count > 0))
                        str = Convert.ToString(prjCodes[0]);
                    break;
                case CodeSpace.Wkt:
                    prjCodes = mProjectionAlias.GetWKTCode(_mCoordSys);
                    if ((null != prjCodes) && (prjCodes.Count > 0))
                        str = Convert.ToString(prjCodes[0]);
                    break;
            }

            // Every code space reports "nothing found" as null, never as an empty string. SrsName
            // depends on this to return null before adding its prefix.
            if (str.Length == 0)
                str = null;

            return str;
        }

        /// <summary>
        /// Gets all the codes in the Space.
        /// For example, the code for CoordSys of Table.New_WorldAlbersEqualAreaStandard1TeltaTro is "\"Albers Projection, World Dataset\" (1, 72) \"m\""
        /// returns 1 and the codes for CoordSys of Table.New_WorldAlbersEqualAreaStandard1Srid is 
        /// "PROJCS[\"WGS84\",GEOGCS[\"WGS84\", DATUM[\"WGS84\",SPHEROID[\"WGS84\", 6378137.0, 298.257223563] ],PRIMEM[\"Greenwich\",0.0],UNIT[\"degree\", 0.0174532925199433] ],PROJECTION[\"Albers\"],PARAMETER[\"central_meridian\", 0.0],PARAMETER[\"latitude_of_origin\", 23.139449],UNIT[\"metre\",1]]"
        /// returns 54014.
        /// <see cref="CodeSpace"/> For list of supported Code Spaces.
        /// </summary>
        /// <param name="codeSpace">The code space.</param>
        /// <returns>array of codes. If there is no such codes in the coordsys, returns null.</returns>
        /// <throws><exception cref="ArgumentException"/> when the srs Space is not supported.</throws>
        public string[] Codes(CodeSpace codeSpace)
        {
            if (!Enum.IsDefined(typeof(CodeSpace), codeSpace))
                throw new ArgumentOutOfRangeException();

            ArrayList prjCodes = null;
            string[] strs = null;

            switch (codeSpace)
            {
                case CodeSpace.TeltaTro:
                    strs = new string[1];
                    // The engine writes straight into the array slot, so the single-element array
                    // must exist before this call.
                    _mCoordSys.CoordSysInfoToPRJString(ref strs[0], 1000, true);
                    strs[0] = "coordsys " + strs[0].Trim();
                    break;
                case CodeSpace.Epsg:
                    prjCodes = mProjectionAlias.GetPOSCCode(_mCoordSys);
                    // A null list from the engine leaves the result null. An empty list gives an
                    // empty array, not null, and SrsNames treats both cases the same.
                    if (null != prjCodes)
                    {
                        strs = new string[prjCodes.Count];
                        for (int index = 0; index < prjCodes.Count; index++)
                            strs[index] = Convert.ToString(prjCodes[index]);
                    }
                    break;
                case CodeSpace.Srid:
                    prjCodes = mProjectionAlias.GetSRIDCode(_mCoordSys);
                    if (null != prjCodes)
                    {
                        strs = new string[prjCodes.Count];
                        for (int index = 0; index < prjCodes.Count; index++)
                            strs[index] = Convert.ToString(prjCodes[index]);
                    }
                    break;
                case CodeSpace.Crs:
                    prjCodes = mProjectionAlias.GetCRSCode(_mCoordSys);
                    if (null != prjCodes)
                    {
                        strs = new string[prjCodes.Count];
                        for (int index = 0; index < prjCodes.Count; index++)
                            strs[index] = Convert.ToString(prjCodes[index]);
                    }
                    break;
                case CodeSpace.Wkt:
                    prjCodes = mProjectionAlias.GetWKTCode(_mCoordSys);
                    if (null != prjCodes)
                    {
                        strs = new string[prjCodes.Count];
                        for (int index = 0; index < prjCodes.Count; index++)
                            strs[index] = Convert.ToString(prjCodes[index]);
                    }
                    break;
            }
            return strs;
        }

        /// <summary>
        /// Gets the SRS (SpatialReferenceSystem) name of the coordsys. 
        /// For example, the SRS name of Table.New_WorldAlbersEqualAreaStandard1TeltaTro is "teltatro:\"Albers Projection, World Dataset\" (1, 72) \"m\""
        /// and the SRS name of Table.New_WorldAlbersEqualAreaStandard1Srid is 
        /// "SRID:PROJCS[\"WGS84\",GEOGCS[\"WGS84\", DATUM[\"WGS84\",SPHEROID[\"WGS84\", 6378137.0, 298.257223563] ],PRIMEM[\"Greenwich\",0.0],UNIT[\"degree\", 0.0174532925199433] ],PROJECTION[\"Albers\"],PARAMETER[\"central_meridian\", 0.0],PARAMETER[\"latitude_of_origin\", 23.139449],UNIT[\"metre\",1]]".
        /// <see cref="CodeSpace"/> For list of supported Code Spaces.
        /// </summary>
        /// <param name="codeSpace">The code space.</param>
        /// <returns>The first SRS Name. If there is no such SRS Name in the coordsys, returns null.</returns>
        /// <throws><exception cref="ArgumentException"/> when the srs Space is not supported.</throws>
        public string SrsName(CodeSpace codeSpace)
        {
            if (!Enum.IsDefined(typeof(CodeSpace), codeSpace))
                throw new ArgumentOutOfRangeException();

            // The prefix is added only to a non-null code, so a system with no code in this space
            // yields null rather than a bare prefix.
            string srsName = Code(codeSpace);
            if (null == srsName)
                return null;

            switch (codeSpace)
            {
                case CodeSpace.TeltaTro:
                    srsName = "teltatro:" + srsName;
                    break;
                case CodeSpace.Epsg:
                    srsName = "EPSG:" + srsName;
                    break;
                case CodeSpace.Srid:
                    srsName = "SRID:" + srsName;
                    break;
                case CodeSpace.Crs:
                    srsName = "CRS:" + srsName;
                    break;
                case CodeSpace.Wkt:
                    srsName = "WKT:" + srsName;
                    break;
                // Unreachable once the IsDefined check has passed, unless CodeSpace gains a member
                // this switch does not list. In that case the result is null.
                default:
                    srsName = null;
                    break;
            }
            return srsName;
        }

        /// <summary>
        /// Gets all the SRS (SpatialReferenceSystem) name of the coordsys. 
        /// For example, the SRS name of Table.New_WorldAlbersEqualAreaStandard1TeltaTro is "teltatro:\"Albers Projection, World Dataset\" (1, 72) \"m\""
        /// and the array of SRS name of Table.New_WorldAlbersEqualAreaStandard1Srid is 
        /// {"SRID:PROJCS[\"WGS84\",GEOGCS[\"WGS84\", DATUM[\"WGS 84\",SPHEROID[\"WGS 84\", 6378137.0, 298.257223563] ],PRIMEM[\"Greenwich\",0.0],UNIT[\"degree\", 0.0174532925199433] ],PROJECTION[\"Albers\"],PARAMETER[\"central_meridian\", 0.0],PARAMETER[\"latitude_of_origin\", 23.139449],UNIT[\"metre\",1]]"
        /// , "SRID:EPSG:54014"}.
        /// <see cref="CodeSpace"/> For list of supported Code Spaces.
        /// </summary>
        /// <param name="codeSpace">The code space.</param>
        /// <returns>All the SRS Names. If there is no such SRS Names in the coordsys, returns null.</returns>
        /// <throws><exception cref="ArgumentException"/> when the srs Space is not supported.</throws>
        public string[] SrsNames(CodeSpace codeSpace)
        {
            if (!Enum.IsDefined(typeof(CodeSpace), codeSpace))
                throw new ArgumentOutOfRangeException();

            string[] codes = Codes(codeSpace);
            string[] srsNames = null;

            // Null and empty code lists both become null, so callers see one "nothing found"
            // value.
            if ((null == codes) || (codes.Length == 0))
                return null;

            switch (codeSpace)
            {
                case CodeSpace.TeltaTro:
                    srsNames = new string[codes.Length];
                    for (int index = 0; index < codes.Length; index++)
                        srsNames[index] = "teltatro:" + codes[index];
                    break;
                case CodeSpace.Epsg:
                    srsNames = new string[codes.Length];
                    for (int index = 0; index < codes.Length; index++)
                        srsNames[index] = "EPSG:" + codes[index];
                    break;
                case CodeSpace.Srid:
                    srsNames = new string[codes.Length];
                    for (int index = 0; index < codes.Length; index++)
                        srsNames[index] = "SRID:" + codes[index];
                    break;
                case CodeSpace.Crs:
                    srsNames = new string[codes.Length];
                    for (int index = 0; index < codes.Length; index++)
                        srsNames[index] = "CRS:" + codes[index];
                    break;
                case CodeSpace.Wkt:
                    srsNames = new string[codes.Length];
                    for (int index = 0; index < codes.Length; index++)
                        srsNames[index] = "WKT:" + codes[index];
                    break;
                // Reached only for a CodeSpace member that this switch does not list, giving null.
                default:
                    srsNames = null;
                    break;
            }
            return srsNames;
        }

        #region CoordSys Public Methods
        /// <summary>
        /// Returns the distance between two points, or along a polyline or polygon boundary.
        /// </summary>
        /// <param name="type"> 
        /// <para> A <see cref="DistanceType"/> constant specifying the distance calculation method to be used. </para> 
        /// <para> DistanceType is an Enumeration containing the following values: </para> 
        /// <para><c>Cartesian</c></para> 
        /// <para><c>ClosestApprox</c></para> 
        /// <para><c>Great Circle</c></para> 
        /// <para><c>Loxodrome</c></para> 
        /// <para><c>MapBasicCartesian</c></para> 
        /// <para><c>MapBasicSpheroid</c></para> 
        /// </param>
        /// <param name="unit"> 
        /// <para> A <see cref="DistanceUnit"/> constant indicating the units of the distance result. </para>
        /// <para> DistanceUnit is an Enumeration containing the following values: </para> 
        /// <para><c>Centimeter</c></para>
        /// <para><c>Chain</c></para>
        /// <para><c>Degree</c></para>
        /// <para><c>Fathom</c></para>
        /// <para><c>Feet</c></para>
        /// <para><c>Inch</c></para>
        /// <para><c>Kilometer</c></para>
        /// <para><c>Link</c></para>
        /// <para><c>Meter</c></para>
        /// <para><c>Mile</c></para>
        /// <para><c>Millimeter</c></para>
        /// <para><c>NauticalMile</c></para>
        /// <para><c>Radian</c></para>
        /// <para><c>Yard</c></para> 
        /// </param>
        /// <param name="point1"> A <see cref="DPoint"/> indicating the coordinates of the first point.</param>
        /// <param name="point2"> A <see cref="DPoint"/> indicating the coordinates of the second point.</param>
        public double Distance(DistanceType type, DistanceUnit unit, DPoint point1, DPoint point2)
        {
            // Only the distance type is checked here. The unit goes to the engine as given.
            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new ArgumentOutOfRangeException();

            DistCalcType distType = (DistCalcType)type;
            // The engine may overwrite distType with the method it actually used, but that value
            // is not returned. Points are taken in this system's Units.
            return GetInternal().Distance(ref point1, ref point2, unit, Units, false, type, ref distType);
        }
        #endregion

        /// <summary>
        /// Returns the Coordinate System as a string as used by MapBasic's <c>Set CoordSys</c> statement. 
        /// This allows for custom coordinate systems.
        /// </summary>
        public string MapBasicString
        {
            get
            {
                string str = "";
                // The true argument includes bounds. MapBasicStringWithoutBounds passes false and
                // is otherwise identical.
                _mCoordSys.CSYSToString(ref str, 1000, true);
                return str.Trim();
            }
        }

        /// <summary>
        /// Returns the Coordinate System as a string without bounding bounding coordinates.
        /// </summary>
        internal string MapBasicStringWithoutBounds
        {
            get
            {
                string str = "";
                // false leaves the bounding coordinates out of the string.
                _mCoordSys.CSYSToString(ref str, 1000, false);
                return str.Trim();
            }
        }

        /// <summary>
        /// Returns a SrsString.
        /// </summary>
        public string SrsString
        {
            get
            {
                string str = "";
                _mCoordSys.CoordSysInfoToPRJString(ref str, 1000, true);

                // Every space is removed from the engine text, not just the ends. For example, "
                // (1, 72) " becomes "(1,72)", so the result is "teltatro:coordsys (1,72)". This
                // differs from Code's "coordsys " form, which keeps the inner spaces.
                return String.Format("{0}:{1} {2}", "teltatro", "coordsys",
                    str.Trim().Replace(" ", ""));
            }
        }

        /// <summary>
        /// Equality operator implementation. 
        /// </summary>
        public static bool operator == (CoordSys lhs, CoordSys rhs)
        {
            // The operands are cast to object so these null tests compare references and do not
            // call this operator again, which would recurse without end.
            if (((object)lhs == null) && ((object)rhs == null))
                return true;
            // If exactly one side is null the result is false. When both are set, the result comes
            // from Equals, so == and Equals always agree.
            if (((object)lhs == null) || ((object)rhs == null))
                return false;
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Returns whether two <see cref="CoordSys"/> objects are not equal.
        /// </summary>
        public static bool operator != (CoordSys lhs, CoordSys rhs)
        {
            // != is defined as the negation of ==, so it inherits the same null handling.
            return !(lhs == rhs);
        }

        /// <summary> 
        /// Tests two CoordSys objects for "exact" similarity. That is, this function returns true only
        /// in the cases where the two coordinate system descriptions would be written identically
        /// in a MapBasic or text representation.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoordSys o = obj as CoordSys;
            // A null argument or an object of another type is never equal.
            if (o == null)
                return false;

            // Equality is whatever == means for the wrapped mCoordSys values. It is separate from
            // Equivalent, which asks the engine to compare the systems with or without bounds.
            return _mCoordSys == o._mCoordSys;
        }

        /// <summary> 
        /// Tests if the two coordinate systems are "equivalent". This overload will check bounds as well.
        /// </summary>
        /// <param name="csys">The coord sys object with which to check equivalence.</param>
        /// <returns>True if the two objects are equivalent, false otherwise</returns>
        public bool Equivalent(CoordSys csys)
        {
            // A null argument is never equivalent.
            if (csys == null)
                return false;
            return _mCoordSys.SameCSYS(csys._mCoordSys, true);
        }

        /// <summary> 
        /// Tests if the two coordinate systems are "equivalent".
        /// </summary>
        /// <param name="csys">The coord sys object with which to check equivalence.</param>
        /// <param name="ignoreBounds">True to ignore the bounds of the projection when determining equivalence, false otherwise.</param>
        /// <returns>True if the two projections are equivalent, false otherwise</returns>
        public bool Equivalent(CoordSys csys, bool ignoreBounds)
        {
            if (csys == null)
                return false;
            // With ignoreBounds the engine compares user coordinates only. Otherwise this is the
            // same check as the one-argument overload, which always includes bounds.
            if (ignoreBounds)
                return _mCoordSys.SameCSYSUserCoords(csys._mCoordSys, false);
            else
                return _mCoordSys.SameCSYS(csys._mCoordSys, true);
        }

        public override int GetHashCode()
        {
            // The hash uses only the type and the datum's ellipsoid. Objects that are equal under
            // Equals share these, while many unequal systems will collide. Reading Datum also runs
            // a parameter query each time this is called.
            return (int)Type ^
                (int)Datum.Ellipsoid;
        }

        #region CoordSys Static Public Methods

        /// <summary>
        /// Returns the name of the specified Datum.
        /// </summary>
        public static string DatumName(DatumID datumID)
        {
            if (!Enum.IsDefined(typeof(DatumID), datumID))
                throw new ArgumentOutOfRangeException();
            // The key is built from the DatumID member name. IsDefined above guarantees that the
            // name exists.
            return Session.Current.Resources.GetString("TeltaTro.Geometry.DatumName." + datumID.ToString());
        }

        /// <summary>
        /// Return the name of the specified Ellipsoid.
        /// </summary>
        public static string EllipsoidName(Ellipsoid ellipsoid)
        {
            if (!Enum.IsDefined(typeof(Ellipsoid), ellipsoid))
                throw new ArgumentOutOfRangeException();
            return Session.Current.Resources.GetString("TeltaTro.Geometry.EllipsoidName." + ellipsoid.ToString());
        }

        /// <summary> 
        /// Returns the name of the specified <see cref="CoordSysType"/>, in the language used by this circuit.
        /// </summary>
        public static string CoordSysTypeName(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();
            return Session.Current.Resources.GetString("TeltaTro.Geometry.CoordSysTypeName." + type.ToString());
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses an Origin Latitude.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasOriginLatitude(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();
            // Whether a type uses a parameter is decided by the engine for each type. Only defined
            // CoordSysType values are passed through.
            return mCoordSys.CSYSTypeHasOriginLatitude(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses an Origin Longitude.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasOriginLongitude(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();
            return mCoordSys.CSYSTypeHasOriginLongitude(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses a Standard Parallel One.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasStandardParallelOne(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasStandardParallelOne(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses a Standard Parallel Two.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasStandardParallelTwo(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasStandardParallelTwo(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses an Azimuth.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasAzimuth(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasAzimuth(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses a Scale Factor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasScaleFactor(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasScaleFactor(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses False Easting.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasFalseEasting(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasFalseEasting(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses False Northing.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasFalseNorthing(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasFalseNorthing(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses Range. 
        /// </summary> 
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasRange(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasRange(type);
        }

        /// <summary> 
        /// Returns whether the specified <see cref="CoordSysType"/> uses Bearing.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool HasBearing(CoordSysType type)
        {
            if (!Enum.IsDefined(typeof(CoordSysType), type))
                throw new ArgumentOutOfRangeException();

            return mCoordSys.CSYSTypeHasBearing(type);
        }
        #endregion

        /// <summary>
        /// Returns the Coordinate System as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // ToString returns the space-stripped SrsString, not MapBasicString.
            return SrsString;
        }
    }
    #endregion

    #region public sealed class CoordSysInfo
    /// <summary>
    /// A class representing a geographic or projected coordinate system and it's associated Name and Category. 
    /// </summary>
    public sealed class CoordSysInfo
    {
        private CoordSys _csys;
        private string _category;
        private string _name;

        /// <summary> 
        /// Gets or sets the category for a coordinate system,
        /// which provides a hint to User Interface designers as to
        /// how to classify or categorize the coordinate system.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary> 
        /// Gets or sets the name of the coordinate system.
        /// This name is typically user readable in the User Interface.
        /// </summary> 
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary> 
        /// Gets or sets the coordinate system information.
        /// </summary> 
        public CoordSys CoordSys
        {
            get { return _csys; }
            set { _csys = value; }
        }

        /// <summary>
        /// Initialize a new instance of the CoordSysInfo class
        /// </summary>
        /// <param name="csys"> The CoordSys information.</param>
        /// <param name="name"> 
        /// The name of the coordinate system. This could be
        /// the driver name for instance when creating a coordinate system entry.
        /// </param>
        /// <param name="category"> The category for a coordinate system.</param>
        public CoordSysInfo(CoordSys csys, string name, string category)
        {
            // The values are stored as given, with no null checks, and the setters below accept
            // any value as well.
            _csys = csys;
            _name = name;
            _category = category;
        }
    }
    #endregion

    #region public sealed class CoordSysInfoEnumerator
    /// <summary>
    /// A class representing geographic or projected coordinate systems. 
    /// A hypothetical example would if there were an MI_CRSTeltaTro.dll that offered SphereSpace.
    /// This CRS could then support a CRSDriverFactory for SphereSpace that then supports
    /// an associated XML to enumerate Sphere coordinate systems and their Known names and descriptions.
    /// </summary>
    public sealed class CoordSysInfoEnumerator : System.Collections.IEnumerator
    {
        private System.Xml.XmlNodeList _list;
        private int _index;
        private CoordSysFactory _factory;

        public void Reset()
        {
            // -1 puts the enumerator before the first element, so the first MoveNext lands on
            // index 0.
            _index = -1;
        }

        public bool MoveNext()
        {
            _index++;
            // The index keeps growing on each call past the end. Current stays invalid there, and
            // only Reset brings the enumerator back to its start.
            return (_index < _list.Count);
        }

        public CoordSysInfo Current
        {
            get
            {
                // Current is valid only after MoveNext has returned true and before it has
                // returned false. The index starts at -1 from the constructor and from Reset, so
                // reading Current before the first MoveNext throws.
                if (_index < 0 || _index >= _list.Count)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CoordSysInfoEnumerator.InvalidPosition"));

                System.Xml.XmlElement element = (System.Xml.XmlElement)_list[_index];
                // Only GeographicCRS and ProjectedCRS elements become CoordSysInfo objects. Any
                // other element in the list is still stepped over by MoveNext but reads as null,
                // so callers must expect and skip null entries rather than treat them as the end
                // of the enumeration.
                if (element.LocalName.Equals("GeographicCRS") || element.LocalName.Equals("ProjectedCRS"))
                    return _factory.ConvertXmlElementToCoordSysInfo(element);
                else // ignore embedded projections - these are part of a geographic CRS and should not be returned in our enumerator
                    return null;
            }
        }

        void System.Collections.IEnumerator.Reset()
        {
            Reset();
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            return MoveNext();
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        /// <summary>
        /// The list and factory are kept by reference. The factory converts each matching XML
        /// element when Current is read, so a new CoordSysInfo is built on every read.
        /// </summary>
        internal CoordSysInfoEnumerator(System.Xml.XmlNodeList list, CoordSysFactory factory)
        {
            _list = list;
            // The enumerator starts before the first element, the same state that Reset restores.
            _index = -1;
            _factory = factory;
        }
    }
    #endregion

}
