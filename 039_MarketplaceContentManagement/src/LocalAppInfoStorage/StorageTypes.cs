namespace MarketplaceContentManagement.LocalAppInfoStorage
{
    /// <summary>
    /// Storage types for product info
    /// </summary>
    public enum StorageTypes
    {
        /// <summary>
        /// Local File 
        /// </summary>
        LocalFile,
        /// <summary>
        /// Using Sqlite database
        /// </summary>
        Sqlite,
    }
}
