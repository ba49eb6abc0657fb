// Stand-in for the host's native core: its constants, interop helpers and the data it reports
// (running applications, licence, symbol patterns), and the string resources of its UI library.
// An engine: not rebuilt. Each call returns the default; the licence holds no serial number.
using System;

namespace TeltaTro.MelsaNex
{
    /// <summary>
    /// A script application the core runs.
    /// </summary>
    public class MBApplication
    {
        public UIntPtr Handle { get; set; }

        public string Path { get; set; }
    }

    /// <summary>
    /// The licence the core runs under.
    /// </summary>
    public class MiLicense
    {
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// How a TrueType symbol is drawn in a preview.
    /// </summary>
    public class TTFSymbolPatternInfo
    {
    }
}

namespace TeltaTro.MelsaNex.FileIO
{
    /// <summary>
    /// The kinds of file the core searches for.
    /// </summary>
    public enum WorkspaceIOType
    {
        DynamicResource
    }
}

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// The core's settings and conversions between its window ids and window handles.
    /// </summary>
    public static class InteropUtility
    {
        public static string UiLocale { get; set; }

        public static string AppLocale { get; set; }

        public static string SystemCharset { get; set; }

        public static bool ParticipateInUserExperienceProgram { get { return false; } }

        public static bool RanUserInstaller { get { return false; } }

        public static bool IsDrawingSomething() { return false; }

        public static string StylesToMapBasicString(uint styleColor) { return null; }

        public static int MapBasicWindowIDFromWindow(long windowHandle) { return 0; }

        public static long WindowIdFromMapBasicWindowId(int windowId) { return 0; }
    }
}

namespace TeltaTro.Constants
{
    /// <summary>
    /// The core's constants (error levels, string ids, button kinds) and the flags it keeps for
    /// the managed side.
    /// </summary>
    public static class ConstantsC
    {
        private static bool _isTeltaTroProExe;

        public static bool GetIsTeltaTroProExe() { return _isTeltaTroProExe; }

        public static void SetIsTeltaTroProExe(bool value) { _isTeltaTroProExe = value; }

        public static void SetIsDisposed(bool value) { }

        public static int ERRLEVEL_RUNTIME() { return 0; }

        public static int ERRLEVEL_SEVERE() { return 0; }

        public static int STR_ERR_INVALID_OGR_DRIVER() { return 0; }

        public static int STR_ERR_RUN_SCRIPT() { return 0; }

        public static int STR_ERR_RUN_URI() { return 0; }

        public static int STR_ERROR_CONTROL_NOT_FOUND() { return 0; }

        public static int STR_ERR_CONTROL_EXISTS() { return 0; }

        public static int STR_ERR_CONTROL_BUILTIN() { return 0; }

        public static string EnableSqlScripts() { return null; }

        public static int TeltaTroWindowId() { return 0; }

        public static int PushButton() { return 0; }

        public static int ToggleButton() { return 0; }

        public static int ToolButton() { return 0; }

        public static int Separator() { return 0; }
    }
}

namespace miui.Properties
{
    /// <summary>
    /// The strings of the core's UI library.
    /// </summary>
    public static class Resources
    {
        public static string Message_Caption { get { return null; } }
    }
}
