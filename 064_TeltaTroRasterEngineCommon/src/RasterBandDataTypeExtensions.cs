/*
 * Converts single raster cell values between native memory and managed objects, keyed on the band
 * data type. SizeInBits asks the native engine for a type's width. TransformToObject uses that
 * width to size its read of fixed-width values, copies the bytes out of the native pointer and
 * builds a Color, number or string. TransformToBytes goes the other way for writing, and the
 * multi-channel colour byte orders of the two methods match, so a colour read and written back
 * keeps its channels. Type maps a band type to the .NET element type used for shared-memory
 * buffers.
 */
using TeltaTro.RasterEngine.ServiceContracts;

using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Provides methods for retrieving and transforming band data.
    /// </summary>
    public static class RasterBandDataTypeExtensions
    {
        /// <summary>
        /// Gets the number of bits for the specified band data type.
        /// </summary>
        /// <param name="bandDataType">The data type of the data that will be stored in the band.</param>
        /// <returns>The number of bits for the specified band data type.</returns>
        public static uint SizeInBits(this RasterBandDataType bandDataType)
        {
            // The width comes from the native engine, not from a managed table, so every caller
            // that derives byte counts from it follows whatever the engine reports.
            return (uint)NativeMethods.MIR_DataTypeSizeInBits(bandDataType);
        }

        /// <summary>
        /// Provides the equivalent .NET type for the Raster Engine data type.
        ///
        /// Used for shared memory buffers.
        /// </summary>
        /// <param name="bandDataType">Band data type to find equivalent .NET type for.</param>
        internal static Type Type(this RasterBandDataType bandDataType)
        {
            // Any band type without a case below keeps this Byte default. That includes the 8-bit,
            // string and multi-channel colour types.
            Type bandType = typeof(Byte); // default
            switch (bandDataType)
            {
                // The channel-plus-alpha types hold two bytes per cell, so they share the 16-bit
                // unsigned element type with UnsignedInt16.
                case RasterBandDataType.UnsignedInt16:
                case RasterBandDataType.RedAlpha:
                case RasterBandDataType.GreenAlpha:
                case RasterBandDataType.BlueAlpha:
                case RasterBandDataType.GreyAlpha:
                    bandType = typeof(UInt16);
                    break;
                case RasterBandDataType.SignedInt16:
                    bandType = typeof(Int16);
                    break;
                case RasterBandDataType.UnsignedInt32:
                    bandType = typeof(UInt32);
                    break;
                case RasterBandDataType.SignedInt32:
                    bandType = typeof(Int32);
                    break;
                case RasterBandDataType.RealSingle:
                    bandType = typeof(Single);
                    break;
            }
            return bandType;
        }

        /// <summary>
        /// Transforms the native data into object.
        /// </summary>
        /// <param name="bandType">Raster band type.</param>
        /// <param name="ppDataPtr">Pointer to value.</param>
        /// <param name="nDataSize">Data size in bytes.</param>
        internal static object TransformToObject(this RasterBandDataType bandType, IntPtr ppDataPtr, uint nDataSize)
        {
            // Integer division turns the bit width into whole bytes; for example, a reported width
            // of 32 gives 4 and a width of 16 gives 2. The fixed-width cases copy exactly this
            // many bytes from ppDataPtr.
            int bandSize = (int)(bandType.SizeInBits()/8);
            // This buffer serves every fixed-width case. The string cases replace it, because
            // their length comes from nDataSize rather than from the type.
            byte[] bytes = new byte[bandSize];
            switch (bandType)
            {
                // Single-channel colours put byte 0 into their own channel and 0 into the others.
                // The three-argument FromArgb sets alpha to 255.
                case RasterBandDataType.Red:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[0], 0, 0);
                case RasterBandDataType.Green:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(0, bytes[0], 0);
                case RasterBandDataType.Blue:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(0, 0, bytes[0]);
                // An alpha-only value becomes black with the read byte as its alpha, for example
                // 128 gives A=128, R=G=B=0.
                case RasterBandDataType.Alpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[0], 0, 0, 0);
                // Grey values repeat the single byte in R, G and B at full alpha, for example 90
                // gives (255, 90, 90, 90).
                case RasterBandDataType.Grey:
                case RasterBandDataType.BlackGrey8:
                case RasterBandDataType.WhiteGrey8:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[0], bytes[0], bytes[0]);
                // The result is a boxed byte, not a Color, so callers must unbox the type that
                // matches the band.
                case RasterBandDataType.UnsignedInt8:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return bytes[0];
                case RasterBandDataType.RedAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    // Two-byte layouts store the channel first and alpha second, so byte 1 becomes
                    // A. TransformToBytes writes them in the same order.
                    return System.Drawing.Color.FromArgb(bytes[1], bytes[0], 0, 0);
                // Like RedAlpha, byte 0 is the channel and byte 1 is the alpha.
                case RasterBandDataType.GreenAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[1], 0, bytes[0], 0);
                case RasterBandDataType.BlueAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[1], 0, 0, bytes[0]);
                case RasterBandDataType.GreyAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[1], bytes[0], bytes[0], bytes[0]);
                // BitConverter reads in the host's byte order, which matches how native memory on
                // the same machine lays out the number.
                case RasterBandDataType.UnsignedInt16:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToUInt16(bytes, 0);
                case RasterBandDataType.SignedInt16:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToInt16(bytes, 0);
                case RasterBandDataType.SignedInt32:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToInt32(bytes, 0);
                case RasterBandDataType.UnsignedInt32:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToUInt32(bytes, 0);
                case RasterBandDataType.UnsignedInt64:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToUInt64(bytes, 0);
                case RasterBandDataType.SignedInt64:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToInt64(bytes, 0);
                case RasterBandDataType.RealSingle:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToSingle(bytes, 0);
                case RasterBandDataType.RealDouble:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return BitConverter.ToDouble(bytes, 0);
                // Memory order is B, G, R, A: bytes {10, 20, 30, 255} give A=255, R=30, G=20,
                // B=10.
                case RasterBandDataType.BlueGreenRedAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[3], bytes[2], bytes[1], bytes[0]);
                case RasterBandDataType.BlueGreenRed:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[2], bytes[1], bytes[0]);
                // Memory order is R, G, B, A: bytes {30, 20, 10, 255} give A=255, R=30, G=20,
                // B=10.
                case RasterBandDataType.RedGreenBlueAlpha:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[3], bytes[0], bytes[1], bytes[2]);
                // Only three bytes are used here, and the three-argument FromArgb makes the result
                // fully opaque.
                case RasterBandDataType.RedGreenBlue:
                    Marshal.Copy(ppDataPtr, bytes, 0, bytes.Length);
                    return System.Drawing.Color.FromArgb(bytes[0], bytes[1], bytes[2]);
                // Strings copy nDataSize bytes exactly and decode them as they are. Any NUL bytes
                // within that length stay in the returned string as characters.
                case RasterBandDataType.AsciiString:
                    bytes = new byte[nDataSize];
                    Marshal.Copy(ppDataPtr, bytes, 0, (int)nDataSize);
                    return System.Text.Encoding.ASCII.GetString(bytes);
                case RasterBandDataType.UTF8String:
                    bytes = new byte[nDataSize];
                    Marshal.Copy(ppDataPtr, bytes, 0, (int)nDataSize);
                    return System.Text.Encoding.UTF8.GetString(bytes);
                case RasterBandDataType.UTF16String:
                    bytes = new byte[nDataSize];
                    Marshal.Copy(ppDataPtr, bytes, 0, (int)nDataSize);
                    return System.Text.Encoding.Unicode.GetString(bytes);
                case RasterBandDataType.UTF32String:
                    bytes = new byte[nDataSize];
                    Marshal.Copy(ppDataPtr, bytes, 0, (int)nDataSize);
                    return System.Text.Encoding.UTF32.GetString(bytes);
                // Types with no case above, such as SignedInt8, throw NotImplementedException
                // rather than returning a default.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Transforms the managed object into bytes.
        /// </summary>
        /// <param name="bandType">Raster data type.</param>
        /// <param name="objectData">Data object to be serialized into bytes.</param>
        internal static byte[] TransformToBytes(this RasterBandDataType bandType, object objectData)
        {
            // objectData must already be of the kind the band type expects. The colour cases cast
            // directly to Color and throw InvalidCastException otherwise, while the numeric cases
            // go through Convert.
            switch (bandType)
            {
                case RasterBandDataType.Red:
                    return new[] { ((System.Drawing.Color)objectData).R };
                case RasterBandDataType.Green:
                    return new[] { ((System.Drawing.Color)objectData).G };
                case RasterBandDataType.Blue:
                    return new[] { ((System.Drawing.Color)objectData).B };
                case RasterBandDataType.Alpha:
                    return new[] { ((System.Drawing.Color)objectData).A };
                // Grey writes only the R channel, so a Color whose G and B differ from R loses
                // them.
                case RasterBandDataType.Grey:
                    return new[] { ((System.Drawing.Color)objectData).R };
                // Convert.ToByte range-checks first, so a value such as 300 throws
                // OverflowException before any bytes are produced.
                case RasterBandDataType.UnsignedInt8:
                    return BitConverter.GetBytes(Convert.ToInt16(Convert.ToByte(objectData)));
                case RasterBandDataType.RedAlpha:
                    var color = (System.Drawing.Color)objectData;
                    // The channel comes first here. TransformToObject reads the channel from byte 0 and
                    // alpha from byte 1, so a round trip keeps the two.
                    return new[] { color.R, color.A };
                // The channel comes first and alpha second here too, matching the order read in
                // TransformToObject.
                case RasterBandDataType.GreenAlpha:
                    var color1 = (System.Drawing.Color)objectData;
                    return new[] { color1.G, color1.A };
                case RasterBandDataType.BlueAlpha:
                    var color2 = (System.Drawing.Color)objectData;
                    return new[] { color2.B, color2.A };
                // GreyAlpha takes its grey level from R.
                case RasterBandDataType.GreyAlpha:
                    var color3 = (System.Drawing.Color)objectData;
                    return new[] { color3.R, color3.A };
                // The Convert calls range-check and round. For example, Convert.ToUInt16(-1)
                // throws OverflowException, and Convert.ToInt32(2.5) gives 2 because it rounds
                // halves to even.
                case RasterBandDataType.UnsignedInt16:
                    return BitConverter.GetBytes(Convert.ToUInt16(objectData));
                case RasterBandDataType.UnsignedInt32:
                    return BitConverter.GetBytes(Convert.ToUInt32(objectData));
                case RasterBandDataType.UnsignedInt64:
                    return BitConverter.GetBytes(Convert.ToUInt64(objectData));
                case RasterBandDataType.RealSingle:
                    return BitConverter.GetBytes(Convert.ToSingle(objectData));
                case RasterBandDataType.RealDouble:
                    return BitConverter.GetBytes(Convert.ToDouble(objectData));
                case RasterBandDataType.SignedInt16:
                    return BitConverter.GetBytes(Convert.ToInt16(objectData));
                case RasterBandDataType.SignedInt32:
                    return BitConverter.GetBytes(Convert.ToInt32(objectData));
                case RasterBandDataType.SignedInt64:
                    return BitConverter.GetBytes(Convert.ToInt64(objectData));
                // ToArgb packs the colour as 0xAARRGGBB. On a little-endian host, GetBytes gives
                // {B, G, R, A}, the same order TransformToObject reads. For example, A=255, R=30,
                // G=20, B=10 gives {10, 20, 30, 255}. Four bytes are returned even for
                // BlueGreenRed.
                case RasterBandDataType.BlueGreenRed:
                case RasterBandDataType.BlueGreenRedAlpha:
                    return BitConverter.GetBytes(((System.Drawing.Color)objectData).ToArgb());
                case RasterBandDataType.RedGreenBlue:
                case RasterBandDataType.RedGreenBlueAlpha:
                    // Reversing the first three bytes of {B, G, R, A} gives {R, G, B, A}; the
                    // colour above becomes {30, 20, 10, 255}.
                    var updated = BitConverter.GetBytes(((System.Drawing.Color)objectData).ToArgb());
                    Array.Reverse(updated, 0, 3);
                    return updated;
                // The returned array holds exactly the encoded bytes with no terminator. ASCII
                // replaces characters it cannot encode with '?'.
                case RasterBandDataType.AsciiString:
                    return System.Text.Encoding.ASCII.GetBytes(Convert.ToString(objectData));
                case RasterBandDataType.UTF8String:
                    return System.Text.Encoding.UTF8.GetBytes(Convert.ToString(objectData));
                case RasterBandDataType.UTF16String:
                    return System.Text.Encoding.Unicode.GetBytes(Convert.ToString(objectData));
                case RasterBandDataType.UTF32String:
                    return System.Text.Encoding.UTF32.GetBytes(Convert.ToString(objectData));
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
