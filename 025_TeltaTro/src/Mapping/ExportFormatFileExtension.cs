/*
 * Maps each ExportFormat value to the file extension written for that format, with no leading dot.
 * Formats that differ only in encoder or colour handling share one extension. Any value outside
 * the listed cases raises an exception rather than falling back to a default.
 */
namespace TeltaTro.Mapping {
using System;
using TeltaTro.Engine;


public class ExportFormatFileExtension
{
    /// <summary>
    ///     Recieves the corresponding file extension for an ExportFormat enumeration.
    /// </summary>
    /// <param name="format">Export format enum eg ExportFormat.Jpeg.</param>
    /// <returns>The file extension corresponding to the ExportFormat enumeration.</returns>
    public static String ToString(ExportFormat format)
    {
        string fileExtension = "bmp";
        // Stacked case labels share one assignment: for example both Jpeg and WindowsJpeg yield
        // "jpg", so a caller cannot recover the exact format from the extension alone.
        switch (format)
        {
            case ExportFormat.Bmp:
            case ExportFormat.WindowsBmp:
                fileExtension = "bmp";
                break;
            case ExportFormat.Wbmp:
                fileExtension = "wbmp";
                break;
            case ExportFormat.Emf:
                fileExtension = "emf";
                break;
            case ExportFormat.Gif:
            case ExportFormat.WindowsGif:
                fileExtension = "gif";
                break;
            case ExportFormat.Jpeg:
            case ExportFormat.WindowsJpeg:
                fileExtension = "jpg";
                break;
            // Jpeg2000 gets its own "jp2" extension, separate from the "jpg" used by plain JPEG.
            case ExportFormat.Jpeg2000:
                fileExtension = "jp2";
                break;
            case ExportFormat.Png:
            case ExportFormat.WindowsPng:
                fileExtension = "png";
                break;
            case ExportFormat.Psd:
                fileExtension = "psd";
                break;
            // All TIFF variants (plain, Windows, CMYK and LZW) give the three-letter "tif" rather
            // than "tiff".
            case ExportFormat.Tiff:
            case ExportFormat.WindowsTiff:
                fileExtension = "tif";
                break;
            case ExportFormat.TiffCmyk:
                fileExtension = "tif";
                break;
            case ExportFormat.TiffLzw:
                fileExtension = "tif";
                break;
            case ExportFormat.Wmf:
                fileExtension = "wmf";
                break;
            default:
                // Unlisted values, such as an out-of-range integer cast to ExportFormat, end here;
                // the localized message comes from a resource key, with the argument name, its
                // value and two enum names passed as format arguments.
                throw new ArgumentOutOfRangeException("format", format,
                                                      Session.Current.Resources.GetString("ArgumentOutOfRangeException",
                                                                                          "format", format,
                                                                                          ExportFormat.Wmf.ToString(),
                                                                                          ExportFormat.WindowsTiff.ToString()));
        }
        return fileExtension;
    }
}
}
