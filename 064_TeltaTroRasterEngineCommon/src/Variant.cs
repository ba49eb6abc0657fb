using System.Collections.Generic;
using System.Linq;
using System;
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Holds a typed cell value both as raw little-endian bytes and as a boxed .NET value. The two
    /// are kept consistent by each constructor.
    /// </summary>
    public class Variant
    {
        /// <summary>
        /// Variant type.
        /// </summary>
        public RasterBandDataType Type { get; private set; }

        /// <summary>
        /// Bytes that represent the variant data (up to 256 bytes in length)
        /// </summary>
        public byte[] Data { get; private set; }

        public object Value { get; private set; }

        /// <summary>
        /// Types not listed below, such as colour or UTF-16 types, give a null Value. Multi-byte
        /// types need Data to hold at least as many bytes as the type width, or BitConverter
        /// throws.
        /// </summary>
        private object GetValue()
        {

            object result = null;
            switch (Type)
            {
                case RasterBandDataType.SignedInt8:
                // CharInt8 is read as a signed byte, the same as SignedInt8.
                case RasterBandDataType.CharInt8:
                    result = (sbyte)Data[0];
                    break;

                case RasterBandDataType.SignedInt16:
                    result = BitConverter.ToInt16(Data, 0);
                    break;

                case RasterBandDataType.SignedInt32:
                    result = BitConverter.ToInt32(Data, 0);
                    break;

                case RasterBandDataType.SignedInt64:
                    result = BitConverter.ToInt64(Data, 0);
                    break;

                case RasterBandDataType.UnsignedInt8:
                    result = Data[0];
                    break;

                case RasterBandDataType.UnsignedInt16:
                    result = BitConverter.ToUInt16(Data, 0);
                    break;

                case RasterBandDataType.UnsignedInt32:
                    result = BitConverter.ToUInt32(Data, 0);
                    break;

                case RasterBandDataType.UnsignedInt64:
                    result = BitConverter.ToUInt64(Data, 0);
                    break;

                case RasterBandDataType.RealSingle:
                    result = BitConverter.ToSingle(Data, 0);
                    break;

                case RasterBandDataType.RealDouble:
                    result = BitConverter.ToDouble(Data, 0);
                    break;

                case RasterBandDataType.AsciiString:
                    // Stops at the first zero byte, so trailing padding from a fixed-size native
                    // buffer is dropped. An all-zero Data gives an empty string.
                    result = System.Text.Encoding.UTF8.GetString(Data.TakeWhile(x => x > 0).ToArray());
                    break;
            }
            return result;
        }

        /// <summary>
        /// Create a new instance with the specified array of bytes and data type.
        /// </summary>
        public Variant(RasterBandDataType type, IEnumerable<byte> data, byte size)
        {
            Type = type;
            // Only the first size bytes are kept. This trims the native 256-byte buffer to the
            // meaningful length before decoding.
            Data = data.Take(size).ToArray();
            Value = GetValue();
        }

        /// <summary>
        /// Create a new instance with the specified SByte/Signed Int8/Char Int8 value.
        /// </summary>
        public Variant(sbyte value)
        {
            Type = RasterBandDataType.SignedInt8;
            Data = new[] { (byte)value };
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified short/Signed Int16 value.
        /// </summary>
        public Variant(short value)
        {
            Type = RasterBandDataType.SignedInt16;
            Data = BitConverter.GetBytes(value);
            Value = value; ;
        }

        /// <summary>
        /// Create a new instance with the specified int/Signed Int32 value.
        /// </summary>
        public Variant(int value)
        {
            Type = RasterBandDataType.SignedInt32;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified long/Signed Int64 value.
        /// </summary>
        public Variant(long value)
        {
            Type = RasterBandDataType.SignedInt64;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified byte/Unsigned Int8 value.
        /// </summary>
        public Variant(byte value)
        {
            Type = RasterBandDataType.UnsignedInt8;
            Data = new[] { value };
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified ushort/Unsigned Int16 value.
        /// </summary>
        public Variant(ushort value)
        {
            Type = RasterBandDataType.UnsignedInt16;
            Data = BitConverter.GetBytes(value);
            Value = value; ;
        }

        /// <summary>
        /// Create a new instance with the specified uint/Unsigned Int32 value.
        /// </summary>
        public Variant(uint value)
        {
            Type = RasterBandDataType.UnsignedInt32;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified ulong/Unsigned Int64 value.
        /// </summary>
        public Variant(ulong value)
        {
            Type = RasterBandDataType.UnsignedInt64;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified Real Single value.
        /// </summary>
        public Variant(float value)
        {
            Type = RasterBandDataType.RealSingle;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified double/Real Double value.
        /// </summary>
        public Variant(double value)
        {
            Type = RasterBandDataType.RealDouble;
            Data = BitConverter.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Create a new instance with the specified string value.
        /// </summary>
        public Variant(string value)
        {
            Type = RasterBandDataType.AsciiString;
            // The bytes carry no zero terminator, so GetValue and the native side have to rely on
            // the length.
            Data = System.Text.Encoding.UTF8.GetBytes(value);
            Value = value;
        }

        /// <summary>
        /// Copies Data into a fixed 256-byte buffer. Data longer than 256 bytes makes CopyTo throw,
        /// and nSize is cast to byte, so exactly 256 bytes would wrap to 0.
        /// </summary>
        internal VariantInternal GetMarshalData()
        {
            VariantInternal result = new VariantInternal
            {
                nSize = (byte)Data.Length,
                nType = Type,
                ucData = new byte[256],
            };
            Data.CopyTo(result.ucData, 0);
            return result;
        }

    }
}
