using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace TeltaTro.StyleResources
{
    /// <summary>
    /// Provides a WPF ResourceDictionary that can be shared across the application using the Source property
    /// to reduce unnecessary looping over the dictionary, resulting in performance gains.
    /// </summary>
    public class SharedResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Internal cache of loaded dictionaries 
        /// </summary>
        private static readonly Dictionary<Uri, ResourceDictionary> _sharedDictionaries;
        /// <summary>
        /// Read once from the metadata default of IsInDesignMode; in design mode the cache is
        /// bypassed so each instance loads its own source.
        /// </summary>
        private static readonly bool _isInDesignerMode;

        private Uri _sourceUri;

        static SharedResourceDictionary()
        {
            _sharedDictionaries = new Dictionary<Uri, ResourceDictionary>();
            _isInDesignerMode = (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
        }

        /// <summary>
        /// Returned the list of shared dictionaries in the page.
        /// </summary>
        public static Dictionary<Uri, ResourceDictionary> SharedDictionaries
        {
            get { return _sharedDictionaries; }
        }

        /// <summary>
        /// Local member of the source uri
        /// </summary>
        public new Uri Source
        {
            get
            {
                return _sourceUri;
            }
            set
            {
                _sourceUri = value;

                // Key lookup throws on a null value, so Source must never be assigned null.
                if (!_sharedDictionaries.ContainsKey(value) || _isInDesignerMode)
                {
                    // If the dictionary is not yet loaded, load it by setting
                    // the source of the base class
                    base.Source = value;

                    // add it to the cache
                    if (!_isInDesignerMode)
                    {
                        // The first instance to load a URI becomes the cached copy; later
                        // instances merge that same object rather than loading again.
                        _sharedDictionaries.Add(value, this);
                    }

                }
                else
                {
                    // Merging shares one loaded dictionary, so its resources are the same objects
                    // in every place that uses this Source.
                    MergedDictionaries.Add(_sharedDictionaries[value]);
                }
            }
        }
    }
}
