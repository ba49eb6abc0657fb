using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.Models;

namespace MarketplaceContentManagement.LocalAppInfoStorage
{
    /// <summary>
    /// Sqlite App Info Storage
    /// </summary>
    public class SqliteAppInfoStorage : ILocalAppInfoStorage
    {
        /// <summary>
        /// Table and column names below must match the create statements in CreateProductInfoTable
        /// and CreateStatusTable, because the readers look columns up by these strings.
        /// </summary>
        private const string _productInfoTableName = "ProductInfo";
        private const string _statusTableName = "Status";
        private const string _productId = "productId";
        private const string _productName = "name";
        private const string _productType = "productType";
        private const string _installationLocation = "installationLocation";
        private const string _mbxName = "mbxName";
        private const string _version = "version";
        /// <summary>
        /// Column of the Status table that holds the UTC time of the last installed-product scan.
        /// </summary>
        private const string _installedProductsAdded = "installedProductsAdded";

        /// <summary>
        /// Application data path
        /// </summary>
        public string AppDataPath { get; }

        #region ProductInfo functions
        /// <summary>
        /// Name of SQLLite file containing the in formation about products installed by the client
        /// </summary>
        private string _productInfoFileName => AppDataPath + "\\productInfo.sqlite";

        /// <summary>  
        /// Timespan for which not yet added products needs to be added
        /// Set it to TimeSpan.MaxValue, to add only once.
        /// </summary>
        public TimeSpan InstalledProductsNeedToBeAddedTimeSpan { get; set; } = TimeSpan.MaxValue;

        /// <summary>  
        /// Constructor
        /// </summary>
        /// <param name="appDataPath">Local Data Path, where sqlite db will reside</param>
        /// <param name="toolFolder">Installation folder</param>
        public SqliteAppInfoStorage(string appDataPath, string toolFolder)
        {
            AppDataPath = appDataPath;

            try
            {
                using (var productInfoConn = OpenConnection(_productInfoFileName))
                {
                    // ProductInfo must exist before ClientRecordExists queries it, or the count
                    // would fail on a missing table.
                    if (!TableExists(productInfoConn, _productInfoTableName))
                    {
                        CreateProductInfoTable(productInfoConn);
                    }

                    // Seeds the client's own row under the reserved productId "1" only once, so
                    // reopening an existing database keeps the version already stored.
                    if (!ClientRecordExists(productInfoConn))
                    {
                        InsertDefaultClientRecord(productInfoConn, toolFolder);
                    }

                    if (!TableExists(productInfoConn, _statusTableName))
                    {
                        CreateStatusTable(productInfoConn);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any setup failure is rethrown as TypeInitializationException, so no instance is
                // returned over a partly built database.
                throw new TypeInitializationException(typeof(SqliteAppInfoStorage).FullName, ex);
            }
        }

        /// <summary>
        /// Gets the product info by it's app store id
        /// </summary>
        /// <param name="productId">app store id of product</param>
        /// <returns>IAppStoreItem of found product; else null</returns>
        public IAppStoreItem GetProductInformation(string productId)
        {
            IAppStoreItem appStoreItem = null;
            try
            {
                using (var productInfoConn = OpenConnection(_productInfoFileName))
                {
                    string command = "select * from ProductInfo where productId = @productId";
                    using (var cmd = new SQLiteCommand(command, productInfoConn))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@productId", productId));
                        using (var rdr = cmd.ExecuteReader())
                        {
                            // If several rows share the id, the last one read wins.
                            while (rdr.Read())
                            {
                                // The type column holds the enum name written by AddProduct, so
                                // renaming a ProductType member makes older rows fail here.
                                var productType = (ProductType)Enum.Parse(typeof(ProductType), rdr[_productType].ToString());
                                appStoreItem = ProductTypeFactory.CreateAppStoreProduct(productType, rdr[_productId].ToString());
                                appStoreItem.Name = rdr[_productName].ToString();
                                appStoreItem.InstallLocation = rdr[_installationLocation].ToString();
                                appStoreItem.MbxName = rdr[_mbxName].ToString();
                                // An empty or malformed version string throws here, and the catch
                                // below turns that into a null result.
                                appStoreItem.Version = new Version(rdr[_version].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including an unknown type or a bad version, is reported as not
                // found rather than thrown.
                appStoreItem = null;
            }

            return appStoreItem;
        }

        /// <summary>
        /// Inserts a new product into the ProductInfo table.
        /// </summary>
        /// <param name="product">object representing the product</param>
        public void AddProduct(IAppStoreItem product)
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                string query =
                     "insert into ProductInfo (productId, name, version, installationLocation, mbxName, productType) " +
                     " values (@productid, @productName, @version, @installFolder, @mbxName, @productType)";

                using (var cmd = new SQLiteCommand(query, productInfoConn))
                {
                    // Version must be non-null and is stored as its string form, e.g. 2.1.0.
                    cmd.Parameters.Add(new SQLiteParameter("@productid", product.AppStoreId));
                    cmd.Parameters.Add(new SQLiteParameter("@productName", product.Name));
                    cmd.Parameters.Add(new SQLiteParameter("@version", product.Version.ToString()));
                    cmd.Parameters.Add(new SQLiteParameter("@installFolder", product.InstallLocation));
                    cmd.Parameters.Add(new SQLiteParameter("@mbxName", product.MbxName));
                    // Stored by name rather than number, so reordering the enum leaves stored rows
                    // readable, but renaming a member does not.
                    cmd.Parameters.Add(new SQLiteParameter("@productType", Enum.GetName(typeof(ProductType), product.Type)));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates the version of a product in the ProductInfo table.
        /// </summary>
        /// <param name="productId">app store ID</param>
        /// <param name="newVersionNumber">new version as string</param>
        public void UpdateProductVersion(string productId, string newVersionNumber)
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                // Only the version changes, and nothing is inserted if no row has this id. The
                // string is not checked here, but GetProductInformation later parses it, so a
                // non-version value makes that lookup return null.
                string query = "update ProductInfo set version = @version where productId = @productId";
                using (var cmd = new SQLiteCommand(query, productInfoConn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@productid", productId));
                    cmd.Parameters.Add(new SQLiteParameter("@version", newVersionNumber));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Upserts product info: Insert if not already there; else update
        /// </summary>
        /// <param name="product">object representing the product</param>
        /// <param name="update">flag to indicate if entry needs to be updated; if false skipped if already added</param>
        public void UpsertProduct(IAppStoreItem product, bool update = true)
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                string query = "select count(*) from ProductInfo where productId = @productId";
                SQLiteCommand cmd = new SQLiteCommand(query, productInfoConn);
                cmd.Parameters.Add(new SQLiteParameter("@productId", product.AppStoreId));
                var result = cmd.ExecuteScalar();
                int resultValue = result != DBNull.Value ? Convert.ToInt32(result) : 0;

                if (resultValue > 0)
                {
                    // With update false an existing row is left untouched, so a rescan never
                    // overwrites a version recorded by an install.
                    if (update)
                        UpdateProductVersion(product.AppStoreId, product.Version.ToString());
                }
                else
                {
                    AddProduct(product);
                }
            }
        }

        /// <summary>
        /// Check products installed under client folder and if not added then adds them
        /// </summary>
        public void AddInstalledProducts()
        {
            // With the default TimeSpan.MaxValue this runs until a Status row is written, then
            // never again.
            if (InstalledProductsNeedToBeAdded())
            {
                int numAdded = 0;
                // look for Metadata.xml anywhere under the tool folder and add
                foreach (string metadataFile in Directory.GetFiles(AppInfoStorageFactory.ToolFolder, "Metadata.xml", SearchOption.AllDirectories))
                {
                    try
                    {
                        IAppStoreItem product = ProductTypeFactory.CreateAppStoreProduct(metadataFile);
                        if (product != null)
                        {
                            UpsertProduct(product, false);
                            // Existing rows that were skipped are counted too, so any readable
                            // Metadata.xml marks the scan as done.
                            numAdded += 1;
                        }
                    }
                    catch (Exception)
                    {
                        // if exception (might be different product with AppStoreid that is already in DB 
                        // ignore and go to next
                    }
                }

                // When nothing was found the status stays unwritten, so the scan repeats on the
                // next call.
                if (numAdded > 0)
                {
                    UpsertStatus();
                }
            }
        }

        /// <summary>
        /// Gets Installed products for post
        /// </summary>
        /// <param name="userId">TeltaTro Id</param>
        /// <param name="version">TeltaTro Pro Version</param>
        /// <returns>InstalledItems</returns>
        public InstalledItems GetInstalledProducts(string userId, string version)
        {
            var installedItems = new InstalledItems() { UserId = userId, MiProVersion = version };
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                // The result also includes the client's seeded row with productId "1".
                string selectQuery = "select productId, version from ProductInfo";
                using (var cmd = new SQLiteCommand(selectQuery, productInfoConn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            installedItems.ProductVersionInfo.Add(new InstalledItem()
                                { ProductId = rdr[_productId].ToString(), ProductVersion = rdr[_version].ToString() });
                        }
                    }
                }
            }

            return installedItems;
        }
        #endregion

        #region Connection related functions
        /// <summary>
        /// Opens up a sqlite connection
        /// </summary>
        /// <param name="dataSource">filename</param>
        /// <returns></returns>
        private static SQLiteConnection OpenConnection(string dataSource)
        {
            // SQLite creates the database file on first open if it is missing, which is how the
            // constructor builds a fresh database; the directory must already exist.
            var conn = new SQLiteConnection("Data Source=" + dataSource + ";Version=3;MinPoolSize=1");
            conn.Open();
            return conn;
        }

        /// <summary>  
        /// Checks if a table exists in active connection.
        /// </summary>  
        /// <param name="connection">Active sqlLite connection</param>
        /// <param name="tableName">Name of the table to check.</param>  
        /// <returns>True if table exists; else false</returns>  
        private static bool TableExists(SQLiteConnection connection, string tableName)
        {
            using (SQLiteCommand checkCmd = new SQLiteCommand(
                "select name from sqlite_master where name=@tableName", connection))
            {
                checkCmd.Parameters.Add(new SQLiteParameter("@tableName", tableName));
                // ExecuteScalar returns null when no row matches, which yields false. A view or
                // index with the same name also counts as present.
                return (checkCmd.ExecuteScalar() as string)?.Equals(tableName) == true;
            }
        }

        /// <summary>
        /// Gets table created with specified create sql
        /// </summary>
        /// <param name="productInfoConn">Active sqlLite connection</param>
        /// <param name="tableCreateSql">Table create sql</param>
        private static void CreateTable(SQLiteConnection productInfoConn, string tableCreateSql)
        {
            using (var cmd = new SQLiteCommand(tableCreateSql, productInfoConn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static void CreateProductInfoTable(SQLiteConnection productInfoConn)
        {
            CreateTable(productInfoConn, "Create Table ProductInfo (productId VARCHAR(255), name VARCHAR(500), productType VARCHAR(20), version VARCHAR(100), installationLocation VARCHAR(2000), mbxName VARCHAR(500))");
        }

        private static void CreateStatusTable(SQLiteConnection productInfoConn)
        {
            CreateTable(productInfoConn, "Create Table Status (installedProductsAdded TEXT)");
        }

        /// <summary>  
        /// Adding client product info into productInfo database file, ProductInfoTable
        /// </summary>  
        /// <param name="productInfoConn">Active sqlLite connection</param>
        /// <param name="toolFolder">installation folder</param>
        private static void InsertDefaultClientRecord(SQLiteConnection productInfoConn, string toolFolder)
        {
            string clientInsertSql = "Insert into ProductInfo " +
                " (productId, name, version, installationLocation, mbxName, productType) " +
                " values " +
                " (@clientProductid, @clientProductName, @clientVersion, @clientInstallLoc, @clientMbxName, @clientProductType)";
            using (var cmd = new SQLiteCommand(clientInsertSql, productInfoConn))
            {
                cmd.CommandText = clientInsertSql;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@clientProductid", "1"));
                cmd.Parameters.Add(new SQLiteParameter("@clientProductName", "Marketplace Client"));
                cmd.Parameters.Add(new SQLiteParameter("@clientVersion", MarketplaceClientInfo.ClientVersion));
                // The trailing separator is kept, e.g. toolFolder C:\Tools gives
                // C:\Tools\MarketplaceClient\.
                cmd.Parameters.Add(new SQLiteParameter("@clientInstallLoc", Path.Combine(toolFolder, "MarketplaceClient\\")));
                cmd.Parameters.Add(new SQLiteParameter("@clientMbxName", "MarketplaceClient.mbx"));
                cmd.Parameters.Add(new SQLiteParameter("@clientProductType", ProductType.Addin.ToString()));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>  
        /// Checks if the client record exists in the ProductInfo table
        /// </summary>  
        /// <param name="productInfoConn">Active sqlLite connection</param>
        private static bool ClientRecordExists(SQLiteConnection productInfoConn)
        {
            bool result;
            string query = "select count(*) from ProductInfo where productId = @clientProductid";
            using (var cmd = new SQLiteCommand(query, productInfoConn))
            {
                cmd.Parameters.Add(new SQLiteParameter("@clientProductid", "1"));
                // SQLite returns count(*) as a 64-bit integer, hence the cast to long.
                result = (long)cmd.ExecuteScalar() > 0;
            }

            return result;
        }

        /// <summary>
        /// Upserts status info: Insert if not already there; else update
        /// </summary>
        private void UpsertStatus()
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                // Status is meant to hold one row. UpdateStatus has no where clause, so it
                // rewrites every row.
                string query = "select count(*) from Status";
                SQLiteCommand cmd = new SQLiteCommand(query, productInfoConn);
                var result = cmd.ExecuteScalar();
                int resultValue = result != DBNull.Value ? Convert.ToInt32(result) : 0;

                if (resultValue > 0)
                {
                    UpdateStatus();
                }
                else
                {
                    InsertStatus();
                }
            }
        }

        /// <summary>
        /// Inserts status date.
        /// </summary>
        private void InsertStatus()
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                // datetime('now') stores UTC as text, and InstalledProductsNeedToBeAdded compares
                // that text with DateTime.UtcNow.
                string query = "insert into Status (installedProductsAdded) values (datetime('now'))";
                using (var cmd = new SQLiteCommand(query, productInfoConn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates status date.
        /// </summary>
        private void UpdateStatus()
        {
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                string query = "update Status set installedProductsAdded = datetime('now')";
                using (var cmd = new SQLiteCommand(query, productInfoConn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Checks if product data needs to be added
        /// </summary>
        /// <returns></returns>
        private bool InstalledProductsNeedToBeAdded()
        {
            // No Status row, or a value that does not parse, means a scan is due.
            bool needToBeAdded = true;
            using (var productInfoConn = OpenConnection(_productInfoFileName))
            {
                string selectQuery = "select installedProductsAdded from Status";
                using (var cmd = new SQLiteCommand(selectQuery, productInfoConn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            DateTime dateStatusAdded;
                            // The parsed value has unspecified kind, so subtracting it from UtcNow
                            // treats it as UTC. With a span of one day, a scan 10 hours ago gives
                            // false and one 30 hours ago gives true. With TimeSpan.MaxValue the
                            // difference can never exceed the span.
                            needToBeAdded = !DateTime.TryParse(rdr[_installedProductsAdded].ToString(),out dateStatusAdded) || DateTime.UtcNow - dateStatusAdded > InstalledProductsNeedToBeAddedTimeSpan;
                        }
                    }
                }
            }

            return needToBeAdded;
        }
        #endregion
    }
}
