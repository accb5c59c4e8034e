/*
 * Lets the user gather image files by dialog or drag-and-drop, then converts them one by one on a
 * background thread to the format held in the mask's start button Tag. Selfile turns each path
 * into a Document and adds it to both the static _docs list and a lazily created UCList. Convert
 * walks _docs, updates each row through Invoke, logs the file to XMLDB and, on success, notifies
 * the owning frMain. Dropping on pmain is switched off once a run starts and back on only by
 * btnContinue_Click, which resets the view for a new batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using QUADEREX.Ctr;
using System.Drawing.Drawing2D;
namespace QUADEREX
{
    public partial class PicConvert : UserControl 
    { 
        /// <summary>
        /// Static, so every PicConvert instance shares this list; btnContinue_Click replaces it
        /// with a new list rather than clearing it.
        /// </summary>
        private static List<Document> _docs = new List<Document>(); 
        public List<Document> Docs
        {
            get { return _docs; }
            set { _docs = value; }
        }
        private UCList _uclist;
        private ConversionCount _convCount;
        /// <summary>
        /// convCount is counted up when a conversion thread starts and down when it finishes.
        /// </summary>
        public PicConvert(ConversionCount convCount)
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the control paint
            // off-screen in one pass, which keeps the dashed line drawn in PicConvert_Paint from
            // flickering.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, false); 
            _convCount = convCount;
            InitializeComponent();
        }

        private void PicConvert_Load(object sender, EventArgs e)
        {
            var path = Config.Get("PicSavePath");
            // With no saved setting, the default is a torsabex folder under the user's Personal
            // folder; btnSelDir_Click stores a chosen folder under the same key.
            txtSavePath.Text = string.IsNullOrEmpty(path) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\torsabex": path;
            // The conversion starts from the mask's own button, whose Tag is cast to ImgExt in
            // Convert.
            picMask1.btnStart.Click += (s, ee) =>
            {
                var b = (ImgButton)s;
                picMask1.Visible = false;
                btnContinue.Enabled = false;
                btnContinue.Visible = true;
                btnContinue.SetBackImg(3, false);
                btnStart.Visible = false;  
                // No files may be dropped into the list while the worker goes through it.
                this.pmain.AllowDrop = false;
                Convert(b.Tag);
            };
            // The outer start button only brings the mask forward; it does not start any work
            // itself.
            btnStart.Click += (s, ee) => {
                picMask1.BringToFront();
                picMask1.Visible = true;
            };
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Title = "选择图片文件";
            ofd.Filter = "图片(JPG;GIF;PNG;BMP)|*.jpeg;*.jpg;*.gif;*.png;*.bmp";
            ofd.Multiselect = true;//允许选择多个文件
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Selfile(ofd.FileNames); 
            } 
        }

        private void btnSelDir_Click(object sender, EventArgs e)
        {
            var fsd = new FolderBrowserDialog();
            fsd.Description ="选择保存路径";
            if (fsd.ShowDialog() == DialogResult.OK)
            {
                txtSavePath.Text = fsd.SelectedPath;
                Config.Set("PicSavePath", txtSavePath.Text);
            }   
        }

        private void Convert(object ImgType)
        { 
            // The work runs on its own thread so the UI stays responsive; every control change
            // goes through Invoke.
            new Thread(() =>
            {
                _convCount.Add();
                // Reverse works in place, so files added as A, B, C are converted C, B, A and the
                // list stays reversed afterwards.
                _docs.Reverse();
                for (var i = 0; i < _docs.Count; i++)
                {
                    // Items flagged Del are skipped and keep their current state.
                    if (_docs[i].Del) continue;
                    _docs[i].ImgExt = (ImgExt)ImgType;
                    try
                    {
                        // Invoke waits until the UI thread has run the delegate, so i inside the
                        // lambda still points at the current file.
                        Invoke(new Action(() =>
                        {
                            _docs[i].State = LState.Loading;
                            _uclist.UpItem(_docs[i]);
                        }));
                        // An exception for one file marks it Err, and the loop moves on to the
                        // next file.
                        Uti.PicConvert(_docs[i]);
                        System.Threading.Thread.Sleep(500);
                        // Logs one Doc for each document with this Id, with its save path and the
                        // current time.
                        XMLDB.Add(_docs.Where(v => v.Id == _docs[i].Id).Select(d => new Doc() { Filename = d.Save, Id = d.Id, DocType = d.DocType.ToString(), Dt = DateTime.Now }).ToList());
                        // If Parent.Parent is not a frMain, the cast throws and the catch marks
                        // the file Err.
                        if(_docs[i].State == LState.Suc)
                        Invoke(new Action(() =>
                        {
                            ((frMain)(Parent.Parent)).UpdateWin(_docs[i].Save, true);
                        }));
                        Invoke(new Action(() => { _uclist.UpItem(_docs[i]); }));
                    }
                    catch
                    {
                        // Set on the worker thread; the Invoke after it only redraws the row, and
                        // any failure there is ignored.
                        _docs[i].State = LState.Err;
                        try { Invoke(new Action(() => { _uclist.UpItem(_docs[i]); })); } catch { }
                    }
                }              
                // Reached after every file, whether it succeeded or failed, because each file's
                // exception is caught inside the loop.
                _convCount.Minus();
                try
                {
                    Invoke(new Action(() =>
                    {
                        btnContinue.Enabled = true;
                        btnContinue.SetBackImg(0, true);
                        // Dropping stays off after the run; only btnContinue_Click turns it back
                        // on.
                        this.pmain.AllowDrop = false;
                    }));
                }catch { }
            }).Start();
        }
        private void PicConvert_Paint(object sender, PaintEventArgs e)
        { 
            Graphics g = e.Graphics;
            Pen myPen = new Pen(Color.FromArgb(204, 204, 204), 1);
            myPen.DashStyle = DashStyle.Custom;
            myPen.DashPattern = new float[] { 2, 2 };
            // Draws a grey line, 2 pixels on and 2 off, along pmain's bottom pixel row across the
            // whole control width.
            g.DrawLine(myPen, 0, pmain.Height - 1, this.Width, pmain.Height - 1);
            myPen.Dispose();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        { 
            // _uclist was built with the earlier list, so it is emptied with Clear below rather
            // than rebuilt.
            _docs = new List<Document>();
            btnStart.Visible = false;
            btnContinue.Visible = false;
            btnSelectFile.Visible = true;
            ucCount1.Visible = true;
            _uclist.Visible = false;
            this.pmain.AllowDrop = true;
            _uclist.Clear();
        }        
        private void pmain_DragDrop(object sender, DragEventArgs e)
        {
            // Extensions are compared in lower case, so "PHOTO.JPG" passes; if no dropped file
            // matches, nothing changes.
            var exf = new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };
            var ar = new List<string>();            
            foreach (var f in ((Array)e.Data.GetData(DataFormats.FileDrop)))
            { 
                if (exf.Contains(Path.GetExtension(f.ToString()).ToLower()))
                {
                    ar.Add(f.ToString());
                }
            }
            if (ar.Count > 0)
            {
                Selfile(ar.ToArray()); 
            }
        }

        private void pmain_DragEnter(object sender, DragEventArgs e)
        { 
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any file drop is accepted here; the extension filter is applied in
                // pmain_DragDrop.
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        void Selfile(string[] fns)
        { 
            // The UCList is created on the first selection and reused for later batches.
            if (_uclist == null)
            {
                _uclist = new UCList(_docs);
                _uclist.Location = new Point(0, 0);
                pmain.Controls.Add(_uclist);
            }
            _uclist.Visible = true;
            btnSelectFile.Visible = false;
            ucCount1.Visible = false; 
            btnContinue.Visible = false;
            btnStart.Visible = true;
            btnStart.SetBackImg(0, true);
            foreach (var n in fns)
            {
                Bitmap icon = null;
                try {
                    // The image is copied into a new Bitmap so the stream and source image can
                    // both be closed; if reading fails the icon stays null and the file is still
                    // listed.
                    using (FileStream fs1 = new FileStream(n, FileMode.Open, FileAccess.Read))// 关闭流
                    using (Image img = Image.FromStream(fs1))
                        icon = new Bitmap(img);
                }
                catch { }
                // The save folder comes from the text box at the moment the file is added, so
                // changing the folder later does not affect files already listed.
                var doc = new Document { Filename = n, DocType = DocType.Pic, Save =txtSavePath.Text,Id = Guid.NewGuid().ToString(), Icon = icon };
                _docs.Add(doc);
                _uclist.Add(doc);
            }
        } 
    }
}
