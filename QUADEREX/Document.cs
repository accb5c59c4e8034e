/*
 * Data holders for documents. Document describes one file being processed, with its processing
 * state, target image format and a deleted flag. Doc is a lighter record with a string document
 * type and a timestamp.
 */
using System;
using System.Drawing;
namespace QUADEREX {
    public class Document {
        /// <summary>
        /// New entries start unprocessed (LState.None) and not deleted.
        /// </summary>
        public Document() {
            State = LState.None;
            Del = false;
        }
        public string Id { get; set; }
        public string Filename { get; set; }
        public string Save { get; set; }
        public Bitmap Icon { get; set; }
        public DocType DocType { get; set; }

        /// <summary>
        /// 处理状态
        /// </summary>
        public LState State { get; set; }
        /// <summary>
        /// 图片类型
        /// </summary>
        public ImgExt ImgExt { get; set; }
        /// <summary>
        /// 已删除
        /// </summary>
        public bool Del { get; set; }
    }
    /// <summary>
    /// Unlike Document, DocType here is a string and Dt carries a date-time.
    /// </summary>
    public class Doc {
        public string Id { get; set; }
        public string Filename { get; set; }
        public string DocType { get; set; }
        public DateTime Dt { get; set; }
    }
}
