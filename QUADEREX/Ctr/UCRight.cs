using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace QUADEREX.Ctr
{
    public partial class UCRight : UserControl
    {
        public UCRight()
        {
            InitializeComponent();
            LoadLinks();
        }

        private void UCRight_Paint(object sender, PaintEventArgs e)
        {
             Graphics g = e.Graphics;
            
            // A gray line at x=1 with a white one at x=2, both full height, forms the left edge.
            using (Pen p = new Pen(Color.FromArgb(213, 213, 213), 1)) g.DrawLine(p, new Point(1,0), new Point(1, this.Height));
            using (Pen p = new Pen(Color.FromArgb(255,255,255), 1)) g.DrawLine(p, new Point(2, 0), new Point(2, this.Height));

            // The same gray and white pair runs across at y=256 and 257, above label1 at y=272.
            using (Pen p = new Pen(Color.FromArgb(237, 237, 237), 1)) g.DrawLine(p, new Point(1, 256), new Point(this.Width, 256));
            using (Pen p = new Pen(Color.FromArgb(255, 255, 255), 1)) g.DrawLine(p, new Point(2, 257), new Point(this.Width, 257));
        }

    
        void LoadLinks()
        {
            List<Links> l = XMLDB.GetLinks();
            for (int i = 0; i < l.Count; i++)
            {
                // lnk is declared inside the loop, so each click handler captures its own link
                // rather than the last one.
                Links lnk = l[i];
                try
                {
                    // Indexes 0 to 5 fill three columns and two rows, 106 px apart across and 77
                    // px down: i=4 gives row 1, col 1, at (120, 116).
                    if (i < 6)
                    {
                        int row = i / 3;
                        int col = i % 3;
                        // The backing panel is 2 px larger than the picture placed at (1,1), so
                        // its color shows as a 1 px border that the hover handlers darken and
                        // restore.
                        Panel pbg = new Panel() { BackColor = Color.Transparent };
                        pbg.Location = new Point(col * 106 + 14, row * 77 + 30 + 9);
                        pbg.Size = new Size(92, 68);
                        pbg.BackColor = Color.FromArgb(237, 237, 237);

                        this.Controls.Add(pbg);
                        PictureBox pic = new PictureBox()
                        {
                            Location = new Point(1, 1),
                            Size = new Size(90, 66),
                            BackColor = Color.White,
                            Image = GetImg(@".\pic\" + lnk.Src)
                        };
                        pic.Click += (s, e) =>
                        {
                            Process.Start("http://" + lnk.Url);
                        };
                        pic.Cursor = Cursors.Hand;
                        pic.MouseEnter += (s, o) =>
                        {
                            pbg.BackColor = Color.FromArgb(220, 220, 220);
                        };
                        pic.MouseLeave += (s, o) =>
                        {
                            pbg.BackColor = Color.FromArgb(237, 237, 237);
                        };
                        pbg.Controls.Add(pic);
                    }
                    else
                    {
                        // From index 6 on, labels fill four columns 81 px apart and rows 26 px
                        // apart, starting at y=202. i=9 gives (248, 202), and i=10 wraps to (5,
                        // 228).
                        int row = (i - 6) / 4;
                        int col = (i-6) % 4;

                        // MaximumSize keeps each label within 80 by 16, and AutoEllipsis trims
                        // longer text.
                        Label lb = new Label()
                        {
                            AutoEllipsis = true,
                            MaximumSize = new Size(80, 16),
                            BackColor = Color.Transparent,
                            Location = new Point(col * 81 + 5, row * 26 + 202),
                            Padding = new Padding(-2, 0, 0, 0),
                            ForeColor = Color.FromArgb(60, 60, 60),
                            Text = "·" + lnk.Text
                        };
                        lb.Click += (s, e) =>
                        {
                            Process.Start("http://" + lnk.Url);
                        };
                        lb.MouseEnter += (s, o) =>
                        {
                            lb.ForeColor = Color.FromArgb(30, 30, 30);
                        };
                        lb.MouseLeave += (s, o) =>
                        {
                            lb.ForeColor = Color.FromArgb(60, 60, 60);
                        };
                        lb.Cursor = Cursors.Hand;
                        this.Controls.Add(lb);
                    }
                }
                catch
                {
                    // Positions come from i, so a link whose controls throw leaves its slot empty.
                    continue;
                }
            }
        }


        public UCRlist ucRlist1;
        private Label label1;
        private Label label2;
        public Label lbMore;



        /// <summary>
        /// Returns an in-memory copy, so the file is closed on return. Any failure yields null, and
        /// the tile shows only its white background.
        /// </summary>
        Bitmap GetImg(string fn)
        {
            try
            {
                // The picture is copied, since a Bitmap needs its source stream for its lifetime.
                using (FileStream fs = new FileStream(fn, FileMode.Open, FileAccess.Read))
                using (Bitmap bmp = new Bitmap(fs))
                    return new Bitmap(bmp);
            }
            catch
            {
                return null;
            }
        }
    }
}
