using System;
using System.Collections.Generic;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.Interfaces
{
    /// <summary>
    /// Defines the generic methods that app store repositories must implement.
    /// </summary>
    public interface IAppStoreRepository
    {
        /// <summary>
        /// Provides a way to get an appStoreItem based on its unique identifier.
        /// </summary>
        /// <param name="appStoreId">Product identifier.</param>
        /// <param name="miProFullVersion">TeltaTro Pro Full Version</param>
        /// <param name="parentWin">Parent window</param>
        /// <returns>MarketplaceProduct containing add-in meta data.</returns>
        IAppStoreItem GetAppStoreItemInfoFromRepository(string appStoreId, string miProFullVersion, IntPtr parentWin);

        /// <summary>
        /// Method provide a way to get all the appStoreItems.
        /// </summary>
        /// <param name="miProFullVersion">TeltaTro Pro Full Version</param>
        /// <param name="parentWin">Parent window</param>
        /// <returns> List containing all appStoreItems.</returns>
        IEnumerable<IAppStoreItem> GetAllAppStoreItemsFromRepository(string miProFullVersion, IntPtr parentWin);

        /// <summary>
        /// A method to retrieve the proper download information.
        /// </summary>
        /// <param name="appStoreId">Product identifier</param>
        /// <param name="addinVersion">Addin version</param>
        /// <param name="parentWin">Parent Window</param>
        /// <returns>The uri based on the search critera provide</returns>
        /// <exception cref="ProductNotFoundException">Thrown when search critera returns a 404 response code</exception>
        Uri GetDownloadUri(string appStoreId, Version addinVersion, IntPtr parentWin);

        /// <summary>
        /// Method to retrieve set of app store item versions.
        /// </summary>
        /// <param name="appStoreIdCollection">App Store item id</param>
        /// <param name="miProFullVersion">TeltaTro Pro Full Version</param>
        /// <param name="parentWin">Parent window</param>
        /// <returns> AppStoreItemVersion list containing app item versions.</returns>
        IEnumerable<AppStoreItemVersion> GetAppStoreItemVersionsFromRepository(IEnumerable<string> appStoreIdCollection, string miProFullVersion, IntPtr parentWin);

        /// <summary>
        /// Method to record transaction
        /// </summary>
        /// <param name="productId">Product Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="productVersion">Product Version</param>
        /// <param name="miProVersion">TeltaTro Pro Version</param>
        /// <param name="localeCode">Locale</param>
        /// <param name="parentWin">Parent window</param>
        void WriteTransactionRecord(string productId, string userId, string productVersion, string miProVersion, string localeCode, IntPtr parentWin);

        /// <summary>
        /// Posts installed items
        /// </summary>
        /// <param name="parentWin">Parent window</param>
        /// <param name="items">Items to post</param>
        void PostInstalledItems(IntPtr parentWin, InstalledItems items);

        /// <summary>
        /// Delete before full post
        /// </summary>
        /// <param name="parentWin">Parent window</param>
        /// <param name="userId">User ID</param>
        /// <param name="miProVersion">TeltaTro Pro Version</param>
        void DeleteInstalledItems(IntPtr parentWin, string userId, string miProVersion);
    }
}
