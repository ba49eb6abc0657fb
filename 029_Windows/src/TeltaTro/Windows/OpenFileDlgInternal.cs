/*
 * Frees the native FileDialogs block that the constructor allocated, from either the finalizer or
 * Dispose.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace TeltaTro.Windows
{
    unsafe
    internal partial class OpenFileDlgInternal
    {
        ~OpenFileDlgInternal()
        {
            Marshal.FreeHGlobal(new IntPtr(_fileDialogs));
        }

        public void Dispose()
        {
            // Suppressing finalization stops the finalizer from freeing this block again.
            GC.SuppressFinalize(this);
            Marshal.FreeHGlobal(new IntPtr(_fileDialogs));
            _fileDialogs = null;
        }
    }
}
