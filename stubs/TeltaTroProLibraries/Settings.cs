// Stand-in for the desktop host program's settings and constants: its preference repository
// (TeltaTro.MelsaNex.Preferences.ProPrefs), its product constants, the revision file of its build,
// and the sign-in to its cloud services. Plain: preferences hold their defaults until set (kept in
// memory only); there is no subscription and no signed-in user.
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.Preferences
{
    /// <summary>
    /// The host's preferences, by group.
    /// </summary>
    public static class ProPrefs
    {
        public static RibbonPreferences Ribbon { get; } = new RibbonPreferences();

        public static DockingPreferences Docking { get; } = new DockingPreferences();

        public static WorkspaceExplorerPreferences WorkspaceExplorer { get; } = new WorkspaceExplorerPreferences();

        public static MapWindowPreferences MapWindow { get; } = new MapWindowPreferences();

        public static WorkspacePreferencesGroup WorkspacePreferences { get; } = new WorkspacePreferencesGroup();
    }

    public class RibbonPreferences
    {
        public int TabTrackingType { get; set; }
        public bool LoadOnStartup { get; set; }
        public bool SaveOnExit { get; set; }
        public bool HideKeyTip { get; set; }
    }

    public class DockingPreferences
    {
        public bool LoadOnStartup { get; set; }
        public bool SaveOnExit { get; set; }
    }

    public class WorkspaceExplorerPreferences
    {
        public bool ShowMaps { get; set; }
        public bool ShowTables { get; set; }
        public bool ShowWindows { get; set; }
        public bool ShowConnections { get; set; }
        public bool RememberSectionHeights { get; set; }
        public bool ShowToolWindows { get; set; }
        public bool ShowTaskWindow { get; set; }
        public bool MapBasicOldCtrlKeyBehavior { get; set; }
    }

    public class MapWindowPreferences
    {
        public bool MapTimeSliderPinned { get; set; }
        public bool MapTimeSliderPoppedOut { get; set; }
        public bool MapTimeSliderDockBottom { get; set; }
    }

    public class WorkspacePreferencesGroup
    {
        public List<string> RecentOgrWebUrls { get; } = new List<string>();
    }
}

namespace TeltaTro.Constants
{
    /// <summary>
    /// The product's constants and its subscription (none here).
    /// </summary>
    public static class TeltaTroConstants
    {
        public static bool IsSubscription { get { return false; } }
        public static string SubscriptionPlan { get { return null; } }
        public static string RegisteredOrg { get { return null; } }
        public static string TeltaTroLocalAppDataFolder { get { return null; } }
        public static string TeltaTroFileVersion { get { return null; } }
        public static int SmartTextAdornmentHelpId { get { return 0; } }
        public static int CommandModeProgram { get { return 0; } }
    }

    /// <summary>
    /// The modes of the script language's menu bar statements.
    /// </summary>
    public enum MapBasicMenuBarModes
    {
        MbProgram
    }
}

namespace TeltaTro.Data
{
    /// <summary>
    /// The revision file written when the host is built: this build is a private one, with no
    /// recorded revision.
    /// </summary>
    public static class RevisionInformation
    {
        public static string RevisionNumber { get { return null; } }
        public static string Branch { get { return null; } }
        public static string SvnRepositoryUrl { get { return null; } }
        public static string UserName { get { return null; } }
        public static string ComputerName { get { return null; } }
        public static string BuildDate { get { return null; } }
        public static string BuildType { get { return "Private"; } }
        public static string BuildVersionID { get { return null; } }
        public static bool ShowBuildVersion { get { return false; } }
    }
}

namespace TeltaTro.MelsaNex.MiLiApiClient
{
    /// <summary>
    /// The user signed in to the cloud services (a sign-in service: nobody is signed in here).
    /// </summary>
    public static class CommerceCloudUserInfo
    {
        public static bool RemainOffline { get; set; }

        public static string GetOktaId(System.IntPtr owner) { return null; }

        public static string GetOktaToken(System.IntPtr owner) { return null; }
    }
}

namespace TeltaTro.MelsaNex.MiLiApiClient.LiApi
{
    /// <summary>
    /// The credentials for the location API (a sign-in service: none here).
    /// </summary>
    public static class LiApiTokenAuthenticationHandler
    {
        public static string GetAccessToken(System.IntPtr owner) { return null; }

        public static LiApiNetworkCredential GetLiApiNetworkCredential() { return new LiApiNetworkCredential(); }
    }

    public class LiApiNetworkCredential
    {
        public string ApiKey { get; set; }
    }
}
