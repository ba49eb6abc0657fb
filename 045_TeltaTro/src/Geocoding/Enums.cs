using System;
using System.Collections.Generic;

namespace TeltaTro.Geocoding
{
    /// <summary>
    /// Enumeration that is used to define the types of Geocode.
    /// </summary>
    public enum GeocodeType
    {
        /// <summary>
        /// For a request to geocode to the street level. Default geocode type.
        /// </summary>
        MATCH_ADDRESS = 0,

        /// <summary>
        /// Matches Postcodes
        /// </summary>
        MATCH_POSTCODE = 1,
        /// <summary>
        /// Matches Points of Interest
        /// </summary>
        MATCH_POI = 2,

        /// <summary>
        /// Matches Cities
        /// </summary>
        MATCH_CITIES = 3,

        /// <summary>
        /// Matches Geographic features
        /// </summary>
        MATCH_GEOGRAPHIC = 4,

        /// <summary>
        /// Match to standardize only
        /// </summary>
        MATCH_STANDARDIZE_ONLY = 5,
        /// <summary>
        /// Match to Browse
        /// </summary>
        MATCH_BROWSE = 6,

    }
    /// <summary>
    /// Enumeration that is used to define the address range parity for a particular candidate address range.
    /// </summary>
    public enum AddressRangeParity
    {
        /// <summary>
        /// Address Range Parity is Unknown
        /// </summary>
        UNKNOWN = -1,
        /// <summary>
        /// Address Range Parity is both odd and even.
        /// </summary>
        BOTH = 0,
        /// <summary>
        /// Address range Parity is odd.
        /// </summary>
        ODD = 1,
        /// <summary>
        /// Address Range Parity is even.
        /// </summary>
        EVEN = 2
    }

    /// <summary>
    /// Enumeration that is used to define the address range side for a particular candidate address range.
    /// </summary>
    public enum AddressStreetSide
    {
        /// <summary>
        /// Unknown street side.
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// Address Street Side is left.
        /// </summary>
        LEFT = 1,
        /// <summary>
        /// Address Street Side is right.
        /// </summary>
        RIGHT = 2,
    }

    /// <summary>
    /// Enumeration that is used to make Cartographic Query constraint easier.
    /// </summary>
    public enum DictionaryUsage
    {
        /// <summary>
        /// If this flag is set. then both Application provided Dictionary and Universal Dictionaries are used for Standardisation and Geocoding
        /// </summary>
        AD_AND_UD = 0,
        /// <summary>
        /// Indicates that Only Application provided Dictionary will be used for Standardisation and Geocoding
        /// </summary>
        AD_ONLY = 1,
        /// <summary>
        /// Indicates that if all values/attributes of the Address/POI Query is available in the Application Dictionary, then the query is executed against this dictionary.
        ///If some or none of the values/attributes are not found in the Application Dictionary, then the query is executed against the default/universal dictionary.
        /// </summary>
        PREFER_AD = 2,
        /// <summary>
        /// Indicates that if all values/attributes of the Address/POI Query is available in the Default/Universal Dictionary, then the query is executed against this dictionary.
        ///If some or none of the values/attributes are not found in the Default/Universal Dictionary, then the query is executed against the Application provided dictionary
        /// </summary>
        PREFER_UD = 3,
        /// <summary>
        /// Indicates that only Default/Universal Dictionary will be used for Standardisation and Geocoding
        /// </summary>
        UD_ONLY = 4,
    }

    /// <summary>
    /// Enumeration that is used to define match codes.
    /// </summary>
    internal enum PrecisionMatchCode
    {
        /// <summary>
        /// Values are explicit, so each member keeps its number if members are reordered. 0 means
        /// the candidate has no coordinates.
        /// </summary>
        MATCH_PRECISION_NO_COORDINATES_AVAILABLE = 0,
        /// <summary>
        /// Street-level codes are not contiguous: interpolated and shape path are 1 and 2, while
        /// intersection is 6.
        /// </summary>
        MATCH_PRECISION_STREET_LEVEL_INTERPOLATED = 1,
        MATCH_PRECISION_STREET_LEVEL_SHAPE_PATH = 2,
        /// <summary>
        /// Postal-level codes take 3 to 5, with the partial second postal code (4) between the
        /// first postal code and the full second one.
        /// </summary>
        MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_1 = 3,
        MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_2_PARTIAL = 4,
        MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_2 = 5,
        MATCH_PRECISION_STREET_LEVEL_INTERSECTION = 6,
        MATCH_PRECISION_POINT_OF_INTEREST = 7,
        /// <summary>
        /// Geographic codes 8 to 11 follow the AreaName1 to AreaName4 order, which the writer fills
        /// from CountrySubdivision through MunicipalitySubdivision.
        /// </summary>
        MATCH_PRECISION_GEOGRAPHIC_AREANAME1 = 8,
        MATCH_PRECISION_GEOGRAPHIC_AREANAME2 = 9,
        MATCH_PRECISION_GEOGRAPHIC_AREANAME3 = 10,
        MATCH_PRECISION_GEOGRAPHIC_AREANAME4 = 11,
    }
    /// <summary>
    /// Enumeration that is used to define Named Place Classification.
    /// </summary>
    public enum NamedPlaceClassification
    {
        /// <summary>
        /// Country Subdivision. The third tier of geographic subdivisions within a country. It can
        /// indicate a division such as a state, province, county, region, or prefecture.
        /// </summary>
        CountrySubdivision,

        /// <summary>
        /// Country Secondary Subdivision. A country secondary subdivision is the fourth tier of
        /// geographic subdivisions within a country. It can indicate a division such as city, town,
        /// county, village, district, municipality, or district of a large town.
        /// </summary>
        CountrySecondarySubdivision,

        /// <summary>
        /// Municipality. A municipality is the fifth tier of geographic subdivisions within a country. It
        /// can indicate a division such as a city, town, municipality, Zip Code™, ZIP+4®, deliv-
        /// ery statistics area, census tract, or a subdivision of these entities.
        /// </summary>
        Municipality,
        /// <summary>
        /// Municipality Subdivision
        /// </summary>
        MunicipalitySubdivision
    }
}
