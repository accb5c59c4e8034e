namespace QUADEREX
{
    partial class frMain
    {
        protected override void Dispose(bool disposing)
        {
            // Disposed by hand: Mono's NotifyIcon does not join a container, and an undisposed
            // one throws at exit.
            if (disposing)
            {
                notifyIcon1.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSet = new QUADEREX.Ctr.ImgButton();
            this.btnMin = new QUADEREX.Ctr.ImgButton();
            this.pmain = new System.Windows.Forms.Panel();
            this.ucRight = new QUADEREX.Ctr.UCRight();
            this.popupMenu1 = new QUADEREX.Ctr.PopupMenu();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSet.BackColor = System.Drawing.Color.Transparent;
            this.btnSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSet.BGImage = global::QUADEREX.Properties.Resources.btnSet;
            this.btnSet.Location = new System.Drawing.Point(895, 1);
            this.btnSet.Margin = new System.Windows.Forms.Padding(0);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(28, 22);
            this.btnSet.Spacing = 10;
            this.btnSet.TabStop = false;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnMin
            // 
            this.btnMin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMin.BGImage = global::QUADEREX.Properties.Resources.btnMin;
            this.btnMin.Location = new System.Drawing.Point(923, 1);
            this.btnMin.Margin = new System.Windows.Forms.Padding(0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(28, 22);
            this.btnMin.Spacing = 10;
            this.btnMin.TabStop = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // pmain
            // 
            this.pmain.Location = new System.Drawing.Point(1, 31);
            this.pmain.Margin = new System.Windows.Forms.Padding(0);
            this.pmain.Name = "pmain";
            this.pmain.Size = new System.Drawing.Size(651, 499);
            // 
            // ucRight
            // 
            this.ucRight.Location = new System.Drawing.Point(652, 31);
            this.ucRight.Margin = new System.Windows.Forms.Padding(0);
            this.ucRight.Name = "ucRight";
            this.ucRight.Size = new System.Drawing.Size(329, 499);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Location = new System.Drawing.Point(813, 23);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Size = new System.Drawing.Size(110, 140);
            this.popupMenu1.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = global::QUADEREX.Properties.Resources.icon;
            this.notifyIcon1.Text = "转转大师";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // frMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 531);
            this.Controls.Add(this.popupMenu1);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.pmain);
            this.Controls.Add(this.ucRight);
            this.Icon = global::QUADEREX.Properties.Resources.icon;
            this.Name = "frMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "转转大师";
            this.ResumeLayout(false);
        }

        private QUADEREX.Ctr.ImgButton btnSet;
        private QUADEREX.Ctr.ImgButton btnMin;
        private System.Windows.Forms.Panel pmain;
        public QUADEREX.Ctr.UCRight ucRight;
        private QUADEREX.Ctr.PopupMenu popupMenu1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
