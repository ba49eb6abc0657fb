namespace TeltaTro.Mapping
{
using TeltaTro.Engine;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Geometry;

using System;

/// <summary>
/// This object represents the dimensions of an exported image.
/// Images can be specified either in terms of pixels or in terms
/// of physical paper size and unit.
/// </summary>
public struct ExportSize
{
    /// <summary>
    /// Construct the size from the pixel dimensions and the resolution
    /// </summary>
    /// <param name="pixelWidth">The number of pixels in the width</param>
    /// <param name="pixelHeight">The number of pixels in the height</param>
    /// <param name="resolution">The resolution to be used (per inch)</param>
    public ExportSize(int pixelWidth, int pixelHeight, short resolution)
    {
        // The pixel size is what the caller asked for; the paper size is derived from it. The
        // paper size starts in inches, so the derived dimensions are in inches too.
        _pixelSize = new System.Drawing.Size(pixelWidth, pixelHeight);
        _paperSize = new PaperSize(0, 0, PaperUnit.Inch);
        _resolution = resolution;
        // All fields must be assigned before calling an instance method in a struct constructor.
        // This is why _paperSize is set to a placeholder first.
        RecomputePaperSize(_pixelSize);
    }

    /// <summary>
    /// Constructor that sets the pixel size and resolution based on the screen's DpiX.
    /// </summary>
    /// <param name="pixelWidth">Export width in pixels.</param>
    /// <param name="pixelHeight">Export height in pixels.</param>
    public ExportSize(int pixelWidth, int pixelHeight)
    {
        // DpiX is a float and is truncated to short. Only the horizontal DPI is used, for both
        // axes.
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(new System.IntPtr(Win32.GetDesktopWindow()));
        _resolution = (short)graphics.DpiX;
        graphics.Dispose();
        _pixelSize = new System.Drawing.Size(pixelWidth, pixelHeight);
        _paperSize = new PaperSize(0, 0, PaperUnit.Inch);
        RecomputePaperSize(_pixelSize);
    }

    /// <summary>
    /// Construct the size from the paper dimensions and the resolution
    /// </summary>
    /// <param name="paperWidth">The desired paper width</param>
    /// <param name="paperHeight">The desired paper height</param>
    /// <param name="paperUnit">The units used for the paper</param>
    /// <param name="resolution">The resolution to be used (per inch)</param>
    public ExportSize(double paperWidth, double paperHeight, PaperUnit paperUnit, short resolution)
    {
        _paperSize = new PaperSize(paperWidth, paperHeight, paperUnit);
        _pixelSize = new System.Drawing.Size(0, 0);
        _resolution = resolution;
        // The paper size is what the caller asked for; the pixel size is derived from it. For
        // example, 8.5 x 11 inches at 300 per inch gives 2550 x 3300 pixels.
        RecomputePixelSize(_paperSize);
    }


    /// <summary>
    /// Construct the size from the paper dimensions and the resolution
    /// </summary>
    /// <param name="paperWidth">The desired paper width in inches.</param>
    /// <param name="paperHeight">The desired paper height in inches.</param>
    /// <param name="resolution">The resolution to be used (per inch)</param>
    public ExportSize(double paperWidth, double paperHeight, short resolution)
    {
        _paperSize = new PaperSize(paperWidth, paperHeight, PaperUnit.Inch);
        _pixelSize = new System.Drawing.Size(0, 0);
        _resolution = resolution;
        RecomputePixelSize(_paperSize);
    }

    /// <summary>
    /// Construct the size from the paper dimensions and resolution of the screen.
    /// </summary>
    /// <param name="paperWidth">The desired paper width</param>
    /// <param name="paperHeight">The desired paper height</param>
    /// <param name="paperUnit">The units used for the paper</param>
    public ExportSize(double paperWidth, double paperHeight, PaperUnit paperUnit)
    {
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(new System.IntPtr(Win32.GetDesktopWindow()));
        _resolution = (short)graphics.DpiX;
        graphics.Dispose();
        _paperSize = new PaperSize(paperWidth, paperHeight, paperUnit);
        _pixelSize = new System.Drawing.Size(0, 0);
        RecomputePixelSize(_paperSize);
    }


    /// <summary>
    /// Construct the size from the paper dimensions and resolution of the screen.
    /// </summary>
    /// <param name="paperWidth">The desired paper width in inches</param>
    /// <param name="paperHeight">The desired paper height in inches</param>
    public ExportSize(double paperWidth, double paperHeight)
    {
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(new System.IntPtr(Win32.GetDesktopWindow()));
        _resolution = (short)graphics.DpiX;
        graphics.Dispose();
        _paperSize = new PaperSize(paperWidth, paperHeight, PaperUnit.Inch);
        _pixelSize = new System.Drawing.Size(0, 0);
        RecomputePixelSize(_paperSize);
    }


    /// <summary>
    /// Paper size = pixels / resolution, converted from inches to the paper's current unit. For
    /// example, 960 pixels at 96 per inch is 10 inches. A resolution of 0 gives infinity or NaN
    /// rather than throwing.
    /// </summary>
    private void RecomputePaperSize(System.Drawing.Size pixelSize)
    {
        // Determine the values for inch size from the pixel size.
        double inch = (double)pixelSize.Width / (double)_resolution;
        mCoordSys.ConvertUnits(ref inch, _paperSize.Unit, ref inch, PaperUnit.Inch);
        _paperSize.Width = inch;

        inch = (double)pixelSize.Height / (double)_resolution;
        mCoordSys.ConvertUnits(ref inch, _paperSize.Unit, ref inch, PaperUnit.Inch);
        _paperSize.Height = inch;
    }

    /// <summary>
    /// This converts each dimension from the paper's unit to inches and then multiplies by the
    /// resolution. The cast to int truncates, so 2.99 pixels becomes 2.
    /// </summary>
    private void RecomputePixelSize(PaperSize paperSize)
    {
        double width = paperSize.Width;
        // The unit comes from _paperSize, not from the argument. The PaperSize setter assigns
        // _paperSize before calling this method, so the two always match.
        mCoordSys.ConvertUnits(ref width, PaperUnit.Inch, ref width, _paperSize.Unit);

        double height = paperSize.Height;
        mCoordSys.ConvertUnits(ref height, PaperUnit.Inch, ref height, _paperSize.Unit);

        _pixelSize.Width = (int)(width * _resolution);
        _pixelSize.Height = (int)(height * _resolution);
    }

    /// <summary>
    /// Size in device-dependent pixels
    /// </summary>
    public System.Drawing.Size PixelSize
    {
        get
        {
            return _pixelSize;
        }
        set
        {
            _pixelSize = value;
            // Setting one size always recomputes the other, keeping them consistent at the current
            // resolution. The resolution itself cannot be changed after construction.
            RecomputePaperSize(_pixelSize);
        }
    }

    /// <summary>
    /// Size of the paper
    /// </summary>
    public PaperSize PaperSize
    {
        get
        {
            return _paperSize;
        }
        set
        {
            // The new value's unit becomes the unit for all later pixel-to-paper conversions.
            _paperSize = value;
            RecomputePixelSize(_paperSize);
        }
    }

    /// <summary>
    /// Resolution in pixels per inch
    /// </summary>
    public short Resolution
    {
        get
        {
            return _resolution;
        }
    }

    /// <summary>
    /// Images size in pixels
    /// </summary>
    private System.Drawing.Size _pixelSize;
    /// <summary>
    /// Image size on paper
    /// </summary>
    private PaperSize _paperSize;
    /// <summary>
    /// Image resolution in pixels per inch
    /// </summary>
    private short _resolution;
}
}
