/*
 * Lets a property grid show a RasterBoundingBox as one summary line. Because it derives from
 * ExpandableObjectConverter, the grid can still expand the box into its own properties.
 */
using System;
using System.ComponentModel;
using System.Text;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    class RasterBoundingBoxConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is RasterBoundingBox)
            {
                RasterBoundingBox boundingBox = (RasterBoundingBox)value;
                // Pairs each localized label with its value in the order XMin, XMax, YMin, YMax,
                // separated by commas. Each number goes through
                // DoubleTypeConverter.GetDisplayDoubleValue.
                return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}",
                    Strings.ResourceManager.GetString("Raster_info_XMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMin, null),
                    Strings.ResourceManager.GetString("Raster_info_XMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMax, null),
                    Strings.ResourceManager.GetString("Raster_info_YMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMin, null),
                    Strings.ResourceManager.GetString("Raster_info_YMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMax, null));
            }
            // Other targets and values keep the expandable base behaviour.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
