/*
 * Talks to the marketplace web service. Each call builds a request URI from a base address
 * setting, an endpoint name and a query string, then sends it through
 * CredentialManager.DefaultCredentialManager. The reply is read as an ApiResponse envelope, and
 * for most calls its StatusCode is checked against 200 before Newtonsoft.Json turns the Body into
 * model objects. Any failure inside a call is rethrown as that call's own exception type
 * (ProductNotFoundException, TransactionRecordingException or ClientInstallInfoException), with
 * the original as the inner exception. The class keeps no instance state; every shared value is
 * static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AddinUtilities;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.calvidor;
using MarketplaceContentManagement.Configuration;
using MarketplaceContentManagement.Exceptions;
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.Models;
using MarketplaceContentManagement.Properties;
using Newtonsoft.Json;

namespace MarketplaceContentManagement.RepoImplementations
{
    public class AwsRepository : IAppStoreRepository
    {
        /// <summary>
        /// Captured once, at type initialization, so later changes to the setting don't reach URIs
        /// built from this field, unlike the client-product-info URIs below, which read the setting
        /// on each use. Endpoint names are appended directly with no '/' added.
        /// </summary>
        private static readonly string _awsUrl = AwsRepositorySettings.AwsUriString;
        private const string _getProductDetailsEndpoint = "product";
        private const string _getDownloadUrlEndpoint = "downloadurl";
        private const string _writeTransactionEndpoint = "transaction";
        private const string _clientproductinfoEndpoint = "clientproductinfo";

        /// <summary>
        ///     Gets a AppStoreItem from the AppStore if a valid appStoreId is passed in.
        /// </summary>
        /// <param name="appStoreId">The id of the addin</param>
        /// <param name="miProFullVersion">The full version of MiPro to check</param>
        /// <returns></returns>
        public IAppStoreItem GetAppStoreItemInfoFromRepository(string appStoreId, string miProFullVersion, IntPtr parentWin)
        {
            // Only the version is validated; the id isn't, so an empty id still sends a request.
            if (string.IsNullOrWhiteSpace(miProFullVersion))
            {
                throw new ArgumentException(null, nameof(miProFullVersion));
            }

            AppStoreAddinItem appStoreAddinItem = null;
            try
            {
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, GetProductInformationUri(appStoreId, miProFullVersion), 10, 10, true))
                {
                    var apiResponse = response.GetJsonResponse<ApiResponse>();
                    // The envelope's status is compared, not the HTTP one; a null StatusCode fails
                    // the comparison, leaving the result null instead of throwing.
                    if ((int)HttpStatusCode.OK == (int?)apiResponse.StatusCode)
                    {
                        appStoreAddinItem = GetAppStoreAddinItemFromApiResponse(apiResponse);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null envelope or a JSON parse error, is reported as
                // product-not-found with the id in the message.
                throw new ProductNotFoundException(string.Format(Resources.Product_Not_Found_Error, appStoreId), ex);
            }

            // Null when the envelope isn't 200 or when the item array is empty.
            return appStoreAddinItem;
        }

        ///<inheritdoc/>
        public IEnumerable<IAppStoreItem> GetAllAppStoreItemsFromRepository(string miProFullVersion, IntPtr parentWin)
        {
            if (string.IsNullOrWhiteSpace(miProFullVersion))
            {
                throw new ArgumentException(null, nameof(miProFullVersion));
            }

            AppStoreAddinItem[] appStoreAddinItems = null;
            try
            {
                // An empty id gives a query such as
                // "product?product_id=&product_pro_supported_version_from=...&return_latest=1".
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, GetProductInformationUri(string.Empty, miProFullVersion), 10, 10, true))
                {
                    var apiResponse = response.GetJsonResponse<ApiResponse>();
                    if ((int)HttpStatusCode.OK == (int?)apiResponse.StatusCode)
                    {
                        // The whole array is returned here, unlike the single-item lookup, which
                        // keeps only the top item.
                        appStoreAddinItems = JsonConvert.DeserializeObject<AppStoreAddinItem[]>(apiResponse.Body);
                    }
                }
            }
            catch (Exception ex)
            {
                // There is no single id to name, so the message is formatted with an empty string.
                throw new ProductNotFoundException(string.Format(Resources.Product_Not_Found_Error, ""), ex);
            }

            return appStoreAddinItems;
        }

        /// <summary>
        ///     Gets a download link from the AppStore
        /// </summary>
        /// <param name="appStoreId">The ID of the item to retrieve from the AppStore </param>
        /// <param name="addinVersion">The Version that need to be downloaded</param>
        /// <param name="parentWin"></param>
        /// <returns>A URI string to the file to download</returns>
        /// <exception cref="ArgumentException">appStoreId is null or empty</exception>
        /// <exception cref="ProductNotFoundException">Product with appStoreId was not found</exception>
        public Uri GetDownloadUri(string appStoreId, Version addinVersion, IntPtr parentWin)
        {
            // addinVersion isn't checked; a null version is interpolated as an empty string,
            // giving "version=" in the query.
            if (string.IsNullOrWhiteSpace(appStoreId))
            {
                throw new ArgumentException(null, nameof(appStoreId));
            }

            Uri productDownloadUri = null;
            try
            {
                // No envelope status check here: the body is parsed directly. A missing
                // PresignedUrl makes the Uri constructor throw, which is wrapped below, so on
                // success the result is never null.
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, GetDownloadUri(appStoreId, addinVersion), 30, 30, true))
                {
                    var apiResponse = response.GetJsonResponse<ApiResponse>();
                    var downloadUrl = GetProductDownloadUrlMessageFromApiResponse(apiResponse);
                    productDownloadUri = new Uri(downloadUrl.PresignedUrl);
                }
            }
            catch (Exception ex)
            {
                throw new ProductNotFoundException(string.Format(Resources.Product_Not_Found_Error, appStoreId), ex);
            }

            return productDownloadUri;
        }

        /// <summary>
        /// Gets AppStore item version information
        /// </summary>
        /// <param name="appStoreIdCollection">The IDs of the items to retrieve from the AppStore </param>
        /// <param name="miProFullVersion">The full version of MiPro</param>
        /// <exception cref="ArgumentException">appStoreIdCollection is null</exception>
        /// <exception cref="ProductNotFoundException">Products were not found</exception>
        public IEnumerable<AppStoreItemVersion> GetAppStoreItemVersionsFromRepository(IEnumerable<string> appStoreIdCollection, string miProFullVersion, IntPtr parentWin)
        {
            if (appStoreIdCollection == null)
            {
                throw new ArgumentException(null, nameof(appStoreIdCollection));
            }

            if (string.IsNullOrWhiteSpace(miProFullVersion))
            {
                throw new ArgumentException(null, nameof(miProFullVersion));
            }

            // The ids are joined into one comma-separated product_id, e.g. ["12","34"] becomes
            // "12,34". An empty collection yields an empty id, the same query that
            // GetAllAppStoreItemsFromRepository sends.
            var productIds = string.Join(",", appStoreIdCollection);

            var appStoreItemVersions = new List<AppStoreItemVersion>();

            AppStoreAddinItem[] appStoreAddinItems = null;
            try
            {
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, GetProductInformationUri(productIds, miProFullVersion), 10, 10, true))
                {
                    var apiResponse = response.GetJsonResponse<ApiResponse>();

                    if ((int)HttpStatusCode.OK == (int?)apiResponse.StatusCode)
                    {
                        appStoreAddinItems = JsonConvert.DeserializeObject<AppStoreAddinItem[]>(apiResponse.Body);
                    }

                    // A non-200 envelope leaves the array null, so an empty list comes back rather
                    // than an exception.
                    if (appStoreAddinItems != null)
                    {
                        // Each returned item is reduced to its id and version pair.
                        appStoreItemVersions.AddRange(appStoreAddinItems.Select(appStoreAddinItem => new AppStoreItemVersion(appStoreAddinItem.AppStoreId, appStoreAddinItem.Version)));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ProductNotFoundException(string.Format(Resources.Product_Not_Found_Error, productIds), ex);
            }

            return appStoreItemVersions;
        }

        public void WriteTransactionRecord(string productId, string userId, string productVersion, string miProVersion, string localeCode, IntPtr parentWin)
        {
            try
            {
                // The JSON is built by concatenating strings, with values inserted as given. The
                // closing brace is added later so that device_id can be appended first.
                var postString = "{\"product_id\":\"" + productId +
                    "\",\"subscriber_id\": \"" + userId +
                    "\",\"version\": \"" + productVersion +
                    "\",\"mipro_version\": \"" + miProVersion + "\", \"device_name\":\"" + Environment.MachineName + "\", \"locale_code\":\"" + localeCode + "\"";

                // device_id is sent only when a device id is set; the "N" format writes the Guid
                // as 32 hex digits without hyphens.
                if (Common.DeviceId != Guid.Empty)
                {
                    postString += $",\"device_id\":\"{Common.DeviceId:N}\"";
                }
                postString += "}";

                // The body is sent as ASCII bytes with a JSON content type. The envelope is read
                // but its status is ignored, so only an exception marks failure.
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, GetTransactionUri(), 10, 10, System.Text.Encoding.ASCII.GetBytes(postString), "application/json", true))
                {
                    response.GetJsonResponse<ApiResponse>();
                }
            }
            catch (Exception ex)
            {
                // Wrapped with an empty message; the cause is kept as the inner exception.
                throw new TransactionRecordingException("", ex);
            }
        }

        public void PostInstalledItems(IntPtr parentWin, InstalledItems items)
        {
            try
            {
                // The null check sits inside the try, so the ArgumentNullException also reaches
                // the caller wrapped in ClientInstallInfoException.
                if (items == null)
                    throw new ArgumentNullException(nameof(items));

                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, new JsonRequestFactory(_clientproductinfoPostUri, items, 30, 30, null), true))
                {
                    // Both the HTTP status and the envelope status must be 200. Because of
                    // short-circuiting, the envelope is parsed only when the HTTP status is
                    // already 200.
                    if (HttpStatusCode.OK == response.StatusCode && (int)HttpStatusCode.OK == (int?)response.GetJsonResponse<ApiResponse>().StatusCode)
                    {
                        return; // successful request
                    }
                }

                // Reached for any non-200 reply, after the response has been disposed.
                throw new ClientInstallInfoException();
            }
            catch (Exception e) when (!(e is ClientInstallInfoException))
            {
                // The filter lets the ClientInstallInfoException thrown above pass through
                // unwrapped; every other exception is wrapped once.
                throw new ClientInstallInfoException(e);
            }
        }

        public void DeleteInstalledItems(IntPtr parentWin, string userId, string miProVersion)
        {
            try
            {
                if (userId == null)
                    throw new ArgumentNullException(nameof(userId));
                if (miProVersion == null)
                    throw new ArgumentNullException(nameof(miProVersion));

                // Sends a DELETE whose query names the user, this machine and the version; success
                // follows the same two-status rule as PostInstalledItems.
                using (var response = CredentialManager.DefaultCredentialManager.MakeRequest(parentWin, new GenericRequestFactory(GetClientproductinfoDeleteUri(userId, miProVersion), 30, 30, null, "DELETE"), true))
                {
                    if (HttpStatusCode.OK == response.StatusCode && (int)HttpStatusCode.OK == (int?)response.GetJsonResponse<ApiResponse>().StatusCode)
                    {
                        return; // successful request
                    }
                }

                throw new ClientInstallInfoException();
            }
            catch (Exception e) when (!(e is ClientInstallInfoException))
            {
                throw new ClientInstallInfoException(e);
            }
        }

        /// <summary>
        /// Shared by the single-item lookup, which passes only envelopes that reported 200.
        /// </summary>
        public static AppStoreAddinItem GetAppStoreAddinItemFromApiResponse(ApiResponse apiResponse)
        {
            AppStoreAddinItem[] appStoreAddinItems = JsonConvert.DeserializeObject<AppStoreAddinItem[]>(apiResponse.Body);

            if (appStoreAddinItems.Length == 0) return null;
            // Sorting uses the item type's default comparer, so the item that compares highest is
            // chosen. With the request's return_latest=1 this picks one item from any that come
            // back.
            return appStoreAddinItems.OrderByDescending(x => x).First();
        }

        /// <summary>
        /// Parses the body as is; the envelope status isn't consulted.
        /// </summary>
        public static ProductDownloadUrlMessage GetProductDownloadUrlMessageFromApiResponse(ApiResponse apiResponse)
        {
            return JsonConvert.DeserializeObject<ProductDownloadUrlMessage>(apiResponse.Body);
        }

        private static Uri GetTransactionUri()
        {
            return new Uri(_awsUrl + _writeTransactionEndpoint);
        }

        private static Uri GetProductInformationUri(string appStoreId, string miProFullVersion)
        {
            // Values are appended as they are. For example, id "12" gives base +
            // "product?product_id=12&product_pro_supported_version_from=<version>&return_latest=1".
            return new Uri(_awsUrl + _getProductDetailsEndpoint + "?product_id=" + appStoreId + "&product_pro_supported_version_from=" + miProFullVersion + "&return_latest=1");
        }

        private static Uri GetDownloadUri(string appStoreId, Version version)
        {
            // The version is written with Version.ToString, so new Version(2, 1) yields
            // "version=2.1".
            return new Uri($"{_awsUrl}{_getDownloadUrlEndpoint}?product_id={appStoreId}&version={version}");
        }

        /// <summary>
        /// Builds a new Uri from the current setting each time it is read.
        /// </summary>
        private static Uri _clientproductinfoPostUri => new Uri(AwsRepositorySettings.AwsUriString + _clientproductinfoEndpoint);
        /// <summary>
        /// The machine name comes from Environment.MachineName, matching the device_name sent with
        /// transaction records.
        /// </summary>
        private static Uri GetClientproductinfoDeleteUri(string userId, string miProVersion) => new Uri(AwsRepositorySettings.AwsUriString + $"{_clientproductinfoEndpoint}?user_id={userId}&machine_name={Environment.MachineName}&mipro_version={miProVersion}");
    }
}
