/*
 * Collects geocoding preferences as string key/value pairs and turns them into the stub array
 * GeocodePreferenceType[] for a request. Callers store values with setProperty, usually under one
 * of the KEY_ constants, and read them back with getProperty. toXLS emits one stub entry per
 * stored key and translates the key string into the matching GeocodePreferenceClassification value
 * through mapToStub.
 */
using System.Xml.Serialization;
using System.Collections;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{

    public class GeocodePreference
    {
        /// <summary>
        /// The text of each constant equals the name of the GeocodePreferenceClassification member
        /// it maps to in mapToStub, and is also the key stored in prefHash.
        /// </summary>
        public static readonly string KEY_closeMatchesOnly = "closeMatchesOnly";
        public static readonly string KEY_MustMatchAddrNum = "MustMatchAddrNum";
        public static readonly string KEY_MustMatchMainAddr = "MustMatchMainAddr";
        public static readonly string KEY_MustMatchCountrySubdivision = "MustMatchCountrySubdivision";
        public static readonly string KEY_MustMatchCountrySecondarySubdivision = "MustMatchCountrySecondarySubdivision";
        public static readonly string KEY_MustMatchMunicipality = "MustMatchMunicipality";
        public static readonly string KEY_MustMatchMunicipalitySubdivision = "MustMatchMunicipalitySubdivision";
        public static readonly string KEY_MustMatchCountry = "MustMatchCountry";
        public static readonly string KEY_MustMatchPostalCode = "MustMatchPostalCode";
        public static readonly string KEY_MustMatchInput = "MustMatchInput";
        public static readonly string KEY_maxRanges = "maxRanges";
        public static readonly string KEY_maxRangeUnits = "maxRangeUnits";
        public static readonly string KEY_fallbackToPostal = "fallbackToPostal";
        public static readonly string KEY_fallbackToGeographic = "fallbackToGeographic";
        public static readonly string KEY_OffsetFromCorner = "OffsetFromCorner";
        public static readonly string KEY_OffsetFromStreet = "OffsetFromStreet";
        public static readonly string KEY_cornerOffsetUnits = "cornerOffsetUnits";
        public static readonly string KEY_streetOffsetUnits = "streetOffsetUnits";
        public static readonly string KEY_useAddressPointInterpolation = "useAddressPointInterpolation";

        /// <summary>
        /// Keyed by preference name. It holds at most one value per key, because setProperty
        /// replaces any existing entry.
        /// </summary>
        private Hashtable prefHash = new Hashtable();

        public string getProperty(string key)
        {
            // Walks every entry and compares keys with Equals instead of doing a direct lookup. It
            // returns null when no key matches. Because keys are unique, at most one entry can
            // match, and a null argument matches nothing because Equals is called on the stored
            // key.
            string value = null;
            IDictionaryEnumerator ide = prefHash.GetEnumerator();
            while (ide.MoveNext()) {
                if (ide.Key.Equals(key)) value = (string)ide.Value;
            }
            return value;
        }

        public void setProperty(string key, string value)
        {
            // Hashtable.Add throws ArgumentException on a duplicate key, so an existing entry is
            // removed first and the last value set wins. A null key makes ContainsKey throw
            // ArgumentNullException.
            if (prefHash.ContainsKey(key)) {
                prefHash.Remove(key);
            }
            prefHash.Add(key, value);
        }

        internal GeocodePreferenceType[] toXLS()
        {
            // The array length equals the number of stored keys, so an object with no preferences
            // yields a zero-length array, not null.
            GeocodePreferenceType[] xlsGPT = new GeocodePreferenceType[prefHash.Count];
            int n = 0;
            // Hashtable enumeration order is not insertion order, so the stub entries can come out
            // in any order.
            IDictionaryEnumerator d = prefHash.GetEnumerator();
            while (d.MoveNext()) {
                xlsGPT[n] = new GeocodePreferenceType();
                GeocodePreferenceClassification gpc = GeocodePreferenceClassification.closeMatchesOnly;
                gpc = mapToStub(((string)d.Key));
                xlsGPT[n].type = gpc;
                // The value is passed through unchanged as a string. Numbers and booleans are not
                // checked here.
                xlsGPT[n].Value = ((string)d.Value);
                n++;
            }
            return xlsGPT;
        }

        private GeocodePreferenceClassification mapToStub(string key)
        {
            // This is the result for any key that matches no constant. A custom key such as "foo"
            // is sent as closeMatchesOnly carrying foo's value.
            GeocodePreferenceClassification gpc = GeocodePreferenceClassification.closeMatchesOnly;

            // Keys are compared case-sensitively, so "mustmatchcountry" falls through to the
            // default.
            if (key.Equals(KEY_MustMatchCountry)) {
                gpc = GeocodePreferenceClassification.MustMatchCountry;
            } else if (key.Equals(KEY_MustMatchAddrNum)) {
                gpc = GeocodePreferenceClassification.MustMatchAddrNum;
            } else if (key.Equals(KEY_MustMatchMunicipalitySubdivision)) {
                gpc = GeocodePreferenceClassification.MustMatchMunicipalitySubdivision;
            } else if (key.Equals(KEY_closeMatchesOnly)) {
                gpc = GeocodePreferenceClassification.closeMatchesOnly;
            } else if (key.Equals(KEY_MustMatchMainAddr)) {
                gpc = GeocodePreferenceClassification.MustMatchMainAddr;
            } else if (key.Equals(KEY_MustMatchCountrySubdivision)) {
                gpc = GeocodePreferenceClassification.MustMatchCountrySubdivision;
            } else if (key.Equals(KEY_MustMatchCountrySecondarySubdivision)) {
                gpc = GeocodePreferenceClassification.MustMatchCountrySecondarySubdivision;
            } else if (key.Equals(KEY_MustMatchMunicipality)) {
                gpc = GeocodePreferenceClassification.MustMatchMunicipality;
            } else if (key.Equals(KEY_MustMatchPostalCode)) {
                gpc = GeocodePreferenceClassification.MustMatchPostalCode;
            } else if (key.Equals(KEY_MustMatchInput)) {
                gpc = GeocodePreferenceClassification.MustMatchInput;
            } else if (key.Equals(KEY_maxRanges)) {
                gpc = GeocodePreferenceClassification.maxRanges;
            } else if (key.Equals(KEY_maxRangeUnits)) {
                gpc = GeocodePreferenceClassification.maxRangeUnits;
            } else if (key.Equals(KEY_fallbackToPostal)) {
                gpc = GeocodePreferenceClassification.fallbackToPostal;
            } else if (key.Equals(KEY_fallbackToGeographic)) {
                gpc = GeocodePreferenceClassification.fallbackToGeographic;
            } else if (key.Equals(KEY_OffsetFromCorner)) {
                gpc = GeocodePreferenceClassification.OffsetFromCorner;
            } else if (key.Equals(KEY_OffsetFromStreet)) {
                gpc = GeocodePreferenceClassification.OffsetFromStreet;
            } else if (key.Equals(KEY_cornerOffsetUnits)) {
                gpc = GeocodePreferenceClassification.cornerOffsetUnits;
            } else if (key.Equals(KEY_streetOffsetUnits)) {
                gpc = GeocodePreferenceClassification.streetOffsetUnits;
            } else if (key.Equals(KEY_useAddressPointInterpolation)) {
                gpc = GeocodePreferenceClassification.useAddressPointInterpolation;
            }

            return gpc;
        }
    }
}
