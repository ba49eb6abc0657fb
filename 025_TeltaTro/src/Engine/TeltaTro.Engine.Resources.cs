/*
 * Extends the localization resource lookup with numbered pattern bitmaps and turns them into
 * monochrome GDI bitmap handles. GetPatternBitmap builds a resource name from a pattern number.
 * GetPatternHBitmap takes the loaded Bitmap as a GDI handle and passes it to ConvertBitmapTo1BPP.
 * That method draws the image into a 24bpp DIB section, copies that into a two-colour DIB section,
 * and moves those bits into a device-dependent 1bpp bitmap. The P/Invoke declarations and the two
 * explicit-layout classes exist to feed those GDI calls, and each non-zero handle handed out is a
 * new GDI object that this class never deletes.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Reflection;
using TeltaTro.Engine;
using TeltaTro.L10N;

namespace TeltaTro.Engine
{
    /// <summary>
    /// Summary description for Resources.
    /// </summary>

    public class Resources : TeltaTro.L10N.Resources
    {

        #region BITMAP manipulation methods
        /// <summary>
        /// Explicit offsets reproduce the 40-byte Win32 BITTELTATROHEADER layout; biSize must stay
        /// 40.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal class BITTELTATROHEADER
        {
            [FieldOffset(0)] public UInt32 biSize;
            [FieldOffset(4)] public Int32 biWidth;
            [FieldOffset(8)] public Int32 biHeight;
            [FieldOffset(12)] public Int16 biPlanes;
            [FieldOffset(14)] public Int16 biBitCount;
            [FieldOffset(16)] public UInt32 biCompression;
            [FieldOffset(20)] public UInt32 biSizeImage;
            [FieldOffset(24)] public Int32 biXPelsPerMeter;
            [FieldOffset(28)] public Int32 biYPelsPerMeter;
            [FieldOffset(32)] public UInt32 biClrUsed;
            [FieldOffset(36)] public UInt32 biClrImportant;

            /// <summary>
            /// Planes is fixed at 1 and compression, image size, resolution and colour-count fields
            /// are zeroed, so the header describes an uncompressed bitmap whose sizes GDI works out
            /// from width, height and bit count.
            /// </summary>
            public BITTELTATROHEADER(Int32 nWidth, Int32 nHeight, Int32 nBPP)
            {
                this.biSize = 40;
                this.biWidth = nWidth;
                this.biHeight = nHeight;
                this.biPlanes = 1;
                this.biBitCount = (short)nBPP;
                this.biCompression = this.biSizeImage = this.biClrUsed = this.biClrImportant = 0;
                this.biXPelsPerMeter = this.biYPelsPerMeter = 0;
            }
        }

        [StructLayout(LayoutKind.Explicit)]
        internal class BITTELTATRO
        {
            /// <summary>
            /// The header fills bytes 0–39, so the colour table must start at offset 40 for GDI to
            /// find it.
            /// </summary>
            [FieldOffset(0)] public BITTELTATROHEADER bmih;
            /// <summary>
            /// SizeConst 2 marshals exactly two colour entries, enough for the two-entry palette of
            /// a 1bpp bitmap.
            /// </summary>
            [FieldOffset(40), MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public UInt32[] dwColors;

            public BITTELTATRO(Int32 nWidth, Int32 nHeight, Int32 nBPP)
            {
                this.bmih = new BITTELTATROHEADER(nWidth, nHeight, nBPP);
            }
        }

        /// <summary>
        /// Win32 declarations for GDI bitmap functions
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        /// <summary>
        /// The out pointer receives the pixel memory of the new section, which stays valid only
        /// while that section exists.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPStruct)]Resources.BITTELTATRO pbmi, UInt32 iUsage, out IntPtr ppvBits, IntPtr hSection, UInt32 dwOffset);
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateBitmap(Int32 nWidth, Int32 nHeight, UInt32 cPlanes, UInt32 cBitsPerPixel, IntPtr ppvBits);
        [DllImport("gdi32.dll")]
        private static extern long GetBitmapBits(IntPtr hBmp, Int32 cBytes, IntPtr lpBits);
        [DllImport("gdi32.dll")]
        private static extern long SetBitmapBits(IntPtr hBmp, Int32 cBytes, IntPtr lpBits);
        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hHwnd);
        [DllImport("user32.dll")]
        private static extern Int32 ReleaseDC(IntPtr hDC, IntPtr hHwnd);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC(IntPtr hdc);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll")]
        private static extern bool GdiFlush();

        [DllImport("gdi32.dll")]
        private static extern uint SetDIBColorTable(IntPtr hdc, int uStartIndex, int cEntries, [In, MarshalAs(UnmanagedType.LPArray)] uint[] pColors);
        [DllImport("gdi32.dll")]
        private static extern int SetDIBits(IntPtr hdc, IntPtr hBmp, int uStartScan, int cScanLines, IntPtr lpvBits, [In, MarshalAs(UnmanagedType.LPStruct)] BITTELTATRO pbmi, UInt32 iUsage);

        [DllImport("gdi32.dll")]
        private static extern Int32 SetStretchBltMode(IntPtr hdc, Int32 iStretchMode);

        [DllImport("gdi32.dll")]
        private static extern bool StretchBlt(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest, Int32 nHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, Int32 nWidthSrc, Int32 nHeightSrc, uint dwRop);
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest, Int32 nHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, UInt32 dwRop);
        #endregion BITMAP manipulation methods

        
        
        /// <summary>
        /// The constructor accepts a resource assembly 
        /// </summary>
        /// <param name="resourceAssembly"></param>
        public Resources(System.Reflection.Assembly resourceAssembly) : 
            base(resourceAssembly)
        {
            
        }

        public Resources(System.Reflection.Assembly resourceAssembly, string tablePrefix   ) : 
            base(resourceAssembly,tablePrefix)
        {
        }

        #region Pattern Handling methods

        public Bitmap GetPatternBitmap(int patternId)
        {
            // PadLeft only adds zeros and never truncates: pattern 7 becomes "Pat07", and pattern
            // 123 becomes "Pat123".
            String patternName = "Pat" + patternId.ToString().PadLeft(2, '0');
            return (GetBitmap(patternName));
        }

        public System.IntPtr GetPatternHBitmap(int patternId)
        {
            Bitmap bmp = GetPatternBitmap(patternId);
            // A null bitmap yields IntPtr.Zero, so callers must test the handle before using it.
            if (bmp != null)
                return GetPatternHBitmap(bmp);
            return System.IntPtr.Zero;
        }

        internal System.IntPtr GetPatternHBitmap(System.Drawing.Bitmap bitmap)
        {
            // GetHbitmap creates a separate GDI bitmap. It is only an input to the conversion, so
            // it is deleted straight after, and the caller owns only the 1bpp result.
            System.IntPtr hBitmap1 = bitmap.GetHbitmap();
            System.IntPtr hbit1 = ConvertBitmapTo1BPP(hBitmap1, bitmap.Width, bitmap.Height);
            DeleteObject(hBitmap1);
            return hbit1;
        }

        public System.IntPtr[] GetPatternHBitmaps()
        {

            // Patterns are numbered from 1, so slot i holds pattern i+1 and slot 0 holds "Pat01".
            // Slots whose pattern did not load hold IntPtr.Zero.
            const int nPatCount = 165;
            System.IntPtr[] arrBmp = new System.IntPtr[nPatCount];

            for (int i = 0; i < nPatCount; i++)
            {
                arrBmp[i] = GetPatternHBitmap(i + 1);
            }

            return arrBmp;
        }

        /// <summary>
        /// Matches the loop count in GetPatternHBitmaps; the two must be changed together.
        /// </summary>
        public const int PatternBitmapCount = 165;

        private System.IntPtr ConvertBitmapTo1BPP(System.IntPtr hOrigBitmap, Int32 nWidth, Int32 nHeight)
        {
            // Every handle starts as Zero so the finally block can tell which ones were actually
            // created and release only those.
            System.IntPtr hBitmap32 = IntPtr.Zero;
            System.IntPtr hBitmap1 = IntPtr.Zero;
            System.IntPtr hBitmapResult = IntPtr.Zero;

            System.IntPtr hOldObj = IntPtr.Zero;
            System.IntPtr hOldObj2 = IntPtr.Zero;
            System.IntPtr hOldObj3 = IntPtr.Zero;

            System.IntPtr hScreenDC = IntPtr.Zero;
            System.IntPtr hDC1 = IntPtr.Zero;
            System.IntPtr hDC2 = IntPtr.Zero;
            System.IntPtr hDC3 = IntPtr.Zero;

            try
            {
                // The screen DC supplies the device format for the memory DCs and for the final
                // SetDIBits call; it is released last.
                hScreenDC = GetDC(System.IntPtr.Zero);
                hDC1 = CreateCompatibleDC(hScreenDC);
                hDC2 = CreateCompatibleDC(hScreenDC);
                hDC3 = CreateCompatibleDC(hScreenDC);

                // Create 24bpp bitmap
                BITTELTATRO bmi32 = new BITTELTATRO(nWidth, nHeight, 24);
                IntPtr bits32;
                hBitmap32 = CreateDIBSection(hScreenDC, bmi32, 0, out bits32, IntPtr.Zero, 0);

                // The 24bpp section is selected into its own DC so it can be a blit destination
                // and later a blit source.
                hOldObj2 = SelectObject(hDC2, hBitmap32);
                bmi32 = null;
                // The variable is cleared because it is reused below to receive the pixel pointer
                // of the 1bpp section.
                bits32 = IntPtr.Zero;

                hOldObj = SelectObject(hDC1, hOrigBitmap);

                // Source and destination rectangles are the same size, so this copies the original
                // into the 24bpp section without scaling.
                StretchBlt(hDC2, 0, 0, nWidth, nHeight, hDC1, 0, 0, nWidth, nHeight, 0xCC0020);

                // Create 1bpp bitmap
                BITTELTATRO bmi1 = new BITTELTATRO(nWidth, nHeight, 1);
                // Entry 0 is black and entry 1 is white, so each 0 bit in the monochrome data is
                // black and each 1 bit is white.
                bmi1.bmih.biClrUsed = 2;
                bmi1.dwColors = new uint[2];
                bmi1.dwColors[0] = 0x000000;
                bmi1.dwColors[1] = 0xFFFFFF;
                hBitmap1 = CreateDIBSection(hScreenDC, bmi1, 0, out bits32, IntPtr.Zero, 0);
                hOldObj3 = SelectObject(hDC3, hBitmap1);

                // Copy Bits from 24bpp to 1bpp
                BitBlt(hDC3, 0, 0, nWidth, nHeight, hDC2, 0, 0, 0xCC0020);
                // GDI may batch drawing, so the flush makes sure the blit has reached the
                // section's memory before SetDIBits reads it through bits32.
                GdiFlush();

                // The result is a device-dependent monochrome bitmap filled from the 1bpp
                // section's bits, described by the same bmi1 header and colour table.
                hBitmapResult = CreateBitmap(nWidth, nHeight, 1, 1, IntPtr.Zero);
                SetDIBits(hScreenDC, hBitmapResult, 0, nHeight, bits32, bmi1, 0);
                // The finally block still runs after this return; it frees every intermediate
                // object but leaves hBitmapResult for the caller.
                return hBitmapResult;

            }
            catch
            {
                // Any failure deletes a partly built result and falls through to the final return
                // with Zero, so the exception does not reach the caller.
                if (hBitmapResult != IntPtr.Zero)
                {
                    DeleteObject(hBitmapResult);
                    hBitmapResult = IntPtr.Zero;
                }
            }
            finally
            {
                // Each DC gets its original object back before deletion, so the two DIB sections
                // are no longer selected anywhere when they are deleted below.
                if (hDC1 != IntPtr.Zero)
                {
                    SelectObject(hDC1, hOldObj);
                    DeleteDC(hDC1);
                }
                if (hDC3 != IntPtr.Zero)
                {
                    SelectObject(hDC3, hOldObj3);
                    DeleteDC(hDC3);
                }
                if (hDC2 != IntPtr.Zero)
                {
                    SelectObject(hDC2, hOldObj2);
                    DeleteDC(hDC2);
                }

                if (hBitmap32 != IntPtr.Zero)
                    DeleteObject(hBitmap32);

                if (hBitmap1 != IntPtr.Zero)
                    DeleteObject(hBitmap1);

                if (hScreenDC != IntPtr.Zero)
                    ReleaseDC(System.IntPtr.Zero, hScreenDC);
            }

            // Reached only after the catch block, so the value here is always IntPtr.Zero.
            return hBitmapResult;

        }

    }
    #endregion Pattern Handling methods
}
