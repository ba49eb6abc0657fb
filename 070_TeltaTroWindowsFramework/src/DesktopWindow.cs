using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace TeltaTro.Windows.Framework
{
    public class DesktopWindow
    {
        public static double ScreenResolution
        {
            get
            {
                // The handle comes back as an int from GetDesktopWindow and is widened to IntPtr
                // here. Off Windows (Mono) user32 has no GetDesktopWindow: the null handle stands
                // for the screen there.
                IntPtr wndDesktop = Environment.OSVersion.Platform == PlatformID.Win32NT ? (IntPtr)Win32.GetDesktopWindow() : IntPtr.Zero;

                System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(wndDesktop);

                // Only the horizontal DPI is read; it is typically 96 at 100% scaling.
                double dpi = g.DpiX;

                // The Graphics is disposed before returning so that each read does not hold a
                // device context.
                g.Dispose();

                return dpi;
            }
        }

        internal class Win32
        {
            /// <summary>
            /// The GetDesktopWindow function returns a handle to the desktop window. 
            /// <para>The desktop window covers the entire screen. The desktop window is the area on top of which other 
            /// windows are painted</para>
            /// </summary>
            /// <returns>If the function succeeds, the return value is the handle to the desktop window.</returns>
            [DllImport("user32.dll")]
            public static extern int GetDesktopWindow();
        }
    }

}
