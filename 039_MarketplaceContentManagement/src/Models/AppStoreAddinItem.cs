using System;
using Newtonsoft.Json;
using MarketplaceContentManagement.Interfaces;

namespace MarketplaceContentManagement.Models
{
    /// <summary>
    /// Represents an addin product
    /// </summary>
    public class AppStoreAddinItem : IAppStoreItem, IComparable<AppStoreAddinItem>
    {
        ///<summary>
        ///Constructor that creates an addin product with certain data
        ///</summary>
        public AppStoreAddinItem(string id, string name, string version, string author = null, DateTime? authoredDate = null)
        {
            // A blank or whitespace-only id is rejected before any field is set, so no item exists
            // without a store identifier.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException(null, nameof(id));
            }
            AppStoreId = id;
            Name = name;
            // Version.Parse throws on null or malformed text, so a bad version string fails
            // construction here, unlike the property setter which accepts null.
            Version = Version.Parse(version);
            Author = author;
            AuthoredDate = authoredDate;
            LongDescription = "";
            ShortDescription = "";
            RegisterTool = true;
        }

        ///<summary>
        ///Constructor that creates an addin product with an identifier
        ///</summary>
        public AppStoreAddinItem(string id)
        {
            // Same id rule as the full constructor; every other member is left at its default, so
            // RegisterTool is false and Version is null for items built this way.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException(null, nameof(id));
            }
            AppStoreId = id;
        }

        /// <summary>
        /// Constructor that creates an addin product with default data
        /// </summary>
        public AppStoreAddinItem() : this("appstoreid", "addin Name", "0.0.0.1", "Author of addin", default(DateTime)) { }

        /// <summary>
        /// Indicates that the product is an addin
        /// </summary>
        public ProductType Type
        {
            get => ProductType.Addin;
        }

        /// <summary>
        /// AppStore identifier
        /// </summary>
        [JsonProperty(PropertyName = "product_id")]
        public string AppStoreId { get; set; }

        /// <summary>
        /// The addin version
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public string version { get; set; }
        /// <summary>
        /// Typed view over the serialized "version" string; reading it reparses the text each time.
        /// </summary>
        public Version Version
        {
            get
            {
                string versionString = version?.Trim();
                if (!string.IsNullOrEmpty(versionString))
                {
                    if (!versionString.Contains("."))
                    {
                        versionString += ".0.0.0";
                    }

                    return new Version(versionString);
                }
                // Null or whitespace text yields null rather than an exception.
                return null;
            }
            set
            {
                version = value?.ToString();
            }
        }

        /// <summary>
        /// The addin name
        /// </summary>
        [JsonProperty(PropertyName = "product_name")]
        public string Name { get; set; }

        /// <summary>
        /// Author's name of the addin
        /// </summary>
        [JsonProperty(PropertyName = "product_publisher_user_id")]
        public string Author { get; set; }

        /// <summary>
        /// The date that the addin was uploaded
        /// </summary>
        [JsonProperty(PropertyName = "created_datetime_stamp")]
        public DateTime? AuthoredDate { get; set; }

        /// <summary>
        /// Addin screen shot images
        /// </summary>
        [JsonProperty(PropertyName = "snapshots_urls")]
        public System.Collections.Generic.IEnumerable<Uri> Screenshots { get; set; }

        /// <summary>
        /// Short description of addin
        /// </summary>
        [JsonProperty(PropertyName = "product_short_description")]
        public string ShortDescription { get; set; }

        /// <summary>
        /// Detailed description of addin
        /// </summary>
        [JsonProperty(PropertyName = "product_long_description")]
        public string LongDescription { get; set; }

        /// <summary>
        /// Location where the addin was installed.
        /// </summary>
        public string InstallLocation { get; set; }

        private string _imageUri = string.Empty;

        ///<summary>
        ///URI for the addin product.
        ///</summary>
        [JsonProperty(PropertyName = "icon_url")]
        public string ImageUri { get => ResolveImageUri(); set => _imageUri = value; }

        /// <summary>
        /// Gets the icon URI
        /// </summary>
        private string ResolveImageUri()
        {
            return !string.IsNullOrEmpty(_imageUri) && !Uri.IsWellFormedUriString(_imageUri, UriKind.Absolute)
                ? new Uri(System.IO.Path.Combine(InstallLocation, _imageUri.TrimStart('\\'))).AbsoluteUri
                : _imageUri ?? string.Empty;
        }

        /// <summary>
        /// Should MiProIcon auto-load this addin?
        /// </summary>
        public bool AutoLoad { get; set; }

        ///<summary>
        /// Run the install script to entirely handle the install process?
        ///</summary>
        public bool UseInstallScript { get; set; }

        /// <summary>
        /// MbxFile name associated with this tool
        /// </summary>
        public string MbxName { get; set; }

        /// <summary>
        /// Register product along with standard data population?
        /// </summary>
        /// <remarks>
        /// The RegisterTool is used to control when item should cause the tool
        /// picker to be populated. Calling the RegisterProduct method will always
        /// cause the tool to be added to the picker.
        ///
        /// Some Midx-like tools have the MBX in the add-in folder, which MiProIcon
        /// will register when there's a change in the folder and the tool's icon
        /// will appear the tool picker. MiProIcon doesn't know about these tools, since
        /// they aren't RegisterProduct, so they dead end simply being installed, hence
        /// the need for this switch.
        /// </remarks>
        public bool RegisterTool { get; set; }

        /// <summary>
        /// Compare Addin products
        /// </summary>
        /// <param name="obj">Addin product to compare </param>
        /// <returns>0 if equal; less than 0 if less than rhs; greater than 0 if greater than to rhs</returns>
        public int CompareTo(AppStoreAddinItem obj)
        {
            // Orders by name first, then by version; a null argument sorts this item after it on
            // name.
            var nameComp = string.Compare(Name, obj?.Name);

            if (nameComp != 0)
            {
                return nameComp;
            }

            // Throws if this item's Version is null.
            return Version.CompareTo(obj?.Version);
        }

        private bool CompareMembers(AppStoreAddinItem rhs)
        {
            // Equality covers identity, type, name, version, install location and MBX name;
            // descriptions, author, dates and flags are ignored.
            return rhs != null && (Equals(AppStoreId, rhs.AppStoreId) &&
                Equals(Type, rhs.Type) &&
                Equals(Name, rhs.Name) &&
                Equals(Version, rhs.Version) &&
                Equals(InstallLocation, rhs.InstallLocation) &&
                Equals(MbxName, rhs.MbxName)
            );
        }

        /// <summary>
        /// Compares two addin products
        /// </summary>
        /// <param name="obj">Addin product to compare</param>
        /// <returns>True if equal; false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Equals is overridden without GetHashCode, so hash-based collections still use
            // reference hashing.
            return ReferenceEquals(this, obj) ? true : obj is AppStoreAddinItem customItem ? CompareMembers(customItem) : false;
        }

        /// <summary>
        /// Converts members of the class to string
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(AppStoreId)}: {AppStoreId}; {nameof(Type)}: {Type}; {nameof(Name)}: {Name}; " +
                $"{nameof(Version)}: {Version}; {nameof(InstallLocation)}: {InstallLocation}; " +
                $"{nameof(MbxName)}: {MbxName}";
        }

        /// <summary>
        /// Copies  addin product
        /// </summary>
        public AppStoreAddinItem ShallowCopy()
        {
            // Reference members such as Screenshots are shared with the copy.
            return MemberwiseClone() as AppStoreAddinItem;
        }
    }
}
