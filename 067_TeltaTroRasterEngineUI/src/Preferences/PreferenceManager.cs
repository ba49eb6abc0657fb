using System;
using System.IO;
using System.Xml.Serialization;

namespace TeltaTro.RasterEngine.UI.Preferences
{
    /// <summary>
    /// Keeps the raster dialogs' <see cref="Preferences"/> in Preferences.xml in the user setting
    /// folder. Reading gives the stored preferences, or the defaults when none are stored or the
    /// file cannot be read.
    /// </summary>
    public static class PreferenceManager
    {
        private const string PreferencesFileName = "Preferences.xml";
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Preferences));

        /// <summary>
        /// The folder of the user's raster settings; it is created when missing.
        /// </summary>
        public static string GetUserSettingFolderPath()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeltaTro", "Raster");
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Preferences GetPreferences()
        {
            string path = Path.Combine(GetUserSettingFolderPath(), PreferencesFileName);
            if (File.Exists(path))
            {
                try
                {
                    using (var stream = File.OpenRead(path))
                    {
                        return (Preferences)Serializer.Deserialize(stream);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }

            return new Preferences();
        }

        public static void SetPreferences(Preferences preferences)
        {
            string path = Path.Combine(GetUserSettingFolderPath(), PreferencesFileName);
            using (var stream = File.Create(path))
            {
                Serializer.Serialize(stream, preferences);
            }
        }
    }
}
