/*
 * Builds the legend entries for a raster field by reading its class table. ReadIndices first finds
 * the label, value, packed-color and R/G/B columns. ReadGridLegends then turns each table record
 * into a ClassifiedGridLegend with a name, group, serial and color. When statistics with a
 * histogram are passed, bin counts and areas are matched onto the legends and turned into
 * percentages of the total. The static flags are process-wide, so each ReadGridLegends call
 * overwrites IsLabelFieldPresent for every later reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using Color = System.Drawing.Color;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Class containing methods to create custom Color lists from color tables
    /// </summary>
    public class ColorHelper
    {
        private static bool _useNumericContext = true;
        /// <summary>
        /// Set by every ReadGridLegends call to whether the last table read had a label column;
        /// interleaved calls overwrite each other.
        /// </summary>
        public static bool IsLabelFieldPresent = true;

        /// <summary>
        /// Gets the default color file as indicated by RasterConfig file.
        /// </summary>
        public static string DefaultColorFile
        {
            get
            {
                RasterPreferences pref = RasterConfig.GetUserPreferences();
                // Only a null preference falls back to the built-in table name; an empty string is
                // returned as it is.
                if (pref.Handler.ColorTable != null)
                {
                    return pref.Handler.ColorTable;
                }
                return "Pseudocolor.lut";
            }
        }

        /// <summary>
        /// Flag indicating whether to fill a color box from the string values or from 
        /// file integer serial numbers. The GridImage legend uses a color table defined 
        /// from string values with numbers gaps on BOTH ENDS of the range. This flag 
        /// determines whether to use the value from file for the color, or from a running 
        /// count (since for continous grids and grids with gaps, the value can not be used.)
        /// </summary>
        public static bool UseNumericContext
        {
            get
            {
                return _useNumericContext;
            }
            set
            {
                _useNumericContext = value;
            }
        }

        /// <summary>
        /// Read grid legend configuration from file class table
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="stats"></param>
        /// <param name="fieldId"></param>
        /// <param name="bandId"></param>
        /// <returns></returns>
        public static List<ClassifiedGridLegend> ReadGridLegends(IRasterDataset ds, Statistics stats, uint fieldId, uint bandId)
        {
            int labelIndex, valueIndex, rgbBandIndex, rIndex, gIndex, bIndex;
            uint id = 0; ulong total = 0;
            // Indices come back as -1 when the table lacks that column, except the R, G and B
            // indices, which fall back to 2, 3 and 4.
            ReadIndices(ds, fieldId,
                out labelIndex, out valueIndex, out rgbBandIndex, out rIndex, out gIndex, out bIndex);

            if (labelIndex == -1)
            {
                IsLabelFieldPresent = false;
            }
            else
            {
                IsLabelFieldPresent = true;
            }

            uint count = 0;
            bool useStatsInDataSpace = false;
            // For image palette fields the serial numbering starts at the statistics minimum, so
            // stats must be non-null here even though the histogram step below accepts null.
            if (ds.Info.FieldInfo[(int)fieldId].Type == RasterFieldType.ImagePalette)
            {
                count = (uint)stats.Min;
                useStatsInDataSpace = true;
            }
            List<ClassifiedGridLegend> legends = new List<ClassifiedGridLegend>();
            // True when any band of the field has the Cbb_layer data type; copied onto every
            // legend as HasAlphaChannel.
            bool bandBasedRGB = (from x in ds.Info.FieldInfo[(int)fieldId].BandInfo where x.DataType == RasterBandDataType.Cbb_layer select x).Any();
            foreach (ClassTableRecord ctr in ds.ClassTables[(int)fieldId].TableRecords)
            {
                // A record that throws, for example on a failed cast or conversion, is logged and
                // dropped; if it fails after the label step, its Id has already been used, which
                // leaves a gap in the numbering.
                try
                {
                    byte r; byte g; byte b; byte a;
                    ClassifiedGridLegend legend = new ClassifiedGridLegend();
                    if (labelIndex != -1)
                    {
                        // A label of the form group/name is split, so Forest/Pine gives GroupName
                        // Forest and Name Pine; a label with no slash or with two or more slashes
                        // keeps the whole text as Name and gets an empty group.
                        string[] groupitem = ctr.RecordFields[labelIndex].ToString().Split('/');
                        // Ids are a running count over records and only advance when a label
                        // column exists.
                        legend.Id = id++;
                        if (groupitem.Length == 2)
                        {
                            legend.Name = groupitem[1];
                            legend.GroupName = groupitem[0];
                        }
                        else
                        {
                            legend.Name =  ctr.RecordFields[labelIndex].ToString();
                            legend.GroupName = string.Empty;
                        }
                    }
                    // An explicit value column wins. Otherwise palette fields get consecutive
                    // serials from stats.Min (Min 5 gives 5, 6, 7) and their Id is replaced by the
                    // serial. Other tables without a value column leave Serial unassigned.
                    if (valueIndex != -1)
                    {
                        legend.Serial = Convert.ToUInt32(ctr.RecordFields[valueIndex]);
                    }
                    else if (useStatsInDataSpace)
                    {
                        legend.Serial = count;
                        legend.Id = legend.Serial; //this is just for XML building for themes
                        count++;
                    }
                    if (rgbBandIndex == -1)
                    {
                        // Each color column is cast to System.Drawing.Color and only its own
                        // channel is taken: red from the R column, green from G, blue from B.
                        // Alpha is fixed at opaque.
                        r = ((System.Drawing.Color)(ctr.RecordFields[rIndex])).R;
                        g = ((System.Drawing.Color)(ctr.RecordFields[gIndex])).G;
                        b = ((System.Drawing.Color)(ctr.RecordFields[bIndex])).B;
                        a = 255;
                    }
                    else
                    {
                        // A packed value that is neither UInt32 nor Color leaves this default
                        // Color, whose channels are all zero, giving fully transparent black.
                        Color pickedcolor = new Color();
                        if (ctr.RecordFields[rgbBandIndex] is UInt32)
                        {
                            // BitConverter returns bytes in machine order; on a little-endian
                            // machine 0x80FF0000 gives alpha 0x80, red 0xFF, green 0 and blue 0,
                            // so the value is read as packed ARGB.
                            byte[] bytes = BitConverter.GetBytes((UInt32)ctr.RecordFields[rgbBandIndex]);
                            pickedcolor = Color.FromArgb(bytes[3], bytes[2], bytes[1], bytes[0]);
                        }
                        else if (ctr.RecordFields[rgbBandIndex] is Color)
                        {
                            pickedcolor = (Color)ctr.RecordFields[rgbBandIndex];
                        }
                        r = pickedcolor.R;
                        g = pickedcolor.G;
                        b = pickedcolor.B;
                        a = pickedcolor.A;
                    }
                    legend.ColorValue = System.Windows.Media.Color.FromArgb(a, r, g, b);
                    legend.HasAlphaChannel = bandBasedRGB;
                    legends.Add(legend);
                }
                catch (Exception ex)
                {
                    if (LogUtil.IsLoggingEnabled)
                    {
                        LogUtil.WriteLog(ex);
                    }
                }
            }
            if ((stats != null) && (stats.EfHistogram != null))
            {
                // This is a shallow copy. Matched legends are removed from it, so each legend
                // takes at most one bin (the first that matches), while the Count and Area updates
                // land on the same objects that legends holds.
                List<ClassifiedGridLegend> newlegends = legends.ToList();
                stats.EfHistogram.ForEach(bin =>
                {
                    // Band 0 matches bins to legends by Id and any other band by Serial; a bin
                    // whose top value matches no remaining legend is ignored.
                    ClassifiedGridLegend gridClass =
                        bandId == 0 ? newlegends.FirstOrDefault(legend => legend.Id == bin.BinTopValue) :
                            newlegends.FirstOrDefault(legend => legend.Serial == bin.BinTopValue);
                    if (gridClass != null)
                    {
                        newlegends.Remove(gridClass);
                        gridClass.Count = (ulong)bin.Count;
                        gridClass.Area = bin.Area;
                        total += gridClass.Count;
                    }
                });
            }
            // Percentages are rounded to two places, e.g. 25 of a total of 80 gives 31.25; with no
            // matched counts the percentages are left untouched.
            if (total > 0)
            {
                legends.ForEach(gridClass => gridClass.PercentageOfTotal =
                         Math.Round((gridClass.Count / (double)total) * 100, 2));
            }
            return legends;
        }

        /// <summary>
        /// Scans the class table's fields once, left to right, recording positions by role; when
        /// several fields qualify for the same role, the last one wins.
        /// </summary>
        private static void ReadIndices(IRasterDataset ds, uint fieldId, out int labelIndex, out int valueIndex, out int rgbBandIndex, out int rIndex, out int gIndex, out int bIndex)
        {
            List<string> acceptableBandTypes = new List<string>();
            acceptableBandTypes.Add(RasterBandDataType.Rgba.ToString());
            acceptableBandTypes.Add(RasterBandDataType.Rgba_premultiplied.ToString());
            acceptableBandTypes.Add(RasterBandDataType.Rgbx.ToString());
            acceptableBandTypes.Add(RasterBandDataType.Rgbx_premultiplied.ToString());

            rIndex = 2;
            gIndex = 3;
            bIndex = 4;
            int i = 0;
            labelIndex = -1;
            valueIndex = -1;
            rgbBandIndex = -1;
            foreach (ClassTableField field in ds.ClassTables[(int)fieldId].Info.Fields)
            {
                if (field.FieldType == TableFieldType.Label) labelIndex = i;
                if (field.FieldType == TableFieldType.Value) valueIndex = i;
                // Packed color columns are recognised by comparing the data type's name against
                // the four RGBA/RGBX variants.
                if (acceptableBandTypes.Contains(field.DataType.ToString())) rgbBandIndex = i;

                // Fields with no declared role are also assigned by data type: Cb_int8 to red,
                // Cb_vector_int8 to blue and Cb_uint8 to green.
                if (field.FieldType == TableFieldType.ColorR ||
                     (field.FieldType == TableFieldType.Unspecified &&
                                 field.DataType == RasterBandDataType.Cb_int8)) rIndex = i;

                if (field.FieldType == TableFieldType.ColorB ||
                     (field.FieldType == TableFieldType.Unspecified &&
                                 field.DataType == RasterBandDataType.Cb_vector_int8)) bIndex = i;

                if (field.FieldType == TableFieldType.ColorG ||
                     (field.FieldType == TableFieldType.Unspecified &&
                                 field.DataType == RasterBandDataType.Cb_uint8)) gIndex = i;
                ++i;
            }
        }
    }
}
