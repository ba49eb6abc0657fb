namespace MarketplaceContentManagement.Models
{
    /// <summary>
    /// Types of Products.
    /// </summary>
    public enum ProductType
    {
        // Warning!
        // Any changes to this enum need to be thoroughly dealt with and tested.
        // The results of persisted data is invalidated by using different
        // enum mappings.

        /// <summary>
        /// Product is of an Add-in type.
        /// </summary>
        Addin = 0,

        /// <summary>
        /// Product is of a Template (.tab) type
        /// </summary>
        Template = 1,

        /// <summary>
        /// Product is a font type.
        /// </summary>
        Font = 2,

        /// <summary>
        /// Product is a symbol type.
        /// </summary>
        Symbol = 3,

        /// <summary>
        /// Product is an Other Type.
        /// </summary>
        Other = 4,

        /// <summary>
        /// Product types that the store lists but this client does not install.
        /// </summary>
        RestApi = 5,
        App = 6,
        Java = 7,
        Blazor = 8
    }
}
