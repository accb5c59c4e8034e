/*
 * End-to-end tests of the picture page inside a started main window, plus direct tests of
 * Uti.PicConvert and Config. Files go in through the page's drop handler. A conversion runs only
 * after Start, a format button in the Mask and the Mask's own Start, and an enabled Continue marks
 * the end. The tests then read row states, output files, stored records, the tray icon and the
 * finished list.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADEREX.Ctr;
using Xunit;

namespace QUADEREX.Tests
{
    public class ConversionTests
    {
        static void Drop(PicConvert page, params string[] files)
        {
            // Carries the paths under DataFormats.FileDrop, with Link as both the allowed and the
            // chosen effect, and no keys or position.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
            UI.Call(page, "pmain_DragDrop", UI.Field<Panel>(page, "pmain"), e);
        }

        /// <summary>
        /// Start, pick the format in the Mask, start it, and wait until the worker is done.
        /// </summary>
        static void Convert(PicConvert page, string formatButton)
        {
            UI.Click(page.btnStart);
            Mask mask = UI.Field<Mask>(page, "picMask1");
            // Start alone is expected only to open the Mask; nothing converts until a format and
            // the Mask's Start are clicked.
            Assert.True(mask.Visible);
            UI.Click(mask.Controls.Find(formatButton, true).Single());
            UI.Click(mask.btnStart);
            UI.Pump(() => page.btnContinue.Enabled);
        }

        static LState[] States(PicConvert page)
        {
            // One state per remaining row, taken from the Loading controls under the list.
            return UI.All<Loading>(UI.Field<UCList>(page, "_uclist")).Select(l => l.State).ToArray();
        }

        static int TrayColor(frMain f)
        {
            // The low 24 bits of the pixel at (8, 8) drop alpha, so the colour compares to an RGB
            // literal.
            return UI.Field<NotifyIcon>(f, "notifyIcon1").Icon.ToBitmap().GetPixel(8, 8).ToArgb() & 0xFFFFFF;
        }

        [Fact]
        public void ConvertsDroppedPicturesIntoTheSaveFolder()
        {
            UI.ResetData();
            string src = UI.TempDir(), save = Path.Combine(UI.TempDir(), "out");
            // The folder is stored before the window starts, so the page must read it on load, as
            // the next assert checks.
            Config.Set("PicSavePath", save);
            // The upper-case .JPG checks that the extension test ignores case.
            string a = UI.Picture(src, "a.png", Color.Red), b = UI.Picture(src, "b.JPG", Color.Blue);
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                Assert.Equal(save, page.txtSavePath.Text);
                Drop(page, a, b);
                // Dropped rows start at None.
                Assert.Equal(new[] { LState.None, LState.None }, States(page));

                UI.Click(page.btnStart);
                Mask mask = UI.Field<Mask>(page, "picMask1");
                // Bmp gives both outputs the .bmp extension whatever their source type.
                UI.Click(mask.Controls.Find("btnBmp", true).Single());
                UI.Click(mask.btnStart);
                // The tray shows icon1 (orange placeholder) while the worker runs, icon (blue) after.
                UI.Pump(() => States(page).Contains(LState.Loading));
                Assert.Equal(0xF0AD4E, TrayColor(f));
                UI.Pump(() => page.btnContinue.Enabled);
                Assert.Equal(0x3366CC, TrayColor(f));

                // Each output keeps its source name with the format's extension: a.png becomes
                // a.bmp, and b.JPG becomes b.bmp.
                Assert.Equal(new[] { LState.Suc, LState.Suc }, States(page));
                string[] outs = { Path.Combine(save, "a.bmp"), Path.Combine(save, "b.bmp") };
                Assert.All(outs, o => Assert.Equal(ImageFormat.Bmp, UI.FormatOf(o)));
                // The records hold the written paths, not the sources, since PicConvert replaces
                // doc.Save with the new file. Sorting makes the check independent of record order.
                Assert.Equal(outs.OrderBy(o => o), XMLDB.Docs(null).Select(d => d.Filename).OrderBy(o => o));
                // The finished list on the right has one entry per conversion.
                Assert.Equal(2, f.ucRight.ucRlist1.Controls.Count);

                // "continue" returns to the empty page, whose count shows the new total.
                UI.Click(page.btnContinue);
                Assert.True(UI.Field<ImgButton>(page, "btnSelectFile").Visible);
                // UCCount puts the total between spaces, so " 2 " matches this run's two
                // conversions.
                Assert.Contains(" 2 ", UI.Find<UCCount>(page).Controls[0].Text);
            }
        }

        [Fact]
        public void UnreadablePictureEndsErrAndTheOthersStillConvert()
        {
            UI.ResetData();
            string src = UI.TempDir(), save = UI.TempDir();
            Config.Set("PicSavePath", save);
            string bad = Path.Combine(src, "bad.png");
            // Text saved as .png passes the extension check at drop but fails to decode, so only
            // its row ends Err.
            File.WriteAllText(bad, "not a picture");
            string good = UI.Picture(src, "good.png", Color.Green);
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                Drop(page, bad, good);
                Convert(page, "btnJpg");
                Assert.Equal(new[] { LState.Err, LState.Suc }, States(page));
                // The failed file leaves nothing in the folder, because decoding happens before
                // the output stream is created.
                Assert.Equal(new[] { Path.Combine(save, "good.jpg") }, Directory.GetFiles(save));
                Assert.Equal(ImageFormat.Jpeg, UI.FormatOf(Path.Combine(save, "good.jpg")));
            }
        }

        [Fact]
        public void RecordThatCannotBeSavedShowsErr()
        {
            UI.ResetData();
            string src = UI.TempDir(), save = UI.TempDir();
            Config.Set("PicSavePath", save);
            // A truncated db.xml, beside config.xml, makes storing the record fail, and the row is
            // expected to end Err.
            File.WriteAllText(Path.Combine(UI.Base, "db.xml"), "<files count=");
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                Drop(page, UI.Picture(src, "a.png", Color.Red));
                Convert(page, "btnJpg");
                Assert.Equal(new[] { LState.Err }, States(page));
            }
        }

        [Fact]
        public void DeletedRowIsSkipped()
        {
            UI.ResetData();
            string src = UI.TempDir(), save = UI.TempDir();
            Config.Set("PicSavePath", save);
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                Drop(page, UI.Picture(src, "keep.png", Color.Red), UI.Picture(src, "drop.png", Color.Blue));
                UCList list = UI.Field<UCList>(page, "_uclist");
                // The last direct PictureBox of the second row is its del button, added after the
                // thumbnail. Clicking it marks drop.png Del and removes the row.
                UI.Click(list.Controls[1].Controls.OfType<PictureBox>().Last());
                Assert.Single(list.Controls);
                Convert(page, "btnGif");
                // The deleted document is not converted, though it was dropped.
                Assert.Equal(new[] { Path.Combine(save, "keep.gif") }, Directory.GetFiles(save));
            }
        }

        [Fact]
        public void DropKeepsOnlyPictures()
        {
            UI.ResetData();
            string src = UI.TempDir();
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                string txt = Path.Combine(src, "notes.txt");
                File.WriteAllText(txt, "x");
                // A drop with no pictures leaves the list unmade and the select button showing.
                Drop(page, txt);
                Assert.Null(UI.Field<UCList>(page, "_uclist"));
                Assert.True(UI.Field<ImgButton>(page, "btnSelectFile").Visible);

                // Only the last extension counts, without regard to case: a.PNG and b.jpeg are
                // kept, while notes.txt and c.gif.bak are not.
                Drop(page, UI.Picture(src, "a.PNG", Color.Red), txt, UI.Picture(src, "b.jpeg", Color.Red), UI.Picture(src, "c.gif.bak", Color.Red));
                Assert.Equal(2, UI.Field<UCList>(page, "_uclist").Controls.Count);
                Assert.True(page.btnStart.Visible);
            }
        }

        [Fact]
        public void PickedSaveFolderIsKeptForTheNextStart()
        {
            UI.ResetData();
            string dir = UI.TempDir();
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                // With no PicSavePath stored, the default ending in torsabex is shown, as in
                // frCaptureSet.
                Assert.EndsWith("torsabex", page.txtSavePath.Text);
                UI.PickFolder(UI.Field<ImgButton>(page, "btnSelDir"), dir);
                Assert.Equal(dir, page.txtSavePath.Text);
            }
            // The pick is saved at once, so it is in Config after the window is gone, and the next
            // window shows it.
            Assert.Equal(dir, Config.Get("PicSavePath"));
            using (frMain f = UI.Start())
                Assert.Equal(dir, UI.Find<PicConvert>(f).txtSavePath.Text);
        }

        [Theory]
        [InlineData(ImgExt.Jpg, "jpg")]
        [InlineData(ImgExt.Bmp, "bmp")]
        [InlineData(ImgExt.Gif, "gif")]
        public void PicConvertWritesEachFormatIntoANewFolder(ImgExt ext, string suffix)
        {
            string src = UI.Picture(UI.TempDir(), "p.png", Color.Red);
            string save = Path.Combine(UI.TempDir(), "new");
            // Calls Uti.PicConvert directly, with a subfolder named new as the target, which
            // PicConvert creates.
            var doc = new Document { Filename = src, Save = save, ImgExt = ext };
            Uti.PicConvert(doc);
            Assert.Equal(LState.Suc, doc.State);
            // doc.Save changes from the folder to the written file, for example save/p.jpg for
            // Jpg.
            Assert.Equal(Path.Combine(save, "p." + suffix), doc.Save);
            // Jpg is the one case whose ImageFormat name differs from the suffix.
            ImageFormat expected = ext == ImgExt.Jpg ? ImageFormat.Jpeg : ext == ImgExt.Bmp ? ImageFormat.Bmp : ImageFormat.Gif;
            Assert.Equal(expected, UI.FormatOf(doc.Save));
        }

        [Fact]
        public void ConfigGivesEmptyForUnsetKeysAndKeepsTheLastSet()
        {
            UI.ResetData();
            // An unset key reads as an empty string, not null.
            Assert.Equal("", Config.Get("ver"));
            Config.Set("ver", "2.1");
            Config.Set("update", "now");
            // Setting ver again replaces its item instead of adding a second one, and leaves
            // update alone.
            Config.Set("ver", "3.0");
            Assert.Equal("3.0", Config.Get("ver"));
            Assert.Equal("now", Config.Get("update"));
            // Each Set is already on disk without any separate save step.
            Assert.Contains("3.0", File.ReadAllText(Path.Combine(UI.Base, "config.xml")));

            // An unreadable file gives "" and is not saved over.
            File.WriteAllText(Path.Combine(UI.Base, "config.xml"), "<config");
            // Load throws inside both try blocks, so Get falls to its catch and Set never reaches
            // Save.
            Assert.Equal("", Config.Get("ver"));
            Config.Set("ver", "4.0");
            Assert.Equal("<config", File.ReadAllText(Path.Combine(UI.Base, "config.xml")));
        }
    }
}
