/*
 * Holds options for exporting to tab output and copies them into an ExportToTabOptionsInternal.
 * The options are a null cell value, whether null cells are written, whether color comes from the
 * source, whether cell XY coordinates are written, a lower-left corner flag and rectangle output.
 * The three constructors differ in WriteNullCells: only the one that takes a null cell value turns
 * it on. IsValid is private and set to true by every constructor.
 */
using TeltaTro.RasterEngine.Common;
using System;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterExportToTabOptions
    {
        public double NullCellValue { get; set; }
        /// <summary>
        /// WriteNullCells is public, so it can still be changed after construction, whichever
        /// constructor ran.
        /// </summary>
        public Boolean WriteNullCells { get; set; }
        public Boolean ColorFromSource { get; set; }
        public Boolean WriteCellXYCoordinates { get; set; }
        public Boolean IsXYLLCorner { get; set; }
        public Boolean OutputAsRectangles { get; set; }
        private Boolean IsValid { get; set; }

        public RasterExportToTabOptions()
        {
            NullCellValue = -9999;
            WriteNullCells = false;
            ColorFromSource = false;
            WriteCellXYCoordinates = false;
            IsXYLLCorner = false;
            OutputAsRectangles = false;
            IsValid = true;
        }
        /// <param name="dNullCellValue"></param>
        /// <param name="bColorFromSource"></param>
        /// <param name="bWriteCellXYCoordinates"></param>
        /// <param name="bIsXYLLCorner"></param>
        /// <param name="bOutputAsRectangles"></param>
        public RasterExportToTabOptions(double dNullCellValue, Boolean bColorFromSource, Boolean bWriteCellXYCoordinates,
            Boolean bIsXYLLCorner, Boolean bOutputAsRectangles)
        {
            NullCellValue = dNullCellValue;
            // Passing a null cell value also enables writing null cells. For example, new
            // RasterExportToTabOptions(0, true, false, false, false) marshals dNullValue 0 with
            // bWriteNullCells true.
            WriteNullCells = true;
            ColorFromSource = bColorFromSource;
            WriteCellXYCoordinates = bWriteCellXYCoordinates;
            IsXYLLCorner = bIsXYLLCorner;
            OutputAsRectangles = bOutputAsRectangles;
            IsValid = true;
        }
        public RasterExportToTabOptions(Boolean bColorFromSource, Boolean bWriteCellXYCoordinates, Boolean bIsXYLLCorner, Boolean bOutputAsRectangles)
        {
            // The null handling matches the default constructor: -9999 is carried in dNullValue,
            // but WriteNullCells is false.
            NullCellValue = -9999;
            WriteNullCells = false;
            ColorFromSource = bColorFromSource;
            WriteCellXYCoordinates = bWriteCellXYCoordinates;
            IsXYLLCorner = bIsXYLLCorner;
            OutputAsRectangles = bOutputAsRectangles;
            IsValid = true;
        }

        internal ExportToTabOptionsInternal GetMarshalData()
        {
            ExportToTabOptionsInternal ret = new ExportToTabOptionsInternal();

            ret.dNullValue = NullCellValue;
            ret.bWriteNullCells = WriteNullCells;
            // ColorFromSource and OutputAsRectangles go out under different names, bOutputColor
            // and bRectangleOutPut.
            ret.bOutputColor = ColorFromSource;
            ret.bWriteCellXYCoordinates = WriteCellXYCoordinates;
            ret.bIsXYLLCorner = IsXYLLCorner;
            ret.bRectangleOutPut = OutputAsRectangles;
            ret.bIsValid = IsValid;
            return ret;
        }
    }

}
