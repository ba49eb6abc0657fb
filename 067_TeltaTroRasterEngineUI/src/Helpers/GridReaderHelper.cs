using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Grid Reader Helper Class to read the Raster cell value.
    /// Wrapper functions for reading the Raster cell values from both pixel and where.
    /// </summary>
    public class GridReaderHelper
    {
        /// <summary>
        /// Read the grid value using the random iterator.
        /// </summary>
        /// <param name="grid">Instance of grid to read value.</param>
        /// <param name="X">X cell value.</param>
        /// <param name="Y">Y cell value.</param>
        /// <param name="outCellValues">Raster output value.</param>
        /// <param name="bCellValid">True if cell is valid information, false otherwise.</param>
        /// <param name="fieldIndex">Field Index to read the raster value.</param>
        /// <param name="bandIndex">Band Index to read the raster value.</param>
        /// <returns>True if read successed, false otherwise.</returns>
        public static bool ReadGridUsingRandomIterator(IRasterDataset grid, long X, long Y, out string outCellValues, out bool bCellValid, uint fieldIndex = 0, uint bandIndex = 0)
        {
            // Wrapper for callers that don't need the description; the description is discarded.
            string desc = string.Empty;
            return ReadGridUsingRandomIterator(grid, X, Y, out outCellValues, out bCellValid, out desc, fieldIndex, bandIndex);
        }

        /// <summary>
        /// Read the grid value using the random iterator.
        /// </summary>
        /// <param name="grid">Instance of grid to read value.</param>
        /// <param name="X">X cell value.</param>
        /// <param name="Y">Y cell value.</param>
        /// <param name="outCellValues">Raster output value.</param>
        /// <param name="bCellValid">True if cell is valid information, false otherwise.</param>
        /// <param name="description">Raster description.</param>
        /// <param name="fieldIndex">Field Index to read the raster value.</param>
        /// <param name="bandIndex">Band Index to read the raster value.</param>
        /// <returns>True if read successed, false otherwise.</returns>
        public static bool ReadGridUsingRandomIterator(IRasterDataset grid, long X, long Y, out string outCellValues, out bool bCellValid, out string description, uint fieldIndex = 0, uint bandIndex = 0)
        {
            // Every out parameter is set first, so an exception caught below still leaves defined
            // outputs and a false return.
            bool bReadSucess = false;
            outCellValues = string.Empty;
            bCellValid = false;
            description = string.Empty;

            // Both indexes go straight into the field and band lists, so an out-of-range field or
            // band throws here, before the try, and reaches the caller.
            RasterFieldType fieldType = grid.Info.FieldInfo[(int)fieldIndex].Type;
            RasterBandDataType enumBandDataType = grid.Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType;
            if (fieldType == RasterFieldType.LabelField)
            {
                enumBandDataType = grid.Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType;
            }
            else if (fieldType == RasterFieldType.ClassificationField)
            {
                enumBandDataType = grid.Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType;
            }

            try
            {
                // The band data type picks the CLR type T for the generic read; the MaxValue seeds
                // only initialise the locals, because the generic reader always overwrites them.
                switch (enumBandDataType)
                {
                    case RasterBandDataType.SignedInt8:
                        sbyte sSBValue = sbyte.MaxValue; //CELL_INT8_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out sSBValue, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = sSBValue.ToString();
                        break;

                    case RasterBandDataType.SignedInt16:
                        Int16 nInt16Value = Int16.MaxValue;  //CELL_INT16_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out nInt16Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = nInt16Value.ToString();
                        break;

                    case RasterBandDataType.SignedInt32:
                        Int32 nInt32Value = Int32.MaxValue; //CELL_INT32_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out nInt32Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = nInt32Value.ToString();
                        break;

                    case RasterBandDataType.SignedInt64:
                        Int64 nInt64Value = Int64.MaxValue;  //CELL_INT64_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out nInt64Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = nInt64Value.ToString();
                        break;

                    case RasterBandDataType.UnsignedInt8:
                        byte byUInt8Value = byte.MaxValue; //CELL_UINT8_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out byUInt8Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = byUInt8Value.ToString();
                        break;

                    case RasterBandDataType.UnsignedInt16:
                        UInt16 usUInt16Value = UInt16.MaxValue;  //CELL_UINT16_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out usUInt16Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = usUInt16Value.ToString();
                        break;

                    // Palette, grey, colour and packed RGB/BGR variants are all read as one 32-bit
                    // unsigned cell.
                    case RasterBandDataType.UnsignedInt32:
                    case RasterBandDataType.RasterBandDataTypePalette:
                    case RasterBandDataType.Grey:
                    case RasterBandDataType.GreyAlpha:
                    case RasterBandDataType.RasterBandDataTypeColour:
                    case RasterBandDataType.RedGreenBlue:
                    case RasterBandDataType.RedGreenBlueAlpha:
                    case RasterBandDataType.BlueGreenRed:
                    case RasterBandDataType.BlueGreenRedAlpha:
                        UInt32 uiUInt32Value = UInt32.MaxValue;  //CELL_UINT32_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out uiUInt32Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = uiUInt32Value.ToString();
                        break;

                    case RasterBandDataType.UnsignedInt64:
                        UInt64 ulUInt64Value = UInt64.MaxValue;  //CELL_UINT64_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out ulUInt64Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = ulUInt64Value.ToString();
                        break;

                    case RasterBandDataType.RealSingle:
                        float fFloat32Value = Single.MaxValue;  //CELL_FLOAT32_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out fFloat32Value, out bCellValid, out description, fieldIndex, bandIndex);
                        // Float cells go through the display converter rather than ToString, so UI
                        // formatting stays consistent.
                        outCellValues = FloatTypeConverter.GetDisplayFloatValue(fFloat32Value);
                        break;

                    case RasterBandDataType.RealDouble:
                        double dFloat64Value = Double.MaxValue; //CELL_FLOAT64_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out dFloat64Value, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = DoubleTypeConverter.GetDisplayDoubleValue(dFloat64Value);
                        break;

                    // Unlisted data types fall back to a 64-bit unsigned read.
                    default:
                        ulong nDefaultValue = UInt64.MaxValue; //CELL_UINT64_NODATA
                        bReadSucess = readGridUsingRandomIterator(grid, X, Y, out nDefaultValue, out bCellValid, out description, fieldIndex, bandIndex);
                        outCellValues = nDefaultValue.ToString();
                        break;
                }

                // For regular, label and classification fields the shown text is the description
                // (label or decoded colour), not the raw number; only other field types keep the
                // raw value.
                switch (fieldType)
                {
                    case RasterFieldType.RegularField:
                    case RasterFieldType.LabelField:
                    case RasterFieldType.ClassificationField:
                        //Bug 61866, Display label instead of label index
                        outCellValues = description;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the caller sees false with whatever outputs
                // were set before the failure.
                LogUtil.WriteLog(ex);
            }

            return bReadSucess;
        }

        /// <summary>
        /// Reads the label in a class table.
        /// </summary>
        /// <param name="Grid">Selected Grid.</param>
        /// <param name="classificationTblRowIndex">Row index to be evaluated.</param>
        /// <param name="fieldIndex">Field index to be evaluated.</param>
        /// <returns>Label value.</returns>
        private static string ReadLabel(IRasterDataset Grid, string classificationTblRowIndex, int fieldIndex)
        {
            // The cell value is used as the class-table row index, so it must parse as an int and
            // lie inside TableRecords.
            int rowIndex = int.Parse(classificationTblRowIndex);
            int columnIndex = 0;
            bool labelFieldFound = false;
            columnIndex = 0;
            // check whether label is available
            for (; columnIndex < Grid.ClassTables[fieldIndex].Info.Fields.Count; columnIndex++)
            {
                ClassTableField field = Grid.ClassTables[fieldIndex].Info.Fields[columnIndex];
                if (field.DataType == RasterBandDataType.RasterBandDataTypeLabel ||
                    field.DataType == RasterBandDataType.RasterBandDataTypeCategorical ||
                    field.DataType == RasterBandDataType.RasterBandDataTypeLabelIndex ||
                    field.DataType == RasterBandDataType.RasterBandDataTypeClassIndex)
                {
                    labelFieldFound = true;
                    break;
                }
            }

            // With no label-like column, the first column (the class value) is returned instead.
            if (!labelFieldFound)
            {
                columnIndex = 0;//set the index to the class-value column (first column)
            }

            // RecordFields is an IList<object>; a null entry makes ToString throw.
            return Grid.ClassTables[fieldIndex].TableRecords[rowIndex].RecordFields[columnIndex].ToString();
        }

        /// <summary>
        /// Reads the value at a specific row and column in a class table.
        /// </summary>
        /// <param name="Grid">Selected Grid.</param>
        /// <param name="classificationTblRowIndex">Row index to be evaluated.</param>
        /// <param name="fieldIndex">Field index to be evaluated.</param>
        /// <param name="fieldName">Field name to be evaluated.</param>
        /// <returns>Class table value.</returns>
        private static string ReadClassTable(IRasterDataset Grid, int classificationTblRowIndex, int fieldIndex, string fieldName)
        {
            // If no field has the name, columnIndex ends equal to the field count and the indexer
            // below goes out of range.
            int columnIndex = 0;
            foreach (ClassTableField field in Grid.ClassTables[fieldIndex].Info.Fields)
            {
                if (field.Name == fieldName)
                {
                    break;
                }

                columnIndex++;
            }

            return Grid.ClassTables[fieldIndex].TableRecords[classificationTblRowIndex].RecordFields[columnIndex].ToString();
        }

        /// <summary>
        /// Actual function that reads in the grid value using the random iterator
        /// </summary>
        /// <typeparam name="T">Generic Parameter to get value from the Grid</typeparam>
        /// <param name="Grid">Instance of grid to read value.</param>
        /// <param name="XCell">Column index in cell value.</param>
        /// <param name="YCell">Row index in cell value.</param>
        /// <param name="outCellValue">Cell vallue.</param>
        /// <param name="bCellValid">True if cell is valid information, false otherwise.</param>
        /// <param name="description">Raster description.</param>
        /// <param name="fieldIndex">Field Index to read the raster value.</param>
        /// <param name="bandIndex">Band Index to read the raster value.</param>
        /// <returns>True if read successed, false otherwise.</returns>
        private static bool readGridUsingRandomIterator<T>(IRasterDataset Grid, long XCell, long YCell, out T outCellValue, out bool bCellValid, out string description, uint fieldIndex = 0, uint bandIndex = 0)
        {
            RasterInfo Info = Grid.Info;

            bool bItrGetCellValue = true;
            outCellValue = default(T);
            bCellValid = false;
            RasterRandomIterator itr = null;

            {
                // A new cached iterator is opened per call, so block reads pay this setup once per
                // cell.
                itr = Grid.GetRandomIterator(fieldIndex, null, null, 0, IteratorMode.Cached, false);
                itr.Begin();
            }

            RasterFieldType fieldType = Info.FieldInfo[(int)fieldIndex].Type;
            RasterBandDataType enumBandDataType = Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType;

            description = string.Empty;

            // Get the band by index
            IRandomBand bnd = itr[bandIndex];

            switch (fieldType)
            {
                case RasterFieldType.RegularField:
                    // Band 0 of a regular field holds the class value; its label from the class
                    // table is preferred, with the raw value kept when the label is empty.
                    if (bandIndex == 0)
                    {
                        bItrGetCellValue = readCellRandomItr(bnd, XCell, YCell, out outCellValue, out bCellValid);
                        if (bItrGetCellValue)
                        {
                            if (bCellValid)
                            {
                                description = outCellValue.ToString();//Bug 61447 //Bug 61866
                                int classRow;
                                string label = int.TryParse(outCellValue.ToString(), out classRow) ? ReadLabel(Grid, outCellValue.ToString(), (int)fieldIndex) : string.Empty;
                                if (!string.IsNullOrEmpty(label))
                                {
                                    description = label;
                                }
                            }
                        }
                    }
                    else
                    {
                        switch (enumBandDataType)
                        {
                            // Label-type bands hold no value of their own: the class index is read
                            // from band 0 and the column whose name matches this band is looked
                            // up.
                            case RasterBandDataType.RasterBandDataTypeLabel:
                            case RasterBandDataType.RasterBandDataTypeCategorical:
                            case RasterBandDataType.RasterBandDataTypeLabelIndex:
                            case RasterBandDataType.RasterBandDataTypeClassIndex:
                                int index = 0;
                                bnd = itr[0];
                                // Here T is never assigned, so outCellValue stays default(T).
                                bItrGetCellValue = readCellRandomItr(bnd, XCell, YCell, out index, out bCellValid);
                                if (bItrGetCellValue && bCellValid)
                                {
                                    string classTblValue = ReadClassTable(Grid, index, (int)fieldIndex, Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].Name);
                                    if (!string.IsNullOrEmpty(classTblValue))
                                    {
                                        description = classTblValue;
                                    }
                                }
                                break;
                            default:
                                bItrGetCellValue = readCellRandomItr(bnd, XCell, YCell, out outCellValue, out bCellValid);
                                if (bItrGetCellValue)
                                {
                                    //Bug 63217 : To get the description for the band of band index greater than zero.
                                    description = outCellValue.ToString();
                                }
                                break;
                        }
                    }

                    break;
                case RasterFieldType.DirectionalField:
                    bItrGetCellValue = readCellRandomItr(bnd, XCell, YCell, out outCellValue, out bCellValid);
                    description = outCellValue.ToString();
                    break;
                case RasterFieldType.LabelField:
                case RasterFieldType.ClassificationField:
                    bItrGetCellValue = readCellRandomItr(bnd, XCell, YCell, out outCellValue, out bCellValid);
                    if (Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType == RasterBandDataType.RedGreenBlue)
                    {
                        // Only valid when T's text is a non-negative integer; RGB cells go through
                        // the UInt32 branch, so that holds for them.
                        uint rgb = uint.Parse(outCellValue.ToString());

                        // Channels are unpacked low byte first, e.g. 0x00102030 gives blue
                        // 0x30=48, green 0x20=32, red 0x10=16.
                        uint blue = rgb & 0x00000000FF;
                        uint green = (rgb >> 8) & 0x00000000FF;
                        uint red = (rgb >> 16) & 0x00000000FF;

                        // Printed in blue, green, red order despite the RGB label.
                        description = string.Format("RGB[{0},{1},{2}]", blue, green, red);
                    }
                    else if (Info.FieldInfo[(int)fieldIndex].BandInfo[(int)bandIndex].DataType == RasterBandDataType.RedGreenBlueAlpha)
                    {
                        uint rgba = uint.Parse(outCellValue.ToString());

                        uint blue = rgba & 0x00000000FF;
                        uint green = (rgba >> 8) & 0x00000000FF;
                        uint red = (rgba >> 16) & 0x00000000FF;
                        // Alpha is the top byte; 0xFF102030 prints RGBA[48,32,16,255].
                        uint alpha = (rgba >> 24) & 0x00000000FF;

                        description = string.Format("RGBA[{0},{1},{2},{3}]", blue, green, red, alpha);
                    }
                    else
                    {
                        description = outCellValue.ToString();
                    }

                    break;
                default:
                    break;
            }

            // End is reached only when nothing above throws; an exception from ReadLabel or Parse
            // skips it.
            itr.End();
            return bItrGetCellValue;
        }

        /// <summary>
        /// Read the Cell value  using the Random Iterator
        /// </summary>
        /// <typeparam name="T">Generic Parameter to get value from the band</typeparam>
        /// <param name="IteratorBand">Band to read the cell value from.</param>
        /// <param name="XCell">Column index in cell value.</param>
        /// <param name="YCell">Row index in cell value.</param>
        /// <param name="CellValue">Cell vallue.</param>
        /// <param name="bCellValid">True if cell is valid information, false otherwise.</param>
        /// <returns>True if read successed, false otherwise.</returns>
        private static bool readCellRandomItr<T>(IRandomBand IteratorBand, long XCell, long YCell, out T CellValue, out bool bCellValid)
        {
            bool bGetCellValue = false;
            bCellValid = false;
            CellValue = default(T);
            // T is matched by its lower-cased CLR name; any type not listed leaves CellValue at
            // default and returns false.
            string strTypeName = typeof(T).Name.ToLower();
            switch (strTypeName)
            {
                case "sbyte":
                    sbyte CellValueSBYTE = sbyte.MaxValue; //CELL_INT8_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueSBYTE, out bCellValid);
                    CellValue = (T)(object)CellValueSBYTE;
                    break;

                case "int16":
                    Int16           CellValueINT16 = Int16.MaxValue;  //CELL_INT16_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueINT16, out bCellValid);
                    CellValue = (T)(object)CellValueINT16;
                    break;

                case "int32":
                    Int32           CellValueINT32 = Int32.MaxValue;  //CELL_INT32_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueINT32, out bCellValid);
                    CellValue = (T)(object)CellValueINT32;
                    break;

                case "int64":
                    Int64           CellValueINT64 = Int64.MaxValue;  //CELL_INT64_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueINT64, out bCellValid);
                    CellValue = (T)(object)CellValueINT64;
                    break;

                case "byte":
                    byte           CellValueUBYTE = byte.MaxValue; //CELL_UINT8_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueUBYTE, out bCellValid);
                    CellValue = (T)(object)CellValueUBYTE;
                    break;

                case "uint16":
                    UInt16           CellValueUINT16 = UInt16.MaxValue; //CELL_UINT16_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueUINT16, out bCellValid);
                    CellValue = (T)(object)CellValueUINT16;
                    break;

                case "uint32":
                    UInt32           CellValueUINT32 = UInt32.MaxValue; //CELL_UINT32_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueUINT32, out bCellValid);
                    CellValue = (T)(object)CellValueUINT32;
                    break;

                case "uint64":
                    UInt64           CellValueUINT64 = UInt64.MaxValue; //CELL_UINT64_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueUINT64, out bCellValid);
                    CellValue = (T)(object)CellValueUINT64;
                    break;

                case "single":
                    float           CellValueFLOAT = Single.MaxValue;   //CELL_FLOAT32_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueFLOAT, out bCellValid);
                    CellValue = (T)(object)CellValueFLOAT;
                    break;

                case "double":
                    double           CellValueDOUBLE = Double.MaxValue;  //CELL_FLOAT64_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueDOUBLE, out bCellValid);
                    CellValue = (T)(object)CellValueDOUBLE;
                    break;

                // A string request reads an int cell and boxes it, so T must really be int here; a
                // true string T fails the cast.
                case "string":
                    int           CellValueINT = int.MaxValue; //CELL_INT32_NODATA;
                    bGetCellValue = IteratorBand.GetCellValue(XCell, YCell, out CellValueINT, out bCellValid);
                    CellValue = (T)(object)CellValueINT;
                    break;
            }

            return bGetCellValue;
        }

        /// <summary>
        /// Reads the grid value using block iterator.
        /// </summary>
        /// <param name="dataset">Instance of grid to read value.</param>
        /// <param name="startCol">Column index in cell value.</param>
        /// <param name="startRow">Row index in cell value.</param>
        /// <param name="blockSize">Block size of the grid.</param>
        /// <param name="outCellValues">Output cell values array.</param>
        /// <param name="bCellsValid">True is if a cell is valid, false otherwise.</param>
        /// <param name="description">Raster description.</param>
        /// <param name="fieldIndex">Field Index to read the raster value.</param>
        /// <param name="bandIndex">Band Index to read the raster value.</param>
        /// <returns>True if read successed, false otherwise.</returns>
        public static bool ReadGridUsingBlockIteratorNew(IRasterDataset dataset, long startCol, long startRow, ulong blockSize, out string[] outCellValues, out bool[] bCellsValid, out string[] description, uint fieldIndex = 0, uint bandIndex = 0)
        {
            // Output arrays are blockSize squared long, row-major: the cell at (x, y) lands at
            // y*blockSize + x.
            outCellValues = new string[blockSize * blockSize];
            bCellsValid = new bool[blockSize * blockSize];
            description = new string[blockSize * blockSize];

            int iPos = 0;

            for (uint y = 0; y < blockSize; y++)
            {
                for (uint x = 0; x < blockSize; x++)
                {
                    string outCellValue = string.Empty;
                    bool bCellValid = false;
                    string cellDescription = string.Empty;

                    bool bIsSuccess = false;
                    long gridX = long.MaxValue;
                    long gridY = long.MaxValue;
                    // Only the cell-to-grid conversion is used to bound-check; the read below
                    // still takes the original cell coordinates.
                    dataset.ConvertCellToGrid(startCol + x, startRow, out gridX, out gridY, fieldIndex, 0);

                    // Cells outside the field's width and height are not read and keep the "no
                    // cell value" text.
                    if ((gridX < (long)dataset.Info.FieldInfo[(int)fieldIndex].Width) && (gridY < (long)dataset.Info.FieldInfo[(int)fieldIndex].Height) && (gridX >= 0) && (gridY >= 0))
                    {
                        bIsSuccess = GridReaderHelper.ReadGridUsingRandomIterator(dataset, startCol + x, startRow, out outCellValue, out bCellValid, out cellDescription, fieldIndex, bandIndex);
                    }
                    else
                    {
                        bIsSuccess = false;
                    }

                    // Default text first, replaced by the value or the null-cell text only when
                    // the read succeeded.
                    outCellValues[iPos] = Strings.ResourceManager.GetString("CellInfo_No_Cell_Value");
                    if (bIsSuccess)
                    {
                        if (bCellValid)
                        {
                            outCellValues[iPos] = outCellValue;
                        }
                        else
                        {
                            outCellValues[iPos] = Strings.ResourceManager.GetString("CellInfo_Null_Cell");
                        }
                    }

                    bCellsValid[iPos] = bIsSuccess && bCellValid;
                    description[iPos] = cellDescription;

                    iPos++;
                }

                // startRow is a by-value copy, so advancing it per row leaves the caller's value
                // unchanged.
                startRow++;
            }

            // Always true; per-cell success is reported only through bCellsValid.
            return true;
        }
    }
}
