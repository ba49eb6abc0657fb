/*
 * Runs batch geocoding over the host application's tables. Column mappings are chosen first,
 * either from table metadata values or from preferred name lists loaded by LoadFieldPreferences,
 * and are stored through the two setters. CreateGeocodeConstraintsMapping then builds the shared
 * match constraints. BatchGeocode turns input features (such as those ReadTable returns) into
 * request arrays, sends each batch through the client that GetGeocodeClient resolves, and passes
 * the responses to InsertRecords for a new output table or to UpdateRecords to write back into the
 * features. Server choice, unit cost and the country list come from ServerListProvider settings.
 */
using TeltaTro.MelsaNex.calvidor;
using TeltaTro.MelsaNex.MiLiApiClient;
using TeltaTro.Styles;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Threading;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.MelsaNex.MiGeocode;
using Geometry=TeltaTro.Geometry;
using Point=TeltaTro.Geometry.Point;
using System.Linq.Expressions;

using System.Net.NetworkInformation;
using System.Xml.Linq;
using System.Xml.Serialization;
using GeocodeAddin;
using GeocodeAddin.Model;
using System.Windows.Controls;
using GeocodeAddin.Services;

namespace GeocodeAddin
{
    /// <summary>
    /// Holds state that its methods share between calls: the two column mappings, the constraints
    /// object, the cached client with the server URI it was made for, and the loaded field
    /// preferences. Only the token fetch in GetGeocodeClient takes a lock. The other fields are
    /// read and written without one.
    /// </summary>
    public class GeocodeAddInUtility
    {
        /// <summary>
        /// Host application handle. It is used here only to fetch the access token on the UI thread
        /// in GetGeocodeClient.
        /// </summary>
        private readonly TeltaTro.Types.ITeltaTroPro _teltaTroApplication;
        /// <summary>
        /// Maps request fields to input-table column names. SetInputTableColGeocodeRequestMapping
        /// sets it. BatchGeocode reads it when it builds each GeocodeRequest, and
        /// CreateGeocodeConstraintsMapping reads it when it decides the Exact-mode must-match
        /// flags.
        /// </summary>
        private GeocodeRequest _inputTableColGeocodeRequestMapping;
        /// <summary>
        /// Maps response fields to output column names. Each write in UpdateRecords and
        /// InsertRecords skips a field whose entry is null, equals the EmptyField_Text placeholder,
        /// or names no column on the feature.
        /// </summary>
        private GeocodeResponse _outputTableCoGeocodelResponseMapping;
        /// <summary>
        /// Constraints sent with every batch. CreateGeocodeConstraintsMapping builds them and
        /// BatchGeocode then changes them in place (GeocodeType and, for Best, the two fallbacks).
        /// Those changes persist until the object is rebuilt.
        /// </summary>
        private GeocodeConstriants _geocodeConstraintsMapping;

        /// <summary>
        /// The client is cached together with _preferredGeocodeServer. GetGeocodeClient asks the
        /// factory for a new client only when no client exists or when the resolved server URI
        /// differs from the cached one.
        /// </summary>
        private IGeocodeClient _geocodeClient;
        private Uri _preferredGeocodeServer;

        /// <summary>
        /// Candidate column-name lists and prefixes read from the preferences file. Every
        /// default-matching method dereferences this, so LoadFieldPreferences must run before they
        /// are called.
        /// </summary>
        private FieldPreferences _ioFieldPreferences;
        private String _ioFieldPreferencesFileName;

        /// <summary>
        /// Created once at type initialisation, so Session.Current must exist when the class is
        /// first used. It serves as the fallback output system. It is also the source system of
        /// every coordinate transform here, because response X/Y values are projected out of it.
        /// </summary>
        private static readonly CoordSys _defaultCoordSys = Session.Current.CoordSysFactory.CreateCoordSys("EPSG:4326");

        public static string BaseUrl
        {
            get
            {
                // Recomputed on every read from the current base URI. The path ends with a slash
                // so that a suffix can be appended directly.
                return CommerceCloudApiUris.BaseUri.AbsoluteUri + "location-intelligence/geocode-service/v1/transient/";
            }
        }

        /// <summary>
        /// These static initialisers read BaseUrl once, at type initialisation, so the two URLs
        /// keep that value even if the base URI changes later. One ends in /transient/basic and the
        /// other in /transient/premium, and GetGeocodeClient forces them for the LiApi service.
        /// </summary>
        private static string liApibasicUrl = BaseUrl + "basic";
        private static string liApiPremiumUrl = BaseUrl + "premium";
        /// <summary>
        /// Set from the geocode mode at the start of each UpdateRecords or InsertRecords call. When
        /// true, the first candidate for each input key is kept. When false, only keys with exactly
        /// one candidate are kept.
        /// </summary>
        private bool _bAcceptFirst = true;
        /// <summary>
        /// Guards the fetch-and-store of the access token in GetGeocodeClient.
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// Prefixes that mark input and output columns. These defaults apply until
        /// LoadFieldPreferences replaces them. The default-matching code uses each side's prefix as
        /// a preference and the other side's prefix as an exclusion.
        /// </summary>
        private string InputPrefix = "IN";
        private string OutPutPrefix = "OUT";
        private Dictionary<string, int> _inputCol = new Dictionary<string, int>();


        // constructor 
        public GeocodeAddInUtility(TeltaTro.Types.ITeltaTroPro teltaTroApplication)
        {
            // The handle is kept for the token request; nothing else is initialised until the
            // setters and LoadFieldPreferences are called.
            _teltaTroApplication = teltaTroApplication;
        }

        public void LoadFieldPreferences()
        {
            FileInfo executingExe = new FileInfo(Assembly.GetExecutingAssembly().Location);
            // The preferences file is looked up in a Preferences folder beside the executing
            // assembly, so the current working directory does not affect which file is read.
            _ioFieldPreferencesFileName = executingExe.Directory.FullName + @"\Preferences\FieldMappingPreferences.xml";
            _ioFieldPreferences = IOFieldPreferencesSerializer.Read(_ioFieldPreferencesFileName);
            // The loaded prefixes replace the IN/OUT defaults. This must run before the
            // default-matching methods, which also read their candidate lists from
            // _ioFieldPreferences.
            InputPrefix = _ioFieldPreferences.InputTableFieldPreferences.Prefix;
            OutPutPrefix = _ioFieldPreferences.OutputTableFieldPreferences.Prefix;
        }

        public void SetInputTableColGeocodeRequestMapping(GeocodeRequest req)
        {
            _inputTableColGeocodeRequestMapping = req;
        }

        public void SetOutputTableCoGeocodelResponseMapping(GeocodeResponse res)
        {
            _outputTableCoGeocodelResponseMapping = res;
        }

        /// <summary>
        /// Scans fields in order for the first column that matches possibleColName. With
        /// exactMatch, the column name must equal prefix + possibleColName (or just possibleColName
        /// when prefix is empty), ignoring case. Otherwise, the column must contain
        /// possibleColName, must also contain prefix when one is given, and must not contain
        /// nonPrefix, all ignoring case. Exceptions are swallowed and reported as no match, with an
        /// empty name and -1.
        /// </summary>
        private bool IsColumnName(string prefix, string nonPrefix, string possibleColName, bool exactMatch,
            out string inputColName, out int inputColNum, FieldsCollection fields)
        {
            bool retVal = false;
            inputColName = string.Empty;
            inputColNum = -1;

            try
            {
                String strTeltaTroColName = string.Empty;
                string prefixedString;
                // Only exact matching joins the prefix onto the name. Substring matching tests the
                // name and the prefix separately below.
                if (exactMatch && !String.IsNullOrEmpty(prefix))
                {
                    prefixedString = prefix;
                    prefixedString += possibleColName;
                }
                else
                {
                    prefixedString = possibleColName;
                }
                int i;
                // A null fields collection ends the loop at once, because comparing i with a null
                // Count evaluates to false.
                for (i = 0; !retVal && i < fields?.Count; i++)
                {
                    strTeltaTroColName = fields[i];
                    if (exactMatch)
                    {
                        if (prefixedString.Equals(strTeltaTroColName, StringComparison.OrdinalIgnoreCase))
                        {
                            retVal = true;
                        }

                    }
                    else
                    {
                        // Example with prefix "IN", nonPrefix "OUT" and name "City". "IN_City"
                        // passes all three tests. "City" fails the prefix test. "OUT_City_IN"
                        // fails the last test, and so does "Routing_City_IN", because "out"
                        // appears inside "Routing".
                        retVal = strTeltaTroColName?.IndexOf(prefixedString, StringComparison.OrdinalIgnoreCase) >= 0;

                        if (retVal && !String.IsNullOrEmpty(prefix))
                        {
                            retVal = strTeltaTroColName?.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) >= 0;
                        }

                        if (retVal)
                        {
                            // An empty nonPrefix is found at position 0 of every string, so in
                            // this mode it rejects every column.
                            retVal = strTeltaTroColName?.IndexOf(nonPrefix, StringComparison.OrdinalIgnoreCase) < 0;
                        }
                    }
                }
                if (retVal)
                {
                    inputColName = strTeltaTroColName;
                    // The loop's increment runs before the !retVal test ends the loop, so
                    // inputColNum is one past the matched position: a match at index 0 yields 1.
                    // Callers in this class only test it for >= 0. inputColName holds the matched
                    // column name itself.
                    inputColNum = i;
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first column that any candidate in possibleCol matches, or an empty name and
        /// -1. nonPrefix is passed to every pass, but it only takes effect in the two substring
        /// passes. If possibleCol is null, the exception is swallowed and the outputs keep their
        /// empty values.
        /// </summary>
        private void FindDefaultColumnName(string prefix, string nonPrefix, out string inputColName,
            out int inputColNum, List<string> possibleCol, FieldsCollection fields)
        {
            bool foundColumn = false;
            inputColName = string.Empty;
            inputColNum = -1;
            try
            {

                // Runs four passes, strictest first, and each pass tries every candidate in list
                // order before the next pass begins: exact with prefix, exact without prefix,
                // substring with prefix, substring without prefix. With candidates ["Town","City"]
                // and fields ["Hometown","INCity"], the first pass already picks "INCity", even
                // though "Town" is listed first and would match "Hometown" in pass three.
                for (int i = 0; !foundColumn && i < possibleCol.Count; i++)
                {
                    foundColumn = IsColumnName(prefix, nonPrefix, possibleCol[i], true, out inputColName, out inputColNum,
                        fields);
                }
                for (int i = 0; !foundColumn && i < possibleCol.Count; i++)
                {
                    foundColumn = IsColumnName(null, nonPrefix, possibleCol[i], true, out inputColName, out inputColNum,
                        fields);
                }
                for (int i = 0; !foundColumn && i < possibleCol.Count; i++)
                {
                    foundColumn = IsColumnName(prefix, nonPrefix, possibleCol[i], false, out inputColName, out inputColNum,
                        fields);
                }
                for (int i = 0; !foundColumn && i < possibleCol.Count; i++)
                {
                    foundColumn = IsColumnName(null, nonPrefix, possibleCol[i], false, out inputColName, out inputColNum,
                        fields);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds an input mapping from column descriptions stored in the table's metadata. For
        /// each known key, the text before the first space is taken as a column name. It is kept
        /// only if the table has a non-geometry column with exactly that name, compared
        /// case-sensitively by List.Contains. Returns null when no key produced a match, including
        /// when the table or its metadata is null.
        /// </summary>
        public GeocodeRequest SelectColumnsUsingInputTableMetadata(TeltaTro.Types.Data.ITable table)
        {
            bool foundMatch = false;
            GeocodeRequest geocodeRequest = new GeocodeRequest();
            // Geometry columns are left out, so a metadata entry that names the geometry column is
            // never accepted.
            var columnNames = table?.Columns?.Where(c => c.Type != TeltaTro.Types.Data.ColumnType.Geometry).Select(x => x.Name).ToList();
            IReadOnlyDictionary<string, string> metadata = table?.Metadata;

            if (metadata != null)
            {
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_FIRM))
                {
                    {
                        // The firm entry is only checked for a non-empty name. It counts toward
                        // foundMatch, but it is not checked against the columns and is stored in
                        // no request field.
                        string inputfirm = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_FIRM];
                        inputfirm = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_FIRM]?.Substring(0, inputfirm.IndexOf(' '));
                        if (!String.IsNullOrEmpty(inputfirm))
                        {
                            foundMatch = true;
                        }
                    }
                }

                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STREET))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STREET];
                    // Example: a value "Addr1 x" yields "Addr1". If the table has that column, it
                    // becomes AddressLine1.
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.AddressLine1 = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STREET2))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STREET2];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.AddressLine2 = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_CITY))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_CITY];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.Municipality = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STATE))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_STATE];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.CountrySubdivision = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_ZIP))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_ZIP];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.PostalCode = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_ZIPPLUS4))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_ZIPPLUS4];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.SecondaryPostalCode = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_URBANIZATION))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_URBANIZATION];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.MunicipalitySubdivision = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_COUNTRY))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_INPUT_COUNTRY];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeRequest.Country = myString;
                        foundMatch = true;
                    }
                }
            }
            // A single matched key is enough. Fields without a match keep whatever a new
            // GeocodeRequest holds.
            if (!foundMatch)
            {
                return null;
            }
            else
            {
                return geocodeRequest;
            }
        }

        /// <summary>
        /// Output-side counterpart of SelectColumnsUsingInputTableMetadata, with the same
        /// first-word rule and the same null result. It also covers the county, result-code,
        /// latitude and longitude keys.
        /// </summary>
        public GeocodeResponse SelectColumnsUsingOutputTableMetadata(TeltaTro.Types.Data.ITable table)
        {
            bool foundMatch = false;
            var columnNames = table?.Columns?.Where(c => c.Type != TeltaTro.Types.Data.ColumnType.Geometry).Select(x => x.Name).ToList();
            GeocodeResponse geocodeResponse = new GeocodeResponse();
            IReadOnlyDictionary<string, string> metadata = table?.Metadata;
            if (metadata != null)
            {
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STREET))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STREET];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.AddressLine1 = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STREET2))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STREET2];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.AddressLine2 = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_CITY))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_CITY];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.Municipality = myString;
                        foundMatch = true;
                    }
                }
                // The county key fills CountrySecondarySubdivision. UpdateRecords and
                // InsertRecords then write that column from the response field of the same name.
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_COUNTY))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_COUNTY];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.CountrySecondarySubdivision = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STATE))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_STATE];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.CountrySubdivision = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_ZIP))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_ZIP];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.PostalCode = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_ZIPPLUS4))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_ZIPPLUS4];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.SecondaryPostalCode = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_URBANIZATION))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_URBANIZATION];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.MunicipalitySubdivision = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_COUNTRY))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_COUNTRY];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.Country = myString;
                        foundMatch = true;
                    }
                }
                // The result-code column found here is the one UpdateFeatureResultCode fills and
                // the one UpdateRecords marks "N" for unmatched records.
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_RESULTCODE))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_RESULTCODE];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.ResultCode = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_LATITUDE))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_LATITUDE];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.Latitude = myString;
                        foundMatch = true;
                    }
                }
                if (metadata.ContainsKey(Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_LONGITUDE))
                {
                    String myString = metadata[Properties.Resources.STR_GEOCODE_METADATA_COLUMNS_OUTPUT_LONGITUDE];
                    myString = myString.Substring(0, myString.IndexOf(' '));
                    if (!String.IsNullOrEmpty(myString) && columnNames.Contains(myString))
                    {
                        geocodeResponse.Longitude = myString;
                        foundMatch = true;
                    }
                }
            }
            if (!foundMatch)
            {
                return null;
            }
            else
            {
                return geocodeResponse;
            }
        }

        /// <summary>
        /// Builds an input mapping by matching the table's field names against the candidate lists
        /// from the loaded preferences. InputPrefix is the preferred prefix and OutPutPrefix the
        /// excluded one, so a column such as "OUT_City" is never taken as an input city in the
        /// substring passes. Returns null if no field matched.
        /// </summary>
        public GeocodeRequest SelectColumnsUsingInputDefaults(FieldsCollection fields)
        {
            //Select things inside the first match
            string inputColName;
            int inputColNum;
            bool foundMatch = false;
            GeocodeRequest geocodeRequest = new GeocodeRequest();

            // Address1
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.Address, fields);
            // A hit needs both a name and a non-negative number, because FindDefaultColumnName
            // returns "" and -1 on a miss.
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.AddressLine1 = inputColName;
                foundMatch = true;
            }

            // Address2
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.Address2, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.AddressLine2 = inputColName;
                foundMatch = true;
            }

            // City
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.CityOrTown, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.Municipality = inputColName;
                foundMatch = true;
            }

            // State
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.StateOrProvince, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.CountrySubdivision = inputColName;
                foundMatch = true;
            }

            // PostalCode
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.PostalCode, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.PostalCode = inputColName;
                foundMatch = true;
            }

            // Country
            FindDefaultColumnName(InputPrefix, OutPutPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.InputTableFieldPreferences.Country, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeRequest.Country = inputColName;
                foundMatch = true;
            }
            if (!foundMatch)
            {
                return null;
            }
            else
            {
                return geocodeRequest;
            }
        }

        /// <summary>
        /// Output-side counterpart of SelectColumnsUsingInputDefaults: OutPutPrefix is preferred,
        /// InputPrefix is excluded, and result code, latitude and longitude are also searched.
        /// Country is assigned when found but does not set foundMatch, so a table whose only match
        /// is a country column yields null.
        /// </summary>
        public GeocodeResponse SelectColumnsUsingOutputDefaults(FieldsCollection fields)
        {
            //Select things inside the first match
            string inputColName;
            int inputColNum;
            bool foundMatch = false;
            GeocodeResponse geocodeResponse = new GeocodeResponse();

            // Address1
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.Address, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.AddressLine1 = inputColName;
                foundMatch = true;
            }

            // Address2
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.Address2, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.AddressLine2 = inputColName;
                foundMatch = true;
            }

            // City
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.CityOrTown, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.Municipality = inputColName;
                foundMatch = true;
            }

            // State
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.StateOrProvince, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.CountrySubdivision = inputColName;
                foundMatch = true;
            }

            // PostalCode
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.PostalCode, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.PostalCode = inputColName;
                foundMatch = true;
            }

            // Country
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.Country, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.Country = inputColName;
            }

            // ReturnCode
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.ResultCode, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.ResultCode = inputColName;
                foundMatch = true;
            }

            // Latitude
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.Latitude, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.Latitude = inputColName;
                foundMatch = true;
            }

            // Longitude 
            FindDefaultColumnName(OutPutPrefix, InputPrefix, out inputColName, out inputColNum,
                _ioFieldPreferences.OutputTableFieldPreferences.Longitude, fields);
            if (!String.IsNullOrEmpty(inputColName) && inputColNum >= 0)
            {
                geocodeResponse.Longitude = inputColName;
                foundMatch = true;
            }

            if (!foundMatch)
            {
                return null;
            }
            else
            {
                return geocodeResponse;
            }
        }

        /// <summary>
        /// Replaces the shared constraints with a new object. Only country must match, at most two
        /// candidates come back per address, corner and street offsets are 25 ft, and the match
        /// mode is converted to its string form. In Exact mode, the postal code, main address and
        /// municipality must also match, but only where the input mapping names a real column (not
        /// null, empty or the EmptyField_Text placeholder). inputTableColGeocodeRequestMapping must
        /// be non-null in Exact mode.
        /// </summary>
        public void CreateGeocodeConstraintsMapping(GeocodeRequest inputTableColGeocodeRequestMapping, Model.MatchModes matchMode, bool isMixedCase)
        {
            // MaxCandidates of 2 is what lets the non-accept-first mode in UpdateRecords and
            // InsertRecords detect an ambiguous address: a key that returns two candidates is
            // dropped.
            _geocodeConstraintsMapping = new GeocodeConstriants()
            {
                CloseMatchesOnly = false,
                MustMatchAddressNumber = false,
                MustMatchMainAddress = false,
                MustMatchCountrySubdivision = false,
                MustMatchCountrySecondarySubdivision = false,
                MustMatchMunicipality = false,
                MustMatchMunicipalitySubdivision = false,
                MustMatchCountry = true,
                MustMatchPostalCode = false,
                MustMatchInput = false,
                FallbackToPostal = false,
                FallbackToGeographic = false,
                UseCASSRules = false,
                MixedCase = isMixedCase,
                MaxCandidates = 2,
                MaxRanges = 0,
                MaxRangeUnits = 0,
                OffsetFromCorner = 25.0,
                OffsetFromCornerUnit = "ft",
                OffsetFromStreet = 25.0,
                OffsetFromStreetUnit = "ft",
                DictionaryUsage = 0,
                GeocodeType = 0,
                LocalConstraints = new Dictionary<string, string>(),
                MatchMode = GeocodeAddin.Model.MatchModesProvider.GetMatchModeString(matchMode),
            };

            if (matchMode == Model.MatchModes.Exact)
            {
                if (!string.IsNullOrEmpty(inputTableColGeocodeRequestMapping.PostalCode) && inputTableColGeocodeRequestMapping.PostalCode != Properties.Resources.EmptyField_Text)
                    _geocodeConstraintsMapping.MustMatchPostalCode = true;
                if (!string.IsNullOrEmpty(inputTableColGeocodeRequestMapping.AddressLine1) && inputTableColGeocodeRequestMapping.AddressLine1 != Properties.Resources.EmptyField_Text)
                    _geocodeConstraintsMapping.MustMatchMainAddress = true;
                if (!string.IsNullOrEmpty(inputTableColGeocodeRequestMapping.Municipality) && inputTableColGeocodeRequestMapping.Municipality != Properties.Resources.EmptyField_Text)
                    _geocodeConstraintsMapping.MustMatchMunicipality = true;
            }
        }

        /// <summary>
        /// Returns the connection settings. The defaults are the LiApi service at the premium URL,
        /// null credentials and 60 for each timeout. They are replaced wholesale when
        /// ServerListProvider has a preferred entry for "default". From that entry, null
        /// credentials become empty strings, so null credentials here mean that no entry was found.
        /// </summary>
        public void GetGeocodeServerPreferences(out string preferredGeocodeServer, out string preferredGeocodeService, out string accountId, out string accountPassword, out int connectTimeOut, out int sendTimeOut, out int receiveTimeOut)
        {
            //Grab values from settings
            preferredGeocodeServer = GeocodeAddInUtility.liApiPremiumUrl;
            preferredGeocodeService = Constants.LiApiGeocodingServiceName;
            accountId = null;
            accountPassword = null;
            connectTimeOut = 60;
            sendTimeOut = 60;
            receiveTimeOut = 60;
            // When present, the "default" entry replaces every value, including the URL.
            // GetGeocodeClient still overrides that URL for the LiApi service.
            GeoCodeServerInfo geoCodeServerInfo = ServerListProvider.GetPreferredServerInfo("default");

            if (geoCodeServerInfo != null)
            {
                preferredGeocodeService = geoCodeServerInfo.ServiceName;
                preferredGeocodeServer = geoCodeServerInfo.ServerUrl;
                accountId = geoCodeServerInfo.UserId == null ? "" : geoCodeServerInfo.UserId;
                accountPassword = geoCodeServerInfo.Password == null ? "" : geoCodeServerInfo.Password;
                connectTimeOut = geoCodeServerInfo.ConnectTimeOut;
                sendTimeOut = geoCodeServerInfo.SendTimeOut;
                receiveTimeOut = geoCodeServerInfo.ReceiveTimeOut;
            }

        }

        /// <summary>
        /// Picks a server URL and a per-record cost for a level. Basic searches server descriptions
        /// for "city" and costs BasicGeocodingCost. Every other level searches for "street", and
        /// Address or Best cost PremiumGeocodingCost; any other level costs 0. The URL is taken
        /// from the first server whose lower-cased description contains the key, or is empty if
        /// none does.
        /// </summary>
        public double GetGeocodeUnitCost(GeocodeLevelsEnum selectedGeocodeLevel, out string preferredGeocodeServer)
        {
            preferredGeocodeServer = string.Empty;
            double geocodeUnitCost = 0.0d;
            var geocodeServers = ServerListProvider.GetServers();
            var key = "street";
            if (selectedGeocodeLevel == GeocodeLevelsEnum.Basic)
            {
                key = "city";
                geocodeUnitCost = Constants.BasicGeocodingCost;
            }

            foreach (var server in geocodeServers)
            {
                if (server.Description.ToLower().Contains(key))
                {
                    preferredGeocodeServer = server.ServerUrl;
                    break;
                }
            }

            if (selectedGeocodeLevel == GeocodeLevelsEnum.Address)
            {
                geocodeUnitCost = Constants.PremiumGeocodingCost;
            }

            if (selectedGeocodeLevel == GeocodeLevelsEnum.Best)
            {
                geocodeUnitCost = Constants.PremiumGeocodingCost;
            }

            return geocodeUnitCost;
        }

        /// <summary>
        /// Uses the same description search as GetGeocodeUnitCost but returns the whole server
        /// entry, or null when no description contains the key.
        /// </summary>
        public GeoCodeServerInfo GetGeocodingServer(GeocodeLevelsEnum selectedGeocodeLevel)
        {
            GeoCodeServerInfo geoCodeServerInfo = null;
            var geocodeServers = ServerListProvider.GetServers();
            var key = "street";
            if (selectedGeocodeLevel == GeocodeLevelsEnum.Basic)
            {
                key = "city";
            }

            foreach (var server in geocodeServers)
            {
                if (server.Description.ToLower().Contains(key))
                {
                    geoCodeServerInfo = server;
                    break;
                }
            }
            return geoCodeServerInfo;
        }
        /// <summary>
        /// Gives the cost for the preferred server rather than for a chosen level. For the LiApi
        /// service, the cost is BasicGeocodingCost when the URL ends with "basic" (ignoring case),
        /// otherwise PremiumGeocodingCost, and the out flag is set. With no settings entry, the
        /// default premium URL gives the premium cost.
        /// </summary>
        public double GetGeocodeUnitCost(out bool isSelectedServiceLiApi)
        {
            isSelectedServiceLiApi = false;
            var geocodeSevers = ServerListProvider.GetServers();
            double geocodeUnitCost;
            string preferredGeocodeServer, preferredGeocodeService, accountId, accountPassword;
            int connectTimeOut, sendTimeOut, receiveTimeOut;
            GetGeocodeServerPreferences(out preferredGeocodeServer, out preferredGeocodeService, out accountId, out accountPassword, out connectTimeOut, out sendTimeOut, out receiveTimeOut);
            if (preferredGeocodeService.Trim().Equals(Constants.LiApiGeocodingServiceName, StringComparison.InvariantCultureIgnoreCase))
            {
                geocodeUnitCost = preferredGeocodeServer.EndsWith("basic", StringComparison.InvariantCultureIgnoreCase) ? Constants.BasicGeocodingCost : Constants.PremiumGeocodingCost;
                isSelectedServiceLiApi = true;
            }
            else
            {
                // Any service other than LiApi returns -1 with the flag false, so -1 means that no
                // cost is known.
                geocodeUnitCost = -1;
            }
            return geocodeUnitCost;
        }

        /// <summary>
        /// Resolves the preferred server, makes sure _geocodeClient matches it, and fills
        /// serverInfo for the next service call. All exceptions are swallowed, including a
        /// UriFormatException for an empty or malformed URL. Callers therefore detect failure only
        /// through a null serverInfo or a null client.
        /// </summary>
        private void GetGeocodeClient(GeocodeLevelsEnum level, out ServerInfo serverInfo)
        {
            serverInfo = null;
            try
            {
                GetGeocodeServerPreferences(out string preferredGeocodeServer, out string preferredGeocodeService,
                    out string accountId, out string accountPassword,
                    out int connectTimeOut, out int sendTimeOut, out int receiveTimeOut);
                Uri serUri;
                // For the LiApi service, the level alone chooses the endpoint, whatever the
                // settings held: Basic uses liApibasicUrl and every other level uses
                // liApiPremiumUrl.
                if (ServerListProvider.IsServiceLiApi(preferredGeocodeService))
                {
                    GetGeocodingServer(level);
                    if (level == GeocodeLevelsEnum.Basic)
                    {
                        preferredGeocodeServer = liApibasicUrl;
                    }
                    else
                    {
                        preferredGeocodeServer = liApiPremiumUrl;
                    }                   
                }

                IntPtr ptr = new IntPtr();
                // Reuse path: when a client exists and its cached URI equals the resolved one,
                // only a new ServerInfo is built, and the factory and token steps are skipped.
                // Switching between Basic and another level changes the LiApi URI, so it forces a
                // new client.
                if ((_geocodeClient != null) && _preferredGeocodeServer.Equals(serUri = new Uri(preferredGeocodeServer)))
                    serverInfo = new ServerInfo(ptr, preferredGeocodeServer, accountId, accountPassword, connectTimeOut, sendTimeOut, receiveTimeOut, true);
                else
                {
                    // A blank service name leaves serverInfo null and keeps any earlier client.
                    // BatchGeocode then skips sending.
                    if (!String.IsNullOrWhiteSpace(preferredGeocodeService))
                    {
                        _preferredGeocodeServer = new Uri(preferredGeocodeServer);
                        _geocodeClient = ManagedGeocodeClientFactory.GetClient(preferredGeocodeService);
                        if (preferredGeocodeService.Trim().Equals(Constants.LiApiGeocodingServiceName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The token is fetched only when the credential store has no
                            // "LiApiToken" entry for the base URI. Later clients reuse a stored
                            // token.
                            if (CredentialManager.DefaultCredentialManager.Credentials.GetCredential(CommerceCloudApiUris.BaseUri, "LiApiToken") == null)
                            {

                                lock (_syncLock)
                                {
                                    try
                                    {
                                        // Dispatcher.Invoke runs the delegate on the UI thread and
                                        // blocks until it returns, so GetLiApiAccessToken runs on
                                        // that thread even when batches run on a worker. A failure
                                        // here is swallowed, and serverInfo is still built below
                                        // without a stored token.
                                        string token = TeltaTroProAddInBase.Ui.Dispatcher.Invoke(new System.Func<string>(() =>
                                        {
                                            return _teltaTroApplication.GetLiApiAccessToken(IntPtr.Zero);
                                        }));
                                        NetworkCredential loNetCred = new LiApiTokenNetworkCredential(token);
                                        CredentialManager.DefaultCredentialManager.Credentials.Add(CommerceCloudApiUris.BaseUri, "LiApiToken", loNetCred);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // serverInfo carries the possibly overridden URL, the credentials and the
                        // timeouts. The leading pointer is the zero value from new IntPtr().
                        serverInfo = new ServerInfo(ptr, preferredGeocodeServer, accountId, accountPassword,
                            connectTimeOut, sendTimeOut, receiveTimeOut, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads every row of inputTable by running a select on its alias through a new connection.
        /// When the table supports it, a read access token is held while the query runs. The
        /// command is disposed and the connection closed before the collection is returned.
        /// </summary>
        public IResultSetFeatureCollection ReadTable(Table inputTable)
        {
            IResultSetFeatureCollection retVal = null;
            using (var conn = new MIConnection())
            {
                GalveTec comm = null;
                try
                {
                    TableAccessToken token = null;
                    if (inputTable.SupportsBeginAccess(TableAccessMode.Read))
                    {
                        token = new TableAccessToken(inputTable, TableAccessMode.Read);
                    }
                    comm = conn.CreateCommand();
                    conn.Open();
                    try
                    {
                        // The alias is wrapped in double quotes and any embedded quotes are
                        // doubled, so an alias a"b becomes "a""b" and is read as one identifier.
                        comm.CommandText = "select * from \"" + inputTable.Alias.Replace("\"", "\"\"") + "\"";
                        retVal = comm.ExecuteFeatureCollection();
                    }
                    finally
                    {
                        // The token is released as soon as the query returns or throws, before the
                        // outer finally disposes the command and closes the connection.
                        token?.Dispose();
                    }
                }
                finally
                {
                    comm?.Dispose();
                    conn.Close();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Geocodes every feature in featureCollection in batches of geocodingTaskParams.BatchSize.
        /// Depending on UpdateTable, results are inserted into mdalOutputTable or written back into
        /// the features. The constraints must already be built, because the switch below writes
        /// into them, and the response mapping must be set for the write methods.
        /// NumberOfRecordsGeocoded on the ref parameter adds up each batch's count of selected
        /// responses.
        /// </summary>
        public void BatchGeocode(ref GeocodingTaskParams geocodingTaskParams, Table mdalOutputTable, IResultSetFeatureCollection featureCollection, Func<int, string, bool> progressCallBack = null)
        {
            //Creating geocode request list
            geocodingTaskParams.NumberOfRecordsGeocoded = 0;

            try
            {
                var updateTable = geocodingTaskParams.UpdateTable;
                int progressPercentage = 0;

                //read batch size or config value and compare that to count) 
                int batchSize = geocodingTaskParams.BatchSize;

                // Clamps the batch size to the record count, so a short table is sent as one array
                // of exactly its length. For example, 40 records with BatchSize 100 gives
                // batchSize 40.
                if (featureCollection.Count <= batchSize)
                    batchSize = featureCollection.Count;

                // A callback that returns true cancels the run, and with no callback the ?? false
                // keeps the run going. The same check runs before and after every batch, so
                // cancelling leaves earlier batches already written.
                bool cancelGeocode = progressCallBack?.Invoke(progressPercentage,
                    string.Format(Properties.Resources.GeocodingTask_Batch_Message,
                        batchSize.ToString(CultureInfo.InvariantCulture)))
                                     ?? false;

                if (cancelGeocode)
                    return;

                ServerInfo serverInfo;
                // GetGeocodeClient swallows its own errors, so a failure shows up only as a null
                // client or a null serverInfo. In that case nothing is sent and
                // NumberOfRecordsGeocoded stays 0.
                GetGeocodeClient(geocodingTaskParams.GeocodeLevel, out serverInfo);

                if (_geocodeClient != null && serverInfo != null)
                {                    
                    // geocode type mapping
                    switch (geocodingTaskParams.GeocodeLevel)
                    {
                        // Adjusts the shared constraints for the chosen level. Address and Best
                        // use type 0, Basic uses type 1, and Best also turns on both fallbacks.
                        // Those fallbacks stay on for later runs until
                        // CreateGeocodeConstraintsMapping is called again.
                        case GeocodeLevelsEnum.Address:
                            _geocodeConstraintsMapping.GeocodeType = 0;
                            break;
                        case GeocodeLevelsEnum.Basic:
                            _geocodeConstraintsMapping.GeocodeType = 1;
                            break;
                        case GeocodeLevelsEnum.Best:
                            _geocodeConstraintsMapping.GeocodeType = 0;
                            _geocodeConstraintsMapping.FallbackToPostal = true;
                            _geocodeConstraintsMapping.FallbackToGeographic = true;
                            break;
                    }

                    // Sized for a full batch. When the final batch begins, it is replaced by a
                    // shorter array below.
                    GeocodeRequest[] geocodeRequests = new GeocodeRequest[batchSize];
                    int batchCount = 0;
                    int startsFromRecord = 0;
                    bool lastBatchSized = false;
                    // The number of batches, rounded up: 250 records with batchSize 100 gives
                    // ceil(2.5) = 3. coeffCount is the number of batches sent so far plus one, and
                    // it reaches this value when the final batch begins.
                    int coeffRequests =
                        (int)
                            Math.Ceiling(featureCollection.Count / (double)batchSize);

                    int coeffCount = 1;
                    for (int i = 0, j = 0; i < featureCollection.Count; i++, j++)
                    {
                        // On entering the final batch, the array is reallocated to the exact
                        // remainder. With 250 records and batchSize 100, coeffCount becomes 3
                        // after the send at i = 199, and at i = 200 the array is resized to 250 -
                        // 200 = 50 entries. lastBatchSized prevents a second reallocation.
                        if (coeffCount == coeffRequests && !lastBatchSized)
                        {
                            geocodeRequests = new GeocodeRequest[featureCollection.Count - i];
                            lastBatchSized = true;
                        }

                        geocodeRequests[j] = new GeocodeRequest(_inputTableColGeocodeRequestMapping, featureCollection[i], geocodingTaskParams);
                        // For a single-country run, every request's Country is overwritten with
                        // the task's CountryCode, whatever the mapped input column held.
                        if (!geocodingTaskParams.IsMultiCountry)
                        {
                            geocodeRequests[j].Country = geocodingTaskParams.CountryCode;
                        }
                        // A batch is sent when j reaches the last slot of a full batch or i
                        // reaches the last record. With 250 records and batchSize 100, sends
                        // happen at i = 99, 199 and 249.
                        if ((j == batchSize - 1) || (i == featureCollection.Count - 1))
                        {
                            ++coeffCount;
                            // startsFromRecord becomes i + 1, one past this batch's last record.
                            // It is the record number shown in this batch's progress messages.
                            startsFromRecord = i + 1;
                            ++batchCount;

                            // The array length: batchSize for full batches and the remainder for
                            // the last one. UpdateRecords walks exactly this many records from the
                            // batch start.
                            int numberOfRequests = geocodeRequests.Count();

                            cancelGeocode = progressCallBack?.Invoke(progressPercentage,
                                    String.Format(Properties.Resources.GeocodingTask_BatchProcessingStart_Message,
                                        batchCount,
                                        startsFromRecord)) ?? false;

                            if (cancelGeocode)
                                return;

                            // One service call per batch: the whole array is sent together with
                            // the shared constraints. A null or empty result skips the write step,
                            // leaving numberOfRecordsGeocoded at 0 for the finished message.
                            IEnumerable<IGeocodeResponse> geocodeResponses = _geocodeClient.Geocode(serverInfo, geocodeRequests, _geocodeConstraintsMapping);

                            int numberOfRecordsGeocoded = 0;

                            if (geocodeResponses != null && geocodeResponses.Any())
                            {

                                string Exceptionmessage = String.Empty;
                                if (!updateTable)
                                {
                                    int geoIndex = -1;
                                    int geoCount = 0;
                                    // Finds the position of the first FeatureGeometry column in
                                    // the output table, or -1 when there is none. The write
                                    // methods use it to drop or fill that column, and the update
                                    // branch repeats the same scan.
                                    foreach (Column column in mdalOutputTable.TableInfo.Columns)
                                    {
                                        if (column.DataType == MIDbType.FeatureGeometry)
                                        {
                                            geoIndex = geoCount;
                                            break;
                                        }
                                        geoCount++;
                                    }
                                    numberOfRecordsGeocoded = InsertRecords(geocodeResponses.ToList(), ref mdalOutputTable, geocodingTaskParams, geoIndex, out Exceptionmessage);
                                    geocodingTaskParams.NumberOfRecordsGeocoded += numberOfRecordsGeocoded;
                                }
                                else
                                {
                                    // Index of the batch's first record. At the send, i is the
                                    // batch's last record and j its offset, so i = 199 and j = 99
                                    // give 100. UpdateRecords matches each response's
                                    // InputKeyValue against the offset from here.
                                    int batchStartsfromRecord = i - j;
                                    int geoIndex = -1;
                                    int geoCount = 0;
                                    foreach (Column column in mdalOutputTable.TableInfo.Columns)
                                    {
                                        if (column.DataType == MIDbType.FeatureGeometry)
                                        {
                                            geoIndex = geoCount;
                                            break;
                                        }
                                        geoCount++;
                                    }
                                    numberOfRecordsGeocoded = UpdateRecords(geocodeResponses.ToList(), featureCollection,
                                        batchStartsfromRecord,
                                        geoIndex,
                                        geocodingTaskParams, numberOfRequests, out Exceptionmessage);
                                    geocodingTaskParams.NumberOfRecordsGeocoded += numberOfRecordsGeocoded;
                                }

                                // InsertRecords and UpdateRecords catch their own errors and
                                // return them as text. The text is reported here as a progress
                                // message whose return value is ignored, and the run continues
                                // with the next batch.
                                if (!String.IsNullOrEmpty(Exceptionmessage) && progressCallBack != null)
                                {
                                    progressCallBack(progressPercentage,
                                        String.Format(Properties.Resources.GeocodingTask_BatchProcessingException_Message,
                                            batchCount,
                                            startsFromRecord, Exceptionmessage));
                                }
                            }

                            // Integer percentage of records passed, taken after each batch. i =
                            // 199 of 250 gives 19900 / 250 = 79, and the last batch gives 249 *
                            // 100 / 250 = 99.
                            progressPercentage = (i * 100) / featureCollection.Count;

                            cancelGeocode = progressCallBack?.Invoke(progressPercentage,
                                string.Format(Properties.Resources.GeocodingTask_BatchProcessingFinished_Message,
                                    batchCount,
                                    startsFromRecord,
                                    numberOfRecordsGeocoded)) ?? false;

                            if (cancelGeocode)
                                return;

                            // Resets for the next batch. j becomes -1 so that the loop's j++
                            // yields 0, and a full-size array replaces the one just sent; the
                            // last-batch check above may shrink it again.
                            j = -1;
                            geocodeRequests = new GeocodeRequest[batchSize];
                            batchCount = i + 1;
                        }
                    }
                }
            }
            catch (Exception geocodeEx)
            {
                //UI will catch error
                throw geocodeEx;
            }
        }

        /// <summary>
        /// Linear search for the first response whose InputKeyValue is the decimal text of
        /// inputKeyValue, returning -1 when there is none. UpdateRecords calls it with a record's
        /// offset within its batch, so offset 7 matches InputKeyValue "7".
        /// </summary>
        private int IndexOf(int inputKeyValue, List<IGeocodeResponse> itemList)
        {
            var indexPosition = -1;
            for (int i = 0; i < itemList.Count(); i++)
            {
                if (itemList[i].InputKeyValue == inputKeyValue.ToString())
                {
                    indexPosition = i;
                    break;
                }
            }
            return indexPosition;
        }

        /// <summary>
        /// Writes one batch's responses back into the existing features at positions
        /// batchStartsfromRecord through batchStartsfromRecord + requestSizeCount - 1. Each feature
        /// is matched to a response by its offset in the batch. Matched features get the mapped
        /// response fields, a result code and, optionally, a point. Unmatched ones get "N" in the
        /// result-code column. Exceptions are returned through exceptionMessage instead of being
        /// thrown.
        /// </summary>
        public int UpdateRecords(IEnumerable<IGeocodeResponse> geocodeResponses, IResultSetFeatureCollection featureCollection, int batchStartsfromRecord, int geoIndex, GeocodingTaskParams geocodingTaskParams, int requestSizeCount, out string exceptionMessage)
        {
            exceptionMessage = string.Empty;
            GeocodeModesEnum geocodeMode = geocodingTaskParams.GeoCodeMode;
            bool createPoints = geocodingTaskParams.CreatePoints;

            // Output coordinates go to the system described by OutputTableCordSys, or to
            // _defaultCoordSys when that string is null.
            CoordSys outputCoordSys = _defaultCoordSys;
            if (geocodingTaskParams.OutputTableCordSys != null)
            {
                outputCoordSys = Session.Current.CoordSysFactory.CreateFromMapBasicString(geocodingTaskParams.OutputTableCordSys);
            }
            // The transform is built with outputCoordSys first and _defaultCoordSys second, and
            // CoordSys2ToCoordSys1 is applied to the response X/Y. Each result is therefore
            // carried from the default system into the output system.
            CoordinateTransform mCoordSysTransform = new CoordinateTransform(outputCoordSys, _defaultCoordSys);
            _bAcceptFirst = geocodeMode == GeocodeModesEnum.AutomaticAcceptFirst;
            var numberRecordsInserted = 0;
            try
            {
                // Collapses the candidates for each input key. Example with keys 0, 1, 1, 2:
                // accept-first keeps 0, 1 and 2 (count 3). The other mode keeps 0 and 2 (count 2),
                // and record 1 is then marked "N" below.
                var selectedGeocodeRecordsToUpdate = _bAcceptFirst ? geocodeResponses?.GroupBy(x => x.InputKeyValue).Select(g => g.First()).ToList() : geocodeResponses?.GroupBy(x => x.InputKeyValue).Where(g => g.Count() == 1).Select(g => g.First()).ToList();

                if (selectedGeocodeRecordsToUpdate != null)
                {
                    // This is the count that is returned, and it is fixed before any feature is
                    // written.
                    numberRecordsInserted = selectedGeocodeRecordsToUpdate.Count();
                    for (int recordNumber = batchStartsfromRecord;
                        recordNumber < (requestSizeCount + batchStartsfromRecord); recordNumber++)
                    {
                        Feature feature = featureCollection[recordNumber];
                        if (feature != null)
                        {
                            // Offsets run from 0 to requestSizeCount - 1, matching the positions
                            // of the requests in the batch array.
                            int index = IndexOf(recordNumber - batchStartsfromRecord, selectedGeocodeRecordsToUpdate);
                            if (index > -1)
                            {
                                IGeocodeResponse selectedRecord = selectedGeocodeRecordsToUpdate[index];
                                DPoint projectedPoints;
                                //cols
                                if (_outputTableCoGeocodelResponseMapping.AddressLine1 != null
                                    && _outputTableCoGeocodelResponseMapping.AddressLine1 != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.AddressLine1))
                                {
                                    //If more options needed,move to separate stylised function
                                    if (geocodingTaskParams.ConcatenateAddress)
                                    {
                                        // Joins the two formatted parts. With both present, the
                                        // result is "street, location". With one present, that
                                        // part is used alone. With neither, an empty string is
                                        // written.
                                        var streetandLocation = string.Empty;
                                        var hasNext = false;
                                        if (selectedRecord.AdditionalFields.ContainsKey("formattedStreetAddress"))
                                        {
                                            streetandLocation = selectedRecord.AdditionalFields["formattedStreetAddress"];
                                            hasNext = true;
                                        }
                                        if (selectedRecord.AdditionalFields.ContainsKey("formattedLocationAddress"))
                                        {
                                            if (hasNext)
                                            {
                                                streetandLocation += ", ";
                                            }
                                            streetandLocation += selectedRecord.AdditionalFields["formattedLocationAddress"];
                                        }
                                        feature[_outputTableCoGeocodelResponseMapping.AddressLine1] = streetandLocation;
                                    }
                                    else
                                    {
                                        feature[_outputTableCoGeocodelResponseMapping.AddressLine1] = selectedRecord.AddressLine1;
                                    }
                                }


                                // Computed even when no point is made, because the Longitude and
                                // Latitude columns receive the projected values rather than the
                                // raw response X/Y.
                                projectedPoints = mCoordSysTransform.CoordSys2ToCoordSys1(new DPoint(selectedRecord.X, selectedRecord.Y));

                                if (_outputTableCoGeocodelResponseMapping.AddressLine2 != null
                                    && _outputTableCoGeocodelResponseMapping.AddressLine2 != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.AddressLine2))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.AddressLine2] = selectedRecord.AddressLine2;
                                }
                                if (_outputTableCoGeocodelResponseMapping.FormattedAddress != null
                                    && _outputTableCoGeocodelResponseMapping.FormattedAddress != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.FormattedAddress))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.FormattedAddress] = selectedRecord.FormattedAddress;
                                }
                                // The longitude and latitude columns receive the projected x and
                                // y, which are values in the output coordinate system.
                                if (_outputTableCoGeocodelResponseMapping.Longitude != null && _outputTableCoGeocodelResponseMapping.Longitude != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Longitude))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.Longitude] = projectedPoints.x;
                                }
                                if (_outputTableCoGeocodelResponseMapping.Latitude != null && _outputTableCoGeocodelResponseMapping.Latitude != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Latitude))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.Latitude] = projectedPoints.y;
                                }
                                if (_outputTableCoGeocodelResponseMapping.Municipality != null && _outputTableCoGeocodelResponseMapping.Municipality != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Municipality))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.Municipality] = selectedRecord.Municipality;
                                }
                                if (_outputTableCoGeocodelResponseMapping.CountrySubdivision != null && _outputTableCoGeocodelResponseMapping.CountrySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.CountrySubdivision))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.CountrySubdivision] = selectedRecord.CountrySubdivision;
                                }
                                if (_outputTableCoGeocodelResponseMapping.PostalCode != null && _outputTableCoGeocodelResponseMapping.PostalCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.PostalCode))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.PostalCode] = selectedRecord.PostalCode;
                                }
                                if (_outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision != null && _outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision] = selectedRecord.CountrySecondarySubdivision;
                                }
                                if (_outputTableCoGeocodelResponseMapping.SecondaryPostalCode != null && _outputTableCoGeocodelResponseMapping.SecondaryPostalCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.SecondaryPostalCode))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.SecondaryPostalCode] = selectedRecord.SecondaryPostalCode;
                                }
                                if (_outputTableCoGeocodelResponseMapping.PlaceName != null && _outputTableCoGeocodelResponseMapping.PlaceName != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.PlaceName))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.PlaceName] = selectedRecord.PlaceName;
                                }
                                if (_outputTableCoGeocodelResponseMapping.MunicipalitySubdivision != null && _outputTableCoGeocodelResponseMapping.MunicipalitySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.MunicipalitySubdivision))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.MunicipalitySubdivision] = selectedRecord.MunicipalitySubdivision;
                                }
                                if (_outputTableCoGeocodelResponseMapping.Country != null && _outputTableCoGeocodelResponseMapping.Country != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Country))
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.Country] = selectedRecord.Country;
                                }
                                if (_outputTableCoGeocodelResponseMapping.ResultCode != null && _outputTableCoGeocodelResponseMapping.ResultCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.ResultCode))
                                {
                                    // Match Code
                                    UpdateFeatureResultCode(selectedRecord, feature);
                                }
                                // A point is made only when it is requested and the output table
                                // has a geometry column. A blank SrsName falls back to EPSG:4326.
                                if (createPoints && geoIndex != -1)
                                {
                                    string srsName = selectedRecord.SrsName;
                                    if (string.IsNullOrEmpty(srsName))
                                        srsName = "EPSG:4326";

                                    StyleFactory sf = new StyleFactory();
                                    // When the output system equals the default one, the point is
                                    // built from the raw X/Y in the system named by the response's
                                    // SrsName. Otherwise, it uses the projected coordinates in
                                    // outputCoordSys.
                                    if (outputCoordSys == _defaultCoordSys)
                                    {
                                        Geometry.FeatureGeometry featureGeometry =
                                           new Geometry.Point(
                                               Session.Current.CoordSysFactory.CreateCoordSys(srsName),
                                               new DPoint(selectedRecord.X, selectedRecord.Y));
                                        // OverwritePoints replaces any existing geometry and
                                        // style. Otherwise, both are set only on features whose
                                        // geometry attribute is null, so existing points are kept.
                                        if (geocodingTaskParams.OverwritePoints)
                                        {
                                            feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                            feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);
                                        }
                                        else
                                        {
                                            if (feature.Attributes[geoIndex].IsNull)
                                            {
                                                feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                                feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Geometry.FeatureGeometry featureGeometry = new Geometry.Point(outputCoordSys,
                                            projectedPoints);
                                        if (geocodingTaskParams.OverwritePoints)
                                        {
                                            feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                            feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);

                                        }
                                        else
                                        {
                                            if (feature.Attributes[geoIndex].IsNull)
                                            {
                                                feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                                feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);
                                            }
                                        }
                                    }
                                }
                                // Commits the changed feature. For unmatched records, a feature is
                                // committed only when a result-code column exists.
                                feature.Update(true);
                            }
                            else
                            {
                                //no geocode, mark N
                                if (_outputTableCoGeocodelResponseMapping.ResultCode != null && _outputTableCoGeocodelResponseMapping.ResultCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.ResultCode))
                                {
                                    // A record with no selected response (no candidate, or several
                                    // candidates outside accept-first mode) gets "N" when a
                                    // result-code column is mapped. Its other columns are left
                                    // unchanged.
                                    feature[_outputTableCoGeocodelResponseMapping.ResultCode] = "N";
                                    feature.Update(true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception geocodeEx)
            {
                // Stops the batch at the first failure. Features already updated stay written, and
                // BatchGeocode reports the message.
                exceptionMessage = geocodeEx.Message;
            }
            return numberRecordsInserted;
        }

        /// <summary>
        /// Looks for a column whose alias equals columnName exactly, using ordinal, case-sensitive
        /// string equality, and returns false when the feature has no column list. It guards every
        /// write, so a mapping that names an absent column is skipped instead of failing.
        /// </summary>
        private bool ContainsColumn(Feature feature, string columnName)
        {
            bool retVal = false;
            if (feature.Columns != null)
            {
                for (int j = 0; j < feature.Columns.Count; j++)
                {
                    if (feature.Columns[j].Alias == columnName)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Fills the result-code column from the first source present: the MM_RESULT_CODE extra
        /// field, then RESULT_CODE, then a non-blank MatchCode. If none of these is available, the
        /// column keeps its previous value. AdditionalFields must be non-null.
        /// </summary>
        private void UpdateFeatureResultCode(IGeocodeResponse resp, Feature feature)
        {
            if (resp != null && feature != null)
            {
                if (resp.AdditionalFields.ContainsKey("MM_RESULT_CODE"))
                {
                    feature[_outputTableCoGeocodelResponseMapping.ResultCode] = resp.AdditionalFields["MM_RESULT_CODE"];
                }
                else if (resp.AdditionalFields.ContainsKey("RESULT_CODE"))
                {
                    feature[_outputTableCoGeocodelResponseMapping.ResultCode] = resp.AdditionalFields["RESULT_CODE"];
                }
                else if (!string.IsNullOrWhiteSpace(resp.MatchCode))
                {
                    feature[_outputTableCoGeocodelResponseMapping.ResultCode] = resp.MatchCode;
                }
            }
        }

        /// <summary>
        /// Builds one new feature per selected response and adds the whole batch to mdalOutputTable
        /// in one InsertFeatures call. Only the mapped output columns, the style and, optionally,
        /// the point are set. The column layout is a clone of the output table's, minus the
        /// geometry column when no points are wanted. Exceptions are returned through
        /// exceptionMessage.
        /// </summary>
        public int InsertRecords(IEnumerable<IGeocodeResponse> geocodeResponses, ref Table mdalOutputTable, GeocodingTaskParams geocodingTaskParams, int geoIndex, out string exceptionMessage)
        {
            exceptionMessage = string.Empty;

            CoordSys outputCoordSys = _defaultCoordSys;
            if (geocodingTaskParams.OutputTableCordSys != null)
            {
                outputCoordSys = Session.Current.CoordSysFactory.CreateFromMapBasicString(geocodingTaskParams.OutputTableCordSys);
            }
            CoordinateTransform mCoordSysTransform = new CoordinateTransform(outputCoordSys, _defaultCoordSys);
            _bAcceptFirst = geocodingTaskParams.GeoCodeMode == Model.GeocodeModesEnum.AutomaticAcceptFirst;
            var numberRecordsInserted = 0;
            Columns columns = mdalOutputTable?.TableInfo?.Columns?.Clone();
            // geoIndex is the geometry column's position in the table layout, and removing that
            // column leaves the new features without geometry. The index is not used after
            // removal, because the point block below requires CreatePoints.
            if (geoIndex != -1 && !geocodingTaskParams.CreatePoints)
            {
                columns.RemoveAt(geoIndex);
            }
            IFeatureCollection fc = new FeatureCollection(columns);
            try
            {

                // Uses the same candidate selection as UpdateRecords. Ambiguous or unmatched
                // inputs produce no row at all here, unlike the "N" marking in UpdateRecords.
                var selectedGeocodeRecordsToInsert = _bAcceptFirst ?
                    geocodeResponses?
                        .GroupBy(x => x.InputKeyValue)
                        .Select(g => g.First()).ToList() : geocodeResponses?
                            .GroupBy(x => x.InputKeyValue)
                            .Where(g => g.Count() == 1)
                            .Select(g => g.First()).ToList();

                if (selectedGeocodeRecordsToInsert != null)
                {
                    numberRecordsInserted = selectedGeocodeRecordsToInsert.Count();
                    foreach (var selectedRecord in selectedGeocodeRecordsToInsert)
                    {
                        Feature feature = new Feature(columns);
                        if (feature != null)
                        {
                            DPoint projectedPoints;
                            if (_outputTableCoGeocodelResponseMapping.AddressLine1 != null
                                && _outputTableCoGeocodelResponseMapping.AddressLine1 != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.AddressLine1))
                            {
                                //If more options needed,move to separate stylised function
                                if (geocodingTaskParams.ConcatenateAddress)
                                {
                                    var streetandLocation = string.Empty;
                                    var hasNext = false;
                                    if (selectedRecord.AdditionalFields.ContainsKey("formattedStreetAddress"))
                                    {
                                        streetandLocation = selectedRecord.AdditionalFields["formattedStreetAddress"];
                                        hasNext = true;
                                    }
                                    if (selectedRecord.AdditionalFields.ContainsKey("formattedLocationAddress"))
                                    {
                                        if (hasNext)
                                        {
                                            streetandLocation += ", ";
                                        }
                                        streetandLocation += selectedRecord.AdditionalFields["formattedLocationAddress"];
                                    }
                                    feature[_outputTableCoGeocodelResponseMapping.AddressLine1] = streetandLocation;
                                }
                                else
                                {
                                    feature[_outputTableCoGeocodelResponseMapping.AddressLine1] = selectedRecord.AddressLine1;
                                }

                            }
                            projectedPoints = mCoordSysTransform.CoordSys2ToCoordSys1(new DPoint(selectedRecord.X, selectedRecord.Y));
                            if (_outputTableCoGeocodelResponseMapping.AddressLine2 != null
                                && _outputTableCoGeocodelResponseMapping.AddressLine2 != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.AddressLine2))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.AddressLine2] = selectedRecord.AddressLine2;
                            }
                            if (_outputTableCoGeocodelResponseMapping.FormattedAddress != null
                                && _outputTableCoGeocodelResponseMapping.FormattedAddress != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.FormattedAddress))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.FormattedAddress] = selectedRecord.FormattedAddress;
                            }

                            if (_outputTableCoGeocodelResponseMapping.Longitude != null && _outputTableCoGeocodelResponseMapping.Longitude != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Longitude))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.Longitude] = projectedPoints.x;
                            }
                            if (_outputTableCoGeocodelResponseMapping.Latitude != null && _outputTableCoGeocodelResponseMapping.Latitude != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Latitude))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.Latitude] = projectedPoints.y;
                            }
                            if (_outputTableCoGeocodelResponseMapping.Municipality != null && _outputTableCoGeocodelResponseMapping.Municipality != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Municipality))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.Municipality] = selectedRecord.Municipality;
                            }
                            if (_outputTableCoGeocodelResponseMapping.CountrySubdivision != null && _outputTableCoGeocodelResponseMapping.CountrySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.CountrySubdivision))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.CountrySubdivision] = selectedRecord.CountrySubdivision;
                            }
                            if (_outputTableCoGeocodelResponseMapping.PostalCode != null && _outputTableCoGeocodelResponseMapping.PostalCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.PostalCode))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.PostalCode] = selectedRecord.PostalCode;
                            }
                            if (_outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision != null && _outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.CountrySecondarySubdivision] = selectedRecord.CountrySecondarySubdivision;
                            }
                            if (_outputTableCoGeocodelResponseMapping.SecondaryPostalCode != null && _outputTableCoGeocodelResponseMapping.SecondaryPostalCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.SecondaryPostalCode))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.SecondaryPostalCode] = selectedRecord.SecondaryPostalCode;
                            }
                            if (_outputTableCoGeocodelResponseMapping.PlaceName != null && _outputTableCoGeocodelResponseMapping.PlaceName != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.PlaceName))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.PlaceName] = selectedRecord.PlaceName;
                            }
                            if (_outputTableCoGeocodelResponseMapping.MunicipalitySubdivision != null && _outputTableCoGeocodelResponseMapping.MunicipalitySubdivision != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.MunicipalitySubdivision))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.MunicipalitySubdivision] = selectedRecord.MunicipalitySubdivision;
                            }
                            if (_outputTableCoGeocodelResponseMapping.Country != null && _outputTableCoGeocodelResponseMapping.Country != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.Country))
                            {
                                feature[_outputTableCoGeocodelResponseMapping.Country] = selectedRecord.Country;
                            }
                            if (_outputTableCoGeocodelResponseMapping.ResultCode != null && _outputTableCoGeocodelResponseMapping.ResultCode != Properties.Resources.EmptyField_Text && ContainsColumn(feature, _outputTableCoGeocodelResponseMapping.ResultCode))
                            {
                                // Match Code
                                UpdateFeatureResultCode(selectedRecord, feature);
                            }
                            // There is no OverwritePoints check here: each new feature gets the
                            // symbol style and the point.
                            if (geoIndex != -1 && geocodingTaskParams.CreatePoints)
                            {
                                string srsName = selectedRecord.SrsName;
                                if (string.IsNullOrEmpty(srsName))
                                    srsName = "EPSG:4326";

                                StyleFactory sf = new StyleFactory();
                                if (outputCoordSys == _defaultCoordSys)
                                {
                                    Geometry.FeatureGeometry featureGeometry =
                                       new Geometry.Point(
                                           Session.Current.CoordSysFactory.CreateCoordSys(srsName),
                                           new DPoint(selectedRecord.X, selectedRecord.Y));
                                    feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                    feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);
                                }
                                else
                                {
                                    Geometry.FeatureGeometry featureGeometry = new Geometry.Point(outputCoordSys,
                                            projectedPoints);
                                    feature["MI_STYLE"] = sf.FromMBString(Settings.Default.DT_SYMBOL);
                                    feature.Attributes[geoIndex].SetFeatureGeometry(featureGeometry);
                                }
                            }

                            fc.Add(feature);
                        }

                    }

                    // The insert runs only after every feature is built, so an exception while
                    // building any feature skips it and none of this batch's rows are added.
                    mdalOutputTable.InsertFeatures(fc);
                }
            }
            catch (Exception geocodeEx)
            {
                exceptionMessage = geocodeEx.Message;
            }

            return numberRecordsInserted;
        }
        /// <summary>
        /// Returns the countries the current server reports, as display-name and code pairs sorted
        /// by code. The country values are looked up as three-letter ISO region codes in a table
        /// built from every specific .NET culture, and codes not found there keep the code as their
        /// name.
        /// </summary>
        public List<CountryInfo> GetCountries(GeocodeLevelsEnum level)
        {
            GetGeocodeClient(level, out ServerInfo serverInfo);
            Dictionary<int, bool> countryInfo = new Dictionary<int, bool>();
            if (_geocodeClient != null)
            {
                string responseCode;

                IEnumerable<string> countries = (_geocodeClient.GetCapabilities(serverInfo, out responseCode,
                    ref countryInfo)).Select(capability => capability.Country);

                Dictionary<string, string> nameIso = new Dictionary<string, string>();
                // Several cultures share a region, so only the first culture seen for each
                // three-letter code supplies its display name.
                foreach (CultureInfo cul in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    RegionInfo ri = new RegionInfo(new CultureInfo(cul.Name, false).LCID);
                    if (!nameIso.ContainsKey(ri.ThreeLetterISORegionName))
                    {
                        nameIso.Add(ri.ThreeLetterISORegionName, ri.DisplayName);
                    }
                }
                List<CountryInfo> countryNames = new List<CountryInfo>();

                foreach (string country in countries)
                {
                    string name;
                    if (nameIso.ContainsKey(country))
                    {
                        name = nameIso[country];
                    }
                    else
                    {
                        name = country;
                    }
                    // Duplicate country codes in the capability list are collapsed, and the first
                    // occurrence is kept.
                    if (!countryNames.Any(c => c.ThreeLetterIsoRegionName == country))
                    {
                        countryNames.Add(new CountryInfo(name, country));
                    }
                }

                return countryNames.OrderBy(names => names.ThreeLetterIsoRegionName).ToList();
            }
            // Reached when _geocodeClient is null, meaning GetGeocodeClient failed before creating
            // a client and no earlier client exists.
            return null;
        }
    }
}
