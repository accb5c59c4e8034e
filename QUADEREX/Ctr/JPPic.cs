/*
 * A picture tile that shows an image file zoomed to fit and opens that file when clicked. The
 * constructor taking a path and the ImgPath setter load the image the same way. They copy it into
 * a new Bitmap inside using blocks, so the file stream is closed once loading ends. A file that
 * cannot be read leaves the tile with no image, and no error is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
namespace QUADEREX.Ctr {
    /// <summary>
    /// The picture box fills the control inside a 1-pixel padding, so the control's own background
    /// shows only as a thin frame around it.
    /// </summary>
    public class JPPic : System.Windows.Forms.UserControl {

        #region # 构造函数
        private System.Windows.Forms.PictureBox Pic;
        /// <summary>
        /// Last assigned path; kept even when loading it failed, and used again by the click
        /// handler.
        /// </summary>
        private string _path = string.Empty;
        public JPPic() {
            InitializeComponent();
        }
        public JPPic(string path) {
            InitializeComponent();
            _path = path;
            Bitmap bm = null;
            try {
                // The Bitmap copy is made before the stream and source image are disposed, so the
                // displayed image does not depend on the open file.
                using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (Image img = Image.FromStream(fs))
                    bm = new Bitmap(img);
            } catch { }
            // bm stays null when opening or decoding throws, which clears any image shown before.
            Pic.BackgroundImage = bm;
        }
        #endregion
        #region # 属性
        /// <summary>
        /// 设置图片
        /// </summary>
        public Image IMG { get { return Pic.BackgroundImage; } set { Pic.BackgroundImage = value; } }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath {
            get { return _path; }
            set {
                _path = value;
                Bitmap bm = null;
                try {
                    using (System.IO.FileStream fs = new System.IO.FileStream(_path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (Image img = Image.FromStream(fs))
                        bm = new Bitmap(img);
                } catch { }
                Pic.BackgroundImage = bm;
                // Invalidate(true) also repaints the child picture box.
                this.Invalidate(true);
            }
        }
        #endregion
        /// <summary>
        /// Opens the file with the shell's default handler, only if it still exists at click time.
        /// </summary>
        private void Pic_Click(object sender, EventArgs e) {
            if (System.IO.File.Exists(_path)) {
                Process.Start(_path);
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JPPic));

            this.Pic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Pic)).BeginInit();
            this.SuspendLayout();
            // 
            // Pic
            // 
            this.Pic.BackColor = System.Drawing.Color.Transparent;
            this.Pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Pic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pic.Location = new System.Drawing.Point(1, 1);
            this.Pic.Margin = new System.Windows.Forms.Padding(0);
            this.Pic.Name = "Pic";
            this.Pic.Size = new System.Drawing.Size(113, 113);
            this.Pic.TabIndex = 0;
            this.Pic.TabStop = false;
            this.Pic.Click += new System.EventHandler(this.Pic_Click);
            // 
            // JPPic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.Pic);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "JPPic";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(115, 115);
            ((System.ComponentModel.ISupportInitialize)(this.Pic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
