/*
 * Shows recent documents from XMLDB.Docs(6) as UCRlistLine rows stacked 32 px apart. A record
 * whose file no longer exists is removed from XMLDB instead of being shown. A row's delete button
 * removes its record and rebuilds every row through UpdateList. UCRlist_Load builds the same rows
 * on first load but swallows any exception, while UpdateList lets exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QUADEREX.Ctr
{
    public partial class UCRlist : UserControl
    {
        public UCRlist()
        {
            InitializeComponent();
        }

     
        public void UpdateList()
        {
            // The old rows are disposed, not only detached, so their handles are freed.
            while (this.Controls.Count > 0)
                this.Controls[0].Dispose();
            this.Controls.Clear();
            List<Doc> l = XMLDB.Docs(6);
            // i counts only the rows actually shown, so a missing file leaves no gap. If the
            // second of three records is missing, the other two land at y=0 and y=32.
            int i = 0;
            foreach (Doc d in l)
            {
                if (System.IO.File.Exists(d.Filename))
                {
                    UCRlistLine ull = new UCRlistLine(d);
                    ull.Location = new Point(0, 32 * i++);
                    ull.picdel.Click += (s, e) =>
                    {
                        // UpdateList then disposes and rebuilds every row, so the rows below close
                        // up.
                        Controls.Remove(ull);
                        XMLDB.Remove(d.Id);
                        UpdateList();
                    };
                    
                    this.Controls.Add(ull);
                }
                else
                {
                    XMLDB.Remove(d.Id);
                }
            }
        }



        private void UCRlist_Load(object sender, EventArgs e)
        {
            try
            {
                List<Doc> l = XMLDB.Docs(6);
                int i = 0;
                foreach (Doc d in l)
                {
                    if (System.IO.File.Exists(d.Filename))
                    {
                        var ull = new UCRlistLine(d);
                        ull.Location = new Point(0, 32 * i++);
                        ull.Visible = true;
                        ull.picdel.Click += (s, ee) =>
                        {
                            Controls.Remove(ull);
                            XMLDB.Remove(d.Id);
                            UpdateList();
                        };
                        this.Controls.Add(ull);
                    }
                    else
                    {
                        XMLDB.Remove(d.Id);
                    }
                }
            }
            catch
            {
               
            }
        }

    


    }
}
