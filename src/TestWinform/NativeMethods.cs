/*
 * Imports the Win32 SetForegroundWindow function, which returns false when the window is not
 * brought to the foreground.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TestWinform
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
