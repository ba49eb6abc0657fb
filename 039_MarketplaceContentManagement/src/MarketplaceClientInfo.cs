/*
 * ClientVersion is read once, when the type is first initialized, from the running assembly's
 * version. The other members are compile-time constants fixed in the build.
 */
namespace MarketplaceContentManagement
{
    public class MarketplaceClientInfo
    {
        public const string ClientProductId = "1";
        public const string ClientName = "Marketplace Client";
        public const string ClientMbxName = "MarketplaceClient.mbx";
        public static string ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public const string ClientInstallationLocation = "MarketplaceClient\\";
    }
}
