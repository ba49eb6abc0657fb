using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.LocalAppInfoStorage
{
    ///<summary>
    ///Factory for creating a ILocalAppInfoStorage implementation.
    ///</summary>
    public class AppInfoStorageFactory
    {
        /// <summary>
        /// Lazily created and not synchronized, so concurrent first calls may each build an
        /// instance.
        /// </summary>
        private static ILocalAppInfoStorage _instance;
        private static readonly StorageTypes _storageType = StorageTypes.Sqlite;

        /// <summary>
        /// Both folders must be assigned before the first AppInfoStorageInstance access, since the
        /// instance captures whatever values they hold at that moment.
        /// </summary>
        public static string LocalAppDataFolderMiPro = string.Empty;
        public static string ToolFolder = string.Empty;

        ///<summary>
        ///The product metadata file name.
        ///</summary>
        public const string MetadataXml = "Metadata.xml";

        ///<summary>
        ///Gets the storage instance, creating it on first use.
        ///</summary>
        public static ILocalAppInfoStorage AppInfoStorageInstance => _instance ?? (_instance = CreateInstance(_storageType));

        /// <summary>
        /// Build instance based os type
        /// </summary>
        /// <param name="storageType">Storage type</param>
        /// <returns></returns>
        static ILocalAppInfoStorage CreateInstance(StorageTypes storageType)
        {
            // The storage type argument is ignored; SQLite storage is always built.
            return new SqliteAppInfoStorage(LocalAppDataFolderMiPro, ToolFolder);
        }
    }
}
