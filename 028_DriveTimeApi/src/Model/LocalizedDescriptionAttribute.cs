using System;
using System.ComponentModel;
using System.Resources;
using DriveTimeApi.Properties;

namespace DriveTimeApi.Model {

    /// <summary>
    /// Attribute which extends the DescriptionAttribute providing for a localized Description value when the Description property is used.
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute {
        private readonly string _resourceKeyDescription;
        private readonly string _resourceKeyToolTip;

        private readonly ResourceManager _resourceManager;

        /// <summary>
        /// Constructs an instance to be used as an enum item attribute.
        /// </summary>
        /// <param name="resourceKeyDesc">Resource key for the description of the item.</param>
        /// <param name="resourceKeyToolTip">Resource key for the tooltip of the item.</param>
        /// <param name="resourceType">Type of the resource to be used to localize this instance.  Optional, base resource used if not specified.</param>
        public LocalizedDescriptionAttribute(string resourceKeyDesc, string resourceKeyToolTip = null, Type resourceType = null) {
            _resourceKeyDescription = resourceKeyDesc;
            _resourceKeyToolTip = resourceKeyToolTip;
            // Start from this assembly's resources so the lookup still works when no resource type
            // is given or it has no usable ResourceManager.
            _resourceManager = Resources.ResourceManager;

            if ( resourceType != null ) {
                // Looked up by name through reflection and read as a static property; a type
                // without a static ResourceManager of that type leaves the default in place.
                var rmPropertyInfo = resourceType.GetProperty("ResourceManager");
                if ( rmPropertyInfo != null ) {
                    if ( rmPropertyInfo.GetValue(null) is ResourceManager rmValue ) {
                        _resourceManager = rmValue;
                    }
                }
            }
        }

        /// <summary>
        /// The DescriptionAttribute.Description for this instance.
        /// </summary>
        public override string Description {
            get {
                string description = null;
                // A null key gives a null description instead of a lookup; a key missing from the
                // resources also yields null.
                if ( _resourceKeyDescription != null ) {
                    // Looked up on every read, so the text follows the current UI culture at the
                    // time of the call rather than at construction.
                    description = _resourceManager.GetString(_resourceKeyDescription);
                }

                return description;
            }
        }

        /// <summary>
        /// ToolTip for this instance.
        /// </summary>
        public string ToolTip {
            get {
                string toolTip = null;
                // The tooltip key is optional, so most items without one return null here.
                if ( _resourceKeyToolTip != null ) {
                    toolTip = _resourceManager.GetString(_resourceKeyToolTip);
                }

                return toolTip;
            }
        }
    }
}
