/*
 * Fills the control with one centred grey label that shows the stored total between two fixed text
 * parts, refreshed from XMLDB.Count() in OnVisibleChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADEREX.Ctr
{
    /// <summary>
    /// The running total of converted files, read again each time the control is shown.
    /// </summary>
    public class UCCount : UserControl
    {
        private Label lbCount;

        public UCCount()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Visibility changes fire on hiding too; the check skips the store read then.
            if (Visible)
                lbCount.Text = "已累计转换 " + XMLDB.Count() + " 个文件";
        }

        private void InitializeComponent()
        {
            this.lbCount = new Label();
            this.SuspendLayout();
            this.lbCount.Dock = DockStyle.Fill;
            this.lbCount.Font = new Font("宋体", 12F);
            this.lbCount.ForeColor = Color.FromArgb(102, 102, 102);
            this.lbCount.Name = "lbCount";
            this.lbCount.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lbCount);
            this.Margin = new Padding(0);
            this.Name = "UCCount";
            this.Size = new Size(325, 54);
            this.ResumeLayout(false);
        }
    }
}
