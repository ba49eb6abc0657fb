// Stand-in for the host's wrapper of the native XPS-to-printer library: a renderer to a device
// context, not rebuilt. It prints nothing and says so by returning false.
using System;
using System.IO;

namespace TeltaTro.MelsaNex
{
    public static class AmyuniWrapper
    {
        public static bool PrintXpsToHdc(IntPtr hdc, Stream xpsStream, bool smoothImages, bool printTransparenciesAsPng, bool imageBrushFills)
        {
            return false;
        }
    }
}
