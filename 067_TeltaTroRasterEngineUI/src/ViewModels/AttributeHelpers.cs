/*
 * Resource ids are turned into display text through Strings.ResourceManager when each attribute
 * instance is constructed. The three localized attributes pass the looked-up string to their
 * System.ComponentModel base, with a fixed placeholder when the lookup returns null.
 * PropertyIdAttribute stores its id unchanged, and ErrorMessageAttribute falls back to the raw
 * argument. Both of these expose their text only through ToString.
 */
using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Localized version of System.ComponentModel.DisplayNameAttribute
    /// </summary>
    internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// GetString with just a name resolves against the current UI culture, so the text is fixed
        /// at whatever culture is active when the attribute is created. A missing key shows the
        /// placeholder instead of failing.
        /// </summary>
        public LocalizedDisplayNameAttribute(string resourceId)
            : base(Strings.ResourceManager.GetString(resourceId) ?? _keyNotFound)
        {
        }

        private static string _keyNotFound = "KEY_NOT_FOUND";
    }

    /// <summary>
    /// Localized version of System.ComponentModel.CategoryAttribute
    /// </summary>
    internal class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string resourceId)
            : base(Strings.ResourceManager.GetString(resourceId) ?? _keyNotFound)
        {
        }

        private static string _keyNotFound = "KEY_NOT_FOUND";
    }

    /// <summary>
    /// Localized version of System.ComponentModel.DescriptionAttribute
    /// </summary>
    internal class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string resourceId)
            : base(Strings.ResourceManager.GetString(resourceId) ?? _keyNotFound)
        {
        }

        private static string _keyNotFound = "KEY_NOT_FOUND";
    }

    /// <summary>
    /// Attribute holding a property id.
    /// </summary>
    public class PropertyIdAttribute : Attribute
    {
        private readonly string _propertyId;

        public PropertyIdAttribute(string id)
        {
            _propertyId = id;
        }

        /// <summary>
        /// ToString is the only way to read the id back from this attribute.
        /// </summary>
        public override string ToString()
        {
            return _propertyId;
        }
    }

    /// <summary>
    /// Attribute holding a localized error message
    /// </summary>
    public class ErrorMessageAttribute : Attribute
    {
        private readonly string _errorMessage;

        public ErrorMessageAttribute(string msg)
        {
            // The argument may be either a resource key or literal text.
            _errorMessage = Strings.ResourceManager.GetString(msg);

            // Both a missing key (null) and an empty resource string fall back to the argument.
            // For example, "Value out of range", which is not a key, becomes the message as
            // written.
            if (string.IsNullOrEmpty(_errorMessage))
            {
                _errorMessage = msg;
            }
        }

        public override string ToString()
        {
            return _errorMessage;
        }
    }
}
