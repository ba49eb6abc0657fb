/*
 * Turns a FractionSize into one line of text with localized Width and Height labels. Each side
 * shows its decimal Number, not its fraction.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class FractionSizeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                var size = value as FractionSize;
                if (size != null)
                {
                    // The labels come from the Strings resources. A missing key yields null, which
                    // string.Format prints as empty.
                    return string.Format("{0}: {1}, {2}: {3}",
                   Strings.ResourceManager.GetString("Raster_info_Width"), DoubleTypeConverter.GetDisplayDoubleValue(size.Width.Number, null),
                   Strings.ResourceManager.GetString("Raster_info_Height"), DoubleTypeConverter.GetDisplayDoubleValue(size.Height.Number, null));
                }
            }            
            // Reached for non-string targets and for values that are not a FractionSize.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
