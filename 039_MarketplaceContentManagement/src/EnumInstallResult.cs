namespace MarketplaceContentManagement
{
    /// <summary>
    /// Possible outcomes from attempting an install of an product.
    /// </summary>
    public enum EnumInstallResult
    {
        /// <summary>Installation successful</summary>
        Successful,
        /// <summary>Installation not successful because the product is already installed and latest version.</summary>
        AlreadyInstalled,
        /// <summary>Installation failed</summary>
        Failed,
        /// <summary>Installation was canceled</summary>
        Canceled
    }
}
