/*
 * Holds one map projection definition as an ordered parameter list and converts it between a
 * COORDSYS text form, a comma-separated parameter form and several lookup tables. Every
 * constructor stores a description and a parameter list and then calls ParseParams. ParseParams
 * derives the non-earth, lat/long and custom flags and the unit code from that list, and since
 * only the constructors call it, those derived values are never recomputed afterwards.
 * ToCoordSysString and ToProjectionParamsString rebuild text from the stored entries, and the
 * COORDSYS form swaps the stored unit for the derived one. Static helpers map unit codes, unit
 * strings, projection numbers and datum numbers to each other or to display names, and one
 * searches an EPSG mapping file whose folder comes from a registry value.
 */
using System;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Globalization;

namespace TeltaTro.RasterEngine.Models
{
    /// <summary>
    /// Stores a projection definition and provides conversion methods to present in different formats
    /// </summary>
    public class ProjectionInfo
    {
        /// <summary>
        /// Projection Description. i.e. UTM Zone 17 N - CLARK1866
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Setting the description changes only what ToString and ToProjectionParamsString
                // write; the parameters and the derived flags stay as they were.
                _description = value;
            }
        }

        /// <summary>
        /// True only when entry 0 of the parameters is type 0; set once by ParseParams during
        /// construction.
        /// </summary>
        public bool NonEarth
        {
            get
            {
                return _nonEarth;
            }
        }

        /// <summary>
        /// True only for type 1, and in that case UnitCode is always Degree.
        /// </summary>
        public bool LatLong
        {
            get
            {
                return _latLong;
            }
        }

        /// <summary>
        /// True only for a type other than 0 or 1 whose datum entry, trimmed, parses to 9999 or
        /// 999; a datum entry that is not numeric leaves it false.
        /// </summary>
        public bool Custom
        {
            get
            {
                return _custom;
            }
        }

        /// <summary>
        /// Meters unless ParseParams found another unit; unrecognised unit text also ends up as
        /// Meters, so this never reports a parse failure.
        /// </summary>
        public UnitCode UnitCode
        {
            get
            {
                return _unitCode;
            }
        }

        /// <summary>
        /// Rebuilt on every read, so it reflects the stored entries at that moment, including edits
        /// made through an array that a caller handed to a string[] constructor.
        /// </summary>
        public string CoordSys 
        {
            get
            {
                return ToCoordSysString();
            }
        }

        /// <summary>
        /// -1 means no code; only the constructor that takes epsgCode sets it, and
        /// ToProjectionParamsString tests for -1 to decide whether to append it.
        /// </summary>
        public int EPSG
        {
            get
            {
                return _epsgCode;
            }
        }

        // private
        private object[] _projectionParams;
        private string _description;

        /// <summary>
        /// ParseParams assigns _nonEarth and _latLong on every path but only ever sets _custom to
        /// true, so a non-custom projection relies on this false default.
        /// </summary>
        private bool _nonEarth = false;
        private bool _latLong = false;
        private bool _custom = false;

        /// <summary>
        /// The int constructor reads this default before ParseParams runs, so its generated unit
        /// entry is always the quoted meters string.
        /// </summary>
        private UnitCode _unitCode = UnitCode.Meters;

        /// <summary>
        /// Sentinel for "no EPSG code"; compared against -1 in ToProjectionParamsString.
        /// </summary>
        private int _epsgCode = -1;


        /// <summary>
        /// Constructor using parameters
        /// </summary>
        /// <param name="description"></param>
        /// <param name="type"></param>
        /// <param name="datum"></param>
        public ProjectionInfo(string description, int type, int datum)
        {
            _description = description;
            // Here the type and datum are stored as boxed ints, not strings. For an earth
            // projection the current unit is stored at index 2, where ParseParams reads it.
            _projectionParams = type == 0 || type == 1 ? new object[] { type, datum } : new object[] { type, datum, UnitCodeToUnitString(_unitCode, true) };
            // Must run last, because it reads the list assigned just above to fill the flags and
            // the unit.
            ParseParams();
        }

        /// <summary>
        /// Constructor using an TeltaTro Pro CoordSys strings
        /// </summary>
        /// <param name="description">Projection Description i.e. UTM</param>
        /// <param name="coordSys">TeltaTro Pro CoordSys String (i.e. "Earth Projection 8, 0, "m", -111, 0, 0.9996, 500000, 0" or "NonEarth Units "ft"")</param>
        public ProjectionInfo(string description, string coordSys)
        {
            // Lowercasing makes keyword removal and the non-earth test case-insensitive, but it
            // also lowercases every stored entry, including the unit text.
            string localetoCheck = coordSys.ToLower();

            // Removes the keyword wherever it appears. After the trim, the remainder should start
            // with either the non-earth keyword or the earth projection keyword.
            localetoCheck = localetoCheck.Replace("coordsys", "").Trim(); // remove COORDSYS keyword

            _description = description;

            // This is a substring test, so the non-earth keyword may appear anywhere. Text with
            // the earth projection keyword does not contain it and takes the else branch.
            if (localetoCheck.Contains("nonearth"))
            {
                // Splitting on double quotes puts the unit in the second piece, e.g. nonearth
                // units "ft" bounds (0, 0) (100, 100) gives ["nonearth units ", "ft", " bounds (0,
                // 0) (100, 100)"].
                string[] spaceSplit = localetoCheck.Split(new char[] { '"' });
                // Fewer than three pieces means no quoted unit was present, so the else branch
                // falls back to meters.
                if (spaceSplit.Length > 2)
                {
                    // The unit is wrapped in quotes again so it matches the quoted cases in
                    // UnitStringToUnitCode.
                    string unitString = string.Format("\"{0}\"", spaceSplit[1]);
                    // Worked split: " bounds (0, 0) (100, 100)" on comma and both brackets gives
                    // [" bounds ", "0", " 0", " ", "100", " 100", ""], which is seven pieces. With
                    // nothing after the unit the piece is empty, so the split yields a single
                    // piece.
                    string[] stripbounds = spaceSplit[2].Split(new char[] { ',', '(', ')' });
                    int stripLength = stripbounds.Length;
                    // Only exactly seven pieces are treated as bounds. Any other count keeps just
                    // the unit, so a differently shaped bounds clause is dropped.
                    if (stripLength == 7) // Bounds included, strip it
                    {
                        // Six-entry layout: type "0", the quoted unit, then x and y of the first
                        // corner and x and y of the second, kept as untrimmed text.
                        // ToCoordSysString checks for length 6 to write the bounds back.
                        _projectionParams = new string[6];
                        _projectionParams[0] = "0";
                        _projectionParams[1] = unitString;
                        // Indices 1, 2, 4 and 5 skip the keyword piece at 0, the blank piece
                        // between the two bracket pairs at 3 and the empty tail at 6.
                        _projectionParams[2] = stripbounds[1];
                        _projectionParams[3] = stripbounds[2];
                        _projectionParams[4] = stripbounds[4];
                        _projectionParams[5] = stripbounds[5];
                    }
                    else
                    {
                        // Two-entry layout with type and quoted unit only, which ParseParams reads
                        // as non-earth with the unit at index 1.
                        _projectionParams = new string[2];
                        _projectionParams[0] = "0";
                        _projectionParams[1] = unitString;
                    }
                }
                else
                {
                    // No quoted unit was found, so this stores a bare "m". UnitStringToUnitCode
                    // accepts the bare form as well as the quoted one.
                    _projectionParams = new string[2];
                    _projectionParams[0] = "0";
                    _projectionParams[1] = "m";	// use meters
                }
                
            }
            else
            {
				// Worked example: earth projection 8, 0, "m", -111 splits into ["8", " 0", "
				// \"m\"", " -111"]. Spaces stay on the entries, and later code trims each entry
				// before using it.
				localetoCheck = localetoCheck.Replace("earth projection", "").Trim(); // remove EARTH PROJECTION keyword
                // A string[] is stored in the object[] field through array covariance, so any
                // later write of a non-string into this list would throw
                // ArrayTypeMismatchException.
                _projectionParams = localetoCheck.Split(new char[] { ',' });
            }

            // Derives the flags and unit from whichever of the three layouts above was built.
            ParseParams();
        }

        /// <summary>
        /// Constructor using parameters
        /// </summary>
        /// <param name="description"></param>
        /// <param name="projectionParams"></param>
        public ProjectionInfo(string description, string[] projectionParams)
        {
            _description = description;
            // The caller's array is kept by reference, not copied. Later edits to it change the
            // text produced by CoordSys and ToProjectionParamsString, but not NonEarth, LatLong,
            // Custom or UnitCode, which are computed once below.
            _projectionParams = projectionParams;
            ParseParams();
        }

        /// <summary>
        /// Constructor using parameters 
        /// </summary>
        /// <param name="description"></param>
        /// <param name="epsgCode"></param>
        /// <param name="projectionParams"></param>
        public ProjectionInfo(string description, int epsgCode, string[] projectionParams)
        {
            _description = description;
            // This is the only constructor that sets an EPSG code; the others leave the -1
            // sentinel in place.
            _epsgCode = epsgCode;
            _projectionParams = projectionParams;
            ParseParams();
        }

        /// <summary>
        /// ParseParams expects entry 0 to be the projection type. Entry 1 is the datum, or the unit
        /// for non-earth. For a non-custom earth projection, entry 2 is the unit. A list shorter
        /// than the index a branch reads throws, so construction fails. Type 1 needs only entry 0.
        /// </summary>
        private void ParseParams()
        {
            // Convert.ToInt32 accepts a boxed int or numeric text with surrounding whitespace, so
            // both the int and the string layouts work. Non-numeric text throws FormatException
            // and aborts construction.
            int type = Convert.ToInt32(_projectionParams[0]);

            switch (type)
            {
                // Type 0 is non-earth; its unit is read from entry 1 further down.
                case 0:
                    _nonEarth = true;
                    _latLong = false;
                    break;
                // Type 1 is lat/long; its unit is forced to Degree further down, whatever the list
                // holds.
                case 1:
                    _nonEarth = false;
                    _latLong = true;
                    break;
                // Every other type is an earth projection, and only here can the custom flag be
                // set.
                default:
                    _nonEarth = false;
                    _latLong = false;

                    // custom datum check
                    int customDatum;
                    // The datum entry is trimmed and parsed. If it does not parse, Custom stays
                    // false and the unit is read from index 2 like any standard earth projection.
                    if (int.TryParse(_projectionParams[1].ToString().Trim(), out customDatum))
                    {

                        // Both 9999 and 999 count as custom; DatumTypeToString names them "Custom"
                        // and "Custom (no rotation)".
                        if (customDatum == 9999 || customDatum == 999)
                        {
                            _custom = true;
                        }
                    }
                    break;
            }

            if (!_latLong)
            {
                if (_nonEarth) // UnitsString
                {
                    // Non-earth: entry 1 holds the unit, e.g. "\"ft\"" gives Feet, and the bare
                    // fallback "m" gives Meters.
                    _unitCode = UnitStringToUnitCode(_projectionParams[1].ToString());
                }
                else if (_custom) // find unit code
                {
                    // Starting at Meters means a custom list without any quoted entry ends as
                    // meters.
                    _unitCode = UnitCode.Meters;

                    //apply last specified unit found.  for example if "m" and "km" are both found, km should be applied.
                    for (int index = 0; index < _projectionParams.Length; index++)
                    {
                        if(_projectionParams[index] is string)
                        {

                            string possibleUnit = (string)_projectionParams[index];
                            possibleUnit = possibleUnit.Trim();
                            // An entry counts as a unit only when its trimmed text starts with a
                            // double quote; numeric entries never qualify.
                            if(possibleUnit[0] == '"')
                            {
                                // The untrimmed entry is passed on, because UnitStringToUnitCode
                                // trims and lowercases on its own.
                                _unitCode = UnitStringToUnitCode((string)_projectionParams[index]);

                            }
                        }
                    }
                }
                else // EarthProjection
                {
                    // Standard earth projection: the unit sits at index 2, e.g. " \"m\"" gives
                    // Meters. A list with only two entries throws here.
                    _unitCode = UnitStringToUnitCode(_projectionParams[2].ToString());
                }
            }
            else // LatLong - Degree
            {
                // Lat/long always reports Degree, whatever units its entries contain.
                _unitCode = UnitCode.Degree;
            }
        }

        /// <summary>
        /// Convert back to a TeltaTro Pro COORDSYS strings
        /// </summary>
        /// <returns>TeltaTro Pro COORDSYS string</returns>
        public string ToCoordSysString()
        {
            // Worked example: entries ["8", " 0", " \"m\"", " -111", " 0", " 0.9996", " 500000", "
            // 0"] give CoordSys Earth Projection 8, 0, "m", -111, 0, 0.9996, 500000, 0.
            StringBuilder coordSys = new StringBuilder();

            // The format string has no placeholder, so only the keyword and a trailing space are
            // written here.
            coordSys.AppendFormat("CoordSys ", _description);

            // This is always true for a constructed instance, because ParseParams reads entry 0
            // and an empty list would have thrown during construction.
            if (_projectionParams.Length > 0)
            {
                if (this.NonEarth)
                {
                    // The unit text comes from the derived UnitCode, quoted, not from the stored
                    // entry. The bare "m" fallback from the parsing constructor is therefore
                    // written as "\"m\"".
                    coordSys.AppendFormat("Nonearth Units {0}", UnitCodeToUnitString(this.UnitCode, true));

                    // Only the six-entry layout carries bounds. Entries 2 to 5 are converted to
                    // double and written without inner spaces, e.g. " Bounds (0,0) (100,100)".
                    if (_projectionParams.Length == 6)
                    {
                        coordSys.AppendFormat(" Bounds ({0},{1}) ({2},{3})", Convert.ToDouble(_projectionParams[2]), Convert.ToDouble(_projectionParams[3]), Convert.ToDouble(_projectionParams[4]), Convert.ToDouble(_projectionParams[5]));
                    }
                }
                else
                {
                    // added turns true after entry 0, so every later entry, including the datum,
                    // is preceded by ", ".
                    bool added = false;
                    bool unitsNeedAdding = true;  // we need to add the units if and only if we are not a custom projection
                    //if it's not custom, then the 7th entry will be autogenerated, hence the !=custom in the 0th index
                    for (int j = 0; j < _projectionParams.Length; j++)
                    {
                        if (added)
                        {
                            coordSys.Append(", ");
                        }
                        switch (j)
                        {
                            case 0:
                                // Writes the keyword and the trimmed type number, e.g. Earth
                                // Projection 8.
                                coordSys.AppendFormat("Earth Projection {0}", _projectionParams[j].ToString().Trim());
                                added = true;
                                continue;
                            case 1:
                                int customDatum;
                                // The same custom test as in ParseParams, repeated here to decide
                                // how index 2 is written.
                                if (int.TryParse(_projectionParams[j].ToString().Trim(), out customDatum))
                                {

                                    if (customDatum == 9999 || customDatum == 999)
                                    {
                                        //we need to no append the unit because we auto generate it at index#2 which is 7
                                        unitsNeedAdding = false;
                                    }
                                }

                                // The datum is copied as stored, trimmed, whether or not it
                                // parsed.
                                coordSys.Append(_projectionParams[j].ToString().Trim());
                                continue;
                            case 2:
                                // For a non-custom list, index 2 is replaced by the derived unit,
                                // so a stored " \"m\"" comes out as "\"m\"". A lat/long list with
                                // a third entry gets "\"degree\"" here. A custom list keeps its
                                // stored text.
                                if (unitsNeedAdding)
                                {
                                    coordSys.Append(UnitCodeToUnitString(this.UnitCode, true));
                                }
                                else
                                {
                                    coordSys.Append(_projectionParams[j].ToString().Trim());
                                }
                                continue;
                            default:
                                // Entries from index 3 onward are copied trimmed and in order.
                                coordSys.Append(_projectionParams[j].ToString().Trim());
                                continue;
                        }
                    }
                }
            }
            // Nothing checks the entry count against a particular projection type, so the output
            // has exactly as many values as were stored.
            return coordSys.ToString();
        }

        /// <summary>
        /// Convert back to a TeltaTro Pro Registry String
        /// </summary>
        /// <returns>TeltaTro Pro registry string (i.e. "PROJ=1,0, "m", -86, 0, 0.999, 500000, 0")</returns>
        public string ToProjectionParamsString()
        {
            // Worked example: description "UTM", EPSG 1234 and entries ["8", "0", "\"m\""] give
            // "UTM\p1234", 8, 0, "m". Unlike ToCoordSysString, the stored unit is written
            // unchanged, not regenerated from UnitCode.
            StringBuilder regString = new StringBuilder();

            if (_epsgCode != -1)
            {
                // The escaped format writes a literal backslash and p between the description and
                // the EPSG code, all inside one pair of quotes.
                regString.AppendFormat("\"{0}\\p{1}\"", _description, _epsgCode);
            }
            else
            {
                regString.AppendFormat("\"{0}\"", _description);
            }

            if (_projectionParams.Length > 0)
            {
                // Every entry gets a leading ", ", so the list follows the quoted description
                // directly. Boxed ints go through ToString. Entries from the COORDSYS constructor
                // appear lowercased.
                for (int j = 0; j < _projectionParams.Length; j++)
                {
                    regString.Append(", ");

                    regString.Append(_projectionParams[j].ToString().Trim());

                }
            }
            return regString.ToString();
        }

        /// <summary>
        /// Overridden version of ToString that provides a provides the Name. Useful when binding to lists.
        /// </summary>
        /// <returns>Name of Projection</returns>
        public override string ToString()
        {
            // Returns the stored description as is, so an instance built with a null description
            // returns null here.
            return _description;
        }

        /// <summary>
        /// Converts from a TeltaTro Pro unit code to a TeltaTro Pro unit string, optionally including quotes
        /// i.e. UnitCodeToUnitString(0, true) will return \"mi\" while UnitCodeToUnitString(0, false) will return mi
        /// </summary>
        /// <param name="unitCode">TeltaTro Pro unit code (integer)</param>
        /// <param name="addQuotes">Add Quotes or not</param>
        /// <returns>TeltaTro Pro unit string as a string</returns>
        public static string UnitCodeToUnitString(int unitCode, bool addQuotes)
        {
            // Casts to the enum without range checks; an int that matches no listed member falls
            // to the default branch and yields "m".
            return UnitCodeToUnitString((UnitCode)unitCode, addQuotes);
        }

        /// <summary>
        /// Converts from a TeltaTro Pro unit code to a TeltaTro Pro unit string, optionally including quotes
        /// </summary>
        /// <param name="unitCode">TeltaTro Pro unit code (integer)</param>
        /// <param name="addQuotes">Add Quotes or not</param>
        /// <returns>TeltaTro Pro unit string as a string</returns>
        public static string UnitCodeToUnitString(UnitCode unitCode, bool addQuotes)
        {
            // Maps each listed member to the short form that UnitStringToUnitCode also accepts;
            // anything else, including out-of-range casts, becomes "m".
            string unitString;
            switch (unitCode)
            {
                case UnitCode.Miles:
                    unitString = "mi";
                    break;
                case UnitCode.Kilometers:
                    unitString = "km";
                    break;
                case UnitCode.Inches:
                    unitString = "in";
                    break;
                case UnitCode.Feet:
                    unitString = "ft";
                    break;
                case UnitCode.Yards:
                    unitString = "yd";
                    break;
                case UnitCode.Millimeters:
                    unitString = "mm";
                    break;
                case UnitCode.Centimeters:
                    unitString = "cm";
                    break;
                case UnitCode.Meters:
                    unitString = "m";
                    break;
                case UnitCode.SurveyFeet:
                    unitString = "survey ft";
                    break;
                case UnitCode.NauticalMiles:
                    unitString = "nmi";
                    break;
                case UnitCode.Links:
                    unitString = "li";
                    break;
                case UnitCode.Chains:
                    unitString = "ch";
                    break;
                case UnitCode.Rods:
                    unitString = "rd";
                    break;
                case UnitCode.Degree:
                    unitString = "degree";
                    break;
                default:
                    unitString = "m";
                    break;
            }

            // Quoting matches the form used inside COORDSYS text, e.g. Feet gives "\"ft\"".
            if (addQuotes)
            {
                unitString = string.Format("\"{0}\"", unitString);
            }

            return unitString;
        }

        /// <summary>
        /// Converts from a TeltaTro Pro unit string to a TeltaTro Pro unit code
        /// </summary>
        /// <param name="unitString">TeltaTro Pro unit string</param>
        /// <returns>TeltaTro Pro unit code</returns>
        public static UnitCode UnitStringToUnitCode(string unitString)
        {
            UnitCode unitCode;
            // Input is trimmed and lowercased, so " \"FT\" " becomes "\"ft\"" and gives Feet.
            // Spaces inside the quotes are not removed, so a quoted value only matches the exact
            // forms listed. A null argument throws NullReferenceException from the Trim call.
            switch (unitString.Trim().ToLower())
            {
                case "\"mi\"":
                case "mi":
                case "miles":
                case "mile":
                // Numeric text is accepted as well: 0 to 9 and 30 to 32 map to the units grouped
                // with them, so a parameter stored as a number still resolves.
                case "0":
                    unitCode = UnitCode.Miles;
                    break;
                case "\"km\"":
                case "km":
                case "kilometers":
                case "kilometer":
                case "1":
                    unitCode = UnitCode.Kilometers;
                    break;
                case "\"in\"":
                case "in":
                case "inches":
                case "inche":
                case "2":
                    unitCode = UnitCode.Inches;
                    break;
                case "\"ft\"":
                case "ft":
                case "feet":
                case "foot":
                case "3":
                    unitCode = UnitCode.Feet;
                    break;
                case "\"yd\"":
                case "yd":
                case "yards":
                case "yard":
                case "4":
                    unitCode = UnitCode.Yards;
                    break;
                case "\"mm\"":
                case "mm":
                case "millimeters":
                case "millimeter":
                case "5":
                    unitCode = UnitCode.Millimeters;
                    break;
                case "\"cm\"":
                case "cm":
                case "centimeters":
                case "centimeter":
                case "6":
                    unitCode = UnitCode.Centimeters;
                    break;
                case "\"m\"":
                case "m":
                case "meters":
                case "meter":
                case "7":
                    unitCode = UnitCode.Meters;
                    break;
                case "\"survey ft\"":
                case "survey ft":
                case "surveyfeet":
                case "survey feet":
                case "survey foot":
                case "8":
                    unitCode = UnitCode.SurveyFeet;
                    break;
                case "\"nmi\"":
                case "nmi":
                case "nauticalmiles":
                case "nautical miles":
                case "nautical mile":
                case "9":
                    unitCode = UnitCode.NauticalMiles;
                    break;
                 case "\"li\"":
                case "li":
                case "links":
                case "link":
                case "30":
                    unitCode = UnitCode.Links;
                    break;
                 case "\"ch\"":
                case "ch":
                case "chains":
                case "chain":
                case "31":
                    unitCode = UnitCode.Chains;
                    break;
                 case "\"rd\"":
                case "rd":
                case "rods":
                case "rod":
                case "32":
                    unitCode = UnitCode.Rods;
                    break;
                // Degree is matched only in its unquoted forms and the degree sign; there is no
                // quoted case for it.
                case "degree":
                case "deg":
                case "°":
                    unitCode = UnitCode.Degree;
                    break;
                default:
                    // Any unmatched text, including an empty string, maps to Meters without
                    // signalling an error.
                    unitCode = UnitCode.Meters;
                    break;
            }
            return unitCode;
            
        }


        /// <summary>
        /// Converts from a TeltaTro Pro projection number to a string representation
        /// </summary>
        /// <param name="projectionType">TeltaTro Pro projection number</param>
        /// <returns>String representation (ProjectionType.Earth i.e. Cassini-Soldner)</returns>
        public static string ProjectionTypeToString(int projectionType)
        {
            // Worked example: 2008 is reduced by 2000 to 8 and gives "Transverse Mercator
            // (Gauss-Kruger)" with no suffix. Codes from 3000 upward are matched as given and
            // always get the affine suffix.
            string returnString;
            bool causedByAffine = false;
            // Only the range 2000 to 2999 is shifted; codes below 2000 are matched directly.
            if ((projectionType >= 2000) && (projectionType < 3000))
            {
                projectionType -= 2000;
            }
            else if (projectionType >= 3000)
            {
                // Marks the result for the suffix appended after the lookup.
                causedByAffine = true;
            }

            switch (projectionType)
            {
                case 9:
                    returnString = "Albers Equal-Area Conic";
                    break;
                case 28:
                    returnString = "Azimuthal Equidistant (all origin latitudes)";
                    break;
                case 5:
                    returnString = "Azimuthal Equidistant (polar aspect only)";
                    break;
                case 30:
                    returnString = "Cassini-Soldner";
                    break;
                case 2:
                    returnString = "Cylindrical Equal-Area";
                    break;
                case 14:
                    returnString = "Eckert IV";
                    break;
                case 15:
                    returnString = "Eckert VI";
                    break;
                case 6:
                    returnString = "Equidistant Conic (Simple Conic)";
                    break;
                case 17:
                    returnString = "Gall";
                    break;				
                case 7:
                    returnString = "Hotine Oblique Mercator";
                    break;
                case 4:
                    returnString = "Lambert Azimuthal Equal-Area (polar aspect only)";
                    break;
                case 29:
                    returnString = "Lambert Azimuthal Equal-Area";
                    break;
                case 3:
                    returnString = "Lambert Conformal Conic";
                    break;
                case 19:
                    returnString = "Lambert Conformal Conic (modified for Belgium 1972)";
                    break;
                case 1:
                    returnString = "Longitude/Latitude";
                    break;
                case 10:
                    returnString = "Mercator";
                    break;
                case 11:
                    returnString = "Miller Cylindrical";
                    break;
                case 13:
                    returnString = "Mollweide";
                    break;
                case 18:
                    returnString = "New Zealand Map Grid";
                    break;
                case 31:
                    returnString = "Prince Edward Island Double Stereographic";
                    break;
                case 27:
                    returnString = "Polyconic";
                    break;
                case 26:
                    returnString = "Regional Mercator";
                    break;
                case 12:
                    returnString = "Robinson";
                    break;
                case 16:
                    returnString = "Sinusoidal";
                    break;
                case 20:
                    returnString = "Stereographic";
                    break;
                case 25:
                    returnString = "Swiss Oblique Mercator";
                    break;
                case 8:
                    returnString = "Transverse Mercator (Gauss-Kruger)";
                    break;
                case 21:
                    returnString = "Transverse Mercator (modified for Danish System 34 Jylland-Fyn)";
                    break;
                case 22:
                    returnString = "Transverse Mercator (modified for Danish System 34 Sjaelland)";
                    break;
                case 23:
                    returnString = "Transverse Mercator (modified for Danish System 34/45 Bornholm)";
                    break;
                case 24:
                    returnString = "Transverse Mercator (modified for Finnish KKJ)";
                    break;
                case 0:
                    returnString = "Non-Earth";
                    break;
                // Negative and unlisted codes give "Unknown", with the affine suffix added as well
                // when the code is 3000 or more.
                default:
                    returnString = "Unknown";
                    break;
            }

            // The suffix is added after the switch, so it also applies when the lookup returned
            // "Unknown".
            if (causedByAffine)
            {
                returnString += " (Affine Transformation)";
            }

            return returnString;
		}

        /// <summary>
        /// Converts from a datum number to a string representation
        /// </summary>
        /// <param name="datumType">TeltaTro Pro datum number</param>
        /// <returns>String representation (Datum.WGS84 i.e. World Geodetic System 1984 (WGS 84))</returns>
        public static string DatumTypeToString(int datumType)
        {
            // Plain lookup from number to display name. Several numbers share one name, e.g. 62 to
            // 73 all give NAD 27, 50 and 51 give Luzon, and 1007 to 1009 give the same AGD 66
            // text, so a name cannot be mapped back to a single number.
            string returnString;

            switch (datumType)
            {
                // 999 is one of the two custom datum values that ParseParams and ToCoordSysString
                // test for.
                case 999:
                    returnString = "Custom (no rotation)";
                    break;
                case 1:
                    returnString = "Adindan";
                    break;
                case 2:
                    returnString = "Afgooye";
                    break;
                case 3:
                    returnString = "Ain el Abd 1970";
                    break;
                case 4:
                    returnString = "Anna 1 Astro 1965";
                    break;
                case 5:
                    returnString = "Arc 1950";
                    break;
                case 6:
                    returnString = "Arc 1960";
                    break;
                case 7:
                    returnString = "Ascension Island 1958";
                    break;
                case 8:
                    returnString = "Astro Beacon E";
                    break;
                case 9:
                    returnString = "Astro B4 Sorol Atoll";
                    break;
                case 10:
                    returnString = "Astro DOS 71/4";
                    break;
                case 11:
                    returnString = "Astronomic Station 1952";
                    break;
                case 12:
                    returnString = "Australian Geodetic 1966 (AGD 66)";
                    break;
                case 13:
                    returnString = "Australian Geodetic 1984 (AGD 84)";
                    break;
                case 14:
                    returnString = "Bellevue (IGN)";
                    break;
                case 15:
                    returnString = "Bermuda 1957";
                    break;
                case 16:
                    returnString = "Bogota Observatory";
                    break;
                case 17:
                    returnString = "Campo Inchauspe";
                    break;
                case 18:
                    returnString = "Canton Astro 1966";
                    break;
                case 19:
                    returnString = "Cape";
                    break;
                case 20:
                    returnString = "Cape Canaveral";
                    break;
                case 21:
                    returnString = "Carthage";
                    break;
                case 22:
                    returnString = "Chatham 1971";
                    break;
                case 23:
                    returnString = "Chua Astro";
                    break;
                case 24:
                    returnString = "Corrego Alegre";
                    break;
                case 25:
                    returnString = "Djakarta (Batavia)";
                    break;
                case 26:
                    returnString = "DOS 1968";
                    break;
                case 27:
                    returnString = "Easter Island 1967";
                    break;
                case 28:
                    returnString = "European 1950 (ED 50)";
                    break;
                case 29:
                    returnString = "European 1979 (ED 79)";
                    break;
                case 30:
                    returnString = "Gandajika Base";
                    break;
                case 31:
                    returnString = "New Zealand Geodetic Datum 1949 (NZGD 49)";
                    break;
                case 32:
                    returnString = "Geodetic Reference System 1967 (GRS 67)";
                    break;
                case 33:
                    returnString = "Geodetic Reference System 1980 (GRS 80)";
                    break;
                case 34:
                    returnString = "Guam 1963";
                    break;
                case 35:
                    returnString = "GUX 1 Astro";
                    break;
                case 36:
                    returnString = "Hito XVIII 1963";
                    break;
                case 37:
                    returnString = "Hjorsey 1955";
                    break;
                case 38:
                    returnString = "Hong Kong 1963";
                    break;
                case 39:
                    returnString = "Hu-Tzu-Shan";
                    break;
                case 40:
                    returnString = "Indian";
                    break;
                case 41:
                    returnString = "Indian";
                    break;
                case 42:
                    returnString = "Ireland 1965";
                    break;
                case 43:
                    returnString = "ISTS 073 Astro 1969";
                    break;
                case 44:
                    returnString = "Johnston Island 1961";
                    break;
                case 45:
                    returnString = "Kandawala";
                    break;
                case 46:
                    returnString = "Kerguelen Island";
                    break;
                case 47:
                    returnString = "Kertau 1948";
                    break;
                case 48:
                    returnString = "L.C. 5 Astro";
                    break;
                case 49:
                    returnString = "Liberia 1964";
                    break;
                case 50:
                case 51:
                    returnString = "Luzon";
                    break;
                case 52:
                    returnString = "Mahe 1971";
                    break;
                case 53:
                    returnString = "Marco Astro";
                    break;
                case 54:
                    returnString = "Massawa";
                    break;
                case 55:
                    returnString = "Merchich";
                    break;
                case 56:
                    returnString = "Midway Astro 1961";
                    break;
                case 57:
                    returnString = "Minna";
                    break;
                case 58:
                case 59:
                case 60:
                    returnString = "Nahrwan";
                    break;
                case 61:
                    returnString = "Naparima, BWI";
                    break;
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                    returnString = "North American 1927 (NAD 27)";
                    break;
                case 74:
                    returnString = "North American 1983 (NAD 83)";
                    break;
                case 75:
                    returnString = "Observatorio 1966";
                    break;
                case 76:
                    returnString = "Old Egyptian";
                    break;
                case 77:
                    returnString = "Old Hawaiian";
                    break;
                case 78:
                    returnString = "Oman";
                    break;
                case 79:
                    returnString = "Ordnance Survey of Great Britain 1936";
                    break;
                case 80:
                    returnString = "Pico de las Nieves";
                    break;
                case 81:
                    returnString = "Pitcairn Astro 1967";
                    break;
                case 82:
                    returnString = "Provisional South American 1956";
                    break;
                case 83:
                    returnString = "Puerto Rico";
                    break;
                case 84:
                    returnString = "Qatar National";
                    break;
                case 85:
                    returnString = "Qornoq";
                    break;
                case 86:
                    returnString = "Reunion";
                    break;
                case 87:
                    returnString = "Rome 1940";
                    break;
                case 88:
                    returnString = "Santo (DOS)";
                    break;
                case 89:
                    returnString = "Sao Braz";
                    break;
                case 90:
                    returnString = "Sapper Hill 1943";
                    break;
                case 91:
                    returnString = "Schwarzeck";
                    break;
                case 92:
                    returnString = "South American 1969";
                    break;
                case 93:
                    returnString = "South Asia";
                    break;
                case 94:
                    returnString = "Southeast Base";
                    break;
                case 95:
                    returnString = "Southwest Base";
                    break;
                case 96:
                    returnString = "Timbalai 1948";
                    break;
                case 97:
                    returnString = "Tokyo";
                    break;
                case 98:
                    returnString = "Tristan Astro 1968";
                    break;
                case 99:
                    returnString = "Viti Levu 1916";
                    break;
                case 100:
                    returnString = "Wake-Eniwetok 1960";
                    break;
                case 101:
                    returnString = "World Geodetic System 1960 (WGS 60)";
                    break;
                case 102:
                    returnString = "World Geodetic System 1966 (WGS 66)";
                    break;
                case 103:
                    returnString = "World Geodetic System 1972 (WGS 72)";
                    break;
                case 104:
                    returnString = "World Geodetic System 1984 (WGS 84)";
                    break;
                case 105:
                    returnString = "Yacare";
                    break;
                case 106:
                    returnString = "Zanderij";
                    break;
                case 107:
                    returnString = "Nouvelle Triangulation Francaise (NTF) Greenwich Prime Meridian";
                    break;
                case 108:
                    returnString = "European 1987 (ED 87)";
                    break;
                case 109:
                    returnString = "Netherlands";
                    break;
                case 110:
                    returnString = "Belgium";
                    break;
                case 111:
                    returnString = "NWGL 10";
                    break;
                case 112:
                    returnString = "Rikets Triangulering 1990 (RT 90)";
                    break;
                case 113:
                    returnString = "Lisboa (DLx)";
                    break;
                case 114:
                    returnString = "Melrica 1973 (D73)";
                    break;
                case 115:
                    returnString = "EUREF 89";
                    break;
                case 116:
                    returnString = "GDA 94";
                    break;
                case 117:
                    returnString = "NZGD 2000";
                    break;
                case 118:
                    returnString = "American Samoa";
                    break;
                case 119:
                    returnString = "Antigua Island Astro 1943";
                    break;
                case 120:
                    returnString = "Ayabelle Lighthouse";
                    break;
                case 121:
                    returnString = "Bukit Rimpah";
                    break;
                case 122:
                    returnString = "Co-Ordinate System 1937 of Estonia";
                    break;
                case 123:
                    returnString = "Dabola";
                    break;
                case 124:
                    returnString = "Deception Island";
                    break;
                case 125:
                    returnString = "Fort Thomas 1955";
                    break;
                case 126:
                    returnString = "Graciosa Base SW 1948";
                    break;
                case 127:
                    returnString = "Herat North";
                    break;
                case 128:
                    returnString = "Hermannskogel";
                    break;
                case 129:
                    returnString = "Indian";
                    break;
                case 130:
                    returnString = "Indian 1954";
                    break;
                case 131:
                    returnString = "Indian 1960";
                    break;
                case 132:
                    returnString = "Indian 1975";
                    break;
                case 133:
                    returnString = "Indonesian 1974";
                    break;
                case 134:
                    returnString = "ISTS 061 Astro 1968";
                    break;
                case 135:
                    returnString = "Kusaie Astro 1951";
                    break;
                case 136:
                    returnString = "Leigon";
                    break;
                case 137:
                    returnString = "Montserrat Island Astro 1958";
                    break;
                case 138:
                    returnString = "MPoraloko";
                    break;
                case 139:
                    returnString = "North Sahara 1959";
                    break;
                case 140:
                    returnString = "Observatorio Meteorologico 1939";
                    break;
                case 141:
                    returnString = "Point 58";
                    break;
                case 142:
                    returnString = "Pointe Noire 1948";
                    break;
                case 143:
                    returnString = "Porto Santo 1936";
                    break;
                case 144:
                    returnString = "Selvagem Grande 1938";
                    break;
                case 145:
                    returnString = "Sierra Leone 1960";
                    break;
                case 146:
                    returnString = "S-JTSK";
                    break;
                case 147:
                    returnString = "Tananarive Observatory 1925";
                    break;
                case 148:
                    returnString = "Voirol 1874";
                    break;
                case 149:
                    returnString = "Voirol 1960";
                    break;
                case 150:
                    returnString = "Hartbeesthoek 94";
                    break;
                case 1000:
                    returnString = "Potsdam,Rauenberg,Deutsches Hauptdreicksnetz (DHDN)";
                    break;
                case 1001:
                    returnString = "Pulkovo 1942";
                    break;
                case 1002:
                    returnString = "Nouvelle Triangulation Francaise (NTF) Paris Prime Meridian";
                    break;
                case 1003:
                    returnString = "Switzerland (CH 1903)";
                    break;
                case 1004:
                    returnString = "Hungarian Datum (HD 72)";
                    break;
                case 1005:
                    returnString = "Cape, 7 parameter";
                    break;
                case 1006:
                    returnString = "AGD 84, 7 parameter";
                    break;
                case 1007:
                    returnString = "AGD 66, 7 parameter";
                    break;
                case 1008:
                    returnString = "AGD 66, 7 parameter";
                    break;
                case 1009:
                    returnString = "AGD 66, 7 parameter";
                    break;
                case 1010:
                    returnString = "NZGD 49, 7 parameter";
                    break;
                case 1011:
                    returnString = "Rikets Triangulering 1990 (RT 90), 7 parameter";
                    break;
                case 1012:
                    returnString = "Russia PZ90";
                    break;
                case 1013:
                    returnString = "Russia SK95";
                    break;
                case 1016:
                    returnString = "KKJ";
                    break;
              default:
                    // The other custom value, 9999, is handled in the default branch and has the
                    // same effect as a separate case.
                    if (datumType == 9999)
                    {
                        returnString = "Custom";
                    }
                    else
                    {
                        returnString = "Unknown";
                    }
                    break;
            }
            return returnString;
        }


        /// <summary>
        /// use EPSG to ERMapper mapping file to determine datum and projection
        /// </summary>
        /// <param name="epsgCode">EPSG code</param>
        /// <param name="projection">corresponding ERMapper projection text</param>
        /// <param name="datum">corresponding ERMapper datum text</param>
        /// <returns>true if the EPSG code was found in the mapping file</returns>
        public static bool EPSGCodeToTeltaTroProjectionAndDatum(int epsgCode, out string projection, out string datum)
        {
            // The registry value PROJ_FILE is read as a file path, its directory is taken and
            // EPSGtoERMapper.dat is appended. GetValue returns the supplied default when the value
            // is absent and null when the key is missing, and the ?? covers the second case with
            // the same default path.
            string mapFileName = Path.Combine(Path.GetDirectoryName((string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Galrono\\Common\\", "PROJ_FILE", @"c:\Program Files\Galrono\Common\Projections\file.prj") ?? @"c:\Program Files\Galrono\Common\Projections\file.prj"), "EPSGtoERMapper.dat");
            // A fixed en-US culture makes parsing of the first field independent of the machine's
            // regional settings.
            CultureInfo cultureinfo = US_CULTURE;
            char[] separator = new char[] { ',' };
            string[] values;
            string line;
            int epsg;
            // NumberStyles.Any lets the code field carry surrounding whitespace, a sign or en-US
            // thousands separators and still parse.
            NumberStyles styles = NumberStyles.Any;
            
            // Both outs are set to empty strings before the search so they are assigned on every
            // path.
            projection = string.Empty;
            datum = string.Empty;

            // A missing file skips the search entirely and the method returns false.
            if (File.Exists(mapFileName))
            {
                TextReader EPSGMapReader = new StreamReader(mapFileName);
                try
                {
                    // Lines are read in order and the first line whose code matches wins, so later
                    // lines with the same code are never seen.
                    while ((line = EPSGMapReader.ReadLine()) != null)
                    {
                        try
                        {
                            // Expected line shape: code, projection, datum, e.g. "1234,PROJ,DATUM"
                            // gives projection "PROJ" and datum "DATUM". The fields are not
                            // trimmed and extra fields are ignored.
                            values = line.Split(separator);
                            // A first field that is not numeric, such as a heading, fails TryParse
                            // and the loop moves on to the next line.
                            if ((int.TryParse(values[0], styles, cultureinfo, out epsg)) && epsg == epsgCode)
                            {
                                projection = values[1];
                                datum = values[2];
                                // Returning from inside the try still runs the finally block, so
                                // the reader is disposed on a match as well.
                                return true;
                            }
                        }
                        catch
                        {
                            // skip this line
                            continue;
                        }
                    }
                }
                finally
                {
                    // The reader is created before the try, so it is always non-null here;
                    // disposing it closes the file.
                    if (EPSGMapReader != null)
                    {
                        ((IDisposable)EPSGMapReader).Dispose();
                    }
                }
            }

            // Reached when the file is absent or when no line matched the requested code.
            return false;
        }

        // common culture info
        private static CultureInfo US_CULTURE = new System.Globalization.CultureInfo("en-US");
    }
}
