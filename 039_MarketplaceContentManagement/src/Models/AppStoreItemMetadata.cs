using System;
using System.Xml;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.Models
{
    /// <summary>
    /// Addin products meta data
    /// </summary>
    public class AppStoreItemMetadata
    {
        readonly XmlNode _rootNode;

        ///<summary>
        /// Reads addin products meta data
        ///</summary>
        public AppStoreItemMetadata(string metadataPath)
        {
            XmlDocument metaData = new XmlDocument();
            // A null resolver stops the document from fetching external entities or DTDs while
            // loading.
            metaData.XmlResolver = null;
            metaData.Load(metadataPath);
            // Null when the root element is not MarketplaceProduct; every property below then
            // returns null or its default.
            _rootNode = metaData.DocumentElement?.SelectSingleNode("/MarketplaceProduct");
        }

        /// <summary>
        /// Addin type
        /// </summary>
        public ProductType Type => Enum.TryParse(_rootNode?.SelectSingleNode("//ProductType//Type")?.InnerText, out ProductType type)
                    ? type
                    : ProductType.Addin;

        /// <summary>
        /// Addin product installation process
        /// </summary>
        public string InstallationProcess => _rootNode?.SelectSingleNode("//ProductType//installationProcess")?.InnerText;

        /// <summary>
        /// Identifies application metadata
        /// </summary>
        public string ProductId => _rootNode?.SelectSingleNode("//ProductId")?.InnerText;

        ///<summary>
        /// Gets the version
        ///</summary>
        public Version ProductVersion => Version.TryParse(_rootNode?.SelectSingleNode("//Version")?.InnerText ?? string.Empty, out Version version) ? version : null;

        ///<summary>
        /// Gets the addin product name
        ///</summary>
        public string Name => _rootNode?.SelectSingleNode("//Name")?.InnerText;

        ///<summary>
        /// Gets the installation folder
        ///</summary>
        public string InstallationFolder => _rootNode?.SelectSingleNode("//InstallationFolder")?.InnerText.TrimStart(System.IO.Path.DirectorySeparatorChar);

        ///<summary>
        /// Gets the MBX name
        ///</summary>
        public string MbxName => _rootNode?.SelectSingleNode("//MbxName")?.InnerText;

        ///<summary>
        /// Gets the icon URI
        ///</summary>
        public string IconUri => _rootNode?.SelectSingleNode("//IconUri")?.InnerText;

        ///<summary>
        /// Gets the description
        ///</summary>
        public string Description => _rootNode?.SelectSingleNode("//Description")?.InnerText;

        ///<summary>
        /// Gets the publisher
        ///</summary>
        public string Publisher => _rootNode?.SelectSingleNode("//Publisher")?.InnerText;
    }
}
