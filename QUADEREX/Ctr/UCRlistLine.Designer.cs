namespace QUADEREX.Ctr
{
    partial class UCRlistLine
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.picdel = new System.Windows.Forms.PictureBox();
            this.picdir = new System.Windows.Forms.PictureBox();
            this.picico = new System.Windows.Forms.PictureBox();
            this.lbSize = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picdir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picico)).BeginInit();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.AutoEllipsis = true;
            this.lbName.ForeColor = System.Drawing.Color.FromArgb(50, 51, 53);
            this.lbName.Location = new System.Drawing.Point(41, 12);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(174, 12);
            this.lbName.TabIndex = 10;
            this.lbName.Text = "lbName";
            // 
            // picdel
            // 
            this.picdel.BackColor = System.Drawing.Color.Transparent;
            this.picdel.BackgroundImage = global::QUADEREX.Properties.Resources.del;
            this.picdel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picdel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picdel.Location = new System.Drawing.Point(300, 3);
            this.picdel.Name = "picdel";
            this.picdel.Size = new System.Drawing.Size(26, 26);
            this.picdel.TabIndex = 15;
            this.picdel.TabStop = false;
            // 
            // picdir
            // 
            this.picdir.BackColor = System.Drawing.Color.Transparent;
            this.picdir.BackgroundImage = global::QUADEREX.Properties.Resources.Dir;
            this.picdir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picdir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picdir.Location = new System.Drawing.Point(275, 3);
            this.picdir.Name = "picdir";
            this.picdir.Size = new System.Drawing.Size(25, 26);
            this.picdir.TabIndex = 14;
            this.picdir.TabStop = false;
            this.picdir.Click += new System.EventHandler(this.picdir_Click);
            // 
            // picico
            // 
            this.picico.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picico.Location = new System.Drawing.Point(16, 4);
            this.picico.Name = "picico";
            this.picico.Size = new System.Drawing.Size(24, 26);
            this.picico.TabIndex = 9;
            this.picico.TabStop = false;
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.ForeColor = System.Drawing.Color.FromArgb(50, 51, 53);
            this.lbSize.Location = new System.Drawing.Point(221, 10);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(41, 12);
            this.lbSize.TabIndex = 16;
            this.lbSize.Text = "label1";
            // 
            // UCRlistLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.picdel);
            this.Controls.Add(this.picdir);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.picico);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCRlistLine";
            this.Size = new System.Drawing.Size(328, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCRlistLine_Paint);
            this.MouseEnter += new System.EventHandler(this.UCRlistLine_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.UCRlistLine_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.picdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picdir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picico)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
