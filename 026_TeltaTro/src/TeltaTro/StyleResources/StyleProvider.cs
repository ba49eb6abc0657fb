using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows;
using System.Globalization;

namespace TeltaTro.StyleResources
{
    public static class StyleProvider
    {
        private static readonly IList<KeyValuePair<string, string>> _styleList;

        private static bool _overrideDefaultStyle;
        public static bool OverrideDefaultStyle { get { return _overrideDefaultStyle; } }
        public static string DefaultStyleFile { get; set; }
        public static string StyleFile { get; set; }



        static StyleProvider()
        {
            _styleList = new List<KeyValuePair<string, string>>();
            //Static ctor sets up the data structure needed for the style system
            //Use default style file, call ResetStyles, and fill out the style information

            //We do not have a way to use resource locator view here, so the default style file is just a raw uri.

            DefaultStyleFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Styles\TeltaTroProStyle.xml");

            // ResetStyles reads StyleFile, so it must be set before the call on the next line.
            StyleFile = DefaultStyleFile;
            ResetStyles();

        }

        public static void ResetStyles()
        {
            // Clearing first means a reload never keeps entries from an earlier file or a
            // SetStyleValue call.
            _styleList.Clear();
            if (File.Exists(StyleFile))
            {
                XDocument xDoc = null;

                // A malformed file, or a Setting or Style element missing Key or Value, throws
                // here or in the loops below, outside any catch.
                xDoc = XDocument.Load(StyleFile);
                if (xDoc?.Root != null)
                {

                    // Check if the root style file should be used to override the main style file
                    var settings = from el in xDoc.Root.Descendants("Setting")
                                   select new KeyValuePair<string, string>(el.Attribute("Key").Value, el.Attribute("Value").Value);
                    foreach (var setting in settings)
                    {
                        if (setting.Key == "OverrideDefaultStyle")
                        {
                            // Only the first OverrideDefaultStyle setting counts. Unparsable text
                            // sets the flag to false, and if the setting is absent the flag keeps
                            // its previous value.
                            bool.TryParse(setting.Value, out _overrideDefaultStyle);
                            break;
                        }
                    }

                    // Without the override flag, values in the file are ignored and only the brush
                    // dictionary defaults are loaded.
                    if (OverrideDefaultStyle)
                    {
                        var styles = from el in xDoc.Root.Descendants("Style")
                                     select new KeyValuePair<string, string>(el.Attribute("Key").Value, el.Attribute("Value").Value);
                        foreach (var style in styles)
                        {
                            // The first occurrence of a duplicate key wins, and file styles take
                            // precedence over brush defaults added below.
                            if (!_styleList.Any(x => x.Key.Equals(style.Key)))
                                _styleList.Add(new KeyValuePair<string, string>(style.Key, style.Value));

                        }
                    }
                }
            }

            //Load in brushes so we get all the components. Brushes are set in merged dictionaries
            try
            {
                var dict = new ResourceDictionary
                {
                    Source =
                        new System.Uri(
                            "/TeltaTro.StyleResources;component/Brushes/BrushesDictionary.xaml",
                            System.UriKind.RelativeOrAbsolute)
                };


                foreach (string brush in dict.Keys)
                {
                    {
                        if (!_styleList.Any(x => x.Key.Equals(brush)))
                        {
                            string value = "";
                            // Doubles use the invariant culture, so 1.5 is stored as "1.5" and not
                            // "1,5" under a comma-decimal locale.
                            if (dict[brush] is double)
                                value = ((double)dict[brush]).ToString(CultureInfo.InvariantCulture);
                            else
                                value = dict[brush].ToString();
                            // Only keys not already set by the file are added, so the dictionary
                            // supplies defaults and never overrides.
                            _styleList.Add(new KeyValuePair<string, string>(brush, value));
                        }

                    }

                  
                }
            }
            catch (System.Exception ex)
            {
                // A failed brush load is reported to the user, while any file styles already read
                // stay in the list.
                MessageBox.Show("error: " + ex.Message);
            }
        }
      

        public static string GetStyleValue(string key)
        {
            // Return null if no key and/or style list passed
            if (string.IsNullOrWhiteSpace(key) || _styleList == null)
            {
                return null;
            }
            // Key matching is case-sensitive. A missing key gives default(KeyValuePair), so the
            // result is null, and a duplicated key would throw.
            return _styleList.SingleOrDefault(x => x.Key.Equals(key)).Value;
        }

        public static void SetStyleValue(string key, string value)
        {
            // Return if no style list
            if (_styleList == null)
            {
                return;
            }

            try
            {
                // If the style list contains the key we are going to set
                // then remove it
                if (GetStyleValue(key) != null)
                {

                    // Find the style to remove
                    for (int i = 0; i < _styleList.Count; i++)
                    {
                        if (_styleList[i].Key == key)
                        {
                            // Removes only the first match. Because GetStyleValue runs first, an
                            // existing entry with a null value is never removed and a duplicate is
                            // added.
                            _styleList.RemoveAt(i);
                            break;
                        }
                    }
                }
                _styleList.Add(new KeyValuePair<string, string>(key, value));
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

        public static IList<string> StyleKeys()
        {
            return _styleList.Select(t => t.Key).ToList();
        }

        #region Private Methods

      

        #endregion Private Methods
    }
}
