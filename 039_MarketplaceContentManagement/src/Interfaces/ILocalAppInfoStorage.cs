using System;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.Interfaces
{
    /// <summary>
    /// Contract for local app info storage
    /// </summary>
    public interface ILocalAppInfoStorage
    {
        /// <summary>
        /// Get product info by product id
        /// </summary>
        /// <param name="productId">app store id</param>
        /// <returns>IAppStoreItem</returns>
        IAppStoreItem GetProductInformation(string productId);

        /// <summary>
        /// Add product
        /// </summary>
        /// <param name="product">object representing the product</param>
        void AddProduct(IAppStoreItem product);

        /// <summary>
        /// Update product version
        /// </summary>
        /// <param name="productId">app store ID</param>
        /// <param name="newVersionNumber">new version as string</param>
        void UpdateProductVersion(string productId, string newVersionNumber);

        /// <summary>
        /// Upsert product
        /// </summary>
        /// <param name="product">object representing the product</param>
        /// <param name="update">flag to indicate if entry needs to be updated; if false skipped if already added</param>
        void UpsertProduct(IAppStoreItem product, bool update = true);

        /// <summary>
        /// Add installed products
        /// </summary>
        void AddInstalledProducts();

        /// <summary>
        /// Gets installed products
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="version">TeltaTro Pro version</param>
        /// <returns>InstalledItems</returns> 
        InstalledItems GetInstalledProducts(string userId, string version);

        /// <summary>  
        /// Timespan for which not yet added products needs to be added
        /// Set it to TimeSpan.MaxValue
        /// </summary>
        TimeSpan InstalledProductsNeedToBeAddedTimeSpan { get; set; }
    }
}
