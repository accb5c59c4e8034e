/*
 * A button that takes its look from one horizontal image strip (BGImage). The strip holds frames,
 * each as wide as the control, with Spacing pixels between them, so frame i starts at x = (Width +
 * Spacing) * i. Mouse handlers swap BackgroundImage to frame 0 on create, leave and release, frame
 * 1 on hover and frame 2 on press. These swaps run only while _changebg is true. SetBackImg shows
 * a chosen frame and sets that flag, so it can freeze a frame or turn mouse feedback back on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADEREX.Ctr {
    [DefaultEvent("Click")]
    public class ImgButton : UserControl {
        #region # 构造函数
        /// <summary>
        /// Full frame strip; null disables all frame cropping, leaving whatever BackgroundImage was
        /// last set.
        /// </summary>
        private Bitmap _bgImage;
        /// <summary>
        /// Gap in pixels between frames in the strip, used in every crop offset.
        /// </summary>
        private int _spacing = 10;
        /// <summary>
        /// When false, mouse and create handlers leave the current frame alone; only SetBackImg
        /// changes it.
        /// </summary>
        private bool _changebg = true;

        /// <summary>
        /// User painting, double buffering and redraw on resize reduce flicker when the background
        /// frame is swapped.
        /// </summary>
        public ImgButton() {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Setting the strip shows it whole until a handler or SetBackImg crops a single frame from
        /// it.
        /// </summary>
        public Bitmap BGImage
        { get { return _bgImage; } set { _bgImage = value; this.BackgroundImage = _bgImage; } }
        public int Spacing
        { get { return _spacing; } set { _spacing = value; } }
        /// <summary>
        /// 设置背景
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="changebg">是否立即设置背景</param>
        public void SetBackImg(int index = 1,bool changebg=false) {
            _changebg = changebg;
            if (_bgImage != null) {
                // Example: Width 96, Spacing 6, index 2 crops from x = 204 a region 96 wide and as
                // tall as the strip, so the strip must extend to at least x = 300.
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF((this.Width + Spacing) * index, 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
            Invalidate();
        }
        /// <summary>
        /// Shows frame 0 once the control is created, by which time its Width is known.
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();
            if (_bgImage != null && _changebg) {
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF(0, 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }
        /// <summary>
        /// Hover frame 1 starts at x = Width + Spacing, e.g. 102 for a 96-wide button with Spacing
        /// 6.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            if (_bgImage != null && _changebg) {
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF( this.Width + Spacing, 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            if (_bgImage != null && _changebg) {
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF(0, 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
            Invalidate();
        }
        /// <summary>
        /// Pressed frame 2; no Invalidate here, the new BackgroundImage alone drives the repaint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            if (_bgImage != null && _changebg) {
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF((this.Width + Spacing) * 2 , 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            if (_bgImage != null && _changebg) {
                BackgroundImage = _bgImage.Clone(new RectangleF(new PointF(0, 0), new SizeF(this.Width, _bgImage.Height)), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            }
        }
        #region # Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer defaults; callers normally set Size to match a frame width.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ImgButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImgButton";
            this.Size = new System.Drawing.Size(150, 69);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
