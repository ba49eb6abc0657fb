/*
 * Defines the exact element and attribute names, and a few fixed values, that GeocodeXMLWriter
 * writes and that response reading matches against. The names are case-sensitive strings, and the
 * mix of capitalized element names (Address, MainAddress) and camel-case attribute or child names
 * (postCode1, requestType) has to be kept exactly as it is. The constants fall into groups:
 * request envelope and bare queries, address fields, constraint fields, response structure, and
 * per-candidate match flags. They live in one const declaration inside a struct, so each one is a
 * compile-time string substituted wherever it is used.
 */
using System;

namespace TeltaTro.Geocoding.XML
{
    /// <summary>
    /// XML element/attribute name constants used in serialization of requests to XML and deserialization of responses from XML
    /// </summary>
    internal struct XMLConstants
    {
        /// <summary>
        /// REQUEST_TYPE and GEOCODE_TYPE carry the same text, "requestType".
        /// STREET_GEOCODE_REQUEST_TYPE "0" and POSTAL_GEOCODE_REQUEST_TYPE "1" equal the integer
        /// values of GeocodeType.MATCH_ADDRESS and MATCH_POSTCODE, which the writer sends as
        /// numbers. PLACENAME_KEY "PLACE_NAME" is a key put inside AdditionalFields, while
        /// PLACE_NAME "placeName" is an element name. The MustMatch names are keys in the
        /// AdditionalConstraints key/value pairs, not elements. Renaming any value changes the XML
        /// on the wire.
        /// </summary>
        internal const string
            REQUEST_ENVELOPE = "RequestEnvelope",
            LOCALE = "clientLocale",
            ENCODING = "encoding",
            ENCODING_VALUE = "UTF-8",
            GEOCODE_REQUEST = "GeocodeRequest",
            REQUEST_ID = "requestID",
            INPUT_ADDRESS = "InputAddress",
            ADDRESS_ID = "addressID",
            ADDRESS = "Address",
            GET_VERSIONS = "GetVersions",
            GET_LICENSE_INFORMATION = "GetLicenseInformation",
            GET_CONSTRAINTS = "GetConstraints",

        // Address fields
            ADDITIONAL_FIELDS = "AdditionalFields",
            ADDRESS_NUMBER = "AddressNumber",
            AREA_NAME1 = "AreaName1",
            AREA_NAME2 = "AreaName2",
            AREA_NAME3 = "AreaName3",
            AREA_NAME4 = "AreaName4",
            COUNTRY = "Country",
            MAIN_ADDRESS = "MainAddress",
            PLACENAME_KEY = "PLACE_NAME",
            POST_CODE1 = "postCode1",
            POST_CODE2 = "postCode2",
            POST_DIRECTIONAL = "postDirectional",
            POST_THOROUGHFARE_TYPE = "postThoroughfareType",
            PRE_DIRECTIONAL = "preDirectional",
            PRE_THOROUGHFARE_TYPE = "preThoroughfareType",
            PRE_ADDRESS = "preAddress",
            POST_ADDRESS = "postAddress",
            PLACE_NAME = "placeName",
            

            GEOCODE_CONSTRAINTS = "GeocodeConstraints",
            BASE_CONSTRAINTS = "BaseConstraints",
            ADDITIONAL_CONSTRAINTS = "AdditionalConstraints",
            REQUEST_TYPE = "requestType",
            STREET_GEOCODE_REQUEST_TYPE = "0",
            POSTAL_GEOCODE_REQUEST_TYPE = "1",
            KEY_VALUE_PAIR = "KeyValuePair",
            KEY = "Key",
            VALUE = "Value",
            CLOSE_MATCHES_ONLY = "closeMatchesOnly",
            FALLBACK_TO_POSTAL = "fallbackToPostalCentroid",
            FALLBACK_TO_GEOGRAPHIC = "fallbackToGeographicCentroid",

            DICTIONARY_USAGE = "dictionaryUsage",
            GEOCODE_TYPE = "requestType",


            MUST_MATCH_ADDR_NUM = "MustMatchAddrNum",
		    MUST_MATCH_MAIN_ADDR = "MustMatchMainAddr",
		    MUST_MATCH_AREA1 = "MustMatchArea1",      
		    MUST_MATCH_AREA2 = "MustMatchArea2",
		    MUST_MATCH_AREA3 = "MustMatchArea3",
		    MUST_MATCH_AREA4 = "MustMatchArea4",
		    MUST_MATCH_POSTALCODE = "MustMatchPostalCode",
		    MUST_MATCH_COUNTRY = "MustMatchCountry",
		    MUST_MATCH_INPUT = "MustMatchInput",
            MAX_CANDIDATES = "maxCandidates",
            MAX_RANGES = "maxRanges",
            MAX_RANGE_UNITS = "maxRangeUnits",
            OFFSET_FROM_CORNER = "offsetFromCorner",
            OFFSET_FROM_STREET = "offsetFromStreet",
            UNITS_OF_MEASURE = "unitsOfMeasure",
            UNIT_TYPE = "unitType",  
            UNIT_VALUE = "unitValue",  
            POINT = "Point",
            SRS_NAME = "srsName",
            COORD = "coord",
            X = "X",
            Y = "Y",
            

            RESPONSE_CODE = "ResponseCode",
            MESSAGE = "Message",
            REQUEST_RESULT = "RequestResult",
            GEOCODE_SUMMARY = "GeocodeSummary",
            CANDIDATE = "Candidate",
            RESULT_CODE = "RESULT_CODE",
            CENSUS_BLOCK = "CENSUS_BLOCK",
            TOTAL_RANGES = "TotalRangesFound",
            RANGE = "Range",
            LOW_ADDRESS_NUMBER = "lowAddressNumber",
            HIGH_ADDRESS_NUMBER = "highAddressNumber",
            STREET_SIDE = "streetSide",
            RANGE_TYPE = "rangeType",
            TOTAL_RANGE_UNITS_FOUND = "TotalRangeUnitsFound",
            RANGE_UNIT = "RangeUnit",
            LOW_UNIT = "lowUnit",
            HIGH_UNIT = "highUnit",

            RESPONSE_ENVELOPE = "ResponseEnvelope",
            VERSIONS_RESPONSE = "VersionsResponse",
            CONSTRAINTS_REQUEST = "ConstraintsRequest",
            CORE_VERSION = "CoreVersion",


            BUILDING_NUMBER_MATCH = "addressNumberMatched",
            CLOSE_MATCH = "closeMatch",
            COUNTRY_MATCH = "countryMatched",
            COUNTRY_SECONDARY_SUB_MATCH = "areaName2Matched",
            COUNTRY_SUB_MATCH = "areaName1Matched",
            MUNICIPALITY_MATCH = "areaName3Matched",
            MUNICIPALITY_SUB_MATCH = "areaName4Matched",
            PRIMARY_POSTAL_MATCH = "postCode1Matched",
            SECONDARY_POSTAL_MATCH = "postCode2Matched",
            STREET_NAME_MATCH = "streetNameFieldsMatched",
            INTERSECTION_MATCH = "intersection",
            MATCH_PRECISION = "matchPrecision",
            FORMATTED_ADDRESS = "fmtdAddr",
            GENERIC_FIELD_1 = "GenericField1",
            GENERIC_FIELD_2 = "GenericField2",
            GENERIC_FIELD_3 = "GenericField3",
            GENERIC_FIELD_4 = "GenericField4";
        }
    }
