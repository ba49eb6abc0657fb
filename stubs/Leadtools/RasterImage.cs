// Stand-in for Leadtools (paid imaging library): a raster image held as a System.Drawing bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Leadtools
{
    public enum RasterMemoryFlags
    {
        Conventional
    }

    public enum RasterByteOrder
    {
        Rgb,
        Bgr
    }

    public enum RasterViewPerspective
    {
        TopLeft,
        BottomLeft
    }

    /// <summary>The file formats the codecs write.</summary>
    public enum RasterImageFormat
    {
        Bmp,
        WbmpMono,
        Emf,
        Gif,
        Jpeg,
        Jpeg2000,
        Png,
        Psd,
        Tif,
        TifLzw,
        TifCmyk,
        Wmf,
        Wbmp,
        J2k
    }

    public static class RasterPalette
    {
        /// <summary>A fixed palette of the given size: the 6 x 6 x 6 colour cube, then grey steps.</summary>
        public static RasterColor[] Fixed(int size)
        {
            RasterColor[] palette = new RasterColor[size];
            for (int i = 0; i < size; i++)
            {
                if (i < 216)
                    palette[i] = new RasterColor(i / 36 * 51, i / 6 % 6 * 51, i % 6 * 51);
                else
                {
                    int grey = (i - 216) * 255 / Math.Max(1, size - 217);
                    palette[i] = new RasterColor(grey, grey, grey);
                }
            }
            return palette;
        }
    }

    /// <summary>A colour as the library keeps it.</summary>
    public struct RasterColor
    {
        public RasterColor(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public int R;
        public int G;
        public int B;
    }

    /// <summary>A raster image in memory.</summary>
    public class RasterImage : IDisposable
    {
        public RasterImage(RasterMemoryFlags flags, int width, int height, int bitsPerPixel, RasterByteOrder order,
            RasterViewPerspective viewPerspective, RasterColor[] palette, IntPtr userData, long userDataLength)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentOutOfRangeException(width <= 0 ? "width" : "height");
            BitsPerPixel = bitsPerPixel;
            Bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        }

        internal Bitmap Bitmap { get; private set; }

        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }
        public int BitsPerPixel { get; private set; }

        public int XResolution
        {
            get { return (int)Bitmap.HorizontalResolution; }
            set { Bitmap.SetResolution(value, Bitmap.VerticalResolution); }
        }

        public int YResolution
        {
            get { return (int)Bitmap.VerticalResolution; }
            set { Bitmap.SetResolution(Bitmap.HorizontalResolution, value); }
        }

        public RasterColor TransparentColor { get; set; }
        public bool Transparent { get; set; }

        public void Dispose()
        {
            if (Bitmap != null)
            {
                Bitmap.Dispose();
                Bitmap = null;
            }
        }
    }

    /// <summary>Library settings: the licence.</summary>
    public static class RasterSupport
    {
        /// <summary>This stand-in holds no licence and accepts none.</summary>
        public static void SetLicense(Stream licenseStream, string developerKey)
        {
            throw new InvalidOperationException("No Leadtools licence can be set on this stand-in.");
        }
    }
}
