using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QUADEREX
{
    public class Uti
    {
        /// <summary>
        /// 升级程序, next to the program.
        /// </summary>
        public static string UpdateExe = AppDomain.CurrentDomain.BaseDirectory + @"\Update.exe";

        /// <summary>
        /// True when the file exists and its lower-cased extension is one of exts.
        /// </summary>
        public static bool FileCheck(string file, string[] exts)
        {
            return File.Exists(file) && exts.Contains(Path.GetExtension(file).ToLower());
        }

        /// <summary>
        /// Writes doc.Filename in doc.ImgExt's format into the folder doc.Save. On success doc.Save
        /// becomes the new file's path and the state Suc; any failure sets Err.
        /// </summary>
        public static void PicConvert(Document doc)
        {
            try
            {
                Bitmap bm;
                using (FileStream fs = new FileStream(doc.Filename, FileMode.Open, FileAccess.Read))
                using (Image img = Image.FromStream(fs))
                {
                    bm = new Bitmap(img);
                }
                ImageFormat format = doc.ImgExt == ImgExt.Bmp ? ImageFormat.Bmp : doc.ImgExt == ImgExt.Gif ? ImageFormat.Gif : ImageFormat.Jpeg;
                Directory.CreateDirectory(doc.Save);
                string file = Path.Combine(doc.Save, Path.GetFileNameWithoutExtension(doc.Filename) + "." + doc.ImgExt.ToString().ToLower());
                using (bm)
                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    bm.Save(fs, format);
                }
                doc.Save = file;
                doc.State = LState.Suc;
            }
            catch
            {
                doc.State = LState.Err;
            }
        }

        public static void ShowErrTip()
        {
            MessageBox.Show("文件已被移动或删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
