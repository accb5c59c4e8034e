/*
 * Holds the screenshot folder setting. On load it shows the stored folder, or a default under the
 * user's documents folder, and picking a folder both shows it and stores it at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADEREX.Ctr;

namespace QUADEREX
{
    /// <summary>
    /// 截图设置: the folder screenshots are saved to, kept as Config "JPSavePath".
    /// </summary>
    public class frCaptureSet : MinFormBase
    {
        public frMain MainForm = null;

        private Label label1;
        private Panel panel1;
        private TextBox txtSavePath;
        private ImgButton btnSelDir;

        public frCaptureSet()
        {
            InitializeComponent();
        }

        private void frCaptureSet_Load(object sender, EventArgs e)
        {
            // Owner is taken from MainForm at load, so MainForm must be assigned before the form
            // is shown, or the form stays unowned.
            Owner = MainForm;
            var path = Config.Get("JPSavePath");
            // Until a folder is picked, the same default as the picture page.
            txtSavePath.Text = string.IsNullOrEmpty(path) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\torsabex" : path;
        }

        private void btnSelDir_Click(object sender, EventArgs e)
        {
            var fsd = new FolderBrowserDialog();
            fsd.Description = "选择保存路径";
            if (fsd.ShowDialog() == DialogResult.OK)
            {
                txtSavePath.Text = fsd.SelectedPath;
                // Cancelling the dialog changes nothing, so the load-time default is never stored
                // until a folder is actually chosen.
                Config.Set("JPSavePath", txtSavePath.Text);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.txtSavePath = new TextBox();
            this.btnSelDir = new ImgButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(102, 102, 102);
            this.label1.Location = new Point(21, 66);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.Text = "保存至：";
            this.panel1.BackColor = Color.Transparent;
            this.panel1.BackgroundImage = QUADEREX.Properties.Resources.Savepath;
            this.panel1.Controls.Add(this.txtSavePath);
            this.panel1.Location = new Point(68, 60);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(233, 24);
            this.txtSavePath.BackColor = Color.White;
            this.txtSavePath.BorderStyle = BorderStyle.None;
            this.txtSavePath.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtSavePath.Location = new Point(4, 5);
            this.txtSavePath.Margin = new Padding(0);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new Size(225, 14);
            this.txtSavePath.TabStop = false;
            this.btnSelDir.BackgroundImageLayout = ImageLayout.Center;
            this.btnSelDir.BGImage = QUADEREX.Properties.Resources.btnSelDir;
            this.btnSelDir.Location = new Point(301, 60);
            this.btnSelDir.Margin = new Padding(0);
            this.btnSelDir.Name = "btnSelDir";
            this.btnSelDir.Size = new Size(27, 24);
            this.btnSelDir.Spacing = 10;
            this.btnSelDir.Click += new EventHandler(this.btnSelDir_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(350, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSelDir);
            this.Name = "frCaptureSet";
            this.Text = "截图设置";
            this.Load += new EventHandler(this.frCaptureSet_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
