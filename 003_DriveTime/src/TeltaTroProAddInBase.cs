using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;

namespace DriveTime
{
    // TeltaTroProAddInBase exposes common functionality which can be used by the derived Add-In classes.

    public class TeltaTroProAddInBase : ITeltaTroProAddIn
    {
        #region "Interface Method Implementation"

        /// <summary> Gets the TeltaTro application instance
        /// </summary>
        /// <returns>TeltaTro.Types.ITeltaTroPro</returns>
        public static TeltaTro.Types.ITeltaTroPro TeltaTroApplication { get; private set; }

        /// <summary> Gets the TeltaTro Event instance
        /// </summary>
        /// <returns>TeltaTro.Events.ITeltaTroEvents</returns>
        public static TeltaTro.Events.ITeltaTroEvents TeltaTroEvents { get; private set; }

        /// <summary> Gets the MapBasic application instance
        /// </summary>
        /// <returns> TeltaTro.Types. IMapBasicApplication</returns>
        public static TeltaTro.Types.IMapBasicApplication ThisApplication { get; private set; }

        public static string MbxName { get; private set; }

        /// <summary>
        /// Interface method which is called after the Add-In has been initialized.
        /// A typical Add-In must carry to do following in this method.
        /// 1. Connect to events
        /// 2. Customize Menu
        /// 3. Customize Ribbon 
        /// </summary>
        /// <param name="teltaTroApplication">Current TeltaTro Application Instance</param>
        public virtual void Initialize(TeltaTro.Types.ITeltaTroPro teltaTroApplication, string mbxname)
        {
            // Kept before anything else so LogEvent, which tags every entry with MbxName, has it
            // even if the rest of Initialize throws.
            MbxName = mbxname;
            try
            {
                if (!UriParser.IsKnownScheme("pack"))
                {
                    UriParser.Register(new GenericUriParser(
                                            GenericUriParserOptions.GenericAuthority),
                                            "pack", -1);
                }
            }
            finally
            {
                //Start capturing instances of TeltaTro Application and Events
                TeltaTroApplication = teltaTroApplication;
                // Set in the finally block so the application, MapBasic and event instances are
                // captured even if scheme registration throws.
                ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxname);
                TeltaTroEvents = TeltaTro.Events.TeltaTroEvents.InitializeEvents(TeltaTroApplication, ThisApplication);
            };

            // Each folder path falls back when the MapBasic call returns null or empty: temp to
            // the system temp path, app data to this assembly's folder.
            TempFolderPath = TeltaTroApplication.EvalMapBasicCommand("SessionInfo(7)");
            if (string.IsNullOrEmpty(TempFolderPath)) 
                TempFolderPath = Path.GetTempPath();
            AppDataFolderPath = TeltaTroApplication.EvalMapBasicCommand("GetFolderPath$(-1)");
            if (string.IsNullOrEmpty(AppDataFolderPath)) 
                AppDataFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            LogEvent("Startup");

        }

        public static string TempFolderPath { get; private set; }
        public static string AppDataFolderPath { get; private set; }

        /// <summary>
        /// The dispatcher of this element is used to marshal logging onto the thread that created
        /// it; Unload sets it to null, after which LogEvent does nothing.
        /// </summary>
        public static FrameworkElement Ui = new FrameworkElement();

        /// <summary>
        /// Method which is called just before your Add-In is unloaded.
        /// </summary>
        public virtual void Unload()
        {
        }

        /// <summary>
        /// Runs synchronously on the UI dispatcher and quietly does nothing if Ui or
        /// TeltaTroApplication is null.
        /// </summary>
        public static void LogEvent(string eventType, Dictionary<string, string> eventDetails = null)
        {
            Ui?.Dispatcher?.Invoke(() =>
                TeltaTroApplication?.LogEvent(MbxName, eventType, eventDetails));
        }

        #endregion "Interface Method Implementation"

        /// <summary>
        /// Returns null instead of throwing when the string is not a valid URI, so a bad icon path
        /// leaves the icon unset.
        /// </summary>
        public static Uri PathToUri(string uri)
        {
            try
            {
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
