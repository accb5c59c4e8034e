/*
 * Builds one list row for a document: the constructor takes the name and size from the document's
 * Filename, picks an icon from DocType, stores the Id in Tag and wires hover effects onto every
 * child control. Paint draws the separator, and the two click handlers open the file or show it in
 * Explorer. Both handlers check the disk again when clicked. picdel is the one public field, and
 * this class gives it no Click handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Drawing.Drawing2D;

namespace QUADEREX.Ctr
{
    /// <summary>
    /// One list row for a converted file. Tag holds the document id so the owner can find the row
    /// again.
    /// </summary>
    public class UCSucListLine : UserControl
    {        
        /// <summary>
        /// Kept for the click handlers, which test File.Exists on its FullName each time and so see
        /// the file's state at click time rather than at construction.
        /// </summary>
        private FileInfo f;

        private IContainer components;
        private PictureBox picdir;
        private Label lbOpen;
        private Label lbSize;
        private Label lbName;
        private PictureBox picico;
        public PictureBox picdel;

        public UCSucListLine(Doc doc)
        {
            InitializeComponent();

            f = new FileInfo(doc.Filename);
            // FileInfo.Length throws when the file is gone, and the size label then keeps its
            // designer text ("-").
            try
            {
                // Set before Length is read, so the name still shows when the file is missing and
                // only the size falls back.
                this.lbName.Text = f.Name;
                // Integer division truncates, so 1500 bytes shows "1K" and 900 bytes shows "0K".
                this.lbSize.Text = (f.Length / 1024).ToString() + "K";
            }
            catch
            {
            }
            // Any other DocType leaves the icon empty.
            switch (doc.DocType)
            {
                case "PDF":
                    this.picico.BackgroundImage = QUADEREX.Properties.Resources.pdf;
                    break;
                case "Doc":
                    this.picico.BackgroundImage = QUADEREX.Properties.Resources.word;
                    break;
                case "Pic":
                    this.picico.BackgroundImage = QUADEREX.Properties.Resources.pic;
                    break;
            }
            this.Tag = doc.Id;
            // The row's own MouseEnter does not fire while the pointer is over a child, so each
            // child also highlights the whole row.
            foreach (Control control in base.Controls)
            {
                // Only the direct children added by InitializeComponent are wired, so this loop
                // must run after it. Each lambda captures its own loop variable (C# 5 and later),
                // so the Name checks compare the control that raised the event.
                control.MouseEnter += delegate(object ss, EventArgs ee)
                {
                    // Same colour as UCSucListLine_MouseEnter. Change both together or the row
                    // will flicker between two shades.
                    this.BackColor = Color.FromArgb(240, 247, 253);
                    // These match the designer Name strings, so renaming picdel or picdir stops
                    // the hover image swap.
                    if (control.Name == "picdel")
                    {
                        picdel.BackgroundImage = QUADEREX.Properties.Resources.del2;
                    }
                    else if (control.Name == "picdir")
                    {
                        picdir.BackgroundImage = QUADEREX.Properties.Resources.dir2;
                    }
                };
                control.MouseLeave += delegate(object ss, EventArgs ee)
                {
                    // Resets to opaque white, not to the designer's Transparent. After the first
                    // hover the row stays white.
                    this.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
                    if (control.Name == "picdel")
                    {
                        picdel.BackgroundImage = QUADEREX.Properties.Resources.del;
                    }
                    else if (control.Name == "picdir")
                    {
                        picdir.BackgroundImage = QUADEREX.Properties.Resources.Dir;
                    }
                };
            }
        }


        private void UCSucListLine_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // One-pixel pen. A custom dash pattern of {2,2} gives 2 pixels on and 2 off, scaled by
            // the pen width.
            Pen p = new Pen(Color.FromArgb(227,227,227),1);
            p.DashStyle = DashStyle.Custom;
            p.DashPattern = new float[] {2,2};

            // Dashed 2-on, 2-off separator on the last pixel row inside the row's bounds.
            g.DrawLine(p, new Point(0, this.Height - 1), new Point(this.Width, this.Height-1));
            p.Dispose();
           
        }

        /// <summary>
        /// Covers the gaps between children, where the pointer is over the row itself.
        /// </summary>
        private void UCSucListLine_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(240, 247, 253);
        }

        private void UCSucListLine_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
        }

        /// <summary>
        /// The check happens at click time, so a file deleted after the row was built shows the
        /// error tip instead.
        /// </summary>
        private void lbOpen_Click(object sender, EventArgs e)
        {
            // Process.Start on a file path opens it with the shell's default application.
            if (File.Exists(f.FullName))
            {
                System.Diagnostics.Process.Start(f.FullName);
            }
            else
            {
                Uti.ShowErrTip();
                return;
            }
        }

        private void picdir_Click(object sender, EventArgs e)
        {
            // An existing file is selected in Explorer. Otherwise its folder is opened if that
            // still exists, and failing both an error tip is shown.
            if (!File.Exists(f.FullName))
            {
                if (Directory.Exists(f.Directory.FullName))
                {
                    Process.Start(f.Directory.FullName);
                }
                else
                {
                    Uti.ShowErrTip();
                }
            }
            else
            {
                // Explorer expects the path straight after "/select," with no space.
                System.Diagnostics.Process.Start("Explorer", "/select," + f.FullName);
            }

        }


        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The row is 0x28b by 0x2b (651 by 43) pixels. The 26-pixel icons sit at y = 8, so they
        /// end at 34 and stay clear of the dashed line at y = 42. picdel at x = 594 with width 26
        /// ends at 620, inside the 651 width.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbOpen = new Label();
            this.lbSize = new Label();
            this.lbName = new Label();
            this.picdel = new PictureBox();
            this.picdir = new PictureBox();
            this.picico = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picdir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picico)).BeginInit();
            base.SuspendLayout();
            this.lbOpen.AutoSize = true;
            this.lbOpen.BackColor = Color.Transparent;
            this.lbOpen.Cursor = Cursors.Hand;
            this.lbOpen.ForeColor = Color.FromArgb(0x33, 0x67, 0xcd);
            this.lbOpen.Location = new Point(0x207, 0x10);
            this.lbOpen.Name = "lbOpen";
            this.lbOpen.Size = new Size(0x1d, 12);
            this.lbOpen.TabIndex = 11;
            this.lbOpen.Text = "打开";
            this.lbOpen.Click += new EventHandler(this.lbOpen_Click);
            this.lbSize.AutoSize = true;
            this.lbSize.ForeColor = Color.FromArgb(50, 0x33, 0x35);
            this.lbSize.Location = new Point(400, 0x11);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new Size(11, 12);
            this.lbSize.TabIndex = 9;
            this.lbSize.Text = "-";
            this.lbName.AutoSize = true;
            this.lbName.ForeColor = Color.FromArgb(50, 0x33, 0x35);
            this.lbName.Location = new Point(0x51, 0x11);
            this.lbName.Name = "lbName";
            this.lbName.Size = new Size(0x29, 12);
            this.lbName.TabIndex = 8;
            this.lbName.Text = "lbName";
            this.picdel.BackColor = Color.Transparent;
            this.picdel.BackgroundImage = QUADEREX.Properties.Resources.del;
            this.picdel.BackgroundImageLayout = ImageLayout.Center;
            this.picdel.Cursor = Cursors.Hand;
            this.picdel.Location = new Point(0x252, 8);
            this.picdel.Name = "picdel";
            this.picdel.Size = new Size(0x1a, 0x1a);
            this.picdel.TabIndex = 13;
            this.picdel.TabStop = false;
            this.picdir.BackColor = Color.Transparent;
            this.picdir.BackgroundImage = QUADEREX.Properties.Resources.Dir;
            this.picdir.BackgroundImageLayout = ImageLayout.Center;
            this.picdir.Cursor = Cursors.Hand;
            this.picdir.Location = new Point(0x228, 8);
            this.picdir.Name = "picdir";
            this.picdir.Size = new Size(0x19, 0x1a);
            this.picdir.TabIndex = 12;
            this.picdir.TabStop = false;
            this.picdir.Click += new EventHandler(this.picdir_Click);
            this.picico.BackgroundImageLayout = ImageLayout.Center;
            this.picico.Location = new Point(30, 8);
            this.picico.Name = "picico";
            this.picico.Size = new Size(40, 0x1a);
            this.picico.TabIndex = 7;
            this.picico.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.picdel);
            base.Controls.Add(this.picdir);
            base.Controls.Add(this.lbOpen);
            base.Controls.Add(this.lbSize);
            base.Controls.Add(this.lbName);
            base.Controls.Add(this.picico);
            base.Margin = new Padding(0);
            base.Name = "UCSucListLine";
            base.Size = new Size(0x28b, 0x2b);
            base.Paint += new PaintEventHandler(this.UCSucListLine_Paint);
            base.MouseEnter += new EventHandler(this.UCSucListLine_MouseEnter);
            base.MouseLeave += new EventHandler(this.UCSucListLine_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.picdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picdir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picico)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        #endregion
    }
}
