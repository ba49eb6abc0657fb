/*
 * Holds the add-in's user settings in a lazily created single instance. Values start from built-in
 * defaults and are then overridden from appSettings in the .config file beside the executing
 * assembly. Each key is read independently: a missing or unparsable value keeps the default, and
 * an exception restores it. Save writes only the two boolean flags back to that file.
 */
using System.Configuration;
using System.Reflection;
using System.Windows.Media;

namespace QuickSearchAddin
{
    public class Settings
    {
        private static Settings _default;

        /// <summary>
        /// Defaults are set first so that they hold when the config file or a key is absent. The
        /// _colorConverter field initializer has already run before this body, so the colour parse
        /// below can use it.
        /// </summary>
        private Settings()
        {
            Enable_Command_Highlight = true;
            Search_Marketplace = true;
            Command_Highlight_TimeSpan_Seconds = 4;
            try
            {
                // OpenExeConfiguration with the assembly path opens "<assembly>.config" next to
                // the DLL, not the host's own config file.
                _config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                var setting = _config.AppSettings.Settings["Enable_Command_Highlight"];
                //App.config maybe missing
                if (setting != null)
                {
                    bool enabled;
                    if (bool.TryParse(setting.Value, out enabled))
                    {
                        Enable_Command_Highlight = enabled;
                    }
                }
            }
            catch
            {
                Enable_Command_Highlight = true;
            }

            try
            {
                _config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                var setting = _config.AppSettings.Settings["Search_Marketplace"];
                //App.config maybe missing
                if (setting != null)
                {
                    bool enabled;
                    if (bool.TryParse(setting.Value, out enabled))
                    {
                        Search_Marketplace = enabled;
                    }
                }
            }
            catch
            {
                Search_Marketplace = true;
            }

            try
            {
                // Only an integer value is accepted. For example "6" gives six seconds, while
                // "6.5" fails TryParse and keeps 4.
                var setting = _config.AppSettings.Settings["Command_Highlight_TimeSpan_Seconds"];
                if (setting != null)
                {
                    int time;
                    if (int.TryParse(setting.Value, out time))
                    {
                        Command_Highlight_TimeSpan_Seconds = time;
                    }
                }

            }
            catch
            {
                Command_Highlight_TimeSpan_Seconds = 4;
            }

            // The colour accepts any string that the WPF ColorConverter understands, such as a
            // named colour or "#AARRGGBB". A value that does not parse throws and falls back to
            // blue.
            Command_Highlight_Color = Colors.Blue;
            try
            {
                var setting = _config.AppSettings.Settings["Command_Highlight_Brush"];
                if (setting != null)
                {
                    var color = _colorConverter.ConvertFromInvariantString(setting.Value);
                    if (color != null)
                    {
                        Command_Highlight_Color = (Color)color;
                    }
                }
            }
            catch
            {
                Command_Highlight_Color = Colors.Blue;

            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so the config file is read only once per
        /// process.
        /// </summary>
        public static Settings Default
        {
            get { return _default ?? (_default = new Settings()); }
        }

        public bool Enable_Command_Highlight { set; get; }

        public int Command_Highlight_TimeSpan_Seconds { set; get; }

        public Color Command_Highlight_Color { get; set; }

        public bool Search_Marketplace { get; set; }

        /// <summary>
        /// Updates only keys that already exist in the file, and never the highlight time span or
        /// colour. It saves modified sections only and silently ignores any failure.
        /// </summary>
        public void Save()
        {
            try
            {
                var setting = _config.AppSettings.Settings["Enable_Command_Highlight"];
                if (setting != null)
                {
                    setting.Value = Enable_Command_Highlight.ToString();
                }

                setting = _config.AppSettings.Settings["Search_Marketplace"];
                if (setting != null)
                {
                    setting.Value = Search_Marketplace.ToString();
                }

                _config.Save(ConfigurationSaveMode.Modified);
            }
            catch
            { }
        }

        /// <summary>
        /// Assigned only in the constructor. Save writes through the same Configuration object that
        /// was opened there.
        /// </summary>
        private readonly Configuration _config;
        private readonly ColorConverter _colorConverter = new ColorConverter();
    }
}
