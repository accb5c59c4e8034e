/*
 * Covers the update check against a local Python stub, the capture-settings dialog reached from
 * the popup menu, and the conversion counter's change events. Repo climbs from the test output
 * folder to the folder holding the stub script, which is then used as the stub's working
 * directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using QUADEREX.Ctr;
using Xunit;

namespace QUADEREX.Tests
{
    public class SettingsTests
    {
        static string Repo()
        {
            string dir = UI.Base;
            // Separators are trimmed first so GetDirectoryName yields the parent rather than the
            // same folder when the path ends with a slash.
            while (!File.Exists(Path.Combine(dir, "stubs", "update_server.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            return dir;
        }

        [Fact]
        public void UpdateCheckAsksTheServiceThroughTheProxy()
        {
            // Binding to port 0 lets the OS pick a free port, which is released at once so the
            // stub server can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var server = Process.Start(new ProcessStartInfo("python3", "stubs/update_server.py " + port + " 2.1") { WorkingDirectory = Repo(), UseShellExecute = false });
            try
            {
                // Polls for up to ten seconds until a TCP connect succeeds, so the update check
                // does not race the server's startup.
                UI.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000);
                // As PopupMenu calls it: its own host, reached through http_proxy.
                var s = new UPS.UpdateService { Url = "http://update.example/net40/UpdateService.asmx", Proxy = new WebProxy("http://127.0.0.1:" + port) };
                // With the stub started on version 2.1, Check(20) reports an update and Check(21)
                // does not, pinning where the answer changes.
                Assert.True(s.Check(20));
                Assert.False(s.Check(21));
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void CaptureSettingsKeepThePickedFolder()
        {
            UI.ResetData();
            string dir = UI.TempDir();
            using (frMain f = UI.Start())
            {
                // Opens the popup menu and then its capture-settings button; the dialog must be
                // owned by the main window and prefilled with the picture page's save path.
                UI.Click(UI.Field<ImgButton>(f, "btnSet"));
                PopupMenu menu = UI.Find<PopupMenu>(f);
                Assert.True(menu.Visible);
                UI.Click(UI.Field<IcoButton>(menu, "btnSetJP"));
                frCaptureSet set = Application.OpenForms.OfType<frCaptureSet>().Single();
                Assert.Same(f, set.Owner);
                TextBox path = UI.Field<TextBox>(set, "txtSavePath");
                Assert.Equal(UI.Find<PicConvert>(f).txtSavePath.Text, path.Text);

                UI.PickFolder(UI.Field<ImgButton>(set, "btnSelDir"), dir);
                Assert.Equal(dir, path.Text);
                set.Close();
            }
            // Once the dialog is closed the picked folder must be stored under JPSavePath, and a
            // fresh dialog reads it back.
            Assert.Equal(dir, Config.Get("JPSavePath"));
            using (var again = new frCaptureSet())
            {
                again.Show();
                Assert.Equal(dir, UI.Field<TextBox>(again, "txtSavePath").Text);
            }
        }

        [Fact]
        public void ConversionCountSignalsWhileAnyConversionRuns()
        {
            // Two Adds and three Minuses raise four events, true while the count is above zero and
            // false when it returns to zero, so the extra Minus raises nothing.
            var count = new ConversionCount();
            var seen = new System.Collections.Generic.List<bool>();
            count.OnChange += b => seen.Add(b);
            count.Add();
            count.Add();
            count.Minus();
            count.Minus();
            count.Minus();
            Assert.Equal(new[] { true, true, true, false }, seen);
        }
    }
}
