using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace TeltaTro.Types
{
    /// <summary>
    /// Reads the attributes on enum values: the script token in [Description] and the markers on
    /// <see cref="ControlType"/>.
    /// </summary>
    public static class EnumExtensions
    {
        public static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().FirstOrDefault();
        }

        public static bool IsAttributeApplied(this Enum value, Type attributeType)
        {
            var field = value.GetType().GetField(value.ToString());
            return field != null && field.IsDefined(attributeType, false);
        }

        /// <summary>
        /// The plain [Description] text of the value (a localized description on the same value is
        /// display text, not the token); the value's name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var descriptions = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().ToList();
            if (descriptions == null || descriptions.Count == 0)
            {
                return value.ToString();
            }
            return (descriptions.FirstOrDefault(d => d.GetType() == typeof(DescriptionAttribute)) ?? descriptions[0]).Description;
        }

        /// <summary>
        /// The value whose description (or name) matches the text, ignoring case; default(T) when
        /// none does.
        /// </summary>
        public static T GetEnumFromDescription<T>(this string description) where T : struct
        {
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(value.GetDescription(), description, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value.ToString(), description, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)(object)value;
                }
            }
            return default(T);
        }
    }
}
