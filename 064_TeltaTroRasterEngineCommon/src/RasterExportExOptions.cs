/*
 * Carries export options and copies them into an ExportExOptionsInternal for native calls. The
 * options are a null cell value, a maximum decimal count, whether to write cell XY coordinates,
 * lower-left corner and top-left origin flags, and a delimiter character. IsValid is private and
 * both constructors set it to true, so every instance marshals as valid.
 */
using System;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterExportExOptions
    {
        public double NullCellValue { get; set; }
        public uint MaxDecimals { get; set; }
        public Boolean WriteCellXYCoordinates { get; set; }
        public Boolean IsXYLLCorner { get; set; }
        public Boolean IsOriginTopLeft { get; set; }
        public Char Delimiter { get; set; }
        private Boolean IsValid { get; set; }

        public RasterExportExOptions()
        {
            // The defaults are -9999 for null cells, at most 16 decimals, a single space as
            // delimiter, and all coordinate and origin flags off.
            NullCellValue = -9999;
            MaxDecimals = 16;
            WriteCellXYCoordinates = false;
            IsXYLLCorner = false;
            IsOriginTopLeft = false;
            Delimiter = ' ';
            IsValid = true;
        }
        /// <param name="dNullCellValue"></param>
        /// <param name="nMaxDecimals"></param>
        /// <param name="bWriteCellXYCoordinates"></param>
        /// <param name="bIsXYLLCorner"></param>
        /// <param name="bIsOriginTopLeft"></param>
        /// <param name="wcDelimiter"></param>
        public RasterExportExOptions(double dNullCellValue, uint nMaxDecimals, Boolean bWriteCellXYCoordinates,
            Boolean bIsXYLLCorner, Boolean bIsOriginTopLeft, char wcDelimiter)
        {
            NullCellValue = dNullCellValue;
            MaxDecimals = nMaxDecimals;
            WriteCellXYCoordinates = bWriteCellXYCoordinates;
            IsXYLLCorner = bIsXYLLCorner;
            IsOriginTopLeft = bIsOriginTopLeft;
            Delimiter = wcDelimiter;
            IsValid = true;
        }

        internal ExportExOptionsInternal GetMarshalData()
        {
            ExportExOptionsInternal ret = new ExportExOptionsInternal();

            ret.dNullValue = NullCellValue;
            ret.nMaxDecimals = MaxDecimals;
            ret.bWriteCellXYCoordinates = WriteCellXYCoordinates;
            ret.bIsXYLLCorner = IsXYLLCorner;
            ret.bIsOriginTopLeft = IsOriginTopLeft;
            // Delimiter is a C# char, one UTF-16 code unit, copied straight into wcDelimiter.
            ret.wcDelimiter = Delimiter;
            // This is always true here, because nothing outside the constructors can assign it.
            ret.bIsValid = IsValid;
            return ret;
        }
    }
}
