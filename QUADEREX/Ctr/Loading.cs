/*
 * A status indicator drawn according to an LState value. Loading and Err show an icon in a child
 * PictureBox, created on first need and then reused. Suc paints a success image and Err paints
 * ErrMsg along the bottom edge. Any other state hides the picture box and paints a grey dash.
 * Every State or ErrMsg change invalidates the control, so OnPaint redraws from the current
 * fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUADEREX.Ctr {
    public class Loading : Control {
        private  Bitmap _loadimg;
        private  Bitmap _sucimg;
        private string _errmsg = "";
        /// <summary>
        /// Current state; read by OnPaint to pick what to draw.
        /// </summary>
        private LState _state = LState.None;
        /// <summary>
        /// Created lazily and shared by the Loading and Err states.
        /// </summary>
        PictureBox _pic;
        public Loading() {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        public Bitmap LoadImg { get { return _loadimg; } set { _loadimg = value; Invalidate(true); } }
        public Bitmap SucImg { get { return _sucimg; } set { _sucimg = value; Invalidate(true); } }
        /// <summary>
        /// 获取或设置错误信息
        /// </summary>
        [System.ComponentModel.Description("获取或设置控件显示的图标")]
        public string ErrMsg {
            get { return _errmsg; }
            set { _errmsg = value; Invalidate(true); }
        }
        public LState State {
            get { return _state; }
            set {
                _state = value;
                if (value == LState.Loading) {
                    if (_pic == null) {
                        _pic = new PictureBox();
                        // The vertical position is fixed when the box is first made, from the
                        // image of that state. If Height is 30 and the image 16 high, y is (30 -
                        // 16) / 2 = 7. The Err state then reuses the same position.
                        _pic.Location = new Point(0, (Height - Properties.Resources.loading.Height) / 2);
                        this.Controls.Add(_pic);
                    }
                    _pic.Image = Properties.Resources.loading;
                    _pic.Visible = true;
                }else if( value == LState.Err){
                    if (_pic == null) {
                        _pic = new PictureBox();
                        _pic.Location = new Point(0, (Height - Properties.Resources.del2.Height) / 2);
                        this.Controls.Add(_pic);
                    }
                    _pic.Image = Properties.Resources.del2;
                    _pic.Visible = true;
                }
                else {
                    // Suc and None only hide the box; it stays in Controls for later Loading or
                    // Err states.
                    if (_pic != null) {
                        _pic.Visible = false;
                    }
                }
                // Repaint with children so both the icon box and the painted text or dash update.
                Invalidate(true);
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            // Success image drawn at the left edge, centred vertically.
            if (_state == LState.Suc) {
                using (Bitmap suc = Properties.Resources.Success)
                    g.DrawImage(suc, new Point(0, (Height - suc.Height) / 2));
                return;
            }
            if (_state == LState.Err) {
                SizeF size = g.MeasureString(_errmsg, this.Font);
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    g.DrawString(_errmsg, this.Font, brush, 1, this.Height - size.Height);
                return;
            }
            // Fallback for None and Loading: a light grey dash centred vertically at x = 2.
            SizeF sf = g.MeasureString("-", this.Font);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(204,204,204)))
                g.DrawString("-", this.Font, brush, 2, (this.Height - sf.Height) / 2);
            
        }
    }
}
