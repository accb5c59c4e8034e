/*
 * A translucent overlay that hosts a small dialog for choosing an output image format. The
 * constructor builds a blue-bordered white panel holding a label, three ImgButtons for JPG, BMP
 * and GIF, and a start button that begins disabled. Clicking a format button marks it with its
 * pressed frame and resets the other two to normal. It also enables the start button and copies
 * the chosen format to btnStart.Tag. Callers read that Tag when the public btnStart is clicked.
 * The overlay does not paint its background in the usual way; OnPaint fills it with BackColor at
 * the chosen alpha.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADEREX.Ctr {
    public class Mask : Control {
        /// <summary>
        /// When true, the fill uses _alpha; when false, plain BackColor.
        /// </summary>
        private bool _transparentBG = true;
        /// <summary>
        /// Alpha channel for the fill, in the 0 to 255 range that Color.FromArgb accepts.
        /// </summary>
        private int _alpha = 125;

        private System.ComponentModel.Container components = new System.ComponentModel.Container();
        //构成遮罩层的图片按钮
        private ImgButton jpg;
        private ImgButton bmp;
        private ImgButton gif;
        /// <summary>
        /// Public so the hosting form can handle its Click and read the selected format from its
        /// Tag.
        /// </summary>
        public ImgButton btnStart;

        public Mask() : this(125) { }

        public Mask(int Alpha) {
            // With Opaque set, no background erase happens, so the OnPaint fill is all that is
            // drawn.
            this.SetStyle(ControlStyles.Opaque, true);
            this._alpha = Alpha;

            Panel panel = new Panel();
            panel.BackColor = Color.FromArgb(50, 102, 204);
            panel.Size = new Size(415, 223);
            panel.Padding = new Padding(4);
            // Centres the 415 x 223 panel in a 651 x 499 area offset by Location, giving an offset
            // of (118, 138) from that Location.
            panel.Location = new Point(Location.X + (651 - panel.Width) / 2, Location.Y + (499 - panel.Height) / 2);
            panel.BringToFront();
            this.Controls.Add(panel);

            // The inner panel is 8 pixels smaller and inset by 4, leaving a 4-pixel blue border on
            // each side.
            Panel pa = new Panel();
            pa.BackColor = Color.FromArgb(255, 255, 255);
            pa.Size = new Size(407, 215);
            pa.Location = new Point(4, 4);
            panel.Controls.Add(pa);

            Label lb = new Label();
            lb.Text = "请选择要输出的格式";
            lb.ForeColor = Color.FromArgb(50, 50, 50);
            lb.Location = new Point(46, 17);
            pa.Controls.Add(lb);

            #region jpg
            jpg = new ImgButton();
            // Tag holds the format. A click copies it to btnStart.Tag, where the chosen format is
            // read after Start.
            jpg.Tag = ImgExt.Jpg;
            jpg.Name = "btnJpg";
            // Strip frames are 96 wide with a 6-pixel gap, so hover starts at x = 102 and pressed
            // at x = 204.
            jpg.BGImage = Properties.Resources.Jpg;
            jpg.Spacing = 6;
            jpg.Size = new Size(96, 96);
            jpg.Location = new Point(45, 47);
            jpg.Click += new EventHandler(Imgclick);
            pa.Controls.Add(jpg);
            #endregion
            #region bmp
            bmp = new ImgButton();
            bmp.Tag = ImgExt.Bmp;
            bmp.Name = "btnBmp";
            bmp.BGImage = Properties.Resources.Bmp;
            bmp.Spacing = 6;
            bmp.Size = new Size(96, 96);
            bmp.Location = new Point(155, 47);
            bmp.Click += new EventHandler(Imgclick);
            pa.Controls.Add(bmp);
            #endregion
            #region gif
            gif = new ImgButton();
            gif.Tag = ImgExt.Gif;
            gif.Name = "btnGif";
            gif.BGImage = Properties.Resources.Gif;
            gif.Spacing = 6;
            gif.Size = new Size(96, 96);
            gif.Location = new Point(265, 47);
            gif.Click += new EventHandler(Imgclick);
            pa.Controls.Add(gif);
            #endregion
            #region btnStart
            btnStart = new ImgButton();
            btnStart.BGImage = Properties.Resources.btnStart;
            btnStart.Spacing = 6;
            btnStart.Size = new Size(131, 37);
            btnStart.Location = new Point(135, 160);
            // Frame 3 starts at (131 + 6) * 3 = 411. With changebg false, mouse handlers leave it
            // in place while the button is disabled.
            btnStart.SetBackImg(3);
            btnStart.Enabled = false;
            pa.Controls.Add(btnStart);
            #endregion
        }

        /// <summary>
        /// Handles all three format buttons; sender is the clicked one.
        /// </summary>
        private void Imgclick(object sender, EventArgs e) {
            ImgButton btn = (ImgButton)sender;
            ImgButton[] ctls = new ImgButton[] { jpg, gif, bmp };
            foreach (ImgButton ctl in ctls)
            {
                // Buttons are matched by Name, so each format button needs a distinct Name.
                if (ctl.Name != btn.Name)
                {
                    // Resets the others to frame 0 and turns their hover and press feedback back
                    // on.
                    ctl.SetBackImg(0, true);
                }
            }

            // Pressed frame with changebg false, so the selection stays visible after the mouse
            // leaves.
            btn.SetBackImg(2);
            btnStart.Enabled = true;
            btnStart.Tag = btn.Tag;
            // Start shows its normal frame, with mouse-driven frame changes still off.
            btnStart.SetBackImg(0);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override void OnPaint(PaintEventArgs e) {
            //设置透明度
            Color temp;
            Pen pen;
            SolidBrush sbrush;
            if (_transparentBG) {
                // Alpha 125 gives a fill of about 49% opacity over what lies beneath.
                temp = Color.FromArgb(_alpha, this.BackColor);
                pen = new Pen(temp, 0);
                sbrush = new SolidBrush(temp);
            } else {
                pen = new Pen(this.BackColor, 0);
                sbrush = new SolidBrush(this.BackColor);
            }
            base.OnPaint(e);
            // Covers the whole client area, including the area behind the child panel.
            e.Graphics.FillRectangle(sbrush, 0.0f, 0.0f, this.Width, this.Height);
            pen.Dispose();
            sbrush.Dispose();

        }

        [System.ComponentModel.Category("MyOpaqueLayer"),
        System.ComponentModel.Description("是否使用透明,默认为True")]
        public bool TransparentBG {
            get { return _transparentBG; }
            set {
                _transparentBG = value;
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("MyOpaqueLayer"),
        System.ComponentModel.Description("设置透明度")]
        public int Alpha {
            get { return _alpha; }
            set {
                // The value is not checked here. Outside 0 to 255, Color.FromArgb throws on the
                // next paint when TransparentBG is true.
                _alpha = value;
                this.Invalidate();
            }
        }
    }
}
