/*
 * Shows one recent-document row built from a Doc: the file name, size in kilobytes, a type icon,
 * and buttons to open the file's folder and to delete it. The FileInfo made in the constructor is
 * kept for picdir_Click. picdel's click is wired by the parent list, which is why that field is
 * public. Hovering tints the row and swaps the button images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace QUADEREX.Ctr
{
    public partial class UCRlistLine : UserControl
    {
        FileInfo f;

        public UCRlistLine(Doc doc)
        {
            InitializeComponent();
            f = new FileInfo(doc.Filename);
            // Integer division rounds down to whole kilobytes: 1500 bytes shows 1K, and 500 bytes
            // shows 0K.
            lbSize.Text = f.Length / 1024 + "K";
            lbName.Text = f.Name;
            // A DocType other than these three leaves picico blank.
            switch (doc.DocType)
            {
                case "PDF": picico.BackgroundImage = Properties.Resources.pdf;
                    break;
                case "Doc": picico.BackgroundImage = Properties.Resources.word;
                    break;
                case "Pic": picico.BackgroundImage = Properties.Resources.pic;
                    break;
                default:break;
            }
            Tag = doc.Id;

            // Moving onto a child raises MouseLeave on the row, so each child reapplies the tint
            // to keep it while the pointer is over the name, size or buttons.
            foreach (Control c in Controls)
            {
                c.MouseEnter += (ss, ee) =>
                {
                    BackColor = Color.FromArgb(240, 247, 253);
                    if (c.Name == "picdel")
                    {
                        picdel.BackgroundImage = Properties.Resources.del2;
                    }
                    else if (c.Name == "picdir")
                    {
                        picdir.BackgroundImage = Properties.Resources.dir2;
                    }
                };
                c.MouseLeave += (ss, ee) =>
                {
                    BackColor = Color.FromArgb(250, 250, 250);
                    if (c.Name == "picdel")
                    {
                        picdel.BackgroundImage = Properties.Resources.del;
                    }
                    else if (c.Name == "picdir")
                    {
                        picdir.BackgroundImage = Properties.Resources.Dir;
                    }
                };
            }
           
        }

        private void UCRlistLine_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.FromArgb(227, 227, 227),1);
            // A pattern of 2 on and 2 off draws a dotted separator on the row's bottom pixel line.
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            p.DashPattern = new float[] { 2, 2 };
            g.DrawLine(p, new Point(0, Height - 1), new Point(Width, Height - 1));
            p.Dispose();
        }

        private void picdir_Click(object sender, EventArgs e)
        {
            // If the file is gone, the folder opens instead, and an error tip is shown if the
            // folder is gone too. Otherwise Explorer opens with the file selected.
            if (!File.Exists(f.FullName))
            {
                if (Directory.Exists(f.Directory.FullName))
                {
                    Process.Start(f.Directory.FullName);
                }
                else Uti.ShowErrTip();
                return;
            }
            Process.Start("Explorer", "/select,"+f.FullName);
        }

        private void UCRlistLine_MouseEnter(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(240, 247, 253);
        }

        private void UCRlistLine_MouseLeave(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(250, 250, 250);
        }

     
        public PictureBox picdel;
        Label lbName;
        PictureBox picico;
        PictureBox picdir;
       
        Label lbSize;
       
    }
}
