/*
 * Rows are placed by hand rather than docked. Add builds a row panel and appends it, and Restack
 * puts row i at y = 50·i, shifted by the scroll offset. UpItem finds rows by Tag and drives their
 * Loading control, and the del button marks its document and drops the row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QUADEREX.Ctr
{
    /// <summary>
    /// The chosen pictures, one 50 px row each: thumbnail, name, size, status and del. Each row's
    /// Tag holds the document id.
    /// </summary>
    public class UCList : UserControl
    {
        public UCList(List<Document> docs)
        {
            this.AutoScroll = true;
            this.BackColor = Color.Transparent;
            this.Margin = new Padding(0);
            this.Size = new Size(651, 429);
            foreach (Document doc in docs)
                Add(doc);
        }

        public void Add(Document doc)
        {
            // Only the file's name and Length are read here, and Length throws if the file is gone
            // by the time the row is built.
            FileInfo f = new FileInfo(doc.Filename);
            Panel row = new Panel() { Size = new Size(631, 50), Tag = doc.Id };
            row.Controls.Add(new PictureBox()
            {
                Location = new Point(20, 5),
                Size = new Size(40, 40),
                BackgroundImage = doc.Icon,
                BackgroundImageLayout = ImageLayout.Zoom
            });
            row.Controls.Add(new Label()
            {
                AutoEllipsis = true,
                Location = new Point(75, 18),
                Size = new Size(280, 14),
                ForeColor = Color.FromArgb(50, 51, 53),
                Text = f.Name
            });
            // Whole kilobytes by integer division: a 1500-byte file shows 1K, and anything under
            // 1024 bytes shows 0K.
            row.Controls.Add(new Label()
            {
                AutoSize = true,
                Location = new Point(370, 19),
                ForeColor = Color.FromArgb(50, 51, 53),
                Text = f.Length / 1024 + "K"
            });
            // The name is what UpItem looks up with row.Controls["loading"], so renaming it breaks
            // status updates.
            row.Controls.Add(new Loading()
            {
                Name = "loading",
                Location = new Point(460, 10),
                Size = new Size(120, 30),
                State = doc.State
            });
            PictureBox picdel = new PictureBox()
            {
                Location = new Point(590, 12),
                Size = new Size(26, 26),
                BackgroundImage = Properties.Resources.del,
                BackgroundImageLayout = ImageLayout.Center,
                Cursor = Cursors.Hand
            };
            picdel.MouseEnter += (s, e) => { picdel.BackgroundImage = Properties.Resources.del2; };
            picdel.MouseLeave += (s, e) => { picdel.BackgroundImage = Properties.Resources.del; };
            // A removed file is only marked, so a conversion already running skips it.
            picdel.Click += (s, e) =>
            {
                doc.Del = true;
                Controls.Remove(row);
                // Closes the 50 px gap the removed row left.
                Restack();
            };
            row.Controls.Add(picdel);
            Controls.Add(row);
            Restack();
        }

        /// <summary>
        /// Shows doc.State in the row whose Tag is doc.Id.
        /// </summary>
        public void UpItem(Document doc)
        {
            foreach (Control row in Controls)
            {
                // Tag was set from doc.Id in Add. Every row with a matching id is updated, so
                // duplicate ids all change together.
                if ((string)row.Tag == doc.Id)
                {
                    Loading ld = (Loading)row.Controls["loading"];
                    // The message is set before State and is cleared for any state but Err.
                    ld.ErrMsg = doc.State == LState.Err ? "转换失败" : "";
                    ld.State = doc.State;
                }
            }
        }

        public void Clear()
        {
            // Rows are dropped without marking their documents Del.
            Controls.Clear();
        }

        private void Restack()
        {
            // AutoScrollPosition.Y is negative once scrolled. With 3 rows scrolled 60 px down, the
            // rows go to -60, -10 and 40 in client coordinates, so they stay aligned with the
            // scrolled view.
            for (int i = 0; i < Controls.Count; i++)
                Controls[i].Location = new Point(0, 50 * i + AutoScrollPosition.Y);
        }
    }
}
