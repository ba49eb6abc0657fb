// Stand-in for Leadtools (paid imaging library): writes raster images through the System.Drawing encoders.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Leadtools.Codecs
{
    public class CodecsJpegSaveOptions
    {
        /// <summary>2 (best) to 255 (smallest file).</summary>
        public int QualityFactor { get; set; }
    }

    public class CodecsJpegOptions
    {
        public CodecsJpegOptions()
        {
            Save = new CodecsJpegSaveOptions { QualityFactor = 2 };
        }

        public CodecsJpegSaveOptions Save { get; private set; }
    }

    public class CodecsOptions
    {
        public CodecsOptions()
        {
            Jpeg = new CodecsJpegOptions();
        }

        public CodecsJpegOptions Jpeg { get; private set; }
    }

    /// <summary>Saves raster images in the formats System.Drawing can encode.</summary>
    public class RasterCodecs : IDisposable
    {
        public RasterCodecs()
        {
            Options = new CodecsOptions();
        }

        public CodecsOptions Options { get; private set; }

        public void Save(RasterImage image, Stream stream, RasterImageFormat format, int bitsPerPixel)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            if (stream == null)
                throw new ArgumentNullException("stream");
            Bitmap bitmap = image.Bitmap;
            if (image.Transparent)
            {
                bitmap = (Bitmap)bitmap.Clone();
                bitmap.MakeTransparent(Color.FromArgb(image.TransparentColor.R, image.TransparentColor.G, image.TransparentColor.B));
            }
            try
            {
                switch (format)
                {
                    case RasterImageFormat.Bmp:
                        bitmap.Save(stream, ImageFormat.Bmp);
                        break;
                    case RasterImageFormat.Gif:
                        bitmap.Save(stream, ImageFormat.Gif);
                        break;
                    case RasterImageFormat.Png:
                        bitmap.Save(stream, ImageFormat.Png);
                        break;
                    case RasterImageFormat.Jpeg:
                        SaveJpeg(bitmap, stream);
                        break;
                    case RasterImageFormat.Tif:
                    case RasterImageFormat.TifLzw:
                        SaveTiff(bitmap, stream, format == RasterImageFormat.TifLzw ? EncoderValue.CompressionLZW : EncoderValue.CompressionNone);
                        break;
                    default:
                        throw new NotSupportedException(format.ToString());
                }
            }
            finally
            {
                if (!ReferenceEquals(bitmap, image.Bitmap))
                    bitmap.Dispose();
            }
        }

        private void SaveJpeg(Bitmap bitmap, Stream stream)
        {
            // The quality factor runs from 2 (best) to 255; the GDI+ encoder quality runs from 100 down to 0.
            long quality = Math.Max(0L, 100L - (Options.Jpeg.Save.QualityFactor - 2) * 100L / 253L);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                bitmap.Save(stream, Encoder("image/jpeg"), parameters);
            }
        }

        private static void SaveTiff(Bitmap bitmap, Stream stream, EncoderValue compression)
        {
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)compression);
                bitmap.Save(stream, Encoder("image/tiff"), parameters);
            }
        }

        private static ImageCodecInfo Encoder(string mimeType)
        {
            return ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == mimeType);
        }

        public void Dispose()
        {
        }
    }
}
