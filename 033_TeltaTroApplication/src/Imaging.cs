using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TeltaTro.MelsaNex.NativeInterop;
using Win32Imaging = System.Drawing.Imaging;

namespace TeltaTro.Application
{
    /// <summary>
    /// Provides imaging helper methods that can be used by TeltaTro and TeltaTro Add-Ins
    /// </summary>
    public static class Imaging
    {
        /// <summary>
        /// Loads an image as an ImageSource from a Win32 library (DLL/EXE) passing in the path
        /// to the library and the numeric resource ID of the image e.g. an PNG or a BITMAP
        /// </summary>
        /// <param name="libraryPath">The path to the DLL/EXE that contains the image</param>
        /// <param name="resourceId">The numeric resource ID of the image</param>
        /// <returns>The loaded image as an ImageSource (can be null)</returns>
        public static ImageSource LoadNativeBitmapAsImageSource(string libraryPath, int resourceId)
        {
            // A null or blank path returns null before any native call, so no library handle is
            // opened for it.
            if (string.IsNullOrWhiteSpace(libraryPath))
                return null;

            // Loading as a data file maps the module for resource access only; none of its code
            // runs.
            IntPtr libraryPtr = NativeMethods.LoadLibraryEx(libraryPath, IntPtr.Zero, NativeMethods.LOAD_LIBRARY_AS_DATAFILE);
            ImageSource returnValue = null;

            if (libraryPtr != IntPtr.Zero)
            {
                // The "#" prefix is the Win32 string form of a numeric ID, so 101 becomes "#101".
                // A resource of type "PNG" is tried first, and the BITMAP resource with that ID
                // only if no PNG exists.
                IntPtr resourcePtr = NativeMethods.FindResource(libraryPtr, "#" + resourceId, "PNG");
                if (resourcePtr != IntPtr.Zero)
                {
                    // special case for PNG
                    IntPtr globalMemory = NativeMethods.LoadResource(libraryPtr, resourcePtr);
                    if (globalMemory != IntPtr.Zero)
                    {
                        uint size = NativeMethods.SizeofResource(libraryPtr, resourcePtr);
                        byte[] resourceByteArray = new byte[size];

                        // Copy into a managed array because the resource memory belongs to the
                        // loaded module and is no longer valid once FreeLibrary runs below.
                        Marshal.Copy(globalMemory, resourceByteArray, 0, (int)size);

                        returnValue = ByteToImage(resourceByteArray);

                        NativeMethods.FreeResource(globalMemory);
                    }
                }
                else
                {
                    IntPtr hBitMap = NativeMethods.LoadBitmap(libraryPtr, "#" + resourceId);
                    if (hBitMap != IntPtr.Zero)
                    {
                        returnValue = HBitmapToImageSource(hBitMap); // conversion will release hBitMap
                    }
                }

                // Runs on every path once the library loaded, after all resource data has been
                // copied or converted.
                NativeMethods.FreeLibrary(libraryPtr);
            }
            return returnValue;
        }

        /// <summary>
        /// Loads a TeltaTro icon by it's resource ID from the TeltaTro icon library
        /// </summary>
        /// <param name="resourceId">The numeric resource ID of the icon</param>
        /// <param name="isLarge">Indicates the icon size</param>
        /// <returns></returns>
        public static ImageSource LoadIconFromCore(int resourceId, bool isLarge)
        {
            ImageSource returnValue = null;
            IntPtr hIcon = IntPtr.Zero;
            // Both the returned bitmap and the icon handle set through ref belong to this method
            // and are released below.
            IntPtr hBitMap = MICore.Instance.CoreController.GetIconHandle(resourceId, ref hIcon, isLarge);

            if (hBitMap != IntPtr.Zero)
            {
                returnValue = HBitmapToImageSource(hBitMap);
            }

            // Released even when no bitmap came back.
            if (hIcon != IntPtr.Zero)
            {
                NativeMethods.DeleteObject(hIcon);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts a HBitmap into an ImageSource. Conversion will release hBitMap.
        /// </summary>
        /// <param name="hBitMap">Handler the a bitmap</param>
        /// <returns>the converted ImageSource</returns>
        private static ImageSource HBitmapToImageSource(IntPtr hBitMap)
        {
            ImageSource returnValue;
            try
            {
                // FromHbitmap makes its own copy, so the handle can be deleted afterwards.
                Bitmap bitMap = System.Drawing.Image.FromHbitmap(hBitMap);
                bitMap.MakeTransparent(); 
                returnValue = CreateBitmapSourceFromBitmap(bitMap);
                bitMap.Dispose();
            }
            finally
            {
                // Runs even if conversion throws, so callers must never use or free the handle
                // after this call.
                NativeMethods.DeleteObject(hBitMap);
            }
            return returnValue;
        }

        /// <summary>
        /// Converts a byte array into an ImageSource
        /// </summary>
        /// <param name="imageData">The array of bytes</param>
        /// <returns>The converted ImageSource</returns>
        private static ImageSource ByteToImage(byte[] imageData)
        {
            BitmapImage returnValue = new BitmapImage();
            MemoryStream memoryStream = new MemoryStream(imageData);

            returnValue.BeginInit();
            returnValue.StreamSource = memoryStream;
            returnValue.EndInit();

            return returnValue;
        }

        /// <summary>
        /// Creates a BitmapSource from a Win32 bitmap
        /// </summary>
        /// <param name="bitmap">the Win32 bitmap</param>
        /// <returns>Converted BitmapSource</returns>
        private static BitmapSource CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Round-tripping through PNG keeps the transparency set by MakeTransparent.
                    bitmap.Save(memoryStream, Win32Imaging.ImageFormat.Png);

                    // Rewind so the decoder reads from the first byte.
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    return CreateBitmapSourceFromBitmap(memoryStream);
                }
            }
            catch (Exception)
            {
                // Any save or decode failure, including an image without exactly one frame, yields
                // null instead of an exception.
                return null;
            }
        }

        /// <summary>
        /// Creates a bitmap image source from a stream
        /// </summary>
        /// <param name="stream">The stream of bytes that make up the bitmap</param>
        /// <returns>The bitmap image source</returns>
        private static BitmapSource CreateBitmapSourceFromBitmap(Stream stream)
        {
            // OnLoad decodes all pixels now, so the stream can be disposed as soon as this
            // returns; Single throws unless there is exactly one frame.
            WriteableBitmap bitmapSource = new WriteableBitmap(BitmapDecoder.Create(stream,
                BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.OnLoad).Frames.Single());

            // Frozen so the image is immutable and can be used from threads other than the one
            // that created it.
            bitmapSource.Freeze();

            return bitmapSource;
        }
    }
}
