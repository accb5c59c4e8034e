/*
 * Checks the custom controls in isolation by building each in code, driving its events or
 * properties, and reading back pixels, Enabled and Tag values, child controls, flag values or
 * designer selection rules.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using QUADEREX.Ctr;
using Xunit;

namespace QUADEREX.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Frame colours in strip order; Frames[i] is the colour of frame i.
        /// </summary>
        static readonly Color[] Frames = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };

        /// <summary>
        /// A strip of 10 px frames 5 px apart, one colour each.
        /// </summary>
        static Bitmap Strip()
        {
            // Width 15·4 − 5 = 55: four 10 px frames with 5 px gaps and no gap after the last, so
            // frame i starts at x = 15·i.
            var bm = new Bitmap(15 * Frames.Length - 5, 8);
            // Each frame fills x = 15·i to 15·i + 9 at full height, and the gaps keep the new
            // bitmap's transparent pixels.
            using (var g = Graphics.FromImage(bm))
                for (int i = 0; i < Frames.Length; i++)
                    g.FillRectangle(new SolidBrush(Frames[i]), 15 * i, 0, 10, 8);
            return bm;
        }

        static Color Shown(Control c)
        {
            // Pixel (5, 4) is the centre of a 10×8 frame, so its colour tells which frame is
            // shown.
            return ((Bitmap)c.BackgroundImage).GetPixel(5, 4);
        }

        [Fact]
        public void ImgButtonCutsFramesAndFreezesTheChosenOne()
        {
            // Size 10×8 and Spacing 5 match the strip's frame width, height and gap.
            var b = new ImgButton { Size = new Size(10, 8), Spacing = 5, BGImage = Strip() };
            b.SetBackImg(3);
            Assert.Equal(Frames[3].ToArgb(), Shown(b).ToArgb());
            // Frozen: hover leaves frame 3.
            UI.Call(b, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Frames[3].ToArgb(), Shown(b).ToArgb());
            // After SetBackImg(0, true) the button is expected to react again: frame 1 on hover
            // and frame 2 on press.
            b.SetBackImg(0, true);
            UI.Call(b, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Frames[1].ToArgb(), Shown(b).ToArgb());
            // Left button, one click, at (1, 1), no wheel.
            UI.Call(b, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.Equal(Frames[2].ToArgb(), Shown(b).ToArgb());
            // A frame past the strip's edge cannot be cut.
            Assert.ThrowsAny<Exception>(() => b.SetBackImg(4));
        }

        [Fact]
        public void MaskChoiceEnablesStartWithTheFormat()
        {
            var mask = new Mask();
            // A new Mask has Start disabled until a format is picked. The chosen ImgExt ends up in
            // btnStart.Tag, and a later pick replaces it.
            Assert.False(mask.btnStart.Enabled);
            UI.Click(mask.Controls.Find("btnGif", true).Single());
            Assert.True(mask.btnStart.Enabled);
            Assert.Equal(ImgExt.Gif, mask.btnStart.Tag);
            UI.Click(mask.Controls.Find("btnJpg", true).Single());
            Assert.Equal(ImgExt.Jpg, mask.btnStart.Tag);
        }

        [Fact]
        public void LoadingShowsAnIconOnlyWhileLoadingOrErr()
        {
            var ld = new Loading { Size = new Size(120, 30) };
            // There are no child controls until State is first set. After that the same PictureBox
            // is only shown or hidden, which Assert.Same checks.
            Assert.Empty(ld.Controls);
            ld.State = LState.Loading;
            PictureBox pic = ld.Controls.OfType<PictureBox>().Single();
            Assert.True(pic.Visible);
            ld.State = LState.Suc;
            Assert.False(pic.Visible);
            ld.State = LState.Err;
            Assert.Same(pic, ld.Controls.OfType<PictureBox>().Single());
            Assert.True(pic.Visible);
            ld.State = LState.None;
            Assert.False(pic.Visible);
        }

        [Fact]
        public void RoundStyleAllIsTheFourCorners()
        {
            // All must be exactly the OR of the four corners, with no extra bits.
            Assert.Equal(Feedback.Rect.RoundStyle.TopLeft | Feedback.Rect.RoundStyle.TopRight | Feedback.Rect.RoundStyle.BottomLeft | Feedback.Rect.RoundStyle.BottomRight, Feedback.Rect.RoundStyle.All);
        }

        [Fact]
        public void ScrollbarDesignerLetsAutoSizedControlsGrowOnlyInHeight()
        {
            // The designer is looked up by name in the ImgButton assembly and built with the
            // nonPublic flag, so it need not be public.
            Type t = typeof(ImgButton).Assembly.GetType("QUADEREX.Ctr.ScrollbarControlDesigner");
            var designer = (ControlDesigner)Activator.CreateInstance(t, true);
            // Sited by a design surface, as the designer needs.
            var host = (IDesignerHost)new DesignSurface().GetService(typeof(IDesignerHost));
            // The first component created becomes the host's root, so a Form goes first and the
            // Label is added beneath it.
            host.CreateComponent(typeof(Form));
            var label = (Label)host.CreateComponent(typeof(Label));
            label.AutoSize = true;
            designer.Initialize(label);
            var vertical = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
            // With AutoSize on, only the top and bottom edges may be dragged, besides moving.
            Assert.Equal(vertical, designer.SelectionRules);
            label.AutoSize = false;
            // Turning AutoSize off adds the left and right edges, so the rules are read fresh, not
            // fixed at Initialize.
            Assert.Equal(vertical | SelectionRules.LeftSizeable | SelectionRules.RightSizeable, designer.SelectionRules);
        }
    }
}
