namespace MarketplaceClient
{
    /// <summary>
    /// Constants used in the MarketplaceClient add-in.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Logged once, from Initialize, when the add-in has finished loading.
        /// </summary>
        public const string initEvent = "The Marketplace Client is loaded.";
        /// <summary>TeltaTro Pro help identifier for the Marketplace Client.</summary>
        public const int MarketplaceHelpId = 0;
}
}
