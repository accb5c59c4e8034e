/*
 * Checks how the main window comes up and which paths count as a PDF argument, each test starting
 * from a fresh window or fresh temporary files.
 */
using System.IO;
using System.Linq;
using QUADEREX.Ctr;
using Xunit;

namespace QUADEREX.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithPicturePageAndRightPanel()
        {
            UI.ResetData();
            using (frMain f = UI.Start())
            {
                PicConvert page = UI.Find<PicConvert>(f);
                // The page sits two container levels below the form, so its grandparent must be
                // the window itself.
                Assert.Same(f, page.Parent.Parent);
                Assert.True(UI.Field<ImgButton>(page, "btnSelectFile").Visible);
                Assert.True(UI.Find<UCRight>(f).Visible);
                // The title a second instance looks up with FindWindow.
                Assert.Equal("转转大师", f.Text);
            }
        }

        [Fact]
        public void PdfArgumentMustBeAnExistingPdf()
        {
            // Program.Main shows the window for a file.pdf argument only when this holds.
            string dir = UI.TempDir(), pdf = Path.Combine(dir, "a.PDF"), txt = Path.Combine(dir, "a.txt");
            File.WriteAllText(pdf, "%PDF");
            File.WriteAllText(txt, "x");
            // The extension matches regardless of case here: a.PDF passes against ".pdf", while a
            // text file and a path that was never written both fail.
            Assert.True(Uti.FileCheck(pdf, new[] { ".pdf" }));
            Assert.False(Uti.FileCheck(txt, new[] { ".pdf" }));
            Assert.False(Uti.FileCheck(Path.Combine(dir, "gone.pdf"), new[] { ".pdf" }));
        }
    }
}
