/*
 * Draws an icon and a vertically centred line of text on a double-buffered user control. It also
 * swaps the control's background between frames cut from one horizontal sprite strip. Each frame
 * is as wide as the control, and frames are separated by Spacing pixels. Frame 0 is shown at
 * creation, on mouse leave and on mouse up, frame 1 on mouse enter and frame 2 on mouse down.
 * SetBackImg shows any chosen frame and sets the flag that turns all of these mouse-driven swaps
 * on or off, together with the hover back colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace QUADEREX.Ctr
{
    /// <summary>
    /// 带图标及文字的按钮
    /// </summary>
    [DefaultEvent("Click")]
    public class IcoButton : UserControl
    {
        private string _strText;
        private Image _iconImage;
        private Bitmap _bgImage;
        /// <summary>
        /// When true, OnCreateControl leaves the background alone, so a frame chosen earlier (for
        /// example through SetBackImg) is kept when the control is created.
        /// </summary>
        private bool overrideCreateControlBG;

        private int _icoMarginLeft = 5;
        private int _textMarginLeft = 5;
        /// <summary>
        /// Gap in pixels between frames in the background strip; it is not used when painting the
        /// icon or the text.
        /// </summary>
        private int _spacing = 10;

        /// <summary>
        /// Gates every mouse-driven background and back colour change; it starts true and only
        /// SetBackImg changes it.
        /// </summary>
        private bool _changebg = true;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Color.Empty means no hover colour is applied.
        /// </summary>
        private Color _mouseEnterBc = Color.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IcoButton()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer paint the whole control in one
            // buffered pass, and ResizeRedraw repaints on resize so the centred icon and text
            // follow the new height.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }


        /// <summary>
        /// 文本内容
        /// </summary>
        public string BText
        {
            get { return _strText; }
            // Setting the text does not repaint by itself; the new value shows on the next paint.
            set { _strText = value; }
        }

        /// <summary>
        /// 图标图片
        /// </summary>
        public Image IconImage
        {
            get { return _iconImage; }
            set { _iconImage = value; }
        }

        /// <summary>
        /// 图标左边距
        /// </summary>
        public int IconMarginLeft
        {
            get
            {
                return _icoMarginLeft;
            }
            set
            {
                _icoMarginLeft = value;
            }
        }

        /// <summary>
        /// 文本左边距
        /// </summary>
        public int TextMarginLeft
        {
            get
            {
                return _textMarginLeft;
            }
            set
            {
                _textMarginLeft = value;
            }
        }

        /// <summary>
        /// 图片间距
        /// </summary>
        public int Spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        /// <summary>
        /// 鼠标进入时的背景
        /// </summary>
        public Color MouseEnterBackColor
        {
            get { return _mouseEnterBc; }
            set { _mouseEnterBc = value; }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        public Bitmap BGImage
        {
            get { return _bgImage; }
            set
            {
                _bgImage = value;
                // Until a frame is cut out by OnCreateControl, SetBackImg or a mouse event, the
                // whole strip is the background.
                this.BackgroundImage = _bgImage;
            }
        }

        public bool OverrideCreateControlBG
        {
            get
            {
                return overrideCreateControlBG;
            }
            set
            {
                overrideCreateControlBG = value;
            }
        }

        /// <summary>
        /// Frame n starts at x = (Width + Spacing) * n. With Width 150 and Spacing 10, frame 1
        /// starts at 160 and frame 2 at 320, so a three-frame strip must be at least 470 pixels
        /// wide or Clone fails. Calling with the default changebg=false also stops all later hover
        /// and press swaps.
        /// </summary>
        public void SetBackImg(int index = 1, bool changebg = false)
        {
            _changebg = changebg;
            if (_bgImage != null)
            {
                this.BackgroundImage = _bgImage.Clone(new RectangleF((this.Width + Spacing) * index, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            if (_iconImage != null)
            {
                // The icon is drawn at its own size and centred vertically; an odd height
                // difference rounds toward zero.
                g.DrawImage(_iconImage, new Point(_icoMarginLeft, (this.Height - _iconImage.Height) / 2));
            }

            if (!string.IsNullOrEmpty(_strText))
            {
                int x;
                if (_iconImage != null)
                {
                    // Text starts after the icon: with both margins at 5 and a 32-pixel icon, x =
                    // 5 + 32 + 5 = 42.
                    x = _icoMarginLeft + _iconImage.Width + _textMarginLeft;
                }
                else
                {
                    // Without an icon, the text starts at the icon's left margin, and
                    // TextMarginLeft is ignored.
                    x = _icoMarginLeft;
                }
                using (StringFormat sf = new StringFormat())
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    sf.LineAlignment = StringAlignment.Center;
                    // The text box runs from x to the right edge over the full height;
                    // LineAlignment centres it vertically, while horizontal alignment stays at the
                    // default near side.
                    g.DrawString(_strText, this.Font, brush, new RectangleF(x, 0, this.Width - x, this.Height), sf);
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The control has its size by creation time, so frame 0 can be cut at the right width.
            if (_bgImage != null && !overrideCreateControlBG)
            {
                this.BackgroundImage = _bgImage.Clone(new RectangleF(0, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (_bgImage != null && _changebg)
            {
                this.BackgroundImage = _bgImage.Clone(new RectangleF(this.Width + Spacing, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
            // The hover back colour obeys the same flag as the background frames.
            if (_mouseEnterBc != Color.Empty && _changebg)
            {
                this.BackColor = _mouseEnterBc;
            }
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (_bgImage != null && _changebg)
            {
                this.BackgroundImage = _bgImage.Clone(new RectangleF(0, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
            if (_mouseEnterBc != Color.Empty && _changebg)
            {
                // Color.Empty returns the control to its default or inherited back colour, not to
                // a colour set before hovering.
                this.BackColor = Color.Empty;
            }
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (_bgImage != null && _changebg)
            {
                // Frame 2 of the strip is the pressed look.
                this.BackgroundImage = _bgImage.Clone(new RectangleF((this.Width + Spacing) * 2, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (_bgImage != null && _changebg)
            {
                // This goes back to frame 0 even while the pointer is still over the control; the
                // hover frame returns only on the next mouse enter.
                this.BackgroundImage = _bgImage.Clone(new RectangleF(0, 0, this.Width, _bgImage.Height), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IcoButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IcoButton";
            this.Size = new System.Drawing.Size(150, 50);
            this.ResumeLayout(false);

        }
    }
}
