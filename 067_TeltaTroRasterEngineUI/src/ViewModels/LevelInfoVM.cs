/*
 * Exposes one level of a raster's metadata to a property grid. LevelInfoVM stores a RasterInfo
 * together with field, event and level indices, and reads the bounding box and resolution through
 * FieldInfo[fieldID].EventInfo[eventID].LevelInfo[levelID]. LevelInfoConverter turns a level into
 * a one-line summary of its box extents with localized labels. LevelInfoCollectionConverter shows
 * a collection of levels as a localized label followed by the count. The constructor only stores
 * the indices, so a bad index shows up only when a property is first read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    internal class LevelInfoConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // Only string output for a LevelInfoVM is handled here; every other type or
            // destination goes to the ExpandableObjectConverter base, which lets the grid expand
            // the level into its own properties.
            if ((destType == typeof(string)) && (value is LevelInfoVM))
            {
                // Reading BoundingBox may build and cache the wrapper. With no RasterInfo it
                // yields an all-zero box, so the summary shows four zeros.
                var levelInfo = ((LevelInfoVM) value).BoundingBox;
                // Labels come in the order XMin, XMax, YMin, YMax, separated by commas. Each long
                // coordinate goes through GetDisplayDoubleValue with a null second argument.
                return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}",
                                     Strings.ResourceManager.GetString("Raster_info_XMin"),
                                     DoubleTypeConverter.GetDisplayDoubleValue(levelInfo.XMin, null),
                                     Strings.ResourceManager.GetString("Raster_info_XMax"),
                                     DoubleTypeConverter.GetDisplayDoubleValue(levelInfo.XMax, null),
                                     Strings.ResourceManager.GetString("Raster_info_YMin"),
                                     DoubleTypeConverter.GetDisplayDoubleValue(levelInfo.YMin, null),
                                     Strings.ResourceManager.GetString("Raster_info_YMax"),
                                     DoubleTypeConverter.GetDisplayDoubleValue(levelInfo.YMax, null));
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

    internal class LevelInfoCollectionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if ((destType == typeof(string)) && (value is PropertyCollection<LevelInfoVM>))
            {
                var c = value as PropertyCollection<LevelInfoVM>;
                // The label and the count are joined with no separator, so three levels give the
                // label text directly followed by "3". If the resource is missing, the null label
                // concatenates as empty and only "3" remains.
                return Strings.ResourceManager.GetString("Raster_info_Count") + c.Count;
            }
            return  base.ConvertTo(context, culture, value, destType);
        }

        
        /// <summary>
        /// This always reports that string conversion is possible. Values that are not a
        /// PropertyCollection&lt;LevelInfoVM&gt; still fall back to the base ConvertTo.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);          
        }

    }

    /// <summary>
    /// This class describes level information
    /// </summary>
    [ReadOnly(true)]
    [TypeConverter(typeof (LevelInfoConverter))]
    public class LevelInfoVM : WorkspaceViewModel
    {
        /// <summary>
        /// May be null; in that case BoundingBox returns a zero box and Resolution returns 0.
        /// </summary>
        private readonly RasterInfo rasterInfo;
        // Field, Event and Level IDs, needed to retrieve information from RasterInfo 
        private readonly int eventID;
        private readonly int fieldID;
        private readonly int levelID;
        /// <summary>
        /// Built on the first BoundingBox read while rasterInfo is non-null, then reused for every
        /// later read.
        /// </summary>
        private RasterBoundingBoxViewModel rasterInfoBoundingBox;

        /// <summary>
        /// Constructor
        /// </summary>
        public LevelInfoVM(RasterInfo _info, int _fieldID, int _eventID, int _levelID)
        {
            rasterInfo = _info;
            fieldID = _fieldID;
            eventID = _eventID;
            levelID = _levelID;
        }

        /// <summary>
        /// Returns the BoundingBox of the current level
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_LevelProperties")]
        [LocalizedDescription("Info_BoundingBox_Description")]
        [LocalizedDisplayName("Info_BoundingBox")]
        [TypeConverter(typeof(RasterBoundingBoxViewModelConverter))]
        public RasterBoundingBoxViewModel BoundingBox
        {
            get
            {
                if (rasterInfo != null)
                {
                    // Caching means repeated reads return the same wrapper instance rather than
                    // indexing into RasterInfo each time.
                    if(rasterInfoBoundingBox == null)
                        rasterInfoBoundingBox =
                            new RasterBoundingBoxViewModel(rasterInfo.FieldInfo[fieldID].EventInfo[eventID]
                                .LevelInfo[levelID].BoundingBox);
                    return rasterInfoBoundingBox;
                }
                // This zero fallback is created anew on every read and is never cached.
                return new RasterBoundingBoxViewModel(new RasterBoundingBox(0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Returns the resolution of the current level
        /// </summary>      
        [Browsable(true)]
        [LocalizedCategory("Category_LevelProperties")]
        [LocalizedDescription("Info_Resolution_Description")]
        [LocalizedDisplayName("Info_Resolution")]
        public int Resolution
        {
            get
            {
                if (rasterInfo != null)
                    return rasterInfo.FieldInfo[fieldID].EventInfo[eventID].LevelInfo[levelID].Resolution;
                // Zero is the value for a level with no RasterInfo attached.
                return 0;
            }
        }
    }
}
