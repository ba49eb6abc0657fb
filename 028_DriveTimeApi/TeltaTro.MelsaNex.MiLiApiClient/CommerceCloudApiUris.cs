using System;
using System.Configuration;

namespace TeltaTro.MelsaNex.MiLiApiClient
{
    /// <summary>
    /// Addresses of the cloud APIs. Callers append their service path to BaseUri, so it ends with a
    /// slash. The setting CommerceCloudApiBaseUri (appSettings) points it elsewhere, e.g. at a local server.
    /// </summary>
    public static class CommerceCloudApiUris
    {
        public static Uri BaseUri { get; } =
            new Uri(ConfigurationManager.AppSettings["CommerceCloudApiBaseUri"] ?? "https://api.precisely.com/");
    }
}
