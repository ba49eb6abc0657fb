using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.NativeInterop;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Base
{
    using Size = System.Windows.Size;
    using Point = System.Windows.Point;

    /// <summary>
    /// Base class for modal dialogs. 
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class provides methods to facilitate a modal dialog's ownership for backward compatibility. 
    /// Specifically, the call to ShowDialog (defined in the base class Window) is not valid with respect to "owned" windows.
    /// </para>
    /// <para>
    /// This class defines a ShowDialog method with no implementation to mask the base Window ShowDialog method.
    /// The modal dialog must be invoked using ShowModalDialog specifying the ownership.
    /// </para>
    /// </remarks>
    public class WpfModalDialog : WpfWindow
    {
        const int DS_MODALFRAME = 0x80;

        WindowInteropHelper _windowInteropHelper;
        HWND _ownerHwnd = HWND.NULL;
        bool _reenable;
        bool _noSystemMenu;
        int _removeWindowStyles;
        int _addWindowStyles;

        /// <summary>
        /// The IModalDialogController for state 
        /// and operations that are performed before a modal dialog is invoked (and after it is dismissed).
        /// </summary>
        /// <remarks>
        /// If null, the operations that use the controller are skipped.
        /// </remarks>
        readonly IModalDialogController _controller;

        public WpfModalDialog()
        {
        }

        protected WpfModalDialog(IModalDialogController controller)
        {
            _controller = controller;
        }

        void SetDialogStyle()
        {
            var hwnd = new HWND(_windowInteropHelper.Handle);
            int style = NativeMethods.GetWindowLong(hwnd, GWL.GWL_STYLE);
            // The minimize and maximize boxes are always removed. Styles are added after removals,
            // so a style passed in both lists ends up set.
            style &= ~(_removeWindowStyles | unchecked((int)WS.WS_MINIMIZEBOX) | (int)WS.WS_MAXIMIZEBOX);
            style |= unchecked((int)WS.WS_POPUP) | DS_MODALFRAME | _addWindowStyles;
            NativeMethods.SetWindowLong(hwnd, GWL.GWL_STYLE, style);
        }

        /// <summary>
        /// Core initialization logic.
        /// </summary>
        /// <remarks>
        /// <para>
        /// It should be called at the beginning of child OnSourceInitialized method overrides.
        /// </para>
        /// </remarks>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The owner is disabled only if it was enabled, and _reenable records that. Closing
            // then re-enables only what this dialog disabled.
            if (HWND.NULL != _ownerHwnd && NativeMethods.IsWindowEnabled(_ownerHwnd))
            {
                NativeMethods.EnableWindow(_ownerHwnd, false);
                _reenable = true;
            }

            // The style change and the centring below both need the window handle, which exists
            // from this point on.
            SetDialogStyle();

            // Set the background color to change the border color
            Background = SystemColors.ControlBrush;

            if (_noSystemMenu)
            {
                Win32Helper.RemoveIcon(this);
            }

            // override the StartupLocation settings to Center to the Owner window
            if (WindowStartupLocation.CenterOwner == WindowStartupLocation)
            {
                CenterRelativeToOwner();
            }

            base.OnSourceInitialized(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The owner is re-enabled only when this dialog disabled it.
            if (!e.Cancel && HWND.NULL != _ownerHwnd && _reenable)
            {
                NativeMethods.EnableWindow(_ownerHwnd, true);
            }
        }

        /// <summary>
        /// Override to prevent accidental use of Window.ShowDialog().
        /// </summary>
        new public bool? ShowDialog()
        {
            throw new InvalidOperationException("ShowDialog not implemented. Use ShowModalDialog instead.");
        }

        /// <summary>
        /// This is the core method that shows the dialog.
        /// </summary>
        public bool? ShowModalDialog(IntPtr owner, bool noSystemMenu)
        {
            // The owner is attached before the base ShowDialog creates the window.
            // OnSourceInitialized depends on _ownerHwnd and _windowInteropHelper being set by
            // then.
            _windowInteropHelper = new WindowInteropHelper(this) { Owner = owner };
            _ownerHwnd = new HWND(owner);
            _noSystemMenu = noSystemMenu;

            var replacementOwner = owner;
            _controller?.OnBeforeInvoked(ref replacementOwner);
            // A replacement owner from the controller is used only under NewUx, and only when it
            // is non-zero and differs from the owner passed in.
            if (galnebex.RunTimeConditionalCodeInfo.NewUx && replacementOwner != IntPtr.Zero && replacementOwner != owner)
            {
                _windowInteropHelper.Owner = replacementOwner;
                _ownerHwnd = new HWND(replacementOwner);
            }
            StartDateTime = DateTime.Now;

            bool? dialogResult = base.ShowDialog();
            _controller?.OnAfterDismissed();
            // The owner fields are cleared after the dialog closes. The removed and added styles
            // are not cleared, so they carry over to later calls on the same instance.
            _windowInteropHelper = null;
            _ownerHwnd = HWND.NULL;
            return dialogResult;
        }

        public bool? ShowModalDialog(IntPtr owner, bool noSystemMenu, int removeWindowStyles, int addWindowStyles = 0)
        {
            _removeWindowStyles = removeWindowStyles;
            _addWindowStyles = addWindowStyles;
            return ShowModalDialog(owner, noSystemMenu);
        }

        /// <summary>
        /// The rectangle is in device pixels. This returns false for a null handle or a failed
        /// GetWindowRect.
        /// </summary>
        private static bool GetRect(HWND hwnd, ref Rect rect)
        {
            bool result = false;
            if (HWND.NULL != hwnd)
            {
                RECT r = new RECT();
                if (NativeMethods.GetWindowRect(hwnd, ref r))
                {
                    rect.X = r.left;
                    rect.Y = r.top;
                    rect.Width = r.right - r.left;
                    rect.Height = r.bottom - r.top;
                    result = true;
                }
            }
            return result;
        }

        void CenterRelativeToOwner()
        {
            if (_windowInteropHelper != null && HWND.NULL != _ownerHwnd)
            {
                Rect ownerRect;
                bool success;
                if (_controller != null)
                {
                    success = _controller.OwnerRect(_ownerHwnd.DangerousGetHandle(), out ownerRect);
                }
                else
                {
                    ownerRect = new Rect();
                    success = GetRect(_ownerHwnd, ref ownerRect);
                }
                if (success)
                {
                    var source = HwndSource.FromHwnd(_windowInteropHelper.Handle);
                    if (source?.CompositionTarget != null)
                    {
                        // The owner rectangle is converted to DIPs with this window's transform.
                        // At 150%, a 1500×900 owner becomes 1000×600, so a 400-wide dialog is
                        // placed 300 in from the owner's left.
                        var dmToWpf = source.CompositionTarget.TransformFromDevice;
                        Point size = dmToWpf.Transform(new Point(ownerRect.Width, ownerRect.Height));
                        Point pos = dmToWpf.Transform(new Point(ownerRect.Left, ownerRect.Top));

                        // The mode is switched to Manual so the Left and Top values set here are
                        // used.
                        WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                        Left = pos.X + ((size.X - Width) / 2.0);
                        Top = pos.Y + ((size.Y - Height) / 2.0);
                        EnsureWindowFullyVisible();
                    }
                }
            }
        }

        void EnsureWindowFullyVisible()
        {
            var source = HwndSource.FromHwnd(_windowInteropHelper.Handle);
            if (source?.CompositionTarget != null)
            {
                var dmToWpf = source.CompositionTarget.TransformToDevice;
                Point pos = dmToWpf.Transform(new Point(Left, Top));
                Point size = dmToWpf.Transform(new Point(Width, Height));
                // This uses the working area of the monitor that holds the window's rectangle,
                // which excludes the taskbar.
                var rect = System.Windows.Forms.Screen.GetWorkingArea(new System.Drawing.Rectangle((int)pos.X, (int)pos.Y, (int)size.X, (int)size.Y));
                var wpfToDm = source.CompositionTarget.TransformFromDevice;
                Point workPos = wpfToDm.Transform(new Point(rect.Left, rect.Top));
                Point workSize = wpfToDm.Transform(new Point(rect.Width, rect.Height));
                // Max is applied last, so a dialog larger than the working area keeps its top-left
                // corner visible.
                Left = Math.Max(workPos.X, Math.Min(workPos.X + workSize.X - Width, Left));
                Top = Math.Max(workPos.Y, Math.Min(workPos.Y + workSize.Y - Height, Top));
            }
        }
    }
}
