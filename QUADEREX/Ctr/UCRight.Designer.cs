namespace QUADEREX.Ctr
{
    partial class UCRight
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
            this.lbMore = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucRlist1 = new QUADEREX.Ctr.UCRlist();
            this.SuspendLayout();
            // 
            // lbMore
            // 
            this.lbMore.AutoSize = true;
            this.lbMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbMore.Font = new global::System.Drawing.Font("宋体", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbMore.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbMore.Location = new global::System.Drawing.Point(286, 272);
            this.lbMore.Name = "lbMore";
            this.lbMore.Size = new global::System.Drawing.Size(29, 12);
            this.lbMore.TabIndex = 1;
            this.lbMore.Text = "更多";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new global::System.Drawing.Point(11, 272);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "完成列表";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new global::System.Drawing.Point(11, 11);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "我的导航";
            // 
            // ucRlist1
            // 
            this.ucRlist1.BackColor = global::System.Drawing.Color.Transparent;
            this.ucRlist1.Location = new global::System.Drawing.Point(2, 294);
            this.ucRlist1.Margin = new global::System.Windows.Forms.Padding(0);
            this.ucRlist1.Name = "ucRlist1";
            this.ucRlist1.Size = new global::System.Drawing.Size(327, 200);
            this.ucRlist1.TabIndex = 2;
            // 
            // UCRight
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbMore);
            this.Controls.Add(this.ucRlist1);
            this.Controls.Add(this.label1);
            this.Name = "UCRight";
            this.Size = new global::System.Drawing.Size(329, 499);
            this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.UCRight_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
