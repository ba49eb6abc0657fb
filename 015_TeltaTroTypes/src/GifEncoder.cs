using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TeltaTro.Types
{
    /// <summary>
    /// Joins image files into one animated GIF that loops for ever. Each image is reduced to a
    /// GIF of its own (by System.Drawing) whose colour table becomes the frame's local table.
    /// </summary>
    internal static class GifEncoder
    {
        /// <summary>
        /// delayBetweenFrames is in milliseconds (GIF keeps hundredths of a second).
        /// </summary>
        public static void ExportImagesToGIF(IList<string> imageFiles, string gifFile, uint delayBetweenFrames)
        {
            var delay = (ushort)Math.Min(ushort.MaxValue, delayBetweenFrames / 10);
            using (var output = new BinaryWriter(File.Create(gifFile)))
            {
                var first = true;
                foreach (var file in imageFiles)
                {
                    byte[] gif;
                    using (var image = Image.FromFile(file))
                    using (var memory = new MemoryStream())
                    {
                        image.Save(memory, ImageFormat.Gif);
                        gif = memory.ToArray();
                    }
                    WriteFrame(output, gif, first, delay);
                    first = false;
                }
                output.Write((byte)0x3B);
            }
        }

        private static int ColorTableSize(byte packed)
        {
            return (packed & 0x80) != 0 ? 3 * (1 << ((packed & 7) + 1)) : 0;
        }

        private static void WriteFrame(BinaryWriter output, byte[] gif, bool first, ushort delay)
        {
            // Header (6) and logical screen descriptor (7), then the global colour table.
            var globalTableSize = ColorTableSize(gif[10]);
            var globalTable = new byte[globalTableSize];
            Array.Copy(gif, 13, globalTable, 0, globalTableSize);
            if (first)
            {
                output.Write(gif, 0, 13 + globalTableSize);
                // NETSCAPE2.0 application extension: loop for ever.
                output.Write(new byte[] { 0x21, 0xFF, 0x0B });
                output.Write(System.Text.Encoding.ASCII.GetBytes("NETSCAPE2.0"));
                output.Write(new byte[] { 0x03, 0x01, 0x00, 0x00, 0x00 });
            }
            var pos = 13 + globalTableSize;
            var transparent = -1;
            while (pos < gif.Length && gif[pos] != 0x2C)
            {
                if (gif[pos] != 0x21)
                {
                    return;
                }
                // A graphic control extension of the frame gives its transparent colour.
                if (gif[pos + 1] == 0xF9 && (gif[pos + 3] & 1) != 0)
                {
                    transparent = gif[pos + 6];
                }
                pos += 2;
                while (gif[pos] != 0)
                {
                    pos += gif[pos] + 1;
                }
                pos++;
            }
            if (pos >= gif.Length)
            {
                return;
            }
            // Graphic control extension: the delay, and the transparent colour if any.
            output.Write(new byte[] { 0x21, 0xF9, 0x04, (byte)(transparent >= 0 ? 0x09 : 0x08) });
            output.Write(delay);
            output.Write((byte)Math.Max(transparent, 0));
            output.Write((byte)0);
            // Image descriptor; without a local table of its own the frame takes the global one.
            var packed = gif[pos + 9];
            var localTableSize = ColorTableSize(packed);
            output.Write(gif, pos, 9);
            if (localTableSize > 0)
            {
                output.Write(packed);
                output.Write(gif, pos + 10, localTableSize);
            }
            else
            {
                output.Write((byte)((packed & 0x78) | 0x80 | (gif[10] & 7)));
                output.Write(globalTable);
            }
            pos += 10 + localTableSize;
            // LZW minimum code size and the data sub-blocks up to their terminator.
            var start = pos++;
            while (gif[pos] != 0)
            {
                pos += gif[pos] + 1;
            }
            output.Write(gif, start, pos + 1 - start);
        }
    }
}
