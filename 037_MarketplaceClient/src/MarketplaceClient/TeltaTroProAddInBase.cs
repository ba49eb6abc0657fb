using TeltaTro.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using TeltaTro.Events;
using TeltaTro.MelsaNex.Samples;

namespace MarketplaceClient
{
    /// <summary>
    /// The TeltaTroProAddInBase class must be extended by classes implementing the TeltaTro Pro Add-In interfaces.
    /// It defines methods called by TeltaTro Pro at startup and shutdown of the add-in.
    /// It also includes convenience functions frequently used in add-ins.
    /// </summary>
    public class TeltaTroProAddInBase : ITeltaTroProAddIn
    {
        #region ITeltaTroProAddIn Public Functions

        /// <summary>
        /// Gets the ITeltaTroPro interface for the application in which this add-in is loaded.
        /// </summary>
        public static ITeltaTroPro TeltaTroApplication { get; private set; }

        /// <summary>
        /// Gets an instance of an ITeltaTroEvents to handle event subscription.
        /// </summary>
        public static ITeltaTroEvents TeltaTroEvents { get; private set; }

        /// <summary>
        /// Use this property to get the IMapBasicApplication instance for this MapBasic add-in.
        /// </summary>
        public static IMapBasicApplication ThisApplication { get; private set; }

        /// <summary>
        /// Name of this MapBasic add-in.
        /// </summary>
        public static string MbxName { get; private set; }

        /// <summary>
        /// implements ITeltaTroProAddIn.Initialize member. All initialization for add-in should be done here.
        /// </summary>
        /// <param name="teltaTroApplication">IMapnfoPro interface for the application in which add-in is being loaded.</param>
        /// <param name="mbxname">Name of the add-in.</param>
        public virtual void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            MbxName = mbxname;
            try
            {
                // Registers the "pack" scheme so pack URIs can be parsed even when the host has
                // not registered it. The check avoids a second registration, which UriParser
                // rejects.
                if (UriParser.IsKnownScheme("pack") == false)
                {
                    var unused = new GenericUriParser(GenericUriParserOptions.GenericAuthority);
                    // A port of -1 means the scheme has no default port.
                    UriParser.Register(unused, "pack", -1);
                }
            }
            finally
            {
                // These are assigned even if the scheme registration throws. That exception still
                // propagates afterwards, so the folder paths below are then left unset.
                TeltaTroApplication = teltaTroApplication;
                ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxname);
                TeltaTroEvents = global::TeltaTro.Events.TeltaTroEvents.InitializeEvents(TeltaTroApplication, ThisApplication);
            }

            TempFolderPath = TeltaTroApplication.EvalMapBasicCommand("SessionInfo(7)");
            // If TeltaTro Pro returns null or empty, the system temp path is used instead.
            if (string.IsNullOrEmpty(TempFolderPath))
            {
                TempFolderPath = Path.GetTempPath();
            }

            AppDataFolderPath = TeltaTroApplication.EvalMapBasicCommand("GetFolderPath$(-1)");
            // If no folder comes back, this assembly's own directory is used instead.
            if (string.IsNullOrEmpty(AppDataFolderPath))
            {
                AppDataFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            //Log an event that the Marketplace Client Add-in was loaded
            LogEvent(Constants.initEvent);
        }

        /// <summary>
        /// Path to the system's temporary folder
        /// </summary>
        public static string TempFolderPath { get; private set; }

        /// <summary>
        /// Path to the user's AppData folder (under Windows: ~\Roaming)
        /// </summary>
        public static string AppDataFolderPath { get; private set; }

        /// <summary>
        /// implements ITeltaTroProAddIn.Unload member. All clean-up should be done here.
        /// </summary>
        public virtual void Unload()
        {
        }

        /// <summary>
        /// Used to log an event for the add-in via the TeltaTro Proxy.
        /// </summary>
        /// <param name="eventType">A text string that states the type of event. This may be any string that is meaningful in the context of the add-in.</param>
        /// <param name="eventDetails">A dictionary containing name/value pairs with details about the event. This may be left null if no details are to be logged with the event</param>
        public static void LogEvent(string eventType, Dictionary<string, string> eventDetails = null)
            => Ui?.Dispatcher?.Invoke(() => TeltaTroApplication?.LogEvent(MbxName, eventType, eventDetails));

        #endregion

        #region Convenience Functions
        /// <summary>
        /// Converts a string representation of a URI to a System.Uri object.
        /// </summary>
        /// <param name="uri">The string representation of the URI</param>
        /// <returns>A System.Uri object or null in the event of an exception trying to convert the URI</returns>
        public static Uri PathToUri(string uri)
        {
            try
            {
                // RelativeOrAbsolute also accepts relative strings. Null or unparsable input is
                // caught and gives null instead of an exception.
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// UI element whose dispatcher is used to log events.
        /// </summary>
        public static FrameworkElement Ui = new FrameworkElement();
    }
}
