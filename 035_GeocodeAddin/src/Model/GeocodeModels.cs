using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TeltaTro.Data;
using TeltaTro.MelsaNex.MiGeocode;

namespace GeocodeAddin.Model
{
    /// <summary>What is geocoded: street addresses, postal codes and places only, or the best of both.</summary>
    public enum GeocodeLevelsEnum
    {
        Address,
        Basic,
        Best
    }

    /// <summary>Which candidate an address keeps: the first, or only a single one.</summary>
    public enum GeocodeModesEnum
    {
        AutomaticAcceptFirst,
        AutomaticDoNotMatch
    }

    /// <summary>How closely a candidate must match the address.</summary>
    public enum MatchModes
    {
        Exact,
        Standard,
        Relaxed
    }

    public static class MatchModesProvider
    {
        /// <summary>The match mode as the geocoding service names it.</summary>
        public static string GetMatchModeString(MatchModes mode)
        {
            return mode.ToString().ToUpperInvariant();
        }
    }

    /// <summary>
    /// One address to geocode. As a mapping it holds the input table's column of each address
    /// part; built from a mapping and a row, it holds the row's values.
    /// </summary>
    public class GeocodeRequest : IGeocodeRequest
    {
        public GeocodeRequest()
        {
        }

        /// <summary>
        /// The row's value of each mapped column (an unmapped or empty-field part stays null).
        /// </summary>
        public GeocodeRequest(GeocodeRequest mapping, Feature feature, GeocodingTaskParams taskParams)
        {
            AddressLine1 = Value(feature, mapping.AddressLine1);
            AddressLine2 = Value(feature, mapping.AddressLine2);
            Municipality = Value(feature, mapping.Municipality);
            MunicipalitySubdivision = Value(feature, mapping.MunicipalitySubdivision);
            CountrySubdivision = Value(feature, mapping.CountrySubdivision);
            PostalCode = Value(feature, mapping.PostalCode);
            SecondaryPostalCode = Value(feature, mapping.SecondaryPostalCode);
            Country = Value(feature, mapping.Country);
        }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Municipality { get; set; }
        public string MunicipalitySubdivision { get; set; }
        public string CountrySubdivision { get; set; }
        public string PostalCode { get; set; }
        public string SecondaryPostalCode { get; set; }
        public string Country { get; set; }

        private static string Value(Feature feature, string column)
        {
            if (string.IsNullOrEmpty(column) || column == Properties.Resources.EmptyField_Text)
            {
                return null;
            }
            return Convert.ToString(feature[column])?.Trim();
        }
    }

    /// <summary>
    /// The output table's column for each part of a geocoded address.
    /// </summary>
    public class GeocodeResponse
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string FormattedAddress { get; set; }
        public string PlaceName { get; set; }
        public string Municipality { get; set; }
        public string MunicipalitySubdivision { get; set; }
        public string CountrySubdivision { get; set; }
        public string CountrySecondarySubdivision { get; set; }
        public string PostalCode { get; set; }
        public string SecondaryPostalCode { get; set; }
        public string Country { get; set; }
        public string ResultCode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }

    /// <summary>
    /// One geocoding run: what is geocoded and how, where the results go, and how many rows got
    /// one.
    /// </summary>
    public class GeocodingTaskParams
    {
        public GeocodeLevelsEnum GeocodeLevel { get; set; }
        public GeocodeModesEnum GeoCodeMode { get; set; }
        public int BatchSize { get; set; } = 100;
        /// <summary>Write the results into the input rows (else insert them into the output table).</summary>
        public bool UpdateTable { get; set; }
        public bool IsMultiCountry { get; set; }
        /// <summary>The country of every address when not multi-country (three-letter ISO code).</summary>
        public string CountryCode { get; set; }
        public bool CreatePoints { get; set; }
        public bool OverwritePoints { get; set; }
        public bool ConcatenateAddress { get; set; }
        /// <summary>The output table's coordinate system clause; null for longitude/latitude.</summary>
        public string OutputTableCordSys { get; set; }
        public int NumberOfRecordsGeocoded { get; set; }
    }

    /// <summary>A country offered for geocoding.</summary>
    public class CountryInfo
    {
        public CountryInfo(string name, string threeLetterIsoRegionName)
        {
            Name = name;
            ThreeLetterIsoRegionName = threeLetterIsoRegionName;
        }

        public string Name { get; }
        public string ThreeLetterIsoRegionName { get; }
    }

    /// <summary>The names of a table's columns, in order.</summary>
    public class FieldsCollection : List<string>
    {
        public FieldsCollection()
        {
        }

        public FieldsCollection(IEnumerable<string> names) : base(names)
        {
        }
    }

    /// <summary>
    /// The column names taken, by default, for each address part of the input table and each
    /// result of the output table, and their prefixes.
    /// </summary>
    public class FieldPreferences
    {
        public TableFieldPreferences InputTableFieldPreferences { get; set; }
        public TableFieldPreferences OutputTableFieldPreferences { get; set; }
    }

    public class TableFieldPreferences
    {
        public string Prefix { get; set; }
        public List<string> Address { get; set; }
        public List<string> Address2 { get; set; }
        public List<string> CityOrTown { get; set; }
        public List<string> StateOrProvince { get; set; }
        public List<string> PostalCode { get; set; }
        public List<string> Country { get; set; }
        public List<string> ResultCode { get; set; }
        public List<string> Latitude { get; set; }
        public List<string> Longitude { get; set; }
    }

    public static class IOFieldPreferencesSerializer
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(FieldPreferences));

        public static FieldPreferences Read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (FieldPreferences)Serializer.Deserialize(stream);
            }
        }
    }
}
