using Newtonsoft.Json;

namespace MarketplaceContentManagement.Models
{
    ///<summary>
    ///Models a product.
    ///</summary>
    public class ProductDownloadUrlMessage
    {
        ///<summary>
        ///Identifier of a product
        ///</summary>
        [JsonProperty(PropertyName = "product_id")]
        public string ProductId { get; set; }

        ///<summary>
        ///The product download link.
        ///</summary>
        [JsonProperty(PropertyName = "presignedURL")]
        public string PresignedUrl { get; set; }

        ///<summary>
        ///The product version to download. Should default to the latest/current version
        ///</summary>
        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }
    }
}
