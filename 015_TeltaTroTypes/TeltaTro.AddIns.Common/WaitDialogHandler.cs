using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace TeltaTro.AddIns.Common
{
    /// <summary>
    /// Shows a small "please wait" window over an owner while the owner's thread is busy: the
    /// window runs on a thread of its own, so it keeps drawing. Stop closes it.
    /// </summary>
    public class WaitDialogHandler
    {
        private Dispatcher _dispatcher;
        private Window _window;

        public void Start(string text, IntPtr owner)
        {
            Stop();
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                _window = new Window
                {
                    Content = new TextBlock { Text = text, Margin = new Thickness(20) },
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.ToolWindow,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    WindowStartupLocation = owner == IntPtr.Zero ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner
                };
                if (owner != IntPtr.Zero)
                {
                    new WindowInteropHelper(_window).Owner = owner;
                }
                _dispatcher = Dispatcher.CurrentDispatcher;
                _window.Show();
                ready.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
        }

        public void Stop()
        {
            var dispatcher = _dispatcher;
            if (dispatcher != null)
            {
                dispatcher.Invoke(() => _window.Close());
                dispatcher.InvokeShutdown();
            }
            _dispatcher = null;
            _window = null;
        }
    }
}
