/*
 * Declares the native entry points used in this namespace: GetDesktopWindow supplies the desktop
 * handle that ExportSize wraps in a Graphics to read screen DPI, and GdipEmfToWmfBits converts an
 * enhanced metafile handle into Windows metafile bytes.
 */
namespace TeltaTro.Mapping {

using System;
using System.Runtime.InteropServices;

/// <summary>Win32 wrapper class.</summary>
internal sealed class Win32
{
    [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
    public static extern int GetDesktopWindow();

    [DllImport("gdiplus.dll", EntryPoint = "GdipEmfToWmfBits")]
    public static extern uint GdipEmfToWmfBits(IntPtr hEmf,
                                               uint bufferSize,
                                               [In] [Out] byte[] buffer,
                                               int mappingMode,
                                               EmfToWmfBitsFlags flags);

    /// <summary>
    /// Bit flags that can be OR-combined for the flags parameter; zero requests the default
    /// conversion.
    /// </summary>
    public enum EmfToWmfBitsFlags
    {
        EmfToWmfBitsFlagsDefault = 0x00000000,
        EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
        EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
        EmfToWmfBitsFlagsNoXORClip = 0x00000004
    }
}
}
