using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Raster Config. Useful for activating/deactivating Raster logs, setting Raster user preferences etc. 
    /// </summary>
    public class RasterConfig
    {
        /// <summary>
        /// Activates logging. Logs will be available in the log directory specified in Raster Preferences.
        /// </summary>
        public static void BeginLogging()
        {
            // A native error code becomes an exception through VerifyRetValue.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_BeginLogging());
        }

        /// <summary>
        /// Deactivates logging. 
        /// </summary>
        public static void EndLogging()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_EndLogging());
        }

        /// <summary>
        /// Gets the raster user preferences.
        /// </summary>
        public static RasterPreferences GetUserPreferences()
        {
            // The native call fills unmanaged memory sized from the managed layout of
            // RasterPreferences, so both layouts must match.
            IntPtr preferences = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterPreferences)));
            // The block starts as the default preferences, so a field the native side leaves
            // alone reads as its default rather than as whatever the memory held.
            Marshal.StructureToPtr(new RasterPreferences(), preferences, false);
            // The return value is not checked, and the block is read back whatever the native call
            // did.
            NativeMethods.GetRasterPreferences(preferences);

            RasterPreferences getPrefs = (RasterPreferences)Marshal.PtrToStructure(preferences, typeof(RasterPreferences));
            // The block is freed right after the copy because the returned struct holds no pointer
            // into it. If PtrToStructure throws, the block leaks.
            Marshal.FreeHGlobal(preferences);

            return getPrefs;
        }

        /// <summary>
        /// Set the raster user preferences.
        /// </summary>
        /// <param name="preferences"></param>
        public static void SetUserPreferences(RasterPreferences preferences)
        {
            IntPtr pPreferences = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterPreferences)));
            // Passing false is correct because the block is new and holds no earlier contents to
            // free.
            Marshal.StructureToPtr(preferences, pPreferences, false);
            // Any memory the marshaler allocated for reference fields is not released by
            // FreeHGlobal alone.
            NativeMethods.SetRasterPreferences(pPreferences);
            Marshal.FreeHGlobal(pPreferences);
        }

        /// <summary>
        /// Save the raster user preferences.
        /// </summary>
        /// <param name="preferences"></param>
        public static void SaveUserPreferences(RasterPreferences preferences)
        {
            // Uses the same pattern as SetUserPreferences but calls the save entry point instead.
            IntPtr pPreferences = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterPreferences)));
            Marshal.StructureToPtr(preferences, pPreferences, false);
            NativeMethods.SaveRasterPreferences(pPreferences);
            Marshal.FreeHGlobal(pPreferences);
        }

        /// <summary>
        /// Set resource locale.
        /// </summary>
        /// <param name="resourceLocale">Locale name | Culture name.</param>
        public static void SetResourceLocale(string resourceLocale)
        {
            // The name is passed to native code as given; there is no null or format check here.
            NativeMethods.SetResourceLocale(resourceLocale);
        }
    }
}
