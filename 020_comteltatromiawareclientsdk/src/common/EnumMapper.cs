/*
 * Converts numeric unit, route and place codes into the stub enumerations, and converts between
 * unit strings and DistanceUnitType in both directions. The three short-input mappers each start
 * from a default and run independent equality checks, so a code that matches nothing yields the
 * default rather than an error. The two MapDistanceUnit overloads accept a unit string either as a
 * colon-qualified code or as an enum member name, and produce the colon-qualified form.
 */
namespace com.teltatro.miaware.clientsdk.common
{
	using DistanceUnitType = com.teltatro.miaware.clientsdk.stub.DistanceUnitType;
	using NamedPlaceClassification = com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification;
	using RoutePreferenceType = com.teltatro.miaware.clientsdk.stub.RoutePreferenceType;
	
	public class EnumMapper
	{
		
		/// <summary>
		/// Matches the short against each classification's numeric value; any unmatched code, for
		/// example 99, leaves the initial CountrySubdivision.
		/// </summary>
		public static NamedPlaceClassification mapNamedPlaceClassification (short NamedPlaceClassificationProperty)
		{
			
			NamedPlaceClassification nameClass = NamedPlaceClassification.CountrySubdivision;
			if (NamedPlaceClassificationProperty.Equals((System.Int16) NamedPlaceClassification.CountrySubdivision))
			{
				nameClass = NamedPlaceClassification.CountrySubdivision;
			}
			if (NamedPlaceClassificationProperty.Equals((System.Int16) NamedPlaceClassification.CountrySecondarySubdivision))
			{
				nameClass = NamedPlaceClassification.CountrySecondarySubdivision;
			}
			if (NamedPlaceClassificationProperty.Equals((System.Int16) NamedPlaceClassification.Municipality))
			{
				nameClass = NamedPlaceClassification.Municipality;
			}
			if (NamedPlaceClassificationProperty.Equals((System.Int16) NamedPlaceClassification.MunicipalitySubdivision))
			{
				nameClass = NamedPlaceClassification.MunicipalitySubdivision;
			}
			
			return nameClass;
		}
		
		public static RoutePreferenceType mapRoutePreference (short RoutePreferenceProperty)
		{
			
			// Fastest is both the first match and the fallback, so an unrecognized preference code
			// is treated as fastest.
			RoutePreferenceType routePreference = RoutePreferenceType.Fastest;
			if (RoutePreferenceProperty.Equals(RoutePreference.PREFERENCE_FASTEST))
				routePreference = RoutePreferenceType.Fastest;
			if (RoutePreferenceProperty.Equals(RoutePreference.TRANSPORT_PEDESTRIAN))
				routePreference = RoutePreferenceType.Pedestrian;
			if (RoutePreferenceProperty.Equals(RoutePreference.PREFERENCE_SHORTEST))
				routePreference = RoutePreferenceType.Shortest;
			
			return routePreference;
		}
		
		public static DistanceUnitType mapDistanceUnit (short DistanceUnitProperty)
		{
			
			// Any code matching none of M, FT, KM, MI or YD falls through to this KM default.
			DistanceUnitType distanceUnit = DistanceUnitType.KM;
			if (DistanceUnitProperty.Equals((System.Int16) DistanceUnitType.M))
			{
				distanceUnit = DistanceUnitType.M;
			}
			if (DistanceUnitProperty.Equals((System.Int16) DistanceUnitType.FT))
			{
				distanceUnit = DistanceUnitType.FT;
			}
			if (DistanceUnitProperty.Equals((System.Int16) DistanceUnitType.KM))
			{
				distanceUnit = DistanceUnitType.KM;
			}
			if (DistanceUnitProperty.Equals((System.Int16) DistanceUnitType.MI))
			{
				distanceUnit = DistanceUnitType.MI;
			}
			if (DistanceUnitProperty.Equals((System.Int16) DistanceUnitType.YD))
			{
				distanceUnit = DistanceUnitType.YD;
			}
			
			return distanceUnit;
		}

        /// <summary>
        /// A null string yields M. A string with a colon is lowercased and compared against the
        /// fixed codes below, and one that matches none of them also stays M. A string without a
        /// colon is parsed case-insensitively as a member name, so "km" gives KM. Enum.Parse throws
        /// ArgumentException for a name that is not a member.
        /// </summary>
        public static DistanceUnitType MapDistanceUnit(System.String unit)
        {
            DistanceUnitType distanceUnit = DistanceUnitType.M;
            if (unit != null)
            {
                if (unit.IndexOf(":") != -1)
                {
                    // Lowercasing lets "EPSG:9001" and "epsg:9001" map alike.
                    System.String lcUnit = unit.ToLower();
                    if (lcUnit.Equals("epsg:9093"))
                    {
                        distanceUnit = DistanceUnitType.MI;
                    }
                    else
                    {
                        if (lcUnit.Equals("epsg:9002"))
                        {
                            distanceUnit = DistanceUnitType.FT;
                        }
                        else
                        {
                            if (lcUnit.Equals("epsg:9036"))
                            {
                                distanceUnit = DistanceUnitType.KM;
                            }
                            else
                            {
                                if (lcUnit.Equals("epsg:9001"))
                                {
                                    distanceUnit = DistanceUnitType.M;
                                }
                                else
                                {
                                    if (lcUnit.Equals("teltatro:linearunit4"))
                                    {
                                        distanceUnit = DistanceUnitType.YD;
                                    }
                                    else
                                    {
                                        // Two different strings map to MI, but the reverse
                                        // overload only produces the epsg:9093 form, so this
                                        // string does not survive a round trip.
                                        if (lcUnit.Equals("teltatro:linearunit6"))
                                        {
                                            distanceUnit = DistanceUnitType.MI;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    distanceUnit = (DistanceUnitType)System.Enum.Parse(typeof(DistanceUnitType), unit, true);
                }
            }
            return distanceUnit;
        }

        /// <summary>
        /// Produces the colon-qualified code string for a unit; only FT, KM, M and YD have their
        /// own cases.
        /// </summary>
        public static System.String MapDistanceUnit(DistanceUnitType du)
        {
            System.String unit = null;
            switch ((int)du)
            {
                case (int)DistanceUnitType.FT:

                    unit = "epsg:9002";
                    break;
                case (int)DistanceUnitType.KM:

                    unit = "epsg:9036";
                    break;
                case (int)DistanceUnitType.M:

                    unit = "epsg:9001";
                    break;
                case (int)DistanceUnitType.YD:

                    unit = "teltatro:linearunit4";
                    break;

                // MI and any value outside the listed cases, including a numeric cast not defined
                // in the enum, all end up as epsg:9093.
                default:

                    unit = "epsg:9093";
                    break;
            }

            return unit;
        }
	}
}
