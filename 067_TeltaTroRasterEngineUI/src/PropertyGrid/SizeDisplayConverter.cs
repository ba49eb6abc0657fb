/*
 * Formats a WPF Size as localized Width and Height labels, with each dimension passed through
 * DoubleTypeConverter.GetDisplayDoubleValue.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class SizeDisplayConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                // No type check comes before this unboxing, so a null or non-Size value throws
                // here instead of reaching the base converter.
                var size = (Size)value;
                return string.Format("{0}: {1}, {2}: {3}",
                    Strings.ResourceManager.GetString("Raster_info_Width"), DoubleTypeConverter.GetDisplayDoubleValue(size.Width, null),
                    Strings.ResourceManager.GetString("Raster_info_Height"), DoubleTypeConverter.GetDisplayDoubleValue(size.Height, null));
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
