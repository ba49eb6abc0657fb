using System.Configuration;
using System.Reflection;

namespace MarketplaceContentManagement.Configuration
{
    /// <summary>Repsoitory settings related to AWS</summary>
    public class AwsRepositorySettings : ConfigurationSection
    {
        /// <summary>
        /// Loaded on first access and then reused, so later edits to the config file are not seen
        /// by this process.
        /// </summary>
        private static AwsRepositorySettings _awsRepositorySettings;
        /// <summary>
        /// ProductHost appends this to the bucket name; with the default bucket that gives
        /// sample-product-bucket.s3.amazonaws.com.
        /// </summary>
        private const string _bucketHost = "s3.amazonaws.com";
        private const string _sectionName = "repositorySection";

        /// <summary>
        /// AWS endpoint host
        /// </summary>
        [ConfigurationProperty("domain", DefaultValue = "https://api.storefront.example")]
        public string Domain => ((string)base["domain"]).TrimEnd('/');

        /// <summary>
        /// SQA or Prod repositories
        /// </summary>
        [ConfigurationProperty("environment", DefaultValue = "prod")]
        public string Environment => ((string)base["environment"]).TrimEnd('/');

        /// <summary>
        /// Support deployment of multiple application stores 
        /// </summary>
        [ConfigurationProperty("appStoreName", DefaultValue = "appstore")]
        public string AppStoreName => ((string)base["appStoreName"]).TrimEnd('/');

        /// <summary>
        /// API version that will eb called during install.
        /// </summary>
        [ConfigurationProperty("version", DefaultValue = "v1")]
        public string ApiVersion => ((string)base["version"]).TrimEnd('/');

        /// <summary>
        /// Marketplace Home URL 
        /// </summary>
        [ConfigurationProperty("marketplaceHome", DefaultValue = "http://storefront.example")]
        public string MarketplaceHome => ((string)base["marketplaceHome"]).TrimEnd('/');

        /// <summary>
        /// Product buckeet name
        /// </summary>
        [ConfigurationProperty("productBucket", DefaultValue = "sample-product-bucket")]
        public string ProductBucket => ((string)base["productBucket"]).TrimEnd('.');

        /// <summary>
        /// Full host for S3 access
        /// </summary>
        public static string ProductHost => RepositorySettings.ProductBucket + "." + _bucketHost;

        /// <summary>
        /// AWS base URI
        /// </summary>
        public static string AwsUriString => RepositorySettings.Domain + "/" + RepositorySettings.Environment + "/" + RepositorySettings.AppStoreName + "/" + RepositorySettings.ApiVersion + "/";

        /// <summary>
        /// Marketplace Home URL
        /// </summary>
        public static string MarketplaceHomeUrl => RepositorySettings.MarketplaceHome;

        /// <summary>
        /// Provide repository settings info
        /// </summary>
        public static AwsRepositorySettings RepositorySettings
        {
            get
            {
                if (_awsRepositorySettings == null)
                {
                    try
                    {
                        // Reads the .config file that belongs to this assembly's own file, not the
                        // host executable's.
                        var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                        // A missing section, or one of another type, falls back to the default
                        // values.
                        _awsRepositorySettings = config.GetSection(_sectionName) as AwsRepositorySettings ?? new AwsRepositorySettings();
                    }
                    catch (ConfigurationErrorsException)
                    {
                        // A malformed config file also yields defaults; other exception types
                        // propagate.
                        _awsRepositorySettings = new AwsRepositorySettings();
                    }
                }

                return _awsRepositorySettings;
            }
        }
    }
}
