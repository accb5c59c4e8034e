namespace QUADEREX
{
    /// <summary>
    /// 处理状态
    /// </summary>
    public enum LState
    {
        Suc,
        Err,
        Loading,
        None
    }

    /// <summary>
    /// 图片输出格式
    /// </summary>
    public enum ImgExt
    {
        Jpg,
        Bmp,
        Gif
    }

    /// <summary>
    /// 文档类型, stored in db.xml by name.
    /// </summary>
    public enum DocType
    {
        PDF,
        Doc,
        Pic
    }
}
