/*
 * Converts the records of a ClassTable into DragableItem entries carrying a name, data values, a
 * class and an RGBA color. Items are appended to one SourceListModel that is created with the
 * manager. Each field's role is found by its field type, except Data2, which is found by name.
 * Each record's value is fetched at that field's position in table.Info.Fields. Channels come
 * first from the red, green and blue fields, then color fields may overwrite them through
 * FindColorComponents according to their data type. Repeated GetModel calls keep appending to the
 * same model.
 */
namespace TeltaTro.RasterEngine.UI.Models
{    
    using System;
    using System.Data;
    using System.Linq;
    using RasterEngine.Common;
    using RasterEngine.IO;
	using System.Drawing;

	public class SourceListModelManager
    {
        private SourceListModel _sourceListData;
        public SourceListModelManager()
        {
            _sourceListData = new SourceListModel();
        }

        /// <summary>
        /// With no table, the same model is returned with nothing added.
        /// </summary>
        public SourceListModel GetModel(ClassTable table = null)
        {
            if (table != null)
            {
                // FirstOrDefault takes the first field of each type, so any later field of the
                // same type is ignored for that role.
                var nameFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.Label);
                var redComponentFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.RedColor);
                var greenComponentFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.GreenColor);
                var blueComponentFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.BlueColor);
                var data1FieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.Data);
                var colorFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.Color);
                var data2FieldInfo = table.Info.Fields.FirstOrDefault(v => v.Name == "Data2");
                var classFieldInfo = table.Info.Fields.FirstOrDefault(v => v.FieldType == TableFieldType.Class);
                // Holds every Color field, unlike colorFieldInfo, which holds only the first. The
                // query is re-run for each record when counted and looped.
                var multiColorFieldInfo = table.Info.Fields.Where(v => v.FieldType == TableFieldType.Color);

                foreach (var record in table.TableRecords)
                {
                    try
                    {
                        var item =
                            new DragableItem();

                        // Alpha starts at 255, so an item is opaque unless a color field of type
                        // Float_XYZ or ColorRGB sets A.
                        item.AlphaColor = 255;
                        if (nameFieldInfo != null)
                        {
                            // The value is fetched by the field's position in table.Info.Fields,
                            // so RecordFields must be in the same column order.
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(nameFieldInfo)];
                            if (itemName != null) item.ItemName = (string) itemName;
                        }

                        if (redComponentFieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(redComponentFieldInfo)];
                            // The stored value must be a System.Drawing.Color, and only its R
                            // channel is used. Any other type throws, and the catch below drops
                            // the whole record.
                            if (itemName != null) item.RedColor = ((Color) itemName).R;
                        }
                        if (greenComponentFieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(greenComponentFieldInfo)];
                            if (itemName != null) item.GreenColor = ((Color) itemName).G;
                        }
                        if (blueComponentFieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(blueComponentFieldInfo)];
                            if (itemName != null) item.BlueColor = ((Color) itemName).B;
                        }
                        if (data1FieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(data1FieldInfo)];
                            if (itemName != null) item.ItemData1 = itemName;
                        }
                        if (data2FieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(data2FieldInfo)];
                            if (itemName != null) item.ItemData2 = itemName;
                        }
                        if (classFieldInfo != null)
                        {
                            var itemName = record.RecordFields[table.Info.Fields.IndexOf(classFieldInfo)];
                            if (itemName != null) item.Class = itemName;
                        }
                        if (colorFieldInfo != null)
                        {
                            // With more than one Color field, each is applied in order, so a later
                            // field overwrites channels set by an earlier one. With exactly one,
                            // only colorFieldInfo is used.
                            if (multiColorFieldInfo != null && multiColorFieldInfo.Count() > 1)
                            {
                                foreach (var info in multiColorFieldInfo)
                                {
                                    var colorRgb = record.RecordFields[table.Info.Fields.IndexOf(info)];
                                    if (colorRgb != null) FindColorComponents(colorRgb, info, ref item);
                                }
                            }
                            else
                            {
                                var colorRgb = record.RecordFields[table.Info.Fields.IndexOf(colorFieldInfo)];
                                if (colorRgb != null) FindColorComponents(colorRgb, colorFieldInfo, ref item);
                            }
                        }

                        // Builds the WPF color from the four channels. For example, A 255, R 10, G
                        // 20, B 30 gives #FF0A141E.
                        item.ColorValue =
                            System.Windows.Media.Color.FromArgb(item.AlphaColor, item.RedColor, item.GreenColor, item.BlueColor);

                        // Reached only if every lookup and cast above succeeded. A record that
                        // throws anywhere is skipped with no item added.
                        _sourceListData.DragableSourceList.Add(item);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            
            return _sourceListData;
        }

        /// <summary>
        /// The field's data type picks which channels are copied from the stored color. Float_W
        /// sets R, Float_X sets G and Float_Y sets B. Float_W_XYZ and Float_AWXYZ set R, G and B.
        /// Float_XYZ and ColorRGB also set A. Integer, real, complex, boolean and unlisted types
        /// leave the item unchanged.
        /// </summary>
        private void FindColorComponents(object colorRgb, ClassTableField colorField, ref DragableItem item)
        {
            switch (colorField.DataType)
            {
                case RasterBandDataType.UnsignedInt8:
                case RasterBandDataType.UnsignedInt16:
                case RasterBandDataType.SignedInt16:
                case RasterBandDataType.SignedInt32:
                case RasterBandDataType.UnsignedInt32:
                case RasterBandDataType.RealSingle:
                case RasterBandDataType.RealDouble:
                case RasterBandDataType.ComplexInt16:
                case RasterBandDataType.ComplexInt32:
                case RasterBandDataType.ComplexRealSingle:
                case RasterBandDataType.ComplexRealDouble:
                case RasterBandDataType.SignedInt8:
                case RasterBandDataType.Boolean:
                    break;
                case RasterBandDataType.Float_W:
                    item.RedColor = ((System.Drawing.Color) colorRgb).R;
                    break;
                case RasterBandDataType.Float_X:
                    item.GreenColor = ((System.Drawing.Color) colorRgb).G;
                    break;
                case RasterBandDataType.Float_Y:
                    item.BlueColor = ((System.Drawing.Color) colorRgb).B;
                    break;
                case RasterBandDataType.Float_W_XYZ:
                    item.RedColor = ((System.Drawing.Color) colorRgb).R;
                    item.GreenColor = ((System.Drawing.Color) colorRgb).G;
                    item.BlueColor = ((System.Drawing.Color) colorRgb).B;
                    break;
                case RasterBandDataType.Float_XYZ:
                    item.RedColor = ((System.Drawing.Color) colorRgb).R;
                    item.GreenColor = ((System.Drawing.Color) colorRgb).G;
                    item.BlueColor = ((System.Drawing.Color) colorRgb).B;
                    item.AlphaColor = ((System.Drawing.Color) colorRgb).A;
                    break;
                case RasterBandDataType.Float_AWXYZ:
					item.RedColor = ((System.Drawing.Color) colorRgb).R;
					item.GreenColor = ((System.Drawing.Color) colorRgb).G;
					item.BlueColor = ((System.Drawing.Color) colorRgb).B;
					break;
				case RasterBandDataType.ColorRGB:
					item.RedColor = ((System.Drawing.Color) colorRgb).R;
					item.GreenColor = ((System.Drawing.Color) colorRgb).G;
					item.BlueColor = ((System.Drawing.Color) colorRgb).B;
					item.AlphaColor = ((System.Drawing.Color) colorRgb).A;
					break;
                default:
                    break;
            }
        }
    }
}
