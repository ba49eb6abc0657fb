using TeltaTro.MelsaNex.NativeInterop;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;
using DrawingImaging = System.Drawing.Imaging;

namespace TeltaTro.MelsaNex.Base
{
    using Point = System.Windows.Point;
    using Size = System.Windows.Size;
    using Brushes = System.Windows.Media.Brushes;

    public static class WpfMedia
    {
        public static void Dispose(this RenderTargetBitmap bitmap)
        {
            if (bitmap != null && !bitmap.IsFrozen)
            {
                // Clear releases the rendered content. A frozen bitmap can't be cleared.
                bitmap.Clear();
            }
            bitmap = null;
            GC.Collect();
        }

        //
        // This function handles creating drawing visuals for the Exporting...
        //
        public static RenderTargetBitmap CreateRenderTargetBitmap(Visual target, Point pntUpperLeft, Size size,
          double dpiX, double dpiY, double scale, bool transparentBackground)
        {
            // Handle device and visual scaling to native resolution before rendering the bitmap
            Size targetSize = WpfHelper.ConvertFromWpfToDevice(size, dpiX, dpiY);
            // The size in DIPs is converted to whole device pixels, rounding up: 100.3 DIPs at 144
            // dpi gives 151 pixels.
            int width = (int)Math.Ceiling(targetSize.Width);
            int height = (int)Math.Ceiling(targetSize.Height);
            var bitmap = new RenderTargetBitmap(width, height, dpiX, dpiY, PixelFormats.Pbgra32);
            // Initialize background to transparent because during printing we want to split the transparency support 
            // out so we fall back to a format that supports it.
            bitmap.Clear();

            // An empty section size makes the content keep its own descendant bounds. bitmap.Width
            // and Height are in DIPs, so the background fills the whole bitmap.
            var visual = CreateDrawingVisual(target, pntUpperLeft, new Size(), dpiX, dpiY, scale, transparentBackground, bitmap.Width, bitmap.Height);
            bitmap.Render(visual);
            bitmap.Freeze();
            return bitmap;
        }

        public static DrawingVisual CreateDrawingVisual(Visual target, Point pntUpperLeft, Size sizeSection,
          double dpiX, double dpiY, double scale, bool transparentBackground, double width, double height)
        {
            var dv = new DrawingVisual();
            using (var dc = dv.RenderOpen())
            {
                // set background
                dc.DrawRectangle(transparentBackground ? Brushes.Transparent : Brushes.White, null, new Rect(0, 0, width, height));

                // draw the visual at the specified location
                var vb = new VisualBrush(target);
                // some valid visuals (like printercontrol, return empty Rects on GetDescendantBounds, even when their visual rendering is not empty)
                Rect rect = VisualTreeHelper.GetDescendantBounds(target);
                // Empty bounds skip drawing entirely, leaving only the background, so such visuals
                // produce a blank image.
                if (!rect.IsEmpty)
                {
                    if (sizeSection.Width > 0 && sizeSection.Height > 0)
                    {
                        rect.Width = sizeSection.Width;
                        rect.Height = sizeSection.Height;
                    }
                }
                if (!rect.IsEmpty)
                {
                    // we know how much we can hold up with scalable memory, know, let;s lets see to get a valid size in pixels
                    // remember that the DPI at this stage is the real DPI, may not be enough for MBTiles, so this will be a picture action with the maximum possible quality.
                    Size scaledBitmapSize = WpfHelper.ConvertFromWpfToDevice(rect.Size, dpiX, dpiY);
                    int pixelWidth = (int)Math.Ceiling(scaledBitmapSize.Width);
                    int pixelHeight = (int)Math.Ceiling(scaledBitmapSize.Height);

                    // This is the DIP size of one device pixel, for example 96/144 ≈ 0.667.
                    double wpfWidth = WpfHelper.GetWpfDeviceIndPixel / dpiX;
                    double wpfHeight = WpfHelper.GetWpfDeviceIndPixel / dpiY;

                    // so the drawing visual must be scaled, so that he image with a "smaller" number of pixels, will appear in screen as having its true final wirk measuremeant
                    // as it is rendered in the renderer context
                    // here is where the magic is performed. The interior visual is bigger than the drawing visual, so we make him smaller.
                    Size interiorVisualSize = new Size(pixelWidth * wpfWidth, pixelHeight * wpfHeight);

                    //
                    // this is the zooming, for the last tiles of a row (the rightmost section) or the bottom ones section of a column,
                    // that are incomplete, we have to fill in the missing pieces until the fixed size, or empty (white) space will be in the section
                    ScaleTransform zoomtransformer = new ScaleTransform(scale, scale);

                    // this is the translation to reset the origin of the visual to it starts at zero
                    double xtotranslate = Math.Min(rect.X, 0);
                    double ytotranslate = Math.Min(rect.Y, 0);
                    TranslateTransform translator = new TranslateTransform(xtotranslate - pntUpperLeft.X, ytotranslate - pntUpperLeft.Y);
                    // now lets zoom and reset our location to a corner and define the placement of the section
                    TransformGroup atranstorms = new TransformGroup();
                    // TransformGroup applies its children in order, scale first and then
                    // translate. pntUpperLeft is therefore not multiplied by scale.
                    atranstorms.Children.Add(zoomtransformer);
                    atranstorms.Children.Add(translator);
                    dc.PushTransform(atranstorms);

                    // Rect(XY, Size) with size specified in Wpf Dip.
                    dc.DrawRectangle(vb, null, new Rect(new Point(), interiorVisualSize));
                    dc.Pop();
                }
                dc.Close();
            }
            return dv;
        }

        public static RenderTargetBitmap SaveAsBitmapTile(Visual visual, double xWpf, double yWpf,
          double width, double height, double hRes, double vRes,
          out double tileWidth, out double tileHeight)
        {
            var size = new Size(width, height);
            // Convert to WPF DIPs
            var start = new Point(xWpf, yWpf);

            // The tile is always rendered at scale 1 with a transparent background. hRes and vRes
            // set the bitmap's pixel density.
            var result = CreateRenderTargetBitmap(visual, start, size, hRes, vRes, 1.0, true);

            // act on the tile size to determine the real size in Wpf Units.
            WpfHelper.GetDpiScaleFactors(visual, out double dpiDx, out double dpiDy);
            // Dividing by the reciprocal device scale gives the tile size in this visual's device
            // pixels: 100 DIPs at 150% gives 150.
            tileWidth = size.Width / dpiDx;
            tileHeight = size.Height / dpiDy;

            return result;
        }

        public static RenderTargetBitmap GetNextTile(Visual visual, double x, double y,
          double width, double height, double hRes, double vRes, double scale, bool clipToFullRowCol,
          out double tileWidth, out double tileHeight)
        {
            // Width 512, hRes 192 and scale 2 give 256, then 128 DIPs once converted with the
            // unscaled hRes. Rendering at 384 dpi turns that back into 512 pixels, so scale zooms
            // the content without changing the tile's pixel count.
            double widthToUse = width / scale;
            double heightToUse = height / scale;
            double hResToUse = hRes * scale;
            double vResToUse = vRes * scale;

            // resize from device to WPF DIPs
            WpfHelper.ResizeToWpfPixels(ref widthToUse, ref heightToUse, hRes, vRes);

            // Convert to WPF DIPs
            double xWpf = x / scale;
            double yWpf = y / scale;
            WpfHelper.ResizeToWpfPixels(ref xWpf, ref yWpf, hRes, vRes);

            var result = SaveAsBitmapTile(visual, xWpf, yWpf, widthToUse, heightToUse, hResToUse, vResToUse, out tileWidth, out tileHeight);
            // The reported size is multiplied back so it is in the caller's unscaled units.
            tileWidth *= scale;
            tileHeight *= scale;
            return result;
        }

        public static bool PrintFrameworkElement(IntPtr hdc, FrameworkElement element, double x, double y, double scale,
          bool smoothImages, bool printTransparenciesAsPng, bool imageBrushFills)
        {
            Transform origTransform = element.RenderTransform;
            try
            {
                var newTransform = new TransformGroup();
                // Here the translation comes first, so it is scaled too: x=10 with scale 2 moves
                // the element by 20.
                newTransform.Children.Add(new TranslateTransform(x, y));
                newTransform.Children.Add(new ScaleTransform(scale, scale));
                element.RenderTransform = newTransform;
                return PrintFrameworkElement(hdc, element, smoothImages, printTransparenciesAsPng, imageBrushFills);
            }
            finally
            {
                // The caller's transform is restored even when printing throws.
                element.RenderTransform = origTransform;
            }
        }

        public static bool PrintFrameworkElement(IntPtr hdc, FrameworkElement element, bool smoothImages,
          bool printTransparenciesAsPng, bool imageBrushFills)
        {
            bool converted = false;
            try
            {
                // Any failure while building or printing the XPS gives false instead of an
                // exception.
                using (var memStream = XpsHelper.CreateXpsMemoryStream(element))
                {
                    converted = PrintXps(hdc, memStream, smoothImages, printTransparenciesAsPng, imageBrushFills);
                }
            }
            catch (Exception)
            {
                // provide "graceful" failure if above fails..
                converted = false;
            }
            return converted;
        }

        public static bool PrintXpsFile(IntPtr hdc, string path, bool smoothImages, bool printTransparenciesAsPng, bool imageBrushFills)
        {
            bool converted = false;
            try
            {
                // FileMode.Open requires the file to exist. A missing file is caught and gives
                // false.
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    converted = PrintXps(hdc, fileStream, smoothImages, printTransparenciesAsPng, imageBrushFills);
                }
            }
            catch (Exception)
            {
                // provide "graceful" failure if above fails..
                converted = false;
            }
            return converted;
        }

        public static bool PrintXps(IntPtr hdc, Stream xpsStream, bool smoothImages, bool printTransparenciesAsPng, bool imageBrushFills)
        {
            try
            {
                return AmyuniWrapper.PrintXpsToHdc(hdc, xpsStream, smoothImages, printTransparenciesAsPng, imageBrushFills);
            }
            catch (Exception)
            {
                // provide "graceful" failure if above fails..
                return false;
            }
        }

        public static Bitmap CopyBitmap(Bitmap originalBitmap, double maxWidth, double maxHeight)
        {
            Bitmap copiedBitmap;
            var originalWidth = originalBitmap.Width;
            var originalHeight = originalBitmap.Height;
            if (originalWidth > maxWidth || originalHeight > maxHeight)
            {
                var width = Math.Min(originalWidth, maxWidth);
                var height = Math.Min(originalHeight, maxHeight);
                var widthScaleFactor = width / originalBitmap.Width;
                var heightScaleFactor = height / originalBitmap.Height;
                var scaleFactor = Math.Min(widthScaleFactor, heightScaleFactor);
                // The smaller ratio keeps the aspect ratio, and each side is at least 2 pixels.
                width = Math.Max((int)(originalBitmap.Width * scaleFactor), 2);
                height = Math.Max((int)(originalBitmap.Height * scaleFactor), 2);
                copiedBitmap = new Bitmap(originalBitmap, (int)width, (int)height);
            }
            else
            {
                copiedBitmap = new Bitmap(originalBitmap);
            }

            return copiedBitmap;
        }

        public static BitmapSource UriToBitmapSource(string uri)
        {
            if (!String.IsNullOrEmpty(uri))
            {
                BitmapImage bmi = new BitmapImage();
                bmi.BeginInit();
                bmi.UriSource = new Uri(uri, UriKind.RelativeOrAbsolute);
                bmi.EndInit();
                return bmi;
            }
            return null;
        }

        public static BitmapSource BitmapToBitmapSource(Bitmap bmp)
        {
            if (bmp?.Width > 0 && bmp.Height > 0)
            {
                double width = bmp.Width;
                double height = bmp.Height;
                // The pixel size is expressed in DIPs from the bitmap's own resolution: 300 px at
                // 300 dpi gives 96. A resolution of 0 leaves the size unchanged.
                WpfHelper.ResizeToWpfPixels(ref width, ref height, bmp.HorizontalResolution, bmp.VerticalResolution);
                int intWidth = (int)Math.Ceiling(width);
                int intHeight = (int)Math.Ceiling(height);
                BitmapSizeOptions resizeOptions = BitmapSizeOptions.FromWidthAndHeight(intWidth, intHeight);

                return BitmapToBitmapSource(bmp, resizeOptions);
            }

            return null;
        }

        public static BitmapSource BitmapToBitmapSource(Bitmap bmp, BitmapSizeOptions bitmapSizeOptions)
        {
            if (bmp != null)
            {
                // GetHbitmap creates a GDI bitmap that the caller owns. It is freed with
                // DeleteObject once WPF has copied it.
                IntPtr hBitmap = bmp.GetHbitmap();

                if (bmp.Width > 0 && bmp.Height > 0)
                {
                    BitmapSource bmpSrc = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, bitmapSizeOptions);
                    NativeMethods.DeleteObject(hBitmap);
                    return bmpSrc;
                }
            }
            return null;
        }

        public static Bitmap BitmapSourceToBitmap(BitmapSource bitmapSource, DrawingImaging.PixelFormat pixelFormat)
        {
            try
            {
                Bitmap bmp = new Bitmap(
                  bitmapSource.PixelWidth,
                  bitmapSource.PixelHeight,
                  pixelFormat);

                DrawingImaging.BitmapData data = bmp.LockBits(
                  new System.Drawing.Rectangle(0, 0, bmp.Size.Width, bmp.Size.Height),
                  DrawingImaging.ImageLockMode.WriteOnly,
                  pixelFormat);

                // The bytes are copied raw, so pixelFormat must have the same layout as the
                // source's format. Any failure returns null.
                bitmapSource.CopyPixels(
                  Int32Rect.Empty,
                  data.Scan0,
                  data.Height * data.Stride,
                  data.Stride);

                bmp.UnlockBits(data);

                return bmp;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static BitmapSource GetCroppedBitmap(Bitmap bitmap, int width, int height)
        {
            if (bitmap != null)
            {
                try
                {
                    BitmapSource convertedBitmap = BitmapToBitmapSource(bitmap);
                    if (convertedBitmap != null)
                    {
                        // The crop is centred: a 200-wide image cropped to 100 starts at x=50. A
                        // target larger than the image keeps the full extent from 0. Any failure
                        // returns null.
                        var croppedWidth = (int)Math.Round(Math.Min(convertedBitmap.Width, width));
                        var croppedHeight = (int)Math.Round(Math.Min(convertedBitmap.Height, height));
                        var croppedX = (int)Math.Ceiling(Math.Max((convertedBitmap.Width - width) / 2, 0));
                        var croppedY = (int)Math.Ceiling(Math.Max((convertedBitmap.Height - height) / 2, 0));
                        return new CroppedBitmap(convertedBitmap, new Int32Rect(croppedX, croppedY, croppedWidth, croppedHeight));
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }
    }
}
