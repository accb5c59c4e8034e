/*
 * Shows a list of files as 50-pixel rows inside pCont, each with an icon, the file name, its size
 * and a row of output-format buttons, with one button per row marked selected. The caller sets
 * Items, optionally MarginTop, and then calls ShowData. ibtn_Click keeps the Selected flags of the
 * SelectImg objects in step with the clicked button. GetItems stamps a save path on every item and
 * cuts each button list down to its selected entries, working on the caller's own Item objects.
 */
namespace QUADEREX.Ctr
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using UCLib;

    public class SelectList : UserControl
    {
        /// <summary>
        /// Vertical offset added to every row's y position inside pCont; a change only shows on the
        /// next ShowData.
        /// </summary>
        private int topMargin = 0;

        /// <summary>
        /// Set only through Items and never copied; ShowData, ibtn_Click and GetItems all read and
        /// change these same objects, so it must be set before any of them runs.
        /// </summary>
        private List<Item> _items;

        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pCont;

        private IContainer components = null;

        public SelectList()
        {
            SetStyle(ControlStyles.UserPaint, true); //通知系统控件使用自定义重绘。
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); // 指示控件在 WM_PAINT 消息中处理擦除背景消息
            SetStyle(ControlStyles.DoubleBuffer, true); // 启动控件的缓存
            SetStyle(ControlStyles.ResizeRedraw, true); // 指示重绘调整大小

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);  
            this.InitializeComponent();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        private void SelectList_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel gray rule at y=51, between the header labels at y=27 and pCont at
            // y=67; ResizeRedraw makes it span the new width after a resize.
            Graphics g = e.Graphics;

            //根据要求，绘制界面
            using (Pen p = new Pen(Color.FromArgb(204, 204, 204), 1f))
                g.DrawLine(p, 0, 51, this.Width, 51);
        }

        /// <summary>
        /// topMargin
        /// </summary>
        public int MarginTop
        {
            get { return this.topMargin; }
            set { this.topMargin = value; }
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        public List<Item> Items { set => _items = value; }

        /// <summary>
        /// 显示数据
        /// </summary>
        public void ShowData()
        {
            // Items must be set before this call; the old rows are disposed so each call rebuilds
            // the list from scratch.
            while (this.pCont.Controls.Count > 0)
                this.pCont.Controls[0].Dispose();
            // Disposing a control removes it from its parent's collection, which is why the loop
            // above ends; this Clear then finds nothing left.
            this.pCont.Controls.Clear();

            for (int i = 0; i < this._items.Count; i++)
            {
                Panel panel = new Panel();
                panel.Width = 852;
                panel.Height = 50;
                // Rows stack 50 pixels apart, e.g. with MarginTop 10 the third row (i = 2) sits at
                // y = 110.
                panel.Location = new Point(0, i * 50 + topMargin);

                //小图标
                PictureBox picIcon = new PictureBox();
                picIcon.Location = new Point(75, 0);
                picIcon.Size = new Size(47, 47);
                picIcon.Parent = panel;
                // With no Icon the image comes from ImgDocType; a DocType outside the four cases
                // below leaves the picture empty.
                if (_items[i].Icon == null)
                {
                    picIcon.BackgroundImageLayout = ImageLayout.Center;
                    switch (_items[i].ImgDocType)
                    {
                        case DocType.嵌入单据:
                            picIcon.BackgroundImage = (Image)Uti.GetResImg(ImageName.word);
                            break;
                        case DocType.独立文档:
                            picIcon.BackgroundImage = (Image)Uti.GetResImg(ImageName.pdf);
                            break;
                        case DocType.附件:
                            picIcon.BackgroundImage = (Image)Uti.GetResImg(ImageName.jpg);
                            break;
                        case DocType.报表:
                            picIcon.BackgroundImage = (Image)Uti.GetResImg(ImageName.xls);
                            break;

                    }
                }
                else
                {
                    picIcon.BackgroundImageLayout = ImageLayout.Zoom;//直适应
                    picIcon.BackgroundImage = (Bitmap)_items[i].Icon;
                }
                panel.Controls.Add(picIcon);

                // A null FileName throws here; a file that does not exist still shows its name,
                // with "--" as its size.
                FileInfo info = new FileInfo(_items[i].FileName);

                //名称
                Label lblText = new Label();
                lblText.Text = info.Name;
                lblText.Parent = panel;
                panel.Controls.Add(lblText);
                lblText.Location = new Point(154, 18);

                //大小
                Label lblSize = new Label();
                if (info.Exists)
                {
                    // Sizes above 1048576 bytes show in megabytes, others in kilobytes, rounded to
                    // two places: 2621440 bytes gives 2.5(M), 1536 gives 1.5(K), and exactly
                    // 1048576 gives 1024(K).
                    if (info.Length > 1048576)
                        lblSize.Text = Math.Round(info.Length / 1048576.0, 2) + "(M)";
                    else
                        lblSize.Text = Math.Round(info.Length / 1024.0, 2) + "(K)";
                }
                else
                {
                    lblSize.Text = "--";
                }
                lblSize.Location = new Point(388, 18);
                lblSize.Parent = panel;
                panel.Controls.Add(lblSize);

                //图标
                if (_items[i].ImgButton != null && _items[i].ImgButton.Count > 0)
                {
                    // label3 is one shared column header, so the last row shown decides its
                    // visibility: if that row has no buttons the header is hidden even when
                    // earlier rows have them.
                    this.label3.Visible = true;
                    for (int j = 0; j < _items[i].ImgButton.Count; j++)
                    {
                        ImageName name = _items[i].ImgButton[j].ImageName;
                        ImgButton btn = new ImgButton();
                        // Every button in a row gets the same name so ibtn_Click can find them all
                        // with Controls.Find, in the order they were added.
                        btn.Name = "ibtn_";
                        btn.BGImage = Uti.GetResImg(name);
                        btn.Size = new Size(45, 30);
                        btn.Spacing = 7;
                        // The tag records row and button index as "i|j", e.g. "3|1" for the second
                        // button of the fourth row, which ibtn_Click splits back into indexes.
                        btn.Tag = i + "|" + j;
                        btn.Click += new EventHandler(ibtn_Click);

                        // Buttons sit 65 pixels apart from x=546, the same x as the label3 header.
                        btn.Location = new Point(546 + j * 65, 9);
                        panel.Controls.Add(btn);
                    
                        // The first button of each row starts selected and the rest are cleared,
                        // so every shown row begins with one chosen format whatever the Selected
                        // flags held before.
                        if (j == 0)
                        {
                            btn.SetBackImg(2);
                            btn.OverrideCreateControlBG = true;
                            _items[i].ImgButton[j].Selected = true;
                        } 
                        else
                        {
                            _items[i].ImgButton[j].Selected = false;
                        }
                    }
                }
                else
                {
                    this.label3.Visible = false;
                }
                this.pCont.Controls.Add(panel);
            }

            this.Visible = true;
        }

        /// <summary>
        /// 按钮切换
        /// </summary>
        void ibtn_Click(object sender, EventArgs e)
        {
            ImgButton btn = sender as ImgButton;
            // Only the clicked button's own row panel is searched, so other rows keep their
            // selection; the j-th found button is taken to match ImgButton[j] because both follow
            // the order of creation.
            Control[] controls = btn.Parent.Controls.Find("ibtn_", false);
            string[] ss = btn.Tag.ToString().Split('|');
            int i = Convert.ToInt32(ss[0]);//行
            for (int j = 0; j < controls.Length; j++)
            {
                // The clicked button gets its flag set and SetBackImg(2), as the default choice
                // does in ShowData; every other button in the row is cleared and reset with
                // SetBackImg(0, true).
                if (j == Convert.ToInt32(ss[1]))
                {
                    this._items[i].ImgButton[j].Selected = true;
                    (controls[j] as ImgButton).SetBackImg(2);
                }
                else
                {
                    this._items[i].ImgButton[j].Selected = false;
                    (controls[j] as ImgButton).SetBackImg(0, true);
                }
            }
        }

        /// <summary>
        /// 取值并覆盖PDF路径
        /// </summary>
        public List<Item> GetItems(string p_strSavePath)
        {
            //将选中为true的添加到集合中
            for (int i = 0; i < _items.Count; i++)
            {
                // Every item gets the same save path, and a non-null button list is replaced by a
                // new list holding only its selected entries; items with a null list keep null,
                // and the stored list itself is returned.
                _items[i].SavePath = p_strSavePath;
                if (_items[i].ImgButton != null)
                    _items[i].ImgButton = _items[i].ImgButton.Where(o => o.Selected == true).ToList();
            }
            return _items;
        }

        /// <summary>
        /// Only the designer container is disposed here; the labels, pCont and its rows are child
        /// controls handled by base.Dispose.
        /// </summary>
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
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pCont = new Panel();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.FromArgb(50, 50, 50);
            this.label3.Location = new Point(546, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "输出格式";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.FromArgb(50, 50, 50);
            this.label2.Location = new Point(388, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "大小";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(50, 50, 50);
            this.label1.Location = new Point(154, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "文件";
            // 
            // pCont
            // 
            this.pCont.BackColor = Color.Transparent;
            this.pCont.Location = new Point(0, 67);
            this.pCont.Margin = new Padding(0);
            this.pCont.Name = "pCont";
            this.pCont.Size = new Size(854, 374);
            this.pCont.TabIndex = 8;
            // 
            // SelectList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pCont);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "SelectList";
            this.Size = new Size(852, 440);
            this.Paint += new PaintEventHandler(this.SelectList_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 选中的文件
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Path handed to FileInfo in ShowData; its last segment is shown as the name and the
            /// file's length as the size.
            /// </summary>
            private string _strFileName;    //文件名
            private string _strSavePath;    //保存路径
            private DocType _docType;
            /// <summary>
            /// Shown as one button per entry; after GetItems it holds only the selected entries.
            /// </summary>
            private List<SelectImg> _ImgButton;// 单据种类，如pdf xls之类
            /// <summary>
            /// When set, it is shown zoomed in place of the DocType image.
            /// </summary>
            private Bitmap _bmpIcon;        // 顶部文件icon

            public string FileName
            {
                get { return _strFileName; }
                set { _strFileName = value; }
            }

            /// <summary>
            /// PDF保存路径
            /// </summary>
            public string SavePath
            {
                get { return _strSavePath; }
                set { _strSavePath = value; }
            }

            /// <summary>
            /// 文档类型
            /// </summary>
            public DocType ImgDocType
            {
                get => _docType;
                set => _docType = value;
            }

            /// <summary>
            /// 转化成什么格式的
            /// </summary>
            public List<SelectImg> ImgButton
            {
                get => _ImgButton;
                set => _ImgButton = value;
            }

            /// <summary>
            /// 文件Icon
            /// </summary>
            public Bitmap Icon
            {
                get => _bmpIcon;
                set => _bmpIcon = value;
            }
        }

        /// <summary>
        /// 图标选择
        /// </summary>
        public class SelectImg
        {
            private ImageName _imgName;  // 图片名称，如pdf xls之类
            /// <summary>
            /// Set by ShowData and ibtn_Click, and read by GetItems to decide whether this entry is
            /// kept.
            /// </summary>
            private bool _blnSelected;   // 是否被选中

            public ImageName ImageName
            {
                get => _imgName;
                set => _imgName = value;
            }

            public bool Selected
            {
                get => _blnSelected;
                set => _blnSelected = value;
            }
        }
    }
}
