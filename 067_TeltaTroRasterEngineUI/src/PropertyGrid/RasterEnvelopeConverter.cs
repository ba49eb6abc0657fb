/*
 * Summarizes a RasterEnvelope in a property grid as localized XMin, XMax, YMin and YMax values on
 * one comma-separated line. ExpandableObjectConverter keeps the object expandable.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    class RasterEnvelopeConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is RasterEnvelope)
            {
                RasterEnvelope boundingBox = (RasterEnvelope)value;

                // Uses the same format as RasterBoundingBoxConverter. Each label is looked up by
                // key in Strings, and each number is formatted by
                // DoubleTypeConverter.GetDisplayDoubleValue.
                return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}",
                    Strings.ResourceManager.GetString("Raster_info_XMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMin, null),
                    Strings.ResourceManager.GetString("Raster_info_XMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMax, null),
                    Strings.ResourceManager.GetString("Raster_info_YMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMin, null),
                    Strings.ResourceManager.GetString("Raster_info_YMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMax, null));
            }
            // Other value types and targets keep the base expandable behaviour.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
