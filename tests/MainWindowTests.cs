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
                Assert.Same(f, page.Parent.Parent);
                Assert.True(UI.Field<ImgButton>(page, "btnSelectFile").Visible);
                Assert.True(UI.Find<UCRight>(f).Visible);
                // The title a second instance looks up with FindWindow.
                Assert.Equal("转转大师", f.Text);
            }
        }
    }
}
