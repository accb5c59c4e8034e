/*
 * Lists every stored record as one row stacked 43 px apart in a scrolling panel. Each row's del
 * handler deletes the record, removes the row, restacks the rest and has the owner refresh its own
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADEREX.Ctr;

namespace QUADEREX
{
    /// <summary>
    /// Every finished file, newest first; del removes the record and refreshes the main window.
    /// </summary>
    public class frSucList : MinFormBase
    {
        private Panel pList;

        public frSucList()
        {
            InitializeComponent();
        }

        private void frSucList_Load(object sender, EventArgs e)
        {
            foreach (Doc d in XMLDB.Docs(null))
            {
                UCSucListLine line = new UCSucListLine(d);
                // Each handler captures its own d and line. Owner is cast to frMain, so the form
                // must be shown with a frMain owner, as frMain does with Show(this).
                line.picdel.Click += (s, ee) =>
                {
                    XMLDB.Remove(d.Id);
                    pList.Controls.Remove(line);
                    Restack();
                    ((frMain)Owner).UpdateWin(d.Filename, false);
                };
                pList.Controls.Add(line);
            }
            Restack();
        }

        private void Restack()
        {
            // Same scheme as UCList.Restack with 43 px rows: unscrolled, row 2 sits at y = 86.
            for (int i = 0; i < pList.Controls.Count; i++)
                pList.Controls[i].Location = new Point(0, 43 * i + pList.AutoScrollPosition.Y);
        }

        private void InitializeComponent()
        {
            this.pList = new Panel();
            this.SuspendLayout();
            this.pList.AutoScroll = true;
            this.pList.Location = new Point(1, 31);
            this.pList.Margin = new Padding(0);
            this.pList.Name = "pList";
            this.pList.Size = new Size(670, 430);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(672, 462);
            this.Controls.Add(this.pList);
            this.Name = "frSucList";
            this.Text = "完成列表";
            this.Load += new EventHandler(this.frSucList_Load);
            this.ResumeLayout(false);
        }
    }
}
