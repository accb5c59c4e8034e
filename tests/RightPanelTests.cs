/*
 * Exercises the right-hand panel of the main window: the recent list, the finished-records window
 * it opens, the link tiles read from links.xml, the WM_COPYDATA message, and closing through the
 * tray-owning window. Records stores entries through XMLDB and writes real picture files for them,
 * so checks on whether a file exists behave as they would for a user. UI.Start then builds the
 * window that reads those stored records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QUADEREX.Ctr;
using Xunit;

namespace QUADEREX.Tests
{
    public class RightPanelTests
    {
        /// <summary>
        /// Records for n existing pictures, the first one newest.
        /// </summary>
        static List<Doc> Records(int n)
        {
            string dir = UI.TempDir();
            // Record i is stamped i minutes earlier than the first, so index order is
            // newest-first; for n = 8 the ids run id0 (newest) to id7 (oldest).
            var docs = Enumerable.Range(0, n).Select(i => new Doc
            {
                Id = "id" + i,
                DocType = "Pic",
                Filename = UI.Picture(dir, "f" + i + ".png", Color.Red),
                Dt = new DateTime(2026, 1, 1).AddMinutes(-i)
            }).ToList();
            XMLDB.Add(docs);
            return docs;
        }

        [Fact]
        public void RecentListShowsTheSixNewestExistingFilesAndDelRemovesOne()
        {
            UI.ResetData();
            List<Doc> docs = Records(8);
            // The record for f1 stays in the store while its picture goes, so the list must notice
            // the missing file and drop the record itself.
            File.Delete(docs[1].Filename);
            using (frMain f = UI.Start())
            {
                UCRlist list = f.ucRight.ucRlist1;
                list.UpdateList();
                // f1 is gone: its record is dropped and f0, f2..f6 show, stacked without gaps.
                Assert.Equal(new[] { "id0", "id2", "id3", "id4", "id5", "id6" }, list.Controls.Cast<Control>().Select(c => (string)c.Tag));
                // Rows are 32 pixels apart, so the i-th row sits at 32 * i (0 to 160 for six rows)
                // and the skipped record leaves no hole.
                Assert.Equal(Enumerable.Range(0, 6).Select(i => 32 * i), list.Controls.Cast<Control>().Select(c => c.Top));
                Assert.DoesNotContain(XMLDB.Docs(null), d => d.Id == "id1");

                // Deleting the top row removes id0 from the store and refills the list, so id7
                // moves up to fill the sixth slot.
                UI.Click(((UCRlistLine)list.Controls[0]).picdel);
                Assert.DoesNotContain(XMLDB.Docs(null), d => d.Id == "id0");
                Assert.Equal(new[] { "id2", "id3", "id4", "id5", "id6", "id7" }, list.Controls.Cast<Control>().Select(c => (string)c.Tag));
            }
        }

        [Fact]
        public void FinishedListShowsEveryRecordAndDelRefreshesTheMainWindow()
        {
            UI.ResetData();
            Records(8);
            using (frMain f = UI.Start())
            {
                // lbMore opens the finished-records window owned by the main window, and Single
                // also fails if more than one is open.
                UI.Click(f.ucRight.lbMore);
                frSucList list = Application.OpenForms.OfType<frSucList>().Single();
                Assert.Same(f, list.Owner);
                Panel rows = UI.Field<Panel>(list, "pList");
                Assert.Equal(8, rows.Controls.Count);

                UI.Click(((UCSucListLine)rows.Controls[0]).picdel);
                Assert.Equal(7, rows.Controls.Count);
                // AutoScrollPosition.Y is zero or negative, so subtracting it turns the row's
                // displayed Top into its offset in the scrolled content; the first remaining row
                // must start at offset 0.
                Assert.Equal(0, rows.Controls[0].Top - rows.AutoScrollPosition.Y);
                Assert.Equal(7, XMLDB.Docs(null).Count);
                // Deleting from the finished list must also refresh the recent list in the main
                // window.
                Assert.DoesNotContain(f.ucRight.ucRlist1.Controls.Cast<Control>(), c => (string)c.Tag == "id0");
                list.Close();
            }
        }

        [Fact]
        public void LinksPanelBuildsTilesAndLabelsFromTheFourteenLowestIds()
        {
            // links.xml is shared by every run, so its text is saved here and written back in the
            // finally block.
            string links = Path.Combine(UI.Base, "links.xml"), saved = File.ReadAllText(links);
            try
            {
                // Sixteen links are written with ids in descending order, and link 2 has no src.
                // The panel still makes six tiles and then labels for ids 7 to 14, so it orders by
                // id and uses only the fourteen lowest.
                var xml = "<links>" + string.Concat(Enumerable.Range(1, 16).Reverse().Select(i =>
                    "<link id=\"" + i + "\"" + (i == 2 ? "" : " src=\"" + i + ".png\"") + " url=\"example.com/" + i + "\">L" + i + "</link>")) + "</links>";
                File.WriteAllText(links, xml);
                using (var panel = new UCRight())
                {
                    var tiles = panel.Controls.OfType<Panel>().ToList();
                    Assert.Equal(6, tiles.Count);
                    Assert.Equal(new Point(120, 116), tiles[4].Location);
                    var labels = panel.Controls.OfType<Label>().Where(l => l.Text.StartsWith("·")).Select(l => l.Text);
                    Assert.Equal(new[] { "·L7", "·L8", "·L9", "·L10", "·L11", "·L12", "·L13", "·L14" }, labels);
                }

                // An unreadable links file gives no tiles and is not saved over.
                File.WriteAllText(links, "<links");
                using (var panel = new UCRight())
                    Assert.Empty(panel.Controls.OfType<Panel>());
                Assert.Equal("<links", File.ReadAllText(links));
            }
            finally
            {
                File.WriteAllText(links, saved);
            }
        }

        [Fact]
        public void CopyDataMessageBringsTheWindowForward()
        {
            using (frMain f = UI.Start())
            {
                // Minimizing, hiding and dropping the window from the taskbar first means each of
                // the three asserts can pass only if the message handler restores it.
                f.WindowState = FormWindowState.Minimized;
                f.Hide();
                f.ShowInTaskbar = false;
                // The nested Program+COPYDATASTRUCT type is reached by reflection, filled with a
                // path and marshalled into unmanaged memory to serve as the lParam of a
                // WM_COPYDATA (0x004A) message.
                Type cdsType = typeof(frMain).Assembly.GetType("QUADEREX.Program+COPYDATASTRUCT");
                object cds = Activator.CreateInstance(cdsType);
                cdsType.GetField("lpData").SetValue(cds, "/tmp/a.pdf");
                IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cdsType));
                try
                {
                    Marshal.StructureToPtr(cds, p, false);
                    var m = Message.Create(f.Handle, 0x004A, IntPtr.Zero, p);
                    UI.Call(f, "WndProc", m);
                }
                finally
                {
                    // The unmanaged block is freed even if WndProc throws, and DoEvents then lets
                    // queued messages run before the checks.
                    Marshal.FreeHGlobal(p);
                }
                Application.DoEvents();
                Assert.True(f.Visible);
                Assert.True(f.ShowInTaskbar);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
            }
        }

        [Fact]
        public void CloseButtonDisposesTheTrayIcon()
        {
            // There is no using block because the close button must dispose the window itself;
            // Pump waits for IsDisposed before checking that the tray icon's Disposed event fired.
            frMain f = UI.Start();
            NotifyIcon tray = UI.Field<NotifyIcon>(f, "notifyIcon1");
            bool disposed = false;
            tray.Disposed += (s, e) => disposed = true;
            UI.Click(UI.Field<ImgButton>(f, "btnClose"));
            UI.Pump(() => f.IsDisposed);
            Assert.True(disposed);
        }
    }
}
