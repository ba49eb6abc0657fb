/*
 * Reads key/value pairs from an embedded XML resource into one static dictionary and exposes them
 * through a string indexer. RasterConfiguration lazily creates a shared AppSettings instance under
 * a lock. The static constructor fills the dictionary, so every AppSettings instance reads the
 * same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TeltaTro.RasterEngine.UI
{
    public class RasterConfiguration
    {
        static AppSettings _appSettings;
        static object _syncRoot = new Object();

        RasterConfiguration() { }

        public static AppSettings AppSettings
        {
            get
            {
                // The lock makes concurrent first reads create only one instance, and later reads
                // still take it.
                lock (_syncRoot)
                {
                    if (_appSettings == null)
                    {
                        _appSettings = new AppSettings();
                    }
                }
                return _appSettings;
            }
        }
    }

    public class AppSettings
    {
        static readonly Dictionary<string, string> _settings;

        static AppSettings()
        {
            using (var appSettingsInXml = Assembly.GetAssembly(typeof(AppSettings)).GetManifestResourceStream("TeltaTro.RasterEngine.UI.Resources.AppSettings.xml"))
            {
                XDocument doc = null;
                if (appSettingsInXml != null)
                    doc = XDocument.Load(appSettingsInXml);
                if (doc != null)
                {
                    // Every descendant of each appSettings element under the root must carry both
                    // a key and a value attribute.
                    var appSettings = from el in doc.Root.Elements("appSettings").Descendants()
                                      select new { key = el.Attribute("key").Value, value = el.Attribute("value").Value };
                    _settings = new Dictionary<string, string>();
                    foreach (var setting in appSettings)
                    {
                        _settings.Add(setting.key, setting.value);
                    }
                }
            }
        }

        public string this[string key]
        {
            // Throws KeyNotFoundException for a key the resource does not contain.
            get { return _settings[key]; }
        }
    }

}
