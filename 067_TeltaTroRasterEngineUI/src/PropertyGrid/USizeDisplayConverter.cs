/*
 * Formats a USize as localized Width and Height labels with their values.
 * ExpandableObjectConverter lets the grid open the size to show Width and Height as separate rows.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class USizeDisplayConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                // This cast runs for any string target. A value of another type throws
                // InvalidCastException, and a null value throws when Width is read.
                var size = (USize)value;
                return string.Format("{0}: {1}, {2}: {3}",
                    Strings.ResourceManager.GetString("Raster_info_Width"), DoubleTypeConverter.GetDisplayDoubleValue(size.Width, null),
                    Strings.ResourceManager.GetString("Raster_info_Height"), DoubleTypeConverter.GetDisplayDoubleValue(size.Height, null));
            }

            return base.ConvertTo(context, culture, value, destType);
        }

    }
}
