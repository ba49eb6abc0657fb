using System;

namespace MarketplaceContentManagement.Models
{
    ///<summary>
    ///Identifier and the version of an appStore item.
    ///</summary>
    public class AppStoreItemVersion
    {
        /// <summary>
        /// Neither argument is checked, so either may be null.
        /// </summary>
        public AppStoreItemVersion(string appStoreId, Version version)
        {
            AppStoreId = appStoreId;
            Version = version;
        }

        /// <summary>
        /// Marketplace identifier
        /// </summary>
        public string AppStoreId { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        public Version Version { get; set; }
    }
}
