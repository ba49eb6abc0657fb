// Stand-in for Leadtools (paid imaging library): GDI+ drawing on a raster image.
using System;
using System.Drawing;

namespace Leadtools.Drawing
{
    /// <summary>Gives a GDI+ Graphics that draws on a raster image.</summary>
    public class RasterImageGdiPlusGraphicsContainer : IDisposable
    {
        public RasterImageGdiPlusGraphicsContainer(RasterImage image)
        {
            Graphics = System.Drawing.Graphics.FromImage(image.Bitmap);
        }

        public Graphics Graphics { get; private set; }

        public void Dispose()
        {
            if (Graphics != null)
            {
                Graphics.Dispose();
                Graphics = null;
            }
        }
    }

    public static class RasterColorConverter
    {
        public static RasterColor FromColor(Color color)
        {
            return new RasterColor(color.R, color.G, color.B);
        }
    }
}
