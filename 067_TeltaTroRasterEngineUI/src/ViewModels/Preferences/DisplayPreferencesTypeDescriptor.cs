using System;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    /// <summary>
    /// Create a custom type descriptor.
    /// This is used in the display properties to disable and enable properties based on the state 
    /// of the display quality
    /// </summary>
    public class DisplayPreferencesTypeDescriptor : CustomTypeDescriptor
    {
        #region Variables

        /// <summary>
        /// The view model instance whose current values decide which descriptors are returned.
        /// </summary>
        private readonly object _instance;

        /// <summary>
        /// The full, unfiltered descriptor set; it is never modified, only read and filtered into a
        /// new collection.
        /// </summary>
        private readonly PropertyDescriptorCollection _coll;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coll"></param>
        public DisplayPreferencesTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _coll = coll;
        }

        #endregion

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Returns the properties that are currently available
        /// </summary>
        /// <returns>The filtered property descriptors</returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // A fresh collection is built on every call, so visibility follows the current values
            // each time the grid asks.
            var coll = new PropertyDescriptorCollection(null);
            var sunShadeEnabled = false;
            var sunHighlightEnabled = false;
            var enableBlockAccess = false;
            SelectorVM<string> displayQualityMode = null;
            
            //Sun highlight and sun shade properties, to disable or enable them at runtime
            var sunHighlightProperties = new[]
            {
                "EnableSunHighlight",
                "HighlightAngle",
                "HighlightElevation"
            };

            var sunShadingProperties = new[]
            {
                "EnableSunShade",
                "SunAngle",
                "SunElevation"
            };

            // Each flag is read before filtering because the filter pass needs all of them; a
            // missing property leaves its flag false, which hides the dependent options.
            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "EnableSunShade")
                {
                    //Retrieve Sun Shading enable state
                    sunShadeEnabled = _instance != null && (bool)descriptor.GetValue(_instance);
                    break;
                }
            }

            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "EnableSunHighlight")
                {
                    //Retrieve Sun Highlighting enable state
                    sunHighlightEnabled = _instance != null && (bool)descriptor.GetValue(_instance);
                    break;
                }
            }

            //GETTING display quality descriptor, to disable or enable
            // quality resolution at runtime
            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "DisplayQualityMode")
                {
                    // The cast throws if DisplayQualityMode holds a different type; a null value
                    // leaves the quality size visible.
                    displayQualityMode = (SelectorVM<string>)descriptor.GetValue(_instance);
                    break;
                }
            }

            //Determines if the block access preference is enabled
            foreach (PropertyDescriptor descriptor in _coll)
            {
                if (descriptor.Name == "EnableBlockAccess")
                {
                    enableBlockAccess = _instance != null && (bool)descriptor.GetValue(_instance);
                    break;
                }
            }


            // A descriptor is kept only if it passes all four checks: sun shading options are
            // hidden when shading is off, except the EnableSunShade switch itself; highlight
            // options are hidden when highlighting is off, except EnableSunHighlight;
            // DisplayQualitySize only shows in quality mode; DisplayResamplingMethods only shows
            // with block access.
            foreach (PropertyDescriptor descriptor in _coll)
            {
                //SunShade is enabled
                if (sunShadeEnabled 
                    //not one of the sun shading or highlighting properties, or SunShade itself
                    || (!sunHighlightProperties.Contains(descriptor.Name) && !sunShadingProperties.Contains(descriptor.Name)) || !(descriptor.Name != "EnableSunShade"))
                {

                    //SunHighlight is enabled
                    if (sunHighlightEnabled
                        //not one of the SunHighlight properties, or SunHighlight itself
                        || !sunHighlightProperties.Contains(descriptor.Name) || !(descriptor.Name != "EnableSunHighlight"))
                    {
                        //quality mode is unknown or set to quality
                        if (displayQualityMode == null
                            || String.CompareOrdinal(displayQualityMode.SelectedValue, UI.Resources.Strings.DisplayPreferences_DisplayQualityMode_Quality) == 0
                            || descriptor.Name != "DisplayQualitySize")
                        {
                            //blockaccess is enabled or properties does not include resampling method
                            if (descriptor.Name != "DisplayResamplingMethods" || enableBlockAccess)
                            {
                                coll.Add(descriptor);
                            }
                        }
                    }
                }
            }

            return coll;
        }
        
        #endregion
    }
}
