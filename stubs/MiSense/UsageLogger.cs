// Stand-in for the host's usage-logging (telemetry) service: a plain stand-in, it sends nothing anywhere.
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.MiSense
{
    /// <summary>
    /// Where the usage log would be kept and whether the user takes part.
    /// </summary>
    public class UsageLoggingController
    {
        public UsageLoggingController(bool participate, string localAppDataFolder, string fileVersion)
        {
            Participate = participate;
            LocalAppDataFolder = localAppDataFolder;
            FileVersion = fileVersion;
        }

        public bool Participate { get; }
        public string LocalAppDataFolder { get; }
        public string FileVersion { get; }
    }

    /// <summary>
    /// Usage events of the host. Nothing is sent: the telemetry service is not part of this build.
    /// </summary>
    public static class UsageLogger
    {
        public static UsageLoggingController UsageLoggingController { get; set; }

        public static void LogDialogTimeEvent(string dialogTitle, int seconds, bool userClicksOk) { }

        public static void LogGenericEvent(string eventName, Dictionary<string, string> properties) { }

        public static void LogStartupEvent(string systemInfo, string isSubscription, string subscriptionPlan) { }

        public static void LogEnterpriseEvent(string registeredOrg, string serialNumber) { }
    }
}
