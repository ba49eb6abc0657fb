using System;
using System.Collections.Generic;
using System.Windows;
using TeltaTro.Types;

namespace GeocodeAddin
{
    /// <summary>
    /// What the host calls on the add-in (by name): Initialize after loading it, Unload before
    /// unloading it.
    /// </summary>
    public interface ITeltaTroProAddIn
    {
        void Initialize(ITeltaTroPro teltaTroApplication, string mbxname);
        void Unload();
    }

    /// <summary>
    /// Keeps the host, its events and the launching program for the add-in's classes.
    /// </summary>
    public class TeltaTroProAddInBase : ITeltaTroProAddIn
    {
        public static ITeltaTroPro Application { get; private set; }

        public static TeltaTro.Events.ITeltaTroEvents TeltaTroEvents { get; private set; }

        public static IMapBasicApplication ThisApplication { get; private set; }

        public static string MbxName { get; private set; }

        /// <summary>
        /// Logging goes through this element's dispatcher; none is set while the add-in is not loaded.
        /// </summary>
        public static FrameworkElement Ui;

        public virtual void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            MbxName = mbxname;
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
            Application = teltaTroApplication;
            ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxname);
            TeltaTroEvents = TeltaTro.Events.TeltaTroEvents.InitializeEvents(Application, ThisApplication);
            LogEvent("Startup", null);
        }

        public virtual void Unload()
        {
        }

        public static void LogEvent(string eventType, Dictionary<string, string> eventDetails)
        {
            Ui?.Dispatcher?.Invoke(() => Application?.LogEvent(MbxName, eventType, eventDetails));
        }

        public static Uri PathToUri(string uri)
        {
            try
            {
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The add-in's settings: the symbol of the points it creates.
    /// </summary>
    public class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string DT_SYMBOL { get; set; } = "Symbol (35,255,12)";
    }
}
