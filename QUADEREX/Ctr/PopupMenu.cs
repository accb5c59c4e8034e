/*
 * A small white popup panel with five icon buttons stacked in one column. The buttons run an
 * update check, open two help pages, launch a feedback program and open the capture settings form.
 * The update button first raises OnHide so the owner can close the menu, then does its work on a
 * new thread. A paint handler draws a grey border around the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace QUADEREX.Ctr
{
    public class PopupMenu : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the owner; this control only passes it on to the capture settings form.
        /// </summary>
        public frMain MainForm = null;

        public PopupMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFeedback = new QUADEREX.Ctr.IcoButton();
            this.btnAbout = new QUADEREX.Ctr.IcoButton();
            this.btnHelp = new QUADEREX.Ctr.IcoButton();
            this.btnUpdate = new QUADEREX.Ctr.IcoButton();
            this.btnSetJP = new QUADEREX.Ctr.IcoButton();
            this.SuspendLayout();
            // 
            // btnFeedback
            // 
            this.btnFeedback.BackColor = System.Drawing.Color.Transparent;
            this.btnFeedback.BGImage = null;
            this.btnFeedback.BText = "问题反馈";
            this.btnFeedback.IconImage = global::QUADEREX.Properties.Resources.btnFeedback;
            this.btnFeedback.IconMarginLeft = 5;
            this.btnFeedback.Location = new System.Drawing.Point(3, 86);
            this.btnFeedback.Margin = new System.Windows.Forms.Padding(0);
            this.btnFeedback.MouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnFeedback.Name = "btnFeedback";
            this.btnFeedback.OverrideCreateControlBG = false;
            this.btnFeedback.Size = new System.Drawing.Size(104, 22);
            this.btnFeedback.Spacing = 10;
            this.btnFeedback.TabIndex = 6;
            this.btnFeedback.TextMarginLeft = 10;
            this.btnFeedback.Click += new System.EventHandler(this.btnFeedback_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.BGImage = null;
            this.btnAbout.BText = "关于我们";
            this.btnAbout.IconImage = global::QUADEREX.Properties.Resources.iconAbout;
            this.btnAbout.IconMarginLeft = 5;
            this.btnAbout.Location = new System.Drawing.Point(3, 59);
            this.btnAbout.Margin = new System.Windows.Forms.Padding(0);
            this.btnAbout.MouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.OverrideCreateControlBG = false;
            this.btnAbout.Size = new System.Drawing.Size(104, 22);
            this.btnAbout.Spacing = 10;
            this.btnAbout.TabIndex = 5;
            this.btnAbout.TextMarginLeft = 10;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BGImage = null;
            this.btnHelp.BText = "在线帮助";
            this.btnHelp.IconImage = global::QUADEREX.Properties.Resources.iconHelp;
            this.btnHelp.IconMarginLeft = 5;
            this.btnHelp.Location = new System.Drawing.Point(3, 32);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(0);
            this.btnHelp.MouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.OverrideCreateControlBG = false;
            this.btnHelp.Size = new System.Drawing.Size(104, 22);
            this.btnHelp.Spacing = 10;
            this.btnHelp.TabIndex = 4;
            this.btnHelp.TextMarginLeft = 10;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BGImage = null;
            this.btnUpdate.BText = "更新软件";
            this.btnUpdate.IconImage = global::QUADEREX.Properties.Resources.iconUpdate;
            this.btnUpdate.IconMarginLeft = 5;
            this.btnUpdate.Location = new System.Drawing.Point(3, 5);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpdate.MouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.OverrideCreateControlBG = false;
            this.btnUpdate.Size = new System.Drawing.Size(104, 22);
            this.btnUpdate.Spacing = 10;
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.TextMarginLeft = 10;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSetJP
            // 
            this.btnSetJP.BackColor = System.Drawing.Color.Transparent;
            this.btnSetJP.BGImage = null;
            this.btnSetJP.BText = "截图设置";
            this.btnSetJP.IconImage = global::QUADEREX.Properties.Resources.iconSet;
            this.btnSetJP.IconMarginLeft = 5;
            this.btnSetJP.Location = new System.Drawing.Point(3, 113);
            this.btnSetJP.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetJP.MouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnSetJP.Name = "btnSetJP";
            this.btnSetJP.OverrideCreateControlBG = false;
            this.btnSetJP.Size = new System.Drawing.Size(104, 22);
            this.btnSetJP.Spacing = 10;
            this.btnSetJP.TabIndex = 7;
            this.btnSetJP.TextMarginLeft = 10;
            this.btnSetJP.Click += new System.EventHandler(this.btnSetJP_Click);
            // 
            // PopupMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnSetJP);
            this.Controls.Add(this.btnFeedback);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnUpdate);
            this.Name = "PopupMenu";
            this.Size = new System.Drawing.Size(110, 140);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PopupMenu_Paint);
            this.ResumeLayout(false);
        }
        #endregion

        private IcoButton btnAbout;
        private IcoButton btnHelp;
        private IcoButton btnUpdate;

        public delegate void HideHandler();
        HideHandler _onHide;
        /// <summary>
        /// Raised by the update button before its background work starts, so subscribers can
        /// dismiss the menu.
        /// </summary>
        public event HideHandler OnHide
        {
            add { _onHide += value; }
            remove { _onHide -= value; }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this._onHide();

            // The service call blocks, so it runs on a new thread to keep the UI responsive.
            new Thread(() =>
            {
                try
                {
                    QUADEREX.UPS.UpdateService s = new UPS.UpdateService();

                    s.Url = "http://update.example/net40/UpdateService.asmx";
                    // Dots are stripped before parsing, so "1.2.3" becomes "123" and is compared
                    // as 123.0; an empty value falls back to "2".
                    string configVersion = Config.Get("ver").Replace(".", "");
                    if(string.IsNullOrEmpty(configVersion))
                        configVersion = "2";
                    double version = Convert.ToDouble(configVersion);

                    // The time of this check is stored before the service is contacted, so it is
                    // recorded even when the call fails.
                    Config.Set("update", DateTime.Now.ToString());
                    if (!s.Check(version))
                    {
                        Action action = () =>
                        {
                            MessageBox.Show(this,"您的转转大师已是最新版了!", "转转大师更新提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        };
                        // The lambda runs on the worker thread, so the message box is marshalled
                        // to the UI thread with Invoke.
                        Invoke(action);
                        return;
                    }
                    else
                    {
                        // A newer version exists: the updater is started and this application
                        // shuts down.
                        Process.Start(Uti.UpdateExe);
                        Application.Exit();
                        Application.ExitThread();
                    }
                }
                catch
                {
                    // Any exception in the check or version parsing ends up here.
                    MessageBox.Show("无法连上更新服务器！");
                }
            }).Start();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Process.Start("http://pdftoword.example/Help/Cont/pdftoword");
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            Process.Start("http://pdftoword.example/help");
        }

        private void PopupMenu_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen = new Pen(Color.FromArgb(210, 210, 210), 1);

            // The right and bottom lines use Width - 1 and Height - 1 so they fall inside the
            // client area.
            g.DrawLine(pen, 0, 0, Width, 0);
            g.DrawLine(pen, 0, 0, 0, Height);
            g.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
            g.DrawLine(pen, Width - 1, 0, Width - 1, Height);
            pen.Dispose();
        }

        private IcoButton btnFeedback;

        private void btnFeedback_Click(object sender, EventArgs e)
        {
            try
            {
                // Feedback.exe is expected in the application base directory; any launch failure
                // shows the shared error tip.
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\Feedback.exe");
            }
            catch
            {
                Uti.ShowErrTip();
            }
        }

        private IcoButton btnSetJP;

        private void btnSetJP_Click(object sender, EventArgs e)
        {
            // The form is shown modeless and gets the same MainForm reference.
            new frCaptureSet()
            {
                MainForm = MainForm
            }.Show();
        }
    }
}
