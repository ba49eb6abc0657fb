#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Text;

#endregion

namespace TeltaTro.Wms
{
    /// <summary>
    /// Stores the configuration information read from the configuration file.
    /// </summary>
    internal class ServerConfiguration
    {
        /// <summary>
        /// The human readable name of the server.
        /// </summary>
        private string _nameString;
        /// <summary>
        /// The human readable title for the server
        /// </summary>
        private string _titleString;
        /// <summary>
        /// a descriptio of the server
        /// </summary>
        private string _abstractString;
        /// <summary>
        /// Keywords with vocab that describe the server, used for discovery
        /// </summary>
        private WMSKeyWord[] _keywordListWithVocab;

        /// <summary>
        /// The human readable name of the server.
        /// </summary>
        public string Name
        {
            // Construction requires this value, so it is never null.
            get { return _nameString; }
        }
        /// <summary>
        /// The human readable title of the server.
        /// </summary>
        public string Title
        {
            get { return _titleString; }
        }
        /// <summary>
        /// a descrption of the server
        /// </summary>
        public string Abstract
        {
            get { return _abstractString; }
        }

        /// <summary>
        /// Keywords that describe the server, used for discovery.
        /// writing to this sets the keywords and vocab
        /// </summary>
        public string[] Keywords
        {
            // Setting this replaces any existing vocabularies with keywords that carry no
            // vocabulary. Null clears the list.
            set
            {
                string[] array = value;
                KeywordListWithVocab = null;
                if (array != null)
                {
                    List<WMSKeyWord> wmsKeyWordList = new List<WMSKeyWord>();
                    foreach (string keyword in array)
                    {
                        WMSKeyWord wmsKeyWord = new WMSKeyWord(keyword);
                        wmsKeyWordList.Add(wmsKeyWord);
                    }
                    KeywordListWithVocab = wmsKeyWordList.ToArray();
                }
            }

            // Returns only the keyword text, dropping any vocabulary. It returns null when no list
            // is set.
            get
            {
                if (KeywordListWithVocab != null)
                {
                    List<string> arrayOutput = new List<string>();
                    foreach (WMSKeyWord keywordIn in KeywordListWithVocab)
                        arrayOutput.Add(keywordIn.Keyword);
                    return arrayOutput.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// The KeywordList of the servier, includes vocab, used in capabilities
        /// </summary>
        public WMSKeyWord[] KeywordListWithVocab
        {
            get { return _keywordListWithVocab; }
            set { _keywordListWithVocab = value; }
        }

        ContactInformationType _contactInformation;
        /// <summary>
        /// The contact information, used in capabilities
        /// </summary>
        public ContactInformationType ContactInformation
        {
            get { return _contactInformation; }
            set { _contactInformation = value; }
        }

        string _fees;
        /// <summary>
        /// The Fees for the service, a string describing the fees,
        /// including the symbol "none"
        /// </summary>
        public string Fees
        {
            get { return _fees; }
            set { _fees = value; }
        }

        string _accessConstraints;
        /// <summary>
        /// The access constraints
        /// </summary>
        public string AccessConstraints
        {
            get { return _accessConstraints; }
            set { _accessConstraints = value; }
        }

        /// <summary>
        /// Starts as an empty array, and the constructor assigns it only for a non-null argument,
        /// so readers never see null.
        /// </summary>
        string[] _excludeMimeTypes = new string[0];
        /// <summary>
        /// A list of mime type for format type that are excluded from capabilities
        /// </summary>
        public string[] ExcludedMimeTypes
        {
            get { return _excludeMimeTypes; }
        }

        string _baseUrl;
        /// <summary>
        /// The URl to be used in the capabilities documents
        /// Determined at runtime from the RequestUrl
        /// </summary>
        public string BaseUrl
        {
            // This value becomes the xlink:href of every request OnlineResource in the
            // capabilities document.
            get { return _baseUrl; }
        }

        bool _disableFeatureInfo;

        /// <summary>
        /// Determines if GetFeatureInfo is disabled from the capabilities
        /// </summary>
        public bool DisableFeatureInfo
        {
            get { return _disableFeatureInfo; }
        }

        /// <summary>
        /// Determines if the GetMap operation should conform to the implied center behavior, instead of the TeltaTro
        /// behavior.
        /// </summary>
        public bool EnableOGCBoundsBehavior { get; internal set; }

        /// <summary>
        /// Determines if the GetMap operation should use the TeltaTro windows format of image
        /// that buffers the image size horizontally.
        /// </summary>
        public bool UseWindowsFormat { get; internal set; }

        private LayerManager _layerManager;
        /// <summary>
        /// The LayerManager deals with the configured layer tree structures
        /// and matches up the request parameters with the actual connections
        /// and tables.
        /// </summary>
        public LayerManager LayerManager
        {
            get { return _layerManager; }
        }

        /// <summary>
        /// Creates a new instance and initializes the properties.
        /// </summary>
        /// <param name="nameString">Provides the information to publish when a client requests the capabilities document. The service name in the GetCapabilities response.</param>
        /// <param name="titleString">The service title in the capabilities document from the GetCapabilities request.</param>
        /// <param name="abstractString">Abstract string of the server, describing what the service provides.</param>
        /// <param name="baseUrl">The URL of the server where the service is attached.</param>
        /// <param name="disableFeatureInfo">Determines if feature info should be disabled.</param>
        /// <param name="enableOGCBoundsBehavior">Determines if the service should use the OGC specified bounds behavior for GetMap.</param>
        /// <param name="useWindowsFormat">Determines if the service should use the windows image format when returning the GetMap image.</param>
        /// <param name="excludeMimeTypes">Provides the list of image formats that will be publish when a client requests the capabilities document.</param>
        /// <param name="connectionSet">List of servers in the form ConnectionString|Username|Password</param>
        /// <param name="dataSourceDefinitionSet">String defining the Definitions of the Workspace</param>
        /// <param name="rootLayer">Defines the root Layer which has all the child layers.</param>
        public ServerConfiguration(string nameString, string titleString, string abstractString, string baseUrl, bool disableFeatureInfo,
            bool enableOGCBoundsBehavior, bool useWindowsFormat, string[] excludeMimeTypes, string connectionSet, string dataSourceDefinitionSet,
            LayerDefinition rootLayer)
        {
            // Name, title, base URL, root layer, connection set and data source definitions are
            // required. A null for any of them stops construction. The abstract and exclusion list
            // may be null.
            if (nameString == null)
                throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingName"));

            if (titleString == null)
                throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingTitle"));

            if (baseUrl == null)
                throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingBaseURL"));

            if (rootLayer == null)
                throw new ConfigurationException(string.Format(WmsResourceManager.GetString("NullParameter"),
                        "rootLayers"));
            if (connectionSet == null)
                throw new ConfigurationException(string.Format(WmsResourceManager.GetString("NullParameter"),
                        "connectionSet"));
            if (dataSourceDefinitionSet == null)
                throw new ConfigurationException(string.Format(WmsResourceManager.GetString("NullParameter"),
                        "dataSourceDefinitionSet"));

            // Every excluded type must be a supported format. The first unknown one throws before
            // any field is assigned.
            if (excludeMimeTypes != null)
            {
                foreach (string mime in excludeMimeTypes)
                {
                    if (!TeltaTro.Mapping.ExportFormatMimeType.Supports(mime))
                        throw new ConfigurationException(string.Format(WmsResourceManager.GetString("InvalidMimeType"), mime));
                }
            }
            _nameString = nameString;
            _titleString = titleString;
            _abstractString = abstractString;
            _baseUrl = baseUrl;
            _disableFeatureInfo = disableFeatureInfo;
            UseWindowsFormat = useWindowsFormat;
            EnableOGCBoundsBehavior = enableOGCBoundsBehavior;
            if (excludeMimeTypes != null)
                _excludeMimeTypes = excludeMimeTypes;
            // Both inputs are known to be non-null here, so they are trimmed before the
            // LayerManager is built.
            _layerManager = new LayerManager((connectionSet != null ? connectionSet.Trim() : null),
                (dataSourceDefinitionSet != null ? dataSourceDefinitionSet.Trim() : null), rootLayer);
        }
    }
}
