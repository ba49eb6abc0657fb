namespace TeltaTro.Mapping {
using System;
using System.Collections;
using TeltaTro.Engine;

/// <summary>
/// This class is deprecated for the purposes of creating static map exports for web applications and web services.
/// Please use ExportFormatFileExtension for this instead.
/// This class can be used to turn mime types into File extensions if required, the web format is deprecated.
/// </summary>
public class ExportFormatMimeType
{
    // We use a SortedList to hold valid mime types so that SupportedMimeTypes will return an
    // alphabetically sorted list of mime types.

    private static readonly SortedList _mimeToEnum;
    /// <summary>
    /// Unlike _mimeToEnum, this is a many-to-one mapping: several ExportFormat values share one
    /// mime type, so converting a format to a mime type and back will not always return the
    /// original format.
    /// </summary>
    private static readonly SortedList _enumToMime;

    /// <summary>
    /// The tables are filled once, before first use. SortedList.Add throws on a duplicate key, so
    /// each key may appear only once in each table.
    /// </summary>
    static ExportFormatMimeType()
    {
        _mimeToEnum = new SortedList(); // MimeType, ExportEnum
        _enumToMime = new SortedList(); // ExportEnum, MimeType

        /*
        * Mime Type        File Extension
        *---------------------------------
        * image/bmp	        .bmp
        * image/x-emf		.emf
        * image/gif		    .gif
        * image/jpeg		.jpe, .jpeg, .jpg
        * image/jp2		    .jp2
        * image/png		    .png
        * image/photoshop	.psd
        * image/tiff		.tif, .tiff
        * image/wmf		    .wmf
        */

        _mimeToEnum.Add("image/bmp", ExportFormat.Bmp);
        // Keys in this table must be lower case, because Parse and Supports lower-case their input
        // before looking it up.
        _mimeToEnum.Add("image/x-emf", ExportFormat.Emf);
        _mimeToEnum.Add("image/gif", ExportFormat.Gif);
        _mimeToEnum.Add("image/jpeg", ExportFormat.Jpeg);
        // Aliases such as "image/jpg" are accepted on input. The reverse table picks only one of
        // them for output.
        _mimeToEnum.Add("image/jpg", ExportFormat.Jpeg);
        _mimeToEnum.Add("image/jp2", ExportFormat.Jpeg2000);
        _mimeToEnum.Add("image/jpeg2000", ExportFormat.Jpeg2000);
        _mimeToEnum.Add("image/png", ExportFormat.Png);
        _mimeToEnum.Add("image/photoshop", ExportFormat.Psd);
        _mimeToEnum.Add("image/psd", ExportFormat.Psd);
        _mimeToEnum.Add("image/tif", ExportFormat.Tiff);
        _mimeToEnum.Add("image/tiff", ExportFormat.Tiff);
        _mimeToEnum.Add("image/wmf", ExportFormat.Wmf);
        //* image/vnd.wap.wbmp  .wbmp
        _mimeToEnum.Add("image/vnd.wap.wbmp", ExportFormat.Wbmp);

        _enumToMime.Add(ExportFormat.Bmp, "image/bmp");
        _enumToMime.Add(ExportFormat.Emf, "image/x-emf");
        _enumToMime.Add(ExportFormat.Gif, "image/gif");
        // Jpeg is written out as "image/jpg", not "image/jpeg". Both parse back to Jpeg.
        _enumToMime.Add(ExportFormat.Jpeg, "image/jpg");
        //** There doesn't seem to be a mime type for .jpeg, so using .jpg instead
        _enumToMime.Add(ExportFormat.Jpeg2000, "image/jp2");
        _enumToMime.Add(ExportFormat.Png, "image/png");
        _enumToMime.Add(ExportFormat.Psd, "image/psd");
        _enumToMime.Add(ExportFormat.Tiff, "image/tif");
        // TiffCmyk and TiffLzw have no entries in _mimeToEnum, so their mime type parses back as
        // plain Tiff.
        _enumToMime.Add(ExportFormat.TiffCmyk, "image/tif");
        _enumToMime.Add(ExportFormat.TiffLzw, "image/tif");
        // The Windows* variants reuse the mime types of their base formats, so parsing those types
        // returns the base format.
        _enumToMime.Add(ExportFormat.WindowsBmp, "image/bmp");
        _enumToMime.Add(ExportFormat.WindowsGif, "image/gif");
        _enumToMime.Add(ExportFormat.WindowsJpeg, "image/jpg");
        _enumToMime.Add(ExportFormat.WindowsPng, "image/png");
        _enumToMime.Add(ExportFormat.WindowsTiff, "image/tif");
        //** There doesn't seem to be a mime type for .wmf, but images must be different types for dictionary
        _enumToMime.Add(ExportFormat.Wmf, "image/wmf");
        _enumToMime.Add(ExportFormat.Wbmp, "image/vnd.wap.wbmp");
    }


    /// <summary>
    ///     Returns the mime type of an image file format.
    /// </summary>
    /// <param name="format">An ExportFormat.</param>
    /// <returns>A mime type of the form "image/*".</returns>
    public static string ToString(ExportFormat format)
    {
        // This check only rejects values outside 0 to 16. A value inside that range that has no
        // entry in _enumToMime is not rejected; the indexer returns null and the method returns
        // null.
        if ((int)format < 0 || (int)format > 16)
            throw new ArgumentOutOfRangeException("format", format,
                                                  Session.Current.Resources.GetString("ArgumentOutOfRangeException",
                                                                                      "format", format,
                                                                                      ExportFormat.Wmf.ToString(),
                                                                                      ExportFormat.WindowsTiff.ToString()));
        // It should be valid at this point
        return (String)_enumToMime[format];
    }


    /// <summary>
    ///     Returns the <see cref="ExportFormat">file format</see> of a mime type.
    /// </summary>
    /// <param name="mimeType">The requested mimeType ( "image/bmp", "image/gif",
    ///     "image/jpeg", "image/jp2", "image/png", "image/wmf", "image/tif",
    ///     "image/x-emf", "image/photoshop"  )</param>
    /// <returns>Export format value of the mime type</returns>
    /// <overloads>
    ///     <summary>
    ///         Returns the <see cref="ExportFormat">file format</see> of a mime type.
    ///     </summary>
    /// </overloads>
    public static ExportFormat Parse(string mimeType)
    {
        if (mimeType == null) throw new ArgumentNullException("mimeType");

        // The lookup ignores case, so "IMAGE/PNG" matches. The error message still quotes the
        // caller's original text.
        string mime = mimeType.ToLower();

        if (!(_mimeToEnum.ContainsKey(mime)))
            // error message
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.ExportFormatMimeType.NotSupported", mimeType),
                                        "mimeType");
        // It should be valid at this point
        return (ExportFormat)_mimeToEnum[mime];
    }


    /// <summary>
    ///     Returns a list of mime types that are supported.
    /// </summary>
    public static System.Collections.ICollection SupportedMimeTypes => _mimeToEnum.Keys;


    /// <summary>
    ///     Indicates if a file format is supported.
    /// </summary>
    /// <param name="mimeType">The file mime-type to check.</param>
    /// <returns>True if the mime-type is supported.</returns>
    public static bool Supports(string mimeType)
    {
        if (mimeType == null) throw new ArgumentNullException("mimeType");
        // This uses the same lower-casing as Parse, so Supports returning true means Parse will
        // succeed.
        return _mimeToEnum.ContainsKey(mimeType.ToLower());
    }
}
}
