using System;
using System.IO;
using System.Windows.Forms;

namespace QUADEREX
{
    /// <summary>
    /// Main window: the picture page on the left, links and finished files on the right, a tray
    /// icon that shows whether a conversion is running.
    /// </summary>
    public partial class frMain : MinFormBase
    {
        private PicConvert picConvert;

        public frMain()
        {
            InitializeComponent();
            ConversionCount count = new ConversionCount();
            count.OnChange += count_OnChange;
            picConvert = new PicConvert(count);
            pmain.Controls.Add(picConvert);
            popupMenu1.MainForm = this;
            popupMenu1.OnHide += () => popupMenu1.Visible = false;
            ucRight.lbMore.Click += (s, e) => new frSucList().Show(this);
        }

        private void count_OnChange(bool b)
        {
            notifyIcon1.Icon = b ? Properties.Resources.icon1 : Properties.Resources.icon;
        }

        /// <summary>
        /// Refreshes the finished list; with tip, a tray balloon names the converted file.
        /// </summary>
        public void UpdateWin(string file, bool tip)
        {
            ucRight.ucRlist1.UpdateList();
            if (tip)
                notifyIcon1.ShowBalloonTip(3000, Text, "转换完成：" + Path.GetFileName(file), ToolTipIcon.Info);
        }

        /// <summary>
        /// A PDF handed over on the command line or by a second instance brings the window forward.
        /// </summary>
        public void RightMenuKeyPDF(string file)
        {
            ShowWin();
        }

        private void ShowWin()
        {
            Show();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Activate();
        }

        protected override void WndProc(ref Message m)
        {
            // WM_COPYDATA from a second instance carries the file path.
            if (m.Msg == 0x004A)
            {
                Program.COPYDATASTRUCT cds = (Program.COPYDATASTRUCT)m.GetLParam(typeof(Program.COPYDATASTRUCT));
                RightMenuKeyPDF(cds.lpData);
            }
            base.WndProc(ref m);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            popupMenu1.Visible = !popupMenu1.Visible;
            popupMenu1.BringToFront();
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            ShowWin();
        }
    }
}
