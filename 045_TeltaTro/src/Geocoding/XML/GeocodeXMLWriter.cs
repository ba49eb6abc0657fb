/*
 * Turns geocoding requests and a few parameterless service queries into XML for the geocoding
 * service, writing through a single XmlTextWriter that each instance owns. A caller builds the
 * writer either on a stream directly or on a temporary file plus a stream. It then calls one write
 * method, which emits a whole document, and finally Close. Write walks every address in the
 * request, emitting its fields through WriteAddress and the request's shared constraints through
 * WriteGeocodeConstraints. Request and address IDs come from GetGUID, which draws on a Random
 * shared by all instances.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using TeltaTro.Geometry;
using System.Globalization;

namespace TeltaTro.Geocoding.XML
{
    /// <summary>
    /// This class serializes requests from the internal object model to XML in the Universal Geocoder request schema.
    /// </summary>
    internal class GeocodeXMLWriter
    {
        #region Members
        /// <summary>
        /// Computed once when the class is first used, from the culture current at that moment;
        /// hyphens become underscores, so "en-US" is sent as "en_US".
        /// </summary>
        private static string LOCALE_STRING = System.Globalization.CultureInfo.CurrentCulture.Name.Replace("-", "_");
        /// <summary>
        /// Non-null only in file mode, where it tells Close to copy the finished file into
        /// _requestStream.
        /// </summary>
        private string _outputFile;
        /// <summary>
        /// Set only by the file-mode constructor; Close writes the buffered file into it and then
        /// closes it.
        /// </summary>
        private System.IO.Stream _requestStream;
        /// <summary>
        /// All serialization goes through this writer, which is created unindented so the output
        /// has no added whitespace.
        /// </summary>
        private XmlTextWriter _writer;
        /// <summary>
        /// Random index
        /// </summary>
        private static Random _rand = new Random();

        #endregion

        #region Construction
        /// <summary>
        /// Create a geocoding request serializer that writes directly to the given stream.
        /// </summary>
        /// <param name="outputStream">Stream to write serialized requests to</param>
        internal GeocodeXMLWriter(Stream outputStream)
        {
            _outputFile = null;
            // Stream mode: XML goes straight into the given stream, and Close has no copy step
            // because _outputFile stays null.
            _writer = new XmlTextWriter(outputStream, System.Text.Encoding.UTF8);
            _writer.Formatting = Formatting.None;
        }

        /// <summary>
        /// Internal constructor. Create a geocoding request serializer that must have a file
        /// system as output to pipe all serialization to.
        /// </summary>
        /// <param name="filename">Filename to proxy writes to</param>
        internal GeocodeXMLWriter(Stream outputStream, string filename)
        {
            // File mode: the XML is written to the named file first and copied into this stream
            // only when Close runs.
            _requestStream = outputStream;
            _outputFile = filename;
            // XmlTextWriter creates or overwrites the file at this path, so the path must be
            // writable for the life of the writer.
            _writer = new XmlTextWriter(_outputFile, System.Text.Encoding.UTF8);
            _writer.Formatting = Formatting.None;
        }
        #endregion
        #region Operations

        /// <summary>
        /// Must be called after the write method, since the XML is only complete once the writer is
        /// flushed and closed; in file mode this is also the only point where anything reaches
        /// _requestStream.
        /// </summary>
        internal void Close()
        {
            _writer.Flush();
            _writer.Close();

            // The file is reopened for reading only after the writer has closed it, so every byte
            // written is on disk before the copy starts.
            if (_outputFile != null)
            {
                FileStream file = System.IO.File.Open(_outputFile, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1024];
                // Copies in 1024-byte chunks until Read returns 0; a last partial chunk is written
                // using readSize, not the buffer length.
                for (int readSize = file.Read(buffer, 0, 1024); readSize > 0; readSize = file.Read(buffer, 0, 1024))
                {
                    _requestStream.Write(buffer, 0, readSize);
                }
                file.Close();
                // Closing the request stream here ends the request body, so nothing more can be
                // written to that stream after Close.
                _requestStream.Close(); // Close the HTTP request out and send it off to the server
            }
        }
        /// <summary>
        /// Each of these small requests is a document holding one empty root element that names the
        /// query; nothing else is sent.
        /// </summary>
        internal void WriteVersionsRequest()
        {
            _writer.WriteStartDocument(true);
            _writer.WriteStartElement(XMLConstants.GET_VERSIONS);
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }
        internal void WriteLicenseInfoRequest()
        {
            _writer.WriteStartDocument(true);
            _writer.WriteStartElement(XMLConstants.GET_LICENSE_INFORMATION);
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }
        /// <summary>
        /// The same as the other bare queries, plus an "encoding" processing instruction whose
        /// value is UTF-8.
        /// </summary>
        internal void WriteGetConstraints()
        {
            _writer.WriteStartDocument(true);
            _writer.WriteProcessingInstruction("encoding", XMLConstants.ENCODING_VALUE);
            _writer.WriteStartElement(XMLConstants.GET_CONSTRAINTS);
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }

        internal void WriteLicenseRequest()
        {

            _writer.WriteStartDocument(true);
            _writer.WriteProcessingInstruction("encoding", XMLConstants.ENCODING_VALUE);
            _writer.WriteStartElement(XMLConstants.GET_LICENSE_INFORMATION);
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }
        /// <summary>
        /// Write out a RequestEnvelope element to the output stream. The UG request is
        /// enveloped with a collection of individual UG requests that can be processed
        /// independently or together.
        /// </summary>
        internal void Write(GeocodeRequest req)
        {
            // Builds RequestEnvelope > GeocodeRequest > InputAddress*, with one InputAddress for
            // each address the request enumerates; a request with no addresses still yields an
            // envelope holding an empty GeocodeRequest.
            _writer.WriteStartDocument(true);
            _writer.WriteStartElement(XMLConstants.REQUEST_ENVELOPE);
            // Attributes must be written before any child element opens, so locale and encoding
            // come first.
            _writer.WriteStartAttribute(XMLConstants.LOCALE, null);
            _writer.WriteString(LOCALE_STRING);
            _writer.WriteEndAttribute();
            _writer.WriteStartAttribute(XMLConstants.ENCODING, null);
            _writer.WriteString(XMLConstants.ENCODING_VALUE);
            _writer.WriteEndAttribute();

            // The request ID and each address ID are fresh random strings from GetGUID, so they
            // differ on every call even for identical input.
            _writer.WriteStartElement(XMLConstants.GEOCODE_REQUEST);
            _writer.WriteStartAttribute(XMLConstants.REQUEST_ID, null);
            _writer.WriteString(GetGUID());
            _writer.WriteEndAttribute();
            foreach (Address address in req)
            {
                _writer.WriteStartElement(XMLConstants.INPUT_ADDRESS);
                _writer.WriteStartAttribute(XMLConstants.ADDRESS_ID, null);
                _writer.WriteString(GetGUID());
                _writer.WriteEndAttribute();
                WriteAddress(address);
                // The request-level constraints are repeated inside every InputAddress instead of
                // being written once for the whole request.
                WriteGeocodeConstraints(address, req.GeocodeConstraints);
                _writer.WriteEndElement(); // Close InputAddress
            }

            _writer.WriteEndElement(); // Close GeocodeRequest
            _writer.WriteEndElement(); // Close RequestEnvelope
            _writer.WriteEndDocument();
        }

        /// <summary>
        /// Write the Address element which is populated with the sub-structures
        /// </summary>
        /// <param name="address"></param>
        private void WriteAddress(Address address)
        {
            // Kept outside the building block because the main-address step below reuses it to
            // prefix US street names.
            string buildingNumber = null;
            _writer.WriteStartElement(XMLConstants.ADDRESS);

            // A street address takes priority over an intersection: if both are set, only the
            // street address shapes MainAddress and the suffix/prefix fields.
            bool isStreetAddress = address.StreetAddress != null;
            bool isStreetIntersection = address.StreetIntersection != null;

            // Country is written for every address, whatever else is present.
            _writer.WriteStartElement(XMLConstants.COUNTRY);
            _writer.WriteString(address.CountryCode);
            _writer.WriteEndElement(); //Country

            // A building name goes out twice, as a PLACE_NAME key/value pair inside
            // AdditionalFields and as a placeName element.
            if (isStreetAddress &&
                address.StreetAddress.Building != null &&
                address.StreetAddress.Building.BuildingName != null)
            {
                _writer.WriteStartElement(XMLConstants.ADDITIONAL_FIELDS);
                _writer.WriteStartElement(XMLConstants.KEY_VALUE_PAIR);
                _writer.WriteStartElement(XMLConstants.KEY);
                _writer.WriteString(XMLConstants.PLACENAME_KEY);
                _writer.WriteEndElement(); //Key
                _writer.WriteStartElement(XMLConstants.VALUE);
                _writer.WriteString(address.StreetAddress.Building.BuildingName);
                _writer.WriteEndElement(); //Value
                _writer.WriteEndElement(); //KeyValuePair
                _writer.WriteEndElement(); //AdditionalFields
                _writer.WriteStartElement(XMLConstants.PLACE_NAME);
                _writer.WriteString(address.StreetAddress.Building.BuildingName);
                _writer.WriteEndElement(); //placeName
            }

            // The number goes into AddressNumber whenever it is set, even when it is also folded
            // into MainAddress below.
            if (isStreetAddress &&
                address.StreetAddress.Building != null)
            {
                buildingNumber = address.StreetAddress.Building.Number;
                if (buildingNumber != null)
                {
                    _writer.WriteStartElement(XMLConstants.ADDRESS_NUMBER);
                    _writer.WriteString(buildingNumber);
                    _writer.WriteEndElement();//AddressNumber
                }                
            }

            if (address.PlaceList != null)
            {
                foreach (Place place in address.PlaceList)
                {
                    // Each of the four place tiers maps to one area element, CountrySubdivision to
                    // AreaName1 through MunicipalitySubdivision to AreaName4; two places of the
                    // same tier give two elements of that name.
                    switch (place.Type)
                    {
                        case NamedPlaceClassification.CountrySubdivision:
                            _writer.WriteStartElement(XMLConstants.AREA_NAME1);
                            _writer.WriteString(place.Name);
                            _writer.WriteEndElement();
                            break;
                        case NamedPlaceClassification.CountrySecondarySubdivision:
                            _writer.WriteStartElement(XMLConstants.AREA_NAME2);
                            _writer.WriteString(place.Name);
                            _writer.WriteEndElement();
                            break;
                        case NamedPlaceClassification.Municipality:
                            _writer.WriteStartElement(XMLConstants.AREA_NAME3);
                            _writer.WriteString(place.Name);
                            _writer.WriteEndElement();
                            break;
                        case NamedPlaceClassification.MunicipalitySubdivision:
                            _writer.WriteStartElement(XMLConstants.AREA_NAME4);
                            _writer.WriteString(place.Name);
                            _writer.WriteEndElement();
                            break;
                    }
                }
            }
            // Expects Street to be set on any street address, because OfficialName is read from it
            // without a null check; with no official name, MainAddress is left out.
            if (isStreetAddress)
            {
                if (address.StreetAddress.Street.OfficialName != null)
                {
                    _writer.WriteStartElement(XMLConstants.MAIN_ADDRESS);
                    // For country code "USA" only, the number is placed in front of the street
                    // name: number "12" with "Main St" gives "12 Main St".
                    if ("USA".Equals(address.CountryCode) && buildingNumber != null)
                        _writer.WriteString(buildingNumber + " " + address.StreetAddress.Street.OfficialName);
                    else
                        _writer.WriteString(address.StreetAddress.Street.OfficialName);
                    _writer.WriteEndElement();
                }
            } 
            else if (isStreetIntersection)
            {
                _writer.WriteStartElement(XMLConstants.MAIN_ADDRESS);
                // The two street names are joined with " && ", for example "Main St && Oak Ave";
                // both streets must be present.
                _writer.WriteString(address.StreetIntersection.Street.OfficialName + " && " + address.StreetIntersection.IntersectingStreet.OfficialName);
                _writer.WriteEndElement();
            }

            // Postal codes are left out when null or empty, so an empty postCode1 element is never
            // sent.
            if (address.PrimaryPostalCode != null && !address.PrimaryPostalCode.Equals(string.Empty))
            {
                _writer.WriteStartElement(XMLConstants.POST_CODE1);
                _writer.WriteString(address.PrimaryPostalCode);
                _writer.WriteEndElement();
            }

            if (address.SecondaryPostalCode != null && !address.SecondaryPostalCode.Equals(string.Empty))
            {
                _writer.WriteStartElement(XMLConstants.POST_CODE2);
                _writer.WriteString(address.SecondaryPostalCode);
                _writer.WriteEndElement();
            }

            // The directional and thoroughfare-type parts are written only for street addresses
            // and only when non-empty, in the order postDirectional, postThoroughfareType,
            // preDirectional, preThoroughfareType.
            if (isStreetAddress)
            {
                if (address.StreetAddress.Street.DirectionalSuffix != null && !address.StreetAddress.Street.DirectionalSuffix.Equals(string.Empty))
                {
                    _writer.WriteStartElement(XMLConstants.POST_DIRECTIONAL);
                    _writer.WriteString(address.StreetAddress.Street.DirectionalSuffix);
                    _writer.WriteEndElement();
                }

                if (address.StreetAddress.Street.TypeSuffix != null && !address.StreetAddress.Street.TypeSuffix.Equals(string.Empty))
                {
                    _writer.WriteStartElement(XMLConstants.POST_THOROUGHFARE_TYPE);
                    _writer.WriteString(address.StreetAddress.Street.TypeSuffix);
                    _writer.WriteEndElement();
                }

                if (address.StreetAddress.Street.DirectionalPrefix != null && !address.StreetAddress.Street.DirectionalPrefix.Equals(string.Empty))
                {
                    _writer.WriteStartElement(XMLConstants.PRE_DIRECTIONAL);
                    _writer.WriteString(address.StreetAddress.Street.DirectionalPrefix);
                    _writer.WriteEndElement();
                }

                if (address.StreetAddress.Street.TypePrefix != null && !address.StreetAddress.Street.TypePrefix.Equals(string.Empty))
                {
                    _writer.WriteStartElement(XMLConstants.PRE_THOROUGHFARE_TYPE);
                    _writer.WriteString(address.StreetAddress.Street.TypePrefix);
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement(); // Close Address
        }

        /// <summary>
        /// Foot, mile, meter and kilometer pass through unchanged; any other unit is set to meters
        /// and its value goes through CoordSys.ConvertDistanceUnits.
        /// </summary>
        private Distance GetValidDistance(Distance distance)
        {
            Distance validDistance = distance;

            // All Correct
            if (distance.Unit == DistanceUnit.Foot ||
                distance.Unit == DistanceUnit.Mile ||
                distance.Unit == DistanceUnit.Meter ||
                distance.Unit == DistanceUnit.Kilometer)
            {
                return validDistance;
            }
            else
            {
                validDistance.Unit = DistanceUnit.Meter;
                validDistance.Value = CoordSys.ConvertDistanceUnits(validDistance.Unit, distance.Value, distance.Unit);
                return validDistance;

            }
        }
        /// <summary>
        /// Write the GeocodeConstraints section
        /// </summary>
        private void WriteGeocodeConstraints(Address address, GeocodeConstraints constraints)
        {
            // GeocodeConstraints and BaseConstraints are always written; with null constraints
            // both are empty and AdditionalConstraints is left out.
            _writer.WriteStartElement(XMLConstants.GEOCODE_CONSTRAINTS);
            _writer.WriteStartElement(XMLConstants.BASE_CONSTRAINTS);

            if (constraints != null)
            {
                // The request type is sent as the enum's integer value, so MATCH_POSTCODE goes out
                // as "1" and MATCH_STANDARDIZE_ONLY as "5".
                int geocodeType = (int)constraints.GeocodeType;
                string sstr = geocodeType.ToString();
                _writer.WriteStartAttribute(XMLConstants.REQUEST_TYPE, null);
                _writer.WriteString(sstr);
                _writer.WriteEndAttribute(); //requestType

                // Every attribute (requestType, closeMatchesOnly, dictionaryUsage and the two
                // fallbacks) is written before the first child element such as maxCandidates,
                // because an XML writer cannot add attributes once content has started.
                sstr = constraints.CloseMatchesOnly.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartAttribute(XMLConstants.CLOSE_MATCHES_ONLY, null);
                    _writer.WriteString(sstr);
                    _writer.WriteEndAttribute(); //closeMatchesOnly
                }

                // Each DictionaryUsage value is sent under its own enum name as text.
                switch (constraints.DictionaryUsage)
                {
                    case DictionaryUsage.AD_AND_UD:
                        sstr = "AD_AND_UD";
                        break;
                    case DictionaryUsage.AD_ONLY:
                        sstr = "AD_ONLY";
                        break;
                    case DictionaryUsage.UD_ONLY:
                        sstr = "UD_ONLY";
                        break;
                    case DictionaryUsage.PREFER_AD:
                        sstr = "PREFER_AD";
                        break;
                    case DictionaryUsage.PREFER_UD:
                        sstr = "PREFER_UD";
                        break;
                }

                _writer.WriteStartAttribute(XMLConstants.DICTIONARY_USAGE, null);
                _writer.WriteString(sstr);
                _writer.WriteEndAttribute(); //dictionaryUsage 

                sstr = constraints.FallbackToGeographic.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartAttribute(XMLConstants.FALLBACK_TO_GEOGRAPHIC, null);
                    _writer.WriteString(sstr);
                    _writer.WriteEndAttribute(); //fallbackToGeographicCentroid
                }

                sstr = constraints.FallbackToPostal.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartAttribute(XMLConstants.FALLBACK_TO_POSTAL, null);
                    _writer.WriteString(sstr);
                    _writer.WriteEndAttribute(); //fallbackToPostalCentroid
                }

                // The numeric limits become child elements, each written only when its text form
                // is not blank.
                sstr = constraints.MaxCandidates.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartElement(XMLConstants.MAX_CANDIDATES);
                    _writer.WriteString(sstr);
                    _writer.WriteEndElement();
                }

                sstr = constraints.MaxRanges.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartElement(XMLConstants.MAX_RANGES);
                    _writer.WriteString(sstr);
                    _writer.WriteEndElement();
                }

                sstr = constraints.MaxRangeUnits.ToString();
                if (sstr != null && sstr.Trim().Length != 0)
                {
                    _writer.WriteStartElement(XMLConstants.MAX_RANGE_UNITS);
                    _writer.WriteString(sstr);
                    _writer.WriteEndElement();
                }

                // Both offsets are normalized first, so the unitsOfMeasure keyword always matches
                // the value that follows it.
                Distance validDistance = GetValidDistance(constraints.OffsetFromCorner);

                string distanceValue = validDistance.Value.ToString();
                if (distanceValue != null && distanceValue.Trim().Length != 0)
                {
                    _writer.WriteStartElement(XMLConstants.OFFSET_FROM_CORNER);
                    // unitsOfMeasure is attached before the number is written as the element's
                    // text, again because attributes must come before content.
                    sstr = CoordSys.DistanceUnitKeyword(validDistance.Unit);
                    if (sstr != null && sstr.Trim().Length != 0)
                    {
                        _writer.WriteStartAttribute(XMLConstants.UNITS_OF_MEASURE, null);
                        _writer.WriteString(sstr);
                        _writer.WriteEndAttribute();
                    }
                    _writer.WriteString(distanceValue);
                    _writer.WriteEndElement();
                }

                validDistance = GetValidDistance(constraints.OffsetFromStreet);

                distanceValue = validDistance.Value.ToString();
                if (distanceValue != null && distanceValue.Trim().Length != 0)
                {
                    _writer.WriteStartElement(XMLConstants.OFFSET_FROM_STREET);
                    sstr = CoordSys.DistanceUnitKeyword(validDistance.Unit);
                    if (sstr != null && sstr.Trim().Length != 0)
                    {
                        _writer.WriteStartAttribute(XMLConstants.UNITS_OF_MEASURE, null);
                        _writer.WriteString(sstr);
                        _writer.WriteEndAttribute();
                    }
                    _writer.WriteString(distanceValue);
                    _writer.WriteEndElement();
                }
            }

            // BaseConstraints closes before AdditionalConstraints opens, so the two are siblings
            // under GeocodeConstraints.
            _writer.WriteEndElement(); // BaseConstraints
            //Now write the additional constraints bit

            if (constraints != null)
            {
                _writer.WriteStartElement(XMLConstants.ADDITIONAL_CONSTRAINTS);
                // The pairs come from a Hashtable, so the order of KeyValuePair elements is not
                // fixed; keys and values are sent as their ToString text.
                IDictionaryEnumerator additionalConstraints = BuildAdditionalConstraints(constraints).GetEnumerator();
                additionalConstraints.Reset();
                while (additionalConstraints.MoveNext())
                {
                    WriteAdditionalConstraint(additionalConstraints.Key.ToString(), additionalConstraints.Value.ToString());
                }
                _writer.WriteEndElement(); // AdditionalConstraints
            }

            _writer.WriteEndElement(); //GeocodeConstraints
        }

        /// <summary>
        /// Gathers the fixed must-match and CASS flags under their service keys, then adds the
        /// caller's local constraints.
        /// </summary>
        private Hashtable BuildAdditionalConstraints(GeocodeConstraints constraints)
        {
            Hashtable additionalConstraints = new Hashtable();
            additionalConstraints.Add(XMLConstants.MUST_MATCH_ADDR_NUM, constraints.MustMatchAddressNumber);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_MAIN_ADDR, constraints.MustMatchMainAddress);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_AREA1, constraints.MustMatchCountrySubdivision);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_AREA2, constraints.MustMatchCountrySecondarySubdivision);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_AREA3, constraints.MustMatchMunicipality);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_AREA4, constraints.MustMatchMunicipalitySubdivision);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_POSTALCODE, constraints.MustMatchPostalCode);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_COUNTRY, constraints.MustMatchCountry);
            additionalConstraints.Add(XMLConstants.MUST_MATCH_INPUT, constraints.MustMatchInput);
            // Both CASS keys take their value from UseCASSRules.
            additionalConstraints.Add("KEY_CASS_RULES", constraints.UseCASSRules);
            additionalConstraints.Add("KEY_CASS_MODE", constraints.UseCASSRules);


            if (constraints.LocalGeocodeConstraints != null)
            {
                IDictionaryEnumerator localConstraints = constraints.LocalGeocodeConstraints.GetEnumerator();
                localConstraints.Reset();
                while (localConstraints.MoveNext())
                {
                    // A local constraint whose key matches a built-in one is skipped, so the
                    // built-in value wins; the check also avoids the exception Hashtable.Add
                    // throws on a duplicate key.
                    if (!additionalConstraints.Contains(localConstraints.Key.ToString()))
                    {
                        additionalConstraints.Add(localConstraints.Key.ToString(), localConstraints.Value);
                    }
                }
            }

            return additionalConstraints;
        }

        /// <summary>
        /// Writes one Key/Value pair; AdditionalConstraints uses this shape, and so does the
        /// building-name entry in AdditionalFields, which writes the same elements inline.
        /// </summary>
        private void WriteAdditionalConstraint(string constraintKey, string constraintValue)
        {
            _writer.WriteStartElement(XMLConstants.KEY_VALUE_PAIR);
            _writer.WriteStartElement(XMLConstants.KEY);
            _writer.WriteString(constraintKey);
            _writer.WriteEndElement(); // Key
            _writer.WriteStartElement(XMLConstants.VALUE);
            _writer.WriteString(constraintValue);
            _writer.WriteEndElement(); // Value
            _writer.WriteEndElement(); // KeyValuePair
        }
        #endregion
        #region Utility

        /// <summary>
        /// Generate a UUID to use for request and response IDs.
        /// </summary>
        /// <returns></returns>
        internal static string GetGUID()
        {
            // Builds a 36-character ID: groups of 8, 4, 4, 4 and 12 characters (32 in all) joined
            // by 4 hyphens.
            StringBuilder guid = new StringBuilder(36);
            int[] sectionLengths = { 8, 4, 4, 4, 12 };

            for (int sectionNumber = 0; sectionNumber < sectionLengths.Length; sectionNumber++)
            {
                for (int charCount = 0; charCount < sectionLengths[sectionNumber]; charCount++)
                {
                    // Each character has an even chance of being a digit 0–9 or an uppercase
                    // letter A–Z; there are no lowercase letters.
                    if (_rand.Next(2) == 0)
                        guid.Append(_rand.Next(10));
                    else
                        guid.Append((char)(_rand.Next(26) + 'A')); // make uppercase so that the serialized and recovered values are the same
                }
                // The hyphen goes after every group except the last, giving the shape
                // XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX.
                if (sectionNumber != sectionLengths.Length - 1)
                    guid.Append('-');
            }
            return guid.ToString();
        }
        #endregion
    }
}
