using System;
using System.ComponentModel;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Display text of enum values.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// The string resource named by the value's Description attribute, or by the value's name
        /// when it has none; without such a resource, the description or the name itself.
        /// </summary>
        public static string LocalizedEnumValue<T>(this T value) where T : struct
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            var description = field?.GetCustomAttribute<DescriptionAttribute>();
            string key = description != null ? description.Description : name;
            return Strings.ResourceManager.GetString(key) ?? key;
        }
    }
}
