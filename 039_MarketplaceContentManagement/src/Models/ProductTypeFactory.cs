/*
 * Builds marketplace items, either from a product type plus identifier or by reading a product's
 * metadata XML file. Only the Addin type yields an object; RestApi, App, Java, Blazor and unknown
 * types return null. The metadata overload joins the install folder onto
 * AppInfoStorageFactory.ToolFolder, so ToolFolder should be set before it is called.
 */
using System;
using System.IO;
using MarketplaceContentManagement.Interfaces;

namespace MarketplaceContentManagement.Models
{
    /// <summary>
    /// Factory for creating IAppStoreItems
    /// </summary>
    public class ProductTypeFactory
    {
        ///<summary>
        ///Creates an IAppStoreItem object either an addin product.
        ///</summary>
        ///<param name="prodType">Marketplace item type</param>
        ///<param name="productId">Marketplace identifier</param>
        public static IAppStoreItem CreateAppStoreProduct(ProductType prodType, string productId)
        {
            IAppStoreItem product = null;
            switch (prodType)
            {
                case ProductType.Addin:
                    // A null or whitespace productId makes this constructor throw
                    // ArgumentException, which this overload does not catch.
                    product = new AppStoreAddinItem(productId);
                    break;
                case ProductType.RestApi:
                case ProductType.App:
                case ProductType.Java:
                case ProductType.Blazor:
                default:
                    break;
            }

            return product;
        }

        ///<summary>
        ///Creates an IAppStoreItem object either an addin product.
        ///</summary>
        ///<param name="metadataPath">Where the metadata is located.</param>
        public static IAppStoreItem CreateAppStoreProduct(string metadataPath)
        {
            IAppStoreItem product = null;

            // Any failure, such as a missing file, malformed XML or an empty ProductId, is
            // swallowed and null is returned. Product is only assigned once the initializer
            // finishes, so it is never returned half-built.
            try
            {
                var metadata = new AppStoreItemMetadata(metadataPath);

                // A missing or unparsable Type element falls back to Addin.
                switch (metadata.Type)
                {
                    case ProductType.Addin:
                        // The leading separator is trimmed because Path.Combine drops ToolFolder
                        // when the second part is rooted. For example, ToolFolder "C:\Tools" and
                        // folder "\MyAddin" give "C:\Tools\MyAddin". A relative IconUri is later
                        // resolved against this location.
                        product = new AppStoreAddinItem(metadata.ProductId)
                        {
                            Version = metadata.ProductVersion,
                            Name = metadata.Name,
                            InstallLocation =
                                Path.Combine(LocalAppInfoStorage.AppInfoStorageFactory.ToolFolder,   metadata.InstallationFolder?.TrimStart(Path.DirectorySeparatorChar) ?? string.Empty ),
                            MbxName = metadata.MbxName,
                            ImageUri = metadata.IconUri
                        };
                        break;
                    case ProductType.RestApi:
                    case ProductType.App:
                    case ProductType.Java:
                    case ProductType.Blazor:
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            return product;
        }
    }
}
