using System;
using System.Runtime.InteropServices;

namespace QUADEREX
{
    /// <summary>
    /// user32 calls used to drag the borderless forms by their title bar.
    /// </summary>
    public static class Win32
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    }
}
