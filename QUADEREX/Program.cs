/*
 * Keeps one instance of the application running by means of a named mutex. The first instance
 * builds the main form. If the first argument is "autorun", it starts the form hidden; if the
 * argument is a PDF path, it shows the form and passes it the file. It then runs the message loop.
 * A later instance finds the first one's window by its title, restores it and brings it forward,
 * sends it any PDF path through WM_COPYDATA, and exits.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QUADEREX
{
    static class Program
    {

        /// <summary>
        /// Sequential layout matches the Win32 COPYDATASTRUCT, and lpData is marshaled as a pointer
        /// to an ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            /// <summary>
            /// Byte count of lpData including its terminating null, filled in by Main.
            /// </summary>
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(int hWnd, int cmdShow);
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(int hwnd);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        /// <summary>
        /// Held in a static field so the mutex stays referenced for the life of the process.
        /// </summary>
        private static Mutex mutex;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
            bool flag;
            // flag is true only when this call created the named mutex, meaning no other instance
            // holds it.
            mutex = new Mutex(true, "GlobalTorsabex", out flag);
            if (flag)
            {
                frMain f = new frMain();

                if (args.Length > 0 && args[0] == "autorun")
                {
                    f.WindowState = FormWindowState.Minimized;
                    f.Hide();
                    f.ShowInTaskbar = false;
                }
                else if (args.Length > 0)
                {
                    // Only a path that passes the .pdf check is opened, and any other argument is
                    // ignored.
                    if (Uti.FileCheck(args[0], new[] { ".pdf" }))
                    {
                        f.WindowState = FormWindowState.Normal;
                        f.Show();
                        f.ShowInTaskbar = true;
                        f.RightMenuKeyPDF(args[0]);
                    }
                }
                Application.Run(f);
            }
            else
            {
                // Finds the running instance by its window title, and a result of 0 means no such
                // window.
                int handle = FindWindow(null, "转转大师");
                if (handle > 0)
                {
                    // 1 is SW_SHOWNORMAL, which restores a minimized window.
                    int state = 1;
                    ShowWindowAsync(handle, state);
                    SetForegroundWindow(handle);
                    if (args.Length > 0)
                    {
                        if (Uti.FileCheck(args[0], new[] { ".pdf" }))
                        {
                            // The length is measured in the default ANSI code page to match the
                            // LPStr marshaling. For example, a 10-byte path gives a cbData of 11,
                            // counting the null terminator.
                            Byte[] sarr = System.Text.Encoding.Default.GetBytes(args[0]);
                            Int32 len = sarr.Length;
                            COPYDATASTRUCT cds;
                            cds.dwData = (IntPtr)100;
                            cds.lpData = args[0];
                            cds.cbData = len + 1;
                            // 0x004A is WM_COPYDATA, and SendMessage waits until the receiving
                            // window has handled it.
                            SendMessage(handle, 0x004A, 0, ref cds);
                        }
                    }
                }
                // This instance exits whether or not the window was found.
                Environment.Exit(0);
            }
        }
    }
}
