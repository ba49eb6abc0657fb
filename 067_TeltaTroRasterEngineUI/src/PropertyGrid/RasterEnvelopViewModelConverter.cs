/*
 * Gives a RasterEnvelopViewModel a one-line, comma-separated XMin/XMax/YMin/YMax summary in a
 * property grid. ExpandableObjectConverter lets the grid expand it into its properties.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class RasterEnvelopViewModelConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is RasterEnvelopViewModel)
            {
                RasterEnvelopViewModel boundingBox = (RasterEnvelopViewModel)value;
                // Uses the same Raster_info_XMin to Raster_info_YMax resource labels as the
                // bounding-box converters, so changing one of those resource strings changes all
                // of them.
                return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}",
                    Strings.ResourceManager.GetString("Raster_info_XMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMin, null),
                    Strings.ResourceManager.GetString("Raster_info_XMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMax, null),
                    Strings.ResourceManager.GetString("Raster_info_YMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMin, null),
                    Strings.ResourceManager.GetString("Raster_info_YMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMax, null));
            }
            // Null values, other types and non-string targets fall back to the base behaviour.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
