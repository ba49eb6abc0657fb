/*
 * Opens a new Notepad window and shows text in it: the process starts and is awaited until idle,
 * then its main window gets the caption and its first Edit child receives the text.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ObdeTo.StormGenerator.Business.Infrastructure
{
    public static class NotepadUtil
    {
        [DllImport("user32.dll")]
        static extern int SetWindowText(IntPtr hWnd, string text);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindowEx(IntPtr parentHwnd, IntPtr childAfter, string className, string windowText);

        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, string lParam);

        public static void DisplayText(string text = "", string caption = "ARR Storm Generator")
        {
            Process notepad = PrepareNotepadProcess();
            // Process.Start can return null when no process is started; then nothing is shown.
            if (notepad == null)
            {
                return;
            }
            IntPtr title = notepad.MainWindowHandle;
            SetWindowText(title, caption);

            IntPtr subtitle = FindWindowEx(title, new IntPtr(0), "Edit", null);
            // 0x000C is WM_SETTEXT, which replaces the edit control's whole content.
            SendMessage(subtitle, 0x000C, 0, text);
        }

        private static Process PrepareNotepadProcess()
        {
            Process p = Process.Start(new ProcessStartInfo("notepad.exe"));
            // Waiting for input idle lets the main window exist before its handle is read.
            p?.WaitForInputIdle();
            return p;
        }
    }
}
