using System;
using System.Collections.Generic;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.Interfaces
{
    /// <summary>
    /// Defines an AppStoreItem. 
    /// </summary>
    public interface IAppStoreItem
    {
        /// <summary>
        /// Gets or sets the id of AppStoreItem, consistent with the CMS application
        /// </summary>
        string AppStoreId { get; set; }

        /// <summary>
        /// Gets or sets the version of the item
        /// </summary>
        Version Version { get; set; }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        ProductType Type { get; }

        /// <summary>
        /// Gets or sets the uri of the main image associated with this item
        /// </summary>
        string ImageUri { get; set; }

        /// <summary>
        /// Gets or sets the Name of the item.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the author of the item
        /// </summary>
        string Author { get; set; }

        /// <summary>
        /// Gets or sets a collection of screenshots to show off the item to users
        /// </summary>
        IEnumerable<Uri> Screenshots { get; set; }

        /// <summary>
        /// Gets or sets the short description of the AppStoreItem
        /// </summary>
        string ShortDescription { get; set; }

        /// <summary>
        /// Gets or sets the long description of the AppStoreItem
        /// </summary>
        string LongDescription { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether to run the install script
        /// when installing or not
        /// </summary>
        bool UseInstallScript { get; set; }

        /// <summary>
        /// Gets or sets the location a product will be installed.
        /// </summary>
        string InstallLocation { get; set; }

        /// <summary>
        /// Gets or sets the name of the MBX associated with this product.
        /// </summary>
        string MbxName { get; set; }
    }
}
