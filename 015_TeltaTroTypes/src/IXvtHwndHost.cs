/*
 * Internal host for a native window handle, raising mouse and position-change events.
 */
using System;
using System.Windows;

namespace TeltaTro.Types
{
  internal interface IXvtHwndHost
  {
    IntPtr Hwnd { get; }

    void SetFocusToContent();

    event EventHandler MouseMove;

    event EventHandler MouseLeave;

    event EventHandler<Rect> WindowPosChanged;
  }
}
