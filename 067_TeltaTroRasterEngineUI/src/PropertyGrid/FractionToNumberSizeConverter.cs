/*
 * Produces the same text as FractionSizeConverter for a FractionSize: localized Width and Height
 * labels, each followed by that side's decimal Number.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class FractionToNumberSizeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // A null value, or one of another type, comes out of the as-cast as null and falls
            // through to the base converter.
            if (destType == typeof(string))
            {
                var size = value as FractionSize;
                if (size != null)
                {
                    // Only the Number double of each side is shown; Numerator and Denominator are
                    // not used here.
                    return string.Format("{0}: {1}, {2}: {3}",
                   Strings.ResourceManager.GetString("Raster_info_Width"), DoubleTypeConverter.GetDisplayDoubleValue(size.Width.Number, null),
                   Strings.ResourceManager.GetString("Raster_info_Height"), DoubleTypeConverter.GetDisplayDoubleValue(size.Height.Number, null));
                }
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
