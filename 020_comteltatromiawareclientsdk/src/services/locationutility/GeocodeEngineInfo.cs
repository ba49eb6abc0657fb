/*
 * Converts geocode engine details between the client-side form and the generated stub type
 * GeocodeEngineInfoType, in both directions. The internal constructor reads a stub reply into
 * plain fields, and toXLS builds a new stub from those fields. The public properties let callers
 * read or replace each field in between. Each stub local preference carries a name, a value and a
 * description. These are held here as two parallel Property arrays that share the same names, and
 * toXLS joins them again by looking each name up with getDescription.
 */
using System;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{

    public class GeocodeEngineInfo
    {
        /// <summary>
        /// Both preference arrays are filled index by index from the same reply entries, so slot i
        /// of each refers to the same preference. The second array holds the description in Value,
        /// not the preference value.
        /// </summary>
        private com.teltatro.miaware.clientsdk.common.Property[] m_localPreferences = null;
        private com.teltatro.miaware.clientsdk.common.Property[] m_localPreferenceDescriptions = null;
        private com.teltatro.miaware.clientsdk.common.Property[] m_additionalField = null;
        private GeocodeDictionary[] m_dictionary = null;
        private string[] m_licenseInfo = null;
        private string m_country = null;
        private string m_core = null;
        private string m_version = null;
        private string m_dataInfo = null;

        /// <summary>
        /// Leaves every field null; callers fill them through the properties before the object is
        /// converted.
        /// </summary>
        public GeocodeEngineInfo() { }

        public com.teltatro.miaware.clientsdk.common.Property[] LocalPreferences
        {
            get { return m_localPreferences; }
            set { m_localPreferences = value; }
        }

        public com.teltatro.miaware.clientsdk.common.Property[] LocalPreferenceDescriptions
        {
            get { return m_localPreferenceDescriptions; }
            set { m_localPreferenceDescriptions = value; }
        }

        public com.teltatro.miaware.clientsdk.common.Property[] AdditionalField
        {
            get { return m_additionalField; }
            set { m_additionalField = value; }
        }

        public GeocodeDictionary[] Dictionary
        {
            get { return m_dictionary; }
            set { m_dictionary = value; }
        }

        public string[] LicenseInfo
        {
            get { return m_licenseInfo; }
            set { m_licenseInfo = value; }
        }

        public string country
        {
            get { return m_country; }
            set { m_country = value; }
        }

        public string core
        {
            get { return m_core; }
            set { m_core = value; }
        }

        public string version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        public string dataInfo
        {
            get { return m_dataInfo; }
            set { m_dataInfo = value; }
        }

        /// <summary>
        /// A null stub gives an object with every field null. Each array is copied only when it is
        /// present with at least one element, so an empty array in the reply also ends up null
        /// here, not as an empty array.
        /// </summary>
        internal GeocodeEngineInfo(com.teltatro.miaware.clientsdk.stub.GeocodeEngineInfoType xlsGeoEngInfo)
        {
            if (xlsGeoEngInfo != null) {
                if (xlsGeoEngInfo.LocalGeocodePreference != null &&
                    xlsGeoEngInfo.LocalGeocodePreference.Length > 0) {
                    com.teltatro.miaware.clientsdk.stub.LocalGeocodePreferenceType[] lgps =
                        xlsGeoEngInfo.LocalGeocodePreference;
                    m_localPreferences = new com.teltatro.miaware.clientsdk.common.Property[lgps.Length];
                    m_localPreferenceDescriptions = new com.teltatro.miaware.clientsdk.common.Property[lgps.Length];
                    // A null entry, or one with no Preference, leaves a null slot at index i in
                    // both arrays. This keeps the two arrays aligned and at the reply's length.
                    // Example: a reply with entries [X, null, Y] gives two arrays of length 3,
                    // each with slot 1 null.
                    for (int i = 0; i < lgps.Length; i++) {
                        if (lgps[i] != null && lgps[i].Preference != null) {
                            m_localPreferences[i] = new com.teltatro.miaware.clientsdk.common.Property();
                            m_localPreferenceDescriptions[i] = new com.teltatro.miaware.clientsdk.common.Property();
                            m_localPreferences[i].Name = lgps[i].Preference.name;
                            m_localPreferenceDescriptions[i].Name = lgps[i].Preference.name;
                            m_localPreferences[i].Value = lgps[i].Preference.Value;
                            m_localPreferenceDescriptions[i].Value = lgps[i].Description;
                        }
                    }
                }
                if (xlsGeoEngInfo.AdditionalField != null &&
                    xlsGeoEngInfo.AdditionalField.Length > 0) {
                    m_additionalField = new com.teltatro.miaware.clientsdk.common.Property[xlsGeoEngInfo.AdditionalField.Length];
                    for (int i = 0; i < xlsGeoEngInfo.AdditionalField.Length; i++) {
                        if (xlsGeoEngInfo.AdditionalField[i] != null) {
                            // Each additional field is converted by the Property constructor that
                            // takes the stub type. Null entries stay null at the same index.
                            m_additionalField[i] = new com.teltatro.miaware.clientsdk.common.Property(xlsGeoEngInfo.AdditionalField[i]);
                        }
                    }
                }
                if (xlsGeoEngInfo.Dictionary != null && xlsGeoEngInfo.Dictionary.Length > 0) {
                    m_dictionary = new GeocodeDictionary[xlsGeoEngInfo.Dictionary.Length];
                    // Dictionaries follow the same pattern: each non-null stub entry is wrapped in
                    // a GeocodeDictionary and null entries keep their slot.
                    for (int i = 0; i < xlsGeoEngInfo.Dictionary.Length; i++) {
                        if (xlsGeoEngInfo.Dictionary[i] != null) {
                            m_dictionary[i] = new GeocodeDictionary(xlsGeoEngInfo.Dictionary[i]);
                        }
                    }
                }
                if (xlsGeoEngInfo.LicenseInfo != null && xlsGeoEngInfo.LicenseInfo.Length > 0) {
                    m_licenseInfo = new string[xlsGeoEngInfo.LicenseInfo.Length];
                    // The strings go into a newly allocated array, so later changes to the reply's
                    // array do not reach this one.
                    for (int i = 0; i < xlsGeoEngInfo.LicenseInfo.Length; i++) {
                        m_licenseInfo[i] = xlsGeoEngInfo.LicenseInfo[i];
                    }
                }
                // The four strings are copied as they are, null included.
                m_country = xlsGeoEngInfo.country;
                m_core = xlsGeoEngInfo.core;
                m_version = xlsGeoEngInfo.version;
                m_dataInfo = xlsGeoEngInfo.dataInfo;
            }
        }


        /// <summary>
        /// Builds a fresh stub on each call. Arrays that are null or empty are left unset on the
        /// stub, and null slots become null stub entries at the same index.
        /// </summary>
        internal com.teltatro.miaware.clientsdk.stub.GeocodeEngineInfoType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.GeocodeEngineInfoType xlsGeoEngInfo = new com.teltatro.miaware.clientsdk.stub.GeocodeEngineInfoType();
            if (m_localPreferences != null && m_localPreferences.Length > 0) {
                xlsGeoEngInfo.LocalGeocodePreference = new com.teltatro.miaware.clientsdk.stub.LocalGeocodePreferenceType[m_localPreferences.Length];
                for (int i = 0; i < m_localPreferences.Length; i++) {
                    if (m_localPreferences[i] != null) {
                        xlsGeoEngInfo.LocalGeocodePreference[i] = new com.teltatro.miaware.clientsdk.stub.LocalGeocodePreferenceType();
                        xlsGeoEngInfo.LocalGeocodePreference[i].Preference = new com.teltatro.miaware.clientsdk.stub.PropertyType();
                        xlsGeoEngInfo.LocalGeocodePreference[i].Preference.name = m_localPreferences[i].Name;
                        xlsGeoEngInfo.LocalGeocodePreference[i].Preference.Value = m_localPreferences[i].Value;
                        // The description is found by name, not by index, so it still matches if
                        // the caller replaced LocalPreferenceDescriptions with an array in a
                        // different order. When two preferences share a name, both get the first
                        // matching description. For example, preferences [A=1, A=2] with
                        // descriptions [A="first", A="second"] give "first" for both.
                        xlsGeoEngInfo.LocalGeocodePreference[i].Description = getDescription(m_localPreferences[i].Name);
                    }
                }
            }
            if (m_additionalField != null && m_additionalField.Length > 0) {
                xlsGeoEngInfo.AdditionalField = new com.teltatro.miaware.clientsdk.stub.PropertyType[m_additionalField.Length];
                for (int i = 0; i < m_additionalField.Length; i++) {
                    if (m_additionalField[i] != null) {
                        // Delegates to Property.toXLS and keeps the same index, so null gaps
                        // survive the conversion.
                        xlsGeoEngInfo.AdditionalField[i] = m_additionalField[i].toXLS();
                    }
                }
            }
            if (m_dictionary != null && m_dictionary.Length > 0) {
                xlsGeoEngInfo.Dictionary = new com.teltatro.miaware.clientsdk.stub.GeocodeDictionaryType[m_dictionary.Length];
                for (int i = 0; i < m_dictionary.Length; i++) {
                    if (m_dictionary[i] != null) {
                        xlsGeoEngInfo.Dictionary[i] = m_dictionary[i].toXLS();
                    }
                }
            }
            xlsGeoEngInfo.country = m_country;
            xlsGeoEngInfo.core = m_core;
            xlsGeoEngInfo.version = m_version;
            xlsGeoEngInfo.dataInfo = m_dataInfo;
            return xlsGeoEngInfo;
        }

        /// <summary>
        /// Returns the description of the first entry whose Name equals the given name, or null
        /// when the name is null or has no match. A null slot in the description array, or an entry
        /// with a null Name, is skipped. That happens when the reply had a null preference, or
        /// when the caller supplied such an array.
        /// </summary>
        private string getDescription(string name)
        {
            string value = null;
            if (name != null) {
                if (m_localPreferenceDescriptions != null &&
                    m_localPreferenceDescriptions.Length > 0) {
                    for (int i = 0; i < m_localPreferenceDescriptions.Length; i++) {
                        if (m_localPreferenceDescriptions[i] != null &&
                            name.Equals(m_localPreferenceDescriptions[i].Name)) {
                            value = m_localPreferenceDescriptions[i].Value;
                            // Stopping at the first match produces the duplicate-name behaviour
                            // seen in toXLS.
                            break;
                        }
                    }
                }
            }
            return value;
        }
    }
}
