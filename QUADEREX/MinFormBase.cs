/*
 * Borderless base form that paints its own blue outline and 30-pixel title strip, with an optional
 * logo, the caption text and a close button at the top right. The paint handler redraws all of
 * this and moves the close button to the current right edge on every repaint. The ShowIcon setter
 * repaints the title area, because the icon also sets where the caption starts. Holding the left
 * button in the title strip lets the user drag the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;
using QUADEREX.Ctr;

namespace QUADEREX
{
    public class MinFormBase : Form
    {
        private IContainer components;
        private ImgButton btnClose;

        #region 设计属性

        protected bool _showIcon = true;
        /// <summary>
        /// The setter repaints only the title-strip rectangle and its child controls, which is
        /// where the icon and caption are drawn.
        /// </summary>
        public virtual bool ShowIcon
        {
            get
            {
                return _showIcon;
            }
            set
            {
                _showIcon = value;
                this.Invalidate(TitleBarMenuRect, true);
            }
        }

        protected virtual System.Drawing.Rectangle TitleBarMenuRect
        {
            get
            {
                // This is the same strip that FormBase_Paint fills. For a width of 284 it spans x
                // 1 to 282 and is 30 pixels high.
                return new System.Drawing.Rectangle(1, 1, this.Width - 2, 30);
            }
        }


        #endregion        

        #region 窗体事件，绘制/拖动/关闭


        public MinFormBase()
        {
            InitializeComponent();
        }

        private void FormBase_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.FromArgb(51, 102, 204));
            g.DrawRectangle(p, new Rectangle(new Point(0, 0), new Size(this.Width - 1, this.Height - 1)));
            p.Dispose();
            using (SolidBrush b = new SolidBrush(Color.FromArgb(51, 102, 204)))
                g.FillRectangle(b, new Rectangle(new Point(1, 1), new Size(this.Width - 2, 30)));
            

            // With a width of 284 and a button width of 28, the button goes to x = 253, which
            // leaves a 3-pixel gap at the right.
            this.btnClose.Location = new System.Drawing.Point(this.Width - btnClose.Width - 3, 1);


            if (ShowIcon)
            {               
                g.DrawImage(QUADEREX.Properties.Resources.LOGO_16, new System.Drawing.Point(8, 3 + 4));
            }

            using (Font font = new Font("宋体", 9f))
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                g.DrawString(this.Text, font, brush,
                                                ShowIcon ? 25 : 8, 9);
        }

        private void FormBase_MouseMove(object sender, MouseEventArgs e)
        {
            // A maximized form is never dragged.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized) return;
            if (e.Button == MouseButtons.Left && e.Y <= 30)
            {
                // Mouse capture is released first, and then a system-command message is sent to
                // the form's own handle.
                Win32.ReleaseCapture();
                Win32.SendMessage(this.Handle, 0x112, 0xF009, 0);
            }
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MinFormBase));
            this.btnClose = new ImgButton();
            base.SuspendLayout();
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImage = (Image)resources.GetObject("btnClose.BackgroundImage");
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.BGImage = QUADEREX.Properties.Resources.btnClose;
            this.btnClose.Location = new Point(251, 1);
            this.btnClose.Margin = new Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.RightToLeft = RightToLeft.Yes;
            this.btnClose.Size = new Size(28, 22);
            this.btnClose.Spacing = 10;
            this.btnClose.TabIndex = 105;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(284, 261);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "MinFormBase";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormBase";
            base.Paint += new PaintEventHandler(this.FormBase_Paint);
            base.MouseMove += new MouseEventHandler(this.FormBase_MouseMove);
            base.ResumeLayout(false);
        }
    }
}
