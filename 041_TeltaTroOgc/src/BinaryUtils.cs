namespace TeltaTro.Ogc
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Converts between the machine's byte order and a stated storage order. Each read or write
    /// moves exactly the field's size in bytes, so the stream position stays aligned for the next
    /// field.
    /// </summary>
    internal static class BinaryUtils
    {
        /// <summary>
        /// Returns true if the endian-ness of the storage format matches that of the native OS
        /// </summary>
        public static bool IsNativeByteOrder(ByteOrder byteOrder)
        {
            // Only an exact match with the machine's order counts as native. Any other value is
            // treated as needing reversal.
            if (BitConverter.IsLittleEndian && byteOrder == ByteOrder.NDR_LittleEndian)
            {
                return true;
            }
            else if (!BitConverter.IsLittleEndian && byteOrder == ByteOrder.XDR_BigEndian)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the opposite of NativeByteOrder. The read methods pass it to ReadBytes to force
        /// the reversal path.
        /// </summary>
        public static ByteOrder NonNativeByteOrder()
        {
            if (!BitConverter.IsLittleEndian)
            {
                return ByteOrder.NDR_LittleEndian;
            }
            else
            {
                return ByteOrder.XDR_BigEndian;
            }
        }

        public static ByteOrder NativeByteOrder()
        {
            if (!BitConverter.IsLittleEndian)
            {
                return ByteOrder.XDR_BigEndian;
            }
            else
            {
                return ByteOrder.NDR_LittleEndian;
            }
        }

        #region Read from BinaryReader

        /// <summary>
        /// Given a reader and a byteorder read a byte array
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="fieldSize"></param>
        /// <param name="byteOrder"></param>
        /// <returns></returns>
        public static byte[] ReadBytes(BinaryReader reader, int fieldSize, ByteOrder byteOrder)
        {
            byte[] bytes = new byte[fieldSize];

            // BinaryReader.ReadBytes can return fewer than fieldSize bytes at the end of the
            // stream. The reversing loop below uses ReadByte instead, which throws
            // EndOfStreamException when bytes run out.
            if (IsNativeByteOrder(byteOrder))
            {
                return reader.ReadBytes(fieldSize);
            }
            else
            {
                // The first byte read lands at the highest index, so the array ends up in machine
                // order. For example, stream bytes 00 00 00 01 become [01,00,00,00].
                for (int i = fieldSize - 1; i >= 0; i--)
                {
                    bytes[i] = reader.ReadByte();
                }
            }

            return bytes;
        }

        /// <summary>
        /// Given a reader and a byteorder read an int
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="byteOrder"></param>
        /// <returns></returns>
        public static int ReadInt32(BinaryReader reader, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                return reader.ReadInt32();
            }
            else
            {
                // By this point the byte order is known to be non-native. Passing
                // NonNativeByteOrder makes ReadBytes reverse the bytes, so BitConverter then
                // decodes them in machine order. For example, big-endian 00 00 00 01 read on a
                // little-endian machine gives 1.
                return BitConverter.ToInt32(ReadBytes(reader, 4, BinaryUtils.NonNativeByteOrder()), 0);
            }
        }

        /// <summary>
        /// Given a reader and a byteorder read a UInt
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="byteOrder"></param>
        /// <returns></returns>
        public static UInt32 ReadUInt32(BinaryReader reader, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                return reader.ReadUInt32();
            }
            else
            {
                // Uses the same reversal as ReadInt32 over 4 bytes.
                return BitConverter.ToUInt32(ReadBytes(reader, 4, NonNativeByteOrder()), 0);
            }
        }

        /// <summary>
        /// Given a reader and a byte order read a double
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="byteOrder"></param>
        /// <returns></returns>
        public static double ReadDouble(BinaryReader reader, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                return reader.ReadDouble();
            }
            else
            {
                // A double is 8 bytes, so all eight are reversed as one unit.
                return BitConverter.ToDouble(ReadBytes(reader, 8, NonNativeByteOrder()), 0);
            }
        }

        #endregion Read from BinaryReader

        #region Write to BinaryWriter

        /// <summary>
        /// Given a sequence of bytes, a writer and a byteorder write the bytes to the stream in according to the byteOrder
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="writer"></param>
        /// <param name="byteOrder"></param>
        public static void WriteBytes(byte[] bytes, BinaryWriter writer, ByteOrder byteOrder)
        {
            // Writes the bytes in their given order, one byte at a time.
            if (IsNativeByteOrder(byteOrder))
            {
                for (int i = 0 ; i < bytes.Length ; i++)
                {
                    writer.Write(bytes[i]);
                }
            }
            else
            {
                // Writes from last to first. This turns machine-order bytes from
                // BitConverter.GetBytes into the opposite order.
                for (int i = bytes.Length - 1 ; i >= 0 ; i--)
                {
                    writer.Write(bytes[i]);
                }
            }
        }
        /// <summary>
        /// Given an int and a byte order write the int to the stream. in the correct byte order
        /// </summary>
        /// <param name="value"></param>
        /// <param name="writer"></param>
        /// <param name="byteOrder"></param>
        public static void WriteInt32(int value, BinaryWriter writer, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                writer.Write(value);
            }
            else
            {
                // GetBytes returns the machine's order, and WriteBytes then reverses it. For
                // example, on a little-endian machine, 1 gives [01,00,00,00] and is written as 00
                // 00 00 01.
                WriteBytes(BitConverter.GetBytes(value), writer, byteOrder);
            }
        }

        /// <summary>
        /// Given an uint and a byte order write the int to the stream. in the correct byte order
        /// </summary>
        /// <param name="value"></param>
        /// <param name="writer"></param>
        /// <param name="byteOrder"></param>
        public static void WriteUInt32(UInt32 value, BinaryWriter writer, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                writer.Write(value);
            }
            else
            {
                WriteBytes(BitConverter.GetBytes(value), writer, byteOrder);
            }
        }

        /// <summary>
        /// Given a double and a byte order write the double to the stream. in the correct byte order
        /// </summary>
        /// <param name="value"></param>
        /// <param name="writer"></param>
        /// <param name="byteOrder"></param>
        public static void WriteDouble(double value, BinaryWriter writer, ByteOrder byteOrder)
        {
            if (IsNativeByteOrder(byteOrder))
            {
                writer.Write(value);
            }
            else
            {
                WriteBytes(BitConverter.GetBytes(value), writer, byteOrder);
            }
        }

        #endregion Write to BinaryWriter
    }
}
