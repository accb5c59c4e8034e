namespace QUADEREX
{
    partial class PicConvert
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicConvert));
            this.pmain = new System.Windows.Forms.Panel();
            this.ucCount1 = new QUADEREX.Ctr.UCCount();
            this.btnSelectFile = new QUADEREX.Ctr.ImgButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSavePath = new System.Windows.Forms.TextBox();
            this.picMask1 = new QUADEREX.Ctr.Mask();
            this.btnStart = new QUADEREX.Ctr.ImgButton();
            this.btnContinue = new QUADEREX.Ctr.ImgButton();
            this.btnSelDir = new QUADEREX.Ctr.ImgButton();
            this.pmain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pmain
            // 
            this.pmain.AllowDrop = true;
            this.pmain.Controls.Add(this.ucCount1);
            this.pmain.Controls.Add(this.btnSelectFile);
            this.pmain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pmain.Location = new System.Drawing.Point(0, 0);
            this.pmain.Margin = new System.Windows.Forms.Padding(0);
            this.pmain.Name = "pmain";
            this.pmain.Size = new System.Drawing.Size(651, 429);
            this.pmain.TabIndex = 29;
            this.pmain.DragDrop += new System.Windows.Forms.DragEventHandler(this.pmain_DragDrop);
            this.pmain.DragEnter += new System.Windows.Forms.DragEventHandler(this.pmain_DragEnter);
            // 
            // ucCount1
            // 
            this.ucCount1.Location = new System.Drawing.Point(210, 63);
            this.ucCount1.Name = "ucCount1";
            this.ucCount1.Size = new System.Drawing.Size(325, 54);
            this.ucCount1.TabIndex = 14;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectFile.BackgroundImage")));
            this.btnSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectFile.BGImage = global::QUADEREX.Properties.Resources.btnSelFile;
            this.btnSelectFile.Location = new System.Drawing.Point(210, 177);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(230, 73);
            this.btnSelectFile.Spacing = 10;
            this.btnSelectFile.TabIndex = 12;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.label1.Location = new System.Drawing.Point(21, 465);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "保存至：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::QUADEREX.Properties.Resources.Savepath;
            this.panel1.Controls.Add(this.txtSavePath);
            this.panel1.Location = new System.Drawing.Point(68, 459);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 24);
            this.panel1.TabIndex = 30;
            // 
            // txtSavePath
            // 
            this.txtSavePath.BackColor = System.Drawing.Color.White;
            this.txtSavePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSavePath.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.txtSavePath.Location = new System.Drawing.Point(4, 5);
            this.txtSavePath.Margin = new System.Windows.Forms.Padding(0);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(225, 14);
            this.txtSavePath.TabIndex = 2;
            this.txtSavePath.TabStop = false;
            // 
            // picMask1
            // 
            this.picMask1.Alpha = 30;
            this.picMask1.BackColor = System.Drawing.Color.Black;
            this.picMask1.Location = new System.Drawing.Point(1, 1);
            this.picMask1.Margin = new System.Windows.Forms.Padding(0);
            this.picMask1.Name = "picMask1";
            this.picMask1.Size = new System.Drawing.Size(649, 497);
            this.picMask1.TabIndex = 36;
            this.picMask1.TransparentBG = true;
            this.picMask1.Visible = false;
            // 
            // btnStart
            // 
            this.btnStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStart.BackgroundImage")));
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStart.BGImage = global::QUADEREX.Properties.Resources.btnNext;
            this.btnStart.Location = new System.Drawing.Point(502, 451);
            this.btnStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(131, 37);
            this.btnStart.Spacing = 6;
            this.btnStart.TabIndex = 33;
            this.btnStart.Visible = false;
            // 
            // btnContinue
            // 
            this.btnContinue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnContinue.BackgroundImage")));
            this.btnContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnContinue.BGImage = global::QUADEREX.Properties.Resources.btnContinue;
            this.btnContinue.Enabled = false;
            this.btnContinue.Location = new System.Drawing.Point(502, 451);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(131, 37);
            this.btnContinue.Spacing = 6;
            this.btnContinue.TabIndex = 35;
            this.btnContinue.Visible = false;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnSelDir
            // 
            this.btnSelDir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelDir.BackgroundImage")));
            this.btnSelDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelDir.BGImage = global::QUADEREX.Properties.Resources.btnSelDir;
            this.btnSelDir.Location = new System.Drawing.Point(301, 459);
            this.btnSelDir.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelDir.Name = "btnSelDir";
            this.btnSelDir.Size = new System.Drawing.Size(27, 24);
            this.btnSelDir.Spacing = 10;
            this.btnSelDir.TabIndex = 34;
            this.btnSelDir.Click += new System.EventHandler(this.btnSelDir_Click);
            // 
            // PicConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pmain);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnSelDir);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picMask1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PicConvert";
            this.Size = new System.Drawing.Size(651, 499);
            this.Load += new System.EventHandler(this.PicConvert_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PicConvert_Paint);
            this.pmain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pmain;
        private QUADEREX.Ctr.ImgButton btnSelectFile;
        private System.Windows.Forms.Label label1;
        private QUADEREX.Ctr.ImgButton btnSelDir;
        public QUADEREX.Ctr.ImgButton btnStart;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox txtSavePath;
        public QUADEREX.Ctr.ImgButton btnContinue;
        private QUADEREX.Ctr.Mask picMask1;
        private QUADEREX.Ctr.UCCount ucCount1;
    }
}
